using System;

namespace ValdaLor
{
    /// <summary>
    /// Enum for StateOfGame
    /// </summary>
    public enum StateOfGame
    {
        /// <summary>
        /// None is zero, so a fresh game state is None before Start.
        /// </summary>
        None,
        Start,
        Run,
        End,
        /// <summary>
        /// The in-game state. The two games name it differently (and their New Game, Load Game
        /// and Resume items carry it), so all those names share this value and play runs.
        /// </summary>
        Paused,
        PlayingGame = Paused,
        Running = Paused,
        GamePlaying = Paused,
        InGame = Paused,
        game = Paused,
        HelpMode = Paused,
        PlayMode = Paused,
        Game = Paused,
        Play = Paused,
        OnGame = Paused,
        GameScreen = Paused,
        Resume = Paused,
        runningGame = Paused,
        paused = Paused,
        /// <summary>
        /// The pause menu is open; it must differ from the in-game state.
        /// </summary>
        Pause = 5,
        /// <summary>
        /// Lost pads are checked in this state.
        /// </summary>
        Title = 6,
        GameRunning = Title,
        /// <summary>
        /// While paused, the game still updates the engine in this state.
        /// </summary>
        Playing = 7,
        Menu = Playing,
        /// <summary>
        /// Back to the menu from the pause menu.
        /// </summary>
        startScreen = 8,
        MenuMode = startScreen
    }
}
