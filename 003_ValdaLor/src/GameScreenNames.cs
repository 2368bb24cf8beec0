namespace ValdaLor
{
    /// <summary>
    /// Indexes of a level's screens.
    /// </summary>
    public static class GameScreenNames
    {
        /// <summary>
        /// The gameplay screen, level[1].
        /// </summary>
        public const int JunkYard = 1;
    }
}
