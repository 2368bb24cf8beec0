namespace ValdaLor
{
    /// <summary>
    /// Enums for the state of levelmanager
    /// </summary>
    public enum LevelManagerState
    {
        /// <summary>
        /// Members up to Credit are numbered from zero in order, so MenuState is the default and
        /// inserting a member renumbers every one after it.
        /// </summary>
        MenuState,
        MenuBeginState,
        StartScreen,
        LevelMenuScreen,
        EndScreen,
        GameState,
        GameOver,
        InputProfile,
        EditInputProfile,
        EditInputProfileTransistion,
        DeleteProfileTransistion,
        DeleteProfile,
        LoadProfile,
        HighScoreData,
        SelectStorageDevice,
        ProfileExit,
        Credit,
        /// <summary>
        /// The games' names for the menu, play and game-over states.
        /// </summary>
        Level = MenuState,
        MenuScreen = MenuState,
        GameScreen = GameState,
        PlayGame = GameState,
        Donefor = GameOver
    }
}
