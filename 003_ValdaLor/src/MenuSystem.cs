using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ValdaLor
{
    /// <summary>
    /// The pages of the menu and the one being shown. The level manager updates the active page
    /// and asks it for its input each frame; while the menu is on, the engine draws it as a
    /// component of its default screen.
    /// </summary>
    public class MenuSystem : Component
    {
        private List<MenuScreen> menuScreens;
        private MenuScreen activeScreen;
        private MenuScreen startScreen;
        private MenuScreen pauseScreen;
        private MenuScreen highScoreScreen;
        private MenuScreen.MenuItem difficultyInfoItem;
        private MenuState menuState;
        private string selectionSound;
        private string playerName;
        private Color baseColor;
        private Color selectedColor;
        private Color gradedColor;
        internal bool blocksUpdate;
        internal bool menuOn;
        /// <summary>
        /// No page of the games is a profile page, so no index matches.
        /// </summary>
        public int gameProfileScreenIndex = -1;

        #region Accessors

        public List<MenuScreen> MenuScreens
        {
            get { return menuScreens; }
        }

        /// <summary>
        /// Setting the page does not wake it up; the caller calls WakeUp.
        /// </summary>
        public MenuScreen ActiveScreen
        {
            get { return activeScreen; }
            set { activeScreen = value; }
        }

        /// <summary>
        /// The title page: Start or Enter leads on, Esc leaves the game.
        /// </summary>
        public MenuScreen StartScreen
        {
            get { return startScreen; }
            set { startScreen = value; }
        }

        /// <summary>
        /// The page the level manager opens when play is paused.
        /// </summary>
        public MenuScreen PauseScreen
        {
            get { return pauseScreen; }
            set { pauseScreen = value; }
        }

        /// <summary>
        /// No page of the games is a high score page, and no item sets the difficulty, so these
        /// two stay null.
        /// </summary>
        public MenuScreen HighScoreScreen
        {
            get { return highScoreScreen; }
        }

        public MenuScreen.MenuItem DifficultyInfoItem
        {
            get { return difficultyInfoItem; }
        }

        /// <summary>
        /// The state of the last chosen item; the level manager acts on it.
        /// </summary>
        public MenuState MenuState
        {
            get { return menuState; }
            set { menuState = value; }
        }

        /// <summary>
        /// The sound cue played when the cursor or a choice moves; empty plays nothing.
        /// </summary>
        public string SelectionSound
        {
            get { return selectionSound; }
            set { selectionSound = value; }
        }

        public string PlayerName
        {
            get { return playerName; }
            set { playerName = value; }
        }

        /// <summary>
        /// While true the pages take no input, for example while a prompt is shown.
        /// </summary>
        public bool BlocksUpdate
        {
            get { return blocksUpdate; }
        }

        public Color BaseColor
        {
            get { return baseColor; }
        }

        public Color SelectedColor
        {
            get { return selectedColor; }
        }

        public Color GradedColor
        {
            get { return gradedColor; }
        }

        #endregion Accessors

        public MenuSystem()
        {
            menuScreens = new List<MenuScreen>();
            menuState = MenuState.None;
            selectionSound = string.Empty;
            playerName = string.Empty;
            baseColor = Color.Navy;
            selectedColor = Color.DarkRed;
            gradedColor = Color.Gray;
        }

        /// <summary>
        /// Adds a page at the next index of MenuScreens; the pages are found by that index.
        /// </summary>
        public void AddMenuScreen(ref SpriteFont font, string title, bool selectionEnable,
            bool backEnable, string selectionText, Texture2D background, bool isStaticPage)
        {
            MenuScreen menuScreen = new MenuScreen(this, font, title, selectionEnable, backEnable,
                selectionText, background);
            menuScreen.name = title;
            menuScreen.isStaticPage = isStaticPage;
            menuScreens.Add(menuScreen);
        }

        /// <summary>
        /// Updates the active page and follows the page its input leads to. Returns null when the
        /// page closes the menu: Esc on the start screen, or an item without a link, which hands
        /// over to the level manager.
        /// </summary>
        internal MenuScreen Update(double timePassedSinceLastFrame)
        {
            activeScreen.Update(timePassedSinceLastFrame);
            MenuScreen nextScreen = activeScreen.ProcessInput();
            if (nextScreen != null && nextScreen != activeScreen)
            {
                activeScreen = nextScreen;
                activeScreen.WakeUp();
            }
            return nextScreen;
        }

        /// <summary>
        /// Draws the active page, while the menu is on, into the SpriteBatch the engine has begun.
        /// </summary>
        public override void Draw()
        {
            if (menuOn)
                activeScreen.Draw();
        }
    }
}
