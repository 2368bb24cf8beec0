using System;

namespace ValdaLor
{
    /// <summary>
    /// The player profile's saved results.
    /// </summary>
    public class ProfileScreen
    {
        /// <summary>
        /// The overall share the results screen last published as "score"; 0 before any.
        /// </summary>
        public static int GetCurrentLevelScore(string playerName)
        {
            object score = GlobalVariablePool.GetValue("score");
            return score == null ? 0 : (int)score;
        }
    }
}
