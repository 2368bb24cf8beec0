using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ValdaLor;

namespace Tests
{
    /// <summary>
    /// A small game whose LoadContent builds the flow as both games do: a LevelManager with
    /// levels and their pages, the intro and final pages, the menu system with the games' page
    /// indexes and items, and the game's Sound. Its Update shows the title page after the splash
    /// and takes a level's Initialized as the games' loading does; its Draw calls the manager's
    /// Draw as the games do.
    /// </summary>
    public class FlowGame : EngineGame
    {
        public LevelManager levelManager;
        public Level[] levels = new Level[2];
        public Sound gAudio;
        public int levelsStarted;
        private bool titleShown;

        protected override void LoadContent()
        {
            base.LoadContent();
            FontManager fontMgr = new FontManager();
            SpriteFont menuFont = Engine.Content.Load<SpriteFont>("Content/Fonts/MenuFont");
            fontMgr.Add("MenuFont", ref menuFont);
            Engine.Services.AddService(typeof(FontManager), fontMgr);
            Texture2D backGround = Engine.Content.Load<Texture2D>("Content/Textures/background");

            levelManager = new LevelManager(this);
            for (int i = 0; i < levels.Length; i++)
            {
                levels[i] = new Level("Level-" + i, i + 1, Vector3.Zero);
                levelManager.AddLevel(levels[i]);
                new DrawingScreen(ref backGround, ref menuFont, levels[i][0]).AddHeading("Level " + (i + 1), menuFont);
                new DrawingScreen(ref backGround, ref menuFont, levels[i][2]).AddHeading("CONGRATULATIONS !!!");
                new DrawingScreen(ref backGround, ref menuFont, levels[i][3]).AddFooter("Press Space to retry");
            }
            new DrawingScreen(ref backGround, ref menuFont, levelManager.StartScreen).AddText("Welcome");
            new DrawingScreen(ref backGround, ref menuFont, levelManager.EndScreen).AddText("Congratulations");

            levelManager.AddMenuSystem(ref backGround);
            string[] titles = { "Main Menu", "PlayGame", "Options", "Credits", "HowToPlay", "", "", "Settings", "", "HowToPlay", "Merry, Inc.", "HowToPlay" };
            for (int i = 0; i < titles.Length; i++)
            {
                levelManager.MenuSystem.AddMenuScreen(ref menuFont, titles[i], true, true, "Select", backGround, i == 10);
            }
            MenuSystem menu = levelManager.MenuSystem;
            menu.MenuScreens[10].NextScreen = menu.MenuScreens[0];
            menu.MenuScreens[0].AddMenuItem("Play Game", menu.MenuScreens[1]);
            menu.MenuScreens[0].AddMenuItem("Options", menu.MenuScreens[2]);
            menu.MenuScreens[1].AddMenuItem("New Game", null, MenuState.SelectLevel, StateOfGame.paused);
            menu.MenuScreens[1].AddMenuItem("Load Game", null, MenuState.LevelScreen, StateOfGame.paused);
            menu.MenuScreens[2].AddMenuItem("How To Play?", menu.MenuScreens[4]);
            menu.MenuScreens[2].AddMenuItem("Controls", menu.MenuScreens[5]);
            menu.MenuScreens[2].AddMenuItem("Settings", menu.MenuScreens[7]);
            menu.MenuScreens[6].AddMenuItem("Resume", null, MenuState.Off, StateOfGame.runningGame);
            menu.MenuScreens[6].AddMenuItem("Options", menu.MenuScreens[2], MenuState.TransitForward, StateOfGame.runningGame);
            menu.MenuScreens[6].AddMenuItem("Back To Menu", menu.MenuScreens[6], MenuState.CloseMenu, StateOfGame.startScreen);
            menu.MenuScreens[7].AddMenuItem("BackGround Music", menu.MenuScreens[7], MenuState.BackGroundMusic);
            menu.MenuScreens[7].AddMenuItem("BackGround Volume", menu.MenuScreens[7], MenuState.BackGroundVolume);
            menu.MenuScreens[7].AddMenuItem("AudioEffect Sound:", menu.MenuScreens[7], MenuState.AudioEffectSound);
            for (int i = 0; i < 3; i++)
            {
                menu.MenuScreens[7].itemList[i].AddComboItems();
            }
            menu.MenuScreens[7].itemList[0].ComboItem.AddMenuItem("< On >", menu.MenuScreens[7]);
            menu.MenuScreens[7].itemList[0].ComboItem.AddMenuItem("< Off >", menu.MenuScreens[7]);
            menu.MenuScreens[7].itemList[1].ComboItem.AddMenuItem("<||||>", menu.MenuScreens[7]);
            menu.MenuScreens[7].itemList[2].ComboItem.AddMenuItem("< On >", menu.MenuScreens[7]);
            menu.MenuScreens[7].itemList[2].ComboItem.AddMenuItem("< Off >", menu.MenuScreens[7]);
            menu.ActiveScreen = menu.MenuScreens[8];
            menu.ActiveScreen.WakeUp();
            menu.PauseScreen = menu.MenuScreens[6];
            menu.StartScreen = menu.MenuScreens[10];
            menu.SelectionSound = "selection";

            gAudio = new Sound("marioPartyAudio", levelManager[0][1]);
            gAudio.BackGroundSound = "BackgroundAudio/mpBackground2";
            gAudio.PlaySimultaniously = true;
            Engine.GameSound = gAudio;
        }

        protected override void Update(GameTime gameTime)
        {
            // The splash page gives way to the title page after a short while.
            if (!titleShown && Engine.GameTime != null && Engine.GameTime.TotalGameTime.TotalSeconds > 0.2)
            {
                titleShown = true;
                levelManager.MenuSystem.ActiveScreen = levelManager.MenuSystem.MenuScreens[10];
                levelManager.MenuSystem.ActiveScreen.WakeUp();
            }
            Level level = levelManager[levelManager.CurrentLevelIndex];
            if (level.Initialized)
            {
                levelsStarted++;
                level.Initialized = false;
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// The games' own sprite pass draws the manager's overlays on the same condition.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            Engine.Draw(gameTime, ComponentOfType.All);
            Engine.SpriteBatch.Begin();
            if (LevelManager.confirmExit || levelManager.MenuSystem.MenuState == MenuState.IngameMenuShow || LevelManager.saveDecision == SaveDecision.SaveAndExit && LevelManager.saveProfileData == SaveProfileData.Custom)
            {
                levelManager.Draw();
            }
            Engine.SpriteBatch.End();
        }
    }
}
