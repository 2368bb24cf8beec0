namespace ValdaLor
{
    /// <summary>
    /// How the current game was started. MainGame is the name one game gives a loaded game.
    /// </summary>
    public enum GameSelection
    {
        /// <summary>
        /// NewGame is zero, so a game counts as new until it is loaded.
        /// </summary>
        NewGame,
        LoadGame,
        MainGame = LoadGame
    }
}
