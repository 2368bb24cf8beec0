using System;
using System.Text;

namespace ValdaLor
{
    /// <summary>
    /// The high score table; ToString gives the text of the high score page.
    /// </summary>
    public class HighScoreData
    {
        public string[] PlayerName;
        public int[] Score;

        public HighScoreData(int count)
        {
            PlayerName = new string[count];
            Score = new int[count];
        }

        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < PlayerName.Length; i++)
            {
                text.AppendLine(PlayerName[i] + "  " + Score[i]);
            }
            return text.ToString();
        }
    }
}
