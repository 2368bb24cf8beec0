using System;
using System.Collections.Generic;

#if WINDOWS_PHONE
#region WindowsPhone Usings
using Microsoft.Xna.Framework.Audio;
#endregion WindowsPhone Usings
#endif

#region Using Statements

using System.ComponentModel;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Design;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion Using Statements




namespace ValdaLor
{
    /// <summary>
    /// This is used to control game levels
    /// </summary>
    public class Level : Component
    {
        internal List<GameScreen> gsList;
        private string name;
        private int index;
        private GameScreen startLevelScreen;
        private GameScreen endLevelScreen;
        private GameScreen levelIncompleteScreen;
        private GameScreen gameplayScreen;
        private GameScreen tempScreen;
        private HUD hud;
        private int lives, levelTime;
        private Vector3 outPosition;
        private bool levelThresholdReached;
        private bool levelIncomplete;
        private int levelStartLives, levelStartTime;
        private bool isHudEnabled;
        #region Accessors

        public Vector3 OutPosition
        {
            get { return outPosition; }
            set { outPosition = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public HUD HUD
        {
            get { return hud; }
        }

        public int Lives
        {
            get { return lives; }
            set { lives = value; }
        }

        public bool LevelThresholdReached
        {
            get { return levelThresholdReached; }
            set { levelThresholdReached = value; }
        }

        public bool LevelIncomplete
        {
            get { return levelIncomplete; }
            set { levelIncomplete = value; }
        }

        public int LevelStartLives
        {
            get { return levelStartLives; }
            set { levelStartLives = value; }
        }

        public int LevelStartTime
        {
            get { return levelStartTime; }
        }

        public bool HUDEnabled
        {
            get { return isHudEnabled; }
        }

        #endregion Accessors


        public Level()
        {
            SetUp("",0, Vector3.Zero);
        }


        public Level(string levelName, int levelIndex, Vector3 levelOutPosition)
        {
            SetUp(levelName, levelIndex, levelOutPosition);
        }

        private void SetUp(string levelName, int levelIndex, Vector3 levelOutPosition)
        {
            name = levelName;
            index = levelIndex;

            gsList = new List<GameScreen>();

            startLevelScreen = new GameScreen(name + "StartScreen");
            gsList.Add(startLevelScreen);

            gameplayScreen = new GameScreen(name + "GamePlayScreen");
            gsList.Add(gameplayScreen);

            endLevelScreen = new GameScreen(name + "EndScreen");
            gsList.Add(endLevelScreen);

            levelIncompleteScreen = new GameScreen(name + "IncompleteScreen");
            gsList.Add(levelIncompleteScreen);

            outPosition = levelOutPosition;

            gsList[0].Visible = false;
            gsList[1].Visible = false;
            gsList[2].Visible = false;
            gsList[3].Visible = false;

            Initialized = false;
        }

        public void AddHUD(int lives, int seconds, string gameScoreString)
        {
            this.lives = lives;
            levelTime = seconds;
            hud = new HUD(this.lives, levelTime, gameScoreString, this[1]);
            hud.Initialized = false;

            levelStartLives = lives;
            levelStartTime = levelTime;

            isHudEnabled = true;
        }


        public GameScreen GetScreen(string name)
        {
            tempScreen = gsList.Find(g => g.Name == name);
            return tempScreen;
        }

        public GameScreen GetCurrentScreen()
        {
            tempScreen = gsList.Find(g => g.Visible == true);
            return tempScreen;
        }

        public void SetScreenActive(int index)
        {
            if (GetCurrentScreen() != null)
            {
                GetCurrentScreen().Visible = false;
            }
            gsList[index].Visible = true;
            
        }

        public bool IsActiveWithDrawingScreen(int index)
        {
            for (int i = 0; i < this[index].components.Count; i++)
            {
                if (this[index].components[i] is DrawingScreen)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Updates the HUD while the gameplay screen is visible and resets it otherwise.
        /// </summary>
        public override void Update()
        {
            if (hud != null)
            {
                if (this[1].Visible)
                {
                    if (!hud.Initialized)
                    {
                        hud.Initialized = true;
                    }

                    hud.UpdateHUD(lives);
                    lives = lives <= -1 ? hud.Lives : lives;
                }
                else
                {
                    hud.startFlag = false;
                    if (hud.Initialized)
                    {
                        hud.Initialized = false;
                    }
                }
            }
        }

        //INDEXER
        public GameScreen this[int screenIndex]
        {
            get
            {
                return gsList[screenIndex];
            }
            set
            {
                gsList[screenIndex] = value;
            }
        }

        public GameScreen this[string screenName]
        {
            get
            {
                return GetScreen(this.ToString() + screenName);
            }
            set
            {
                gsList[gsList.IndexOf(GetScreen(this.ToString() + screenName))] = value;
            }
        }

        
        public override string ToString()
        {
            return name;
        }

        public override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected override void Dispose(bool disposing)
        {
            lock (this)
            {
                if (disposing)
                {
                    gsList[1].Dispose();
                    Engine.Content.Unload();
                    Initialized = false;
                }
            }
        }
    }
}
