using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ValdaLor
{
    /// <summary>
    /// Runs the flow of the game: the menu, the intro page, each level's start page, gameplay,
    /// end page or incomplete page, the final page, the pause menu and the prompt before going
    /// back to the menu. It is a component of the engine's default screen, so every
    /// Engine.Update moves it on; it alone shows and hides the screens of the levels and its own
    /// start and end screens.
    /// </summary>
    public class LevelManager : Component
    {
        private List<Level> levels;
        private GameScreen startScreen;
        private GameScreen endScreen;
        private MenuSystem menuSystem;
        private Texture2D background;
        private int currentLevelIndex;
        /// <summary>
        /// True while the menu is shown over a level that is being played.
        /// </summary>
        private bool inGameMenu;
        /// <summary>
        /// True once the player has agreed to leave, while the prompt asks whether to save.
        /// </summary>
        private bool askSave;
        public LevelManagerState levelManagerState;

        private static int startLevelIndex = 1;
        private static DifficultyLevel difficulty;
        private static bool isBacktoMenuCalled;
        /// <summary>
        /// The menu path that started play.
        /// </summary>
        public static GameSelection gameSelection;
        /// <summary>
        /// True while the prompt asks whether to leave the level for the menu, and then whether to
        /// save; the game then calls Draw.
        /// </summary>
        public static bool confirmExit;
        /// <summary>
        /// Taken once the save question is answered, with the answer in saveProfileData, until
        /// the menu is back; a save is shown by Draw meanwhile.
        /// </summary>
        public static SaveDecision saveDecision;
        public static SaveProfileData saveProfileData;

        #region Accessors

        /// <summary>
        /// The level of the session that play starts from, counted from 1.
        /// </summary>
        public static int StartLevelIndex
        {
            get { return startLevelIndex; }
            set { startLevelIndex = value; }
        }

        public static DifficultyLevel Difficulty
        {
            get { return difficulty; }
            set { difficulty = value; }
        }

        /// <summary>
        /// Set when play is left for the menu; the game clears it once it has cleaned up.
        /// </summary>
        public static bool IsBacktoMenuCalled
        {
            get { return isBacktoMenuCalled; }
            set { isBacktoMenuCalled = value; }
        }

        public GameScreen StartScreen
        {
            get { return startScreen; }
        }

        public GameScreen EndScreen
        {
            get { return endScreen; }
        }

        public MenuSystem MenuSystem
        {
            get { return menuSystem; }
        }

        /// <summary>
        /// The level shown or played, counted from 0.
        /// </summary>
        public int CurrentLevelIndex
        {
            get { return currentLevelIndex; }
        }

        public LevelManagerState LevelManagerState
        {
            get { return levelManagerState; }
        }

        #endregion Accessors

        /// <summary>
        /// The engine runs the manager, so the game is not kept.
        /// </summary>
        public LevelManager(Game game)
        {
            levels = new List<Level>();
            startScreen = new GameScreen("LevelManagerStartScreen");
            startScreen.Visible = false;
            endScreen = new GameScreen("LevelManagerEndScreen");
            endScreen.Visible = false;
            levelManagerState = LevelManagerState.MenuScreen;
        }

        /// <summary>
        /// Levels are found by the order they are added in, from 0.
        /// </summary>
        public void AddLevel(Level level)
        {
            levels.Add(level);
        }

        public Level this[int index]
        {
            get { return levels[index]; }
        }

        /// <summary>
        /// Creates the menu system; the background is the box of the prompts. The menu is shown
        /// from the start.
        /// </summary>
        public void AddMenuSystem(ref Texture2D background)
        {
            this.background = background;
            menuSystem = new MenuSystem();
            menuSystem.menuOn = true;
        }

        /// <summary>
        /// Hides the menu for good, so that only an error screen is left; the manager then waits
        /// in a state it does nothing in.
        /// </summary>
        public void MenuScreenOff()
        {
            menuSystem.menuOn = false;
            levelManagerState = LevelManagerState.MenuBeginState;
        }

        public override void Update()
        {
            if (menuSystem == null || Engine.GameTime == null)
                return;
            bool enter = Engine.TriggerState == TriggerStates.EnterReleased || Engine.TriggerState == TriggerStates.StartReleased;
            Level level = levels[currentLevelIndex];
            switch (levelManagerState)
            {
                case LevelManagerState.MenuScreen:
                    if (confirmExit)
                    {
                        UpdateExitPrompt();
                    }
                    else if (menuSystem.Update(Engine.GameTime.ElapsedGameTime.TotalMilliseconds) == null)
                    {
                        ActOnMenu();
                    }
                    else if (inGameMenu && Engine.StateOfGame == StateOfGame.startScreen)
                    {
                        // Back To Menu links to its own page, so only the state it set tells of it.
                        confirmExit = true;
                        menuSystem.blocksUpdate = true;
                    }
                    if (inGameMenu)
                    {
                        // The game draws the menu over the level while the menu is in this state;
                        // the items' own states have been acted on above.
                        menuSystem.MenuState = MenuState.IngameMenuShow;
                    }
                    break;
                case LevelManagerState.StartScreen:
                    if (enter)
                    {
                        startScreen.Visible = false;
                        ShowLevelStart();
                    }
                    break;
                case LevelManagerState.LevelMenuScreen:
                    if (enter)
                    {
                        StartGameplay(level);
                    }
                    break;
                case LevelManagerState.GameScreen:
                    if (level.LevelThresholdReached)
                    {
                        level.LevelThresholdReached = false;
                        level.SetScreenActive(2);
                        levelManagerState = LevelManagerState.EndScreen;
                    }
                    else if (level.LevelIncomplete)
                    {
                        level.LevelIncomplete = false;
                        level.SetScreenActive(3);
                        levelManagerState = LevelManagerState.EndScreen;
                    }
                    else if (Engine.TriggerState == TriggerStates.EscReleased || Engine.TriggerState == TriggerStates.StartReleased)
                    {
                        OpenPauseMenu(level);
                    }
                    break;
                case LevelManagerState.EndScreen:
                    if (level.GetCurrentScreen() == level[3])
                    {
                        // The incomplete page retries the same level on Space, with the lives it
                        // started with.
                        if (Engine.TriggerState == TriggerStates.SpaceReleased)
                        {
                            level.Lives = level.LevelStartLives;
                            StartGameplay(level);
                        }
                    }
                    else if (enter)
                    {
                        level[2].Visible = false;
                        if (currentLevelIndex + 1 < levels.Count)
                        {
                            currentLevelIndex++;
                            ShowLevelStart();
                        }
                        else
                        {
                            endScreen.Visible = true;
                            levelManagerState = LevelManagerState.GameOver;
                        }
                    }
                    break;
                case LevelManagerState.GameOver:
                    if (!endScreen.Visible)
                    {
                        // The session is over and the game has had one frame to see it.
                        saveDecision = SaveDecision.Pending;
                        saveProfileData = SaveProfileData.None;
                        levelManagerState = LevelManagerState.MenuScreen;
                    }
                    else if (enter)
                    {
                        endScreen.Visible = false;
                        currentLevelIndex = 0;
                        OpenMenu();
                    }
                    break;
            }
        }

        /// <summary>
        /// Acts on the item without a link that closed the menu: New Game, Load Game or Resume.
        /// Esc on the start page also closes it; the game quits on the trigger that page set.
        /// </summary>
        private void ActOnMenu()
        {
            MenuState menuState = menuSystem.MenuState;
            menuSystem.MenuState = MenuState.None;
            if (menuState == MenuState.NewGame)
            {
                gameSelection = GameSelection.NewGame;
                startLevelIndex = 1;
                currentLevelIndex = 0;
                CloseMenu();
                startScreen.Visible = true;
                levelManagerState = LevelManagerState.StartScreen;
            }
            else if (menuState == MenuState.LoadGame)
            {
                gameSelection = GameSelection.LoadGame;
                currentLevelIndex = startLevelIndex - 1;
                CloseMenu();
                ShowLevelStart();
            }
            else if (inGameMenu && menuState == MenuState.Off)
            {
                CloseMenu();
                levels[currentLevelIndex].SetScreenActive(1);
                levelManagerState = LevelManagerState.GameScreen;
            }
        }

        /// <summary>
        /// Enter agrees to leave the level and Esc returns to the pause menu; then Enter saves the
        /// progress, so Load Game starts again at this level, and Esc leaves without saving.
        /// </summary>
        private void UpdateExitPrompt()
        {
            bool yes = Engine.TriggerState == TriggerStates.EnterReleased;
            bool no = Engine.TriggerState == TriggerStates.EscReleased;
            if (!askSave)
            {
                if (yes)
                {
                    askSave = true;
                }
                else if (no)
                {
                    CloseExitPrompt();
                    Engine.StateOfGame = StateOfGame.Pause;
                }
            }
            else if (yes || no)
            {
                askSave = false;
                CloseExitPrompt();
                saveDecision = SaveDecision.Taken;
                saveProfileData = yes ? SaveProfileData.Save : SaveProfileData.DontSave;
                if (yes)
                    startLevelIndex = currentLevelIndex + 1;
                isBacktoMenuCalled = true;
                levels[currentLevelIndex].Initialized = false;
                OpenMenu();
            }
        }

        private void CloseExitPrompt()
        {
            confirmExit = false;
            menuSystem.blocksUpdate = false;
        }

        private void ShowLevelStart()
        {
            levels[currentLevelIndex].SetScreenActive(0);
            levelManagerState = LevelManagerState.LevelMenuScreen;
        }

        /// <summary>
        /// Shows the gameplay screen and marks the level for the game to set it up.
        /// </summary>
        private void StartGameplay(Level level)
        {
            level.SetScreenActive(1);
            level.Initialized = true;
            Engine.StateOfGame = StateOfGame.GameScreen;
            levelManagerState = LevelManagerState.GameScreen;
            // The Enter that left the page is used up here, so the level's first frames (which
            // the game may run before Engine.Update reads input again) do not act on it too.
            Engine.TriggerState = TriggerStates.None;
        }

        /// <summary>
        /// Hides the level being played and opens the pause page, which the game draws through
        /// Draw.
        /// </summary>
        private void OpenPauseMenu(Level level)
        {
            level[1].Visible = false;
            inGameMenu = true;
            Engine.StateOfGame = StateOfGame.Pause;
            menuSystem.ActiveScreen = menuSystem.PauseScreen;
            menuSystem.ActiveScreen.WakeUp();
            menuSystem.MenuState = MenuState.IngameMenuShow;
            levelManagerState = LevelManagerState.MenuScreen;
        }

        /// <summary>
        /// Ends the session and shows the menu's start page; the manager passes one frame in the
        /// game-over state first.
        /// </summary>
        private void OpenMenu()
        {
            inGameMenu = false;
            menuSystem.MenuState = MenuState.None;
            menuSystem.ActiveScreen = menuSystem.StartScreen;
            menuSystem.ActiveScreen.WakeUp();
            menuSystem.menuOn = true;
            levelManagerState = LevelManagerState.Donefor;
        }

        private void CloseMenu()
        {
            inGameMenu = false;
            menuSystem.menuOn = false;
        }

        /// <summary>
        /// Draws the menu shown over a level, the prompt the manager has raised, or the note of a
        /// save, into the SpriteBatch the game has begun, so they lie over everything else.
        /// </summary>
        public new void Draw()
        {
            if (inGameMenu)
                menuSystem.ActiveScreen.Draw();
            string question;
            if (confirmExit)
                question = askSave ? "Save your progress?" : "Leave the level for the menu?";
            else if (saveDecision == SaveDecision.Taken && saveProfileData == SaveProfileData.Save)
                question = "Progress saved.";
            else
                return;
            SpriteFont font = Engine.Services.GetService<FontManager>().GetFont();
            Viewport viewport = Engine.GraphicsDevice.Viewport;
            Rectangle box = new Rectangle(viewport.Width / 4, viewport.Height / 3, viewport.Width / 2, viewport.Height / 3);
            Engine.SpriteBatch.Draw(background, box, Color.White);
            Engine.SpriteBatch.DrawString(font, question, new Vector2(box.X + 40, box.Y + 40), Color.Black);
            if (confirmExit)
                Engine.SpriteBatch.DrawString(font, "Enter: Yes     Esc: No", new Vector2(box.X + 40, box.Bottom - 80), Color.Black);
        }
    }
}
