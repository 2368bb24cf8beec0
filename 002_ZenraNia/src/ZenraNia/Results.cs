using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Linq;
using ValdaLor;
using System.Globalization;

namespace ZenraNia
{
    /// <summary>
    /// This is a class for Results.
    /// </summary>
    class Results : Component
    {
        #region Variables Declaration

        /// <summary>
        /// This is stem of christmas tree.
        /// </summary>
        public GameObject stem;

        /// <summary>
        /// This is stand of christmas tree.
        /// </summary>
        public GameObject stand;

        /// <summary>
        /// This is leaves of christmas tree.
        /// </summary>
        public GameObject Leaves;

        /// <summary>
        /// This is instance of gameobject.
        /// </summary>
        public GameObject resultBackground;

        /// <summary>
        /// This is texture of result page.
        /// </summary>
        Texture2D backGround;

        /// <summary>
        /// This a position of camera before entering result page.
        /// </summary>
        Vector3 oldCamPos;

        /// <summary>
        /// This is the lookat of camera before entering the result page.
        /// </summary>
        Vector3 oldCamLookAt;

        /// <summary>
        /// Local GameScreen parent.
        /// </summary>
        GameScreen locParent;

        /// <summary>
        /// Instance of Player class.
        /// </summary>
        Player hero;

        /// <summary>
        /// Instance of Player class.
        /// </summary>
        Player computer;

        /// <summary>
        /// Font variable to print the text.
        /// </summary>
        SpriteFont fnt;

        /// <summary>
        /// Local Integear to hold index value of enum level.
        /// </summary>
        int levelindexvalue = 1;

        /// <summary>
        /// This is a primary message string.
        /// </summary>
        string mainMsg = string.Empty;

        /// <summary>
        /// This is Primary showed is message string.
        /// </summary>
        string mainShowedMsg = string.Empty;

        /// <summary>
        /// Local String to get the Hoste message.
        /// </summary>
        string heroMessage = string.Empty;
        
        /// <summary>
        /// Hero showed message.
        /// </summary>
        string heroShowedMessage = string.Empty;

        /// <summary>
        /// Local Message to get the computer message.
        /// </summary>
        string computerMessage = string.Empty;
        
        /// <summary>
        /// Computer showed message.
        /// </summary>
        string computerShowedMessage = string.Empty;
        
        /// <summary>
        /// Final message string.
        /// </summary>
        string finalMsg = string.Empty;
        
        /// <summary>
        /// Final showed messsage.
        /// </summary>
        string finalShowedMsg = string.Empty;
        
        /// <summary>
        /// Hero picture as texture.
        /// </summary>
        Texture2D heroPic;
        
        /// <summary>
        /// Computer picture as texture.
        /// </summary>
        Texture2D computerPic;
        
        /// <summary>
        /// Local Texture2D to draw the Trophy Reward.
        /// </summary>
        Texture2D trophyTex;
        
        /// <summary>
        /// Local Texture2D to Draw the crown(character) reward.
        /// </summary>
        Texture2D crownTex;

        /// <summary>
        /// Local Texture2D to Draw Coin reward.
        /// </summary>
        Texture2D coinTex;

        /// <summary>
        /// This is score screen current level name.
        /// </summary>
        string currentLevelName = string.Empty;

        /// <summary>
        /// In cumulative score screen, display how many coins p1 got.
        /// </summary>
        string p1CoinMsg = string.Empty;

        /// <summary>
        /// In cumulative score screen, display how many trophies p1 got.
        /// </summary>
        string p1TrophyMsg = string.Empty;
        
        /// <summary>
        /// This is a P1 Total message.
        /// </summary>
        string p1TotalMsg = string.Empty;

        /// <summary>
        /// This is a P1 total percentage.
        /// </summary>
        string p1Totalper = string.Empty;

        /// <summary>
        /// This is a total tree percentage.
        /// </summary>
        string totalTreePer = string.Empty;
        
        /// <summary>
        /// In cumulative score screen, display how many coins p2 got.
        /// </summary>
        string p2CoinMsg = string.Empty;

        /// <summary>
        /// In cumulative score screen, display how many trophies p2 got.
        /// </summary>
        string p2TrophyMsg = string.Empty;

        /// <summary>
        /// This is a p2 total message.
        /// </summary>
        string p2TotalMsg = string.Empty;

        /// <summary>
        /// This is a P2 total percentage.
        /// </summary>
        string p2Totalper = string.Empty;

        /// <summary>
        /// This is a rotation value of score screen christmas tree stem.
        /// </summary>
        Vector3 treeUpdatedEulerRotation = new Vector3(0.0f, 0.01f, 0.0f);
        
        /// <summary>
        /// Local Integer value for p1 tree size.
        /// </summary>
        int htotal = 0;
        
        /// <summary>
        /// Local Integer value for the p2 tree size.
        /// </summary>
        int ctotal = 0;

        /// <summary>
        /// P1 tree value.
        /// </summary>
        int p1Tree = 0;

        /// <summary>
        /// P2 tree value.
        /// </summary>
        int p2Tree = 0;

        /// <summary>
        /// This is a main variable for the snow particles.
        /// </summary>
        internal ParticleSystem snowParticles;
        /// <summary>
        /// This is a main variable for the lighting particles.
        /// </summary>
        internal ParticleSystem lightingParticles;

        /// <summary>
        /// This is a counter variable for the snow particles.
        /// </summary>
        int snowparticleCounter = 4;
       
        /// <summary>
        /// This is a counter variable for the lighting particles.
        /// </summary>
        int lightingCounter = 0;
        
        /// <summary>
        /// Texture for the snow particles.
        /// </summary>
        Texture2D snowParticleTex;
        
        /// <summary>
        /// Texture for the main effects particles.
        /// </summary>
        Texture2D lightingParticleTex;
        
        /// <summary>
        /// Texture for the star particles.
        /// </summary>
        Texture2D starParticleTex;


        /// <summary>
        /// This is a minimum position for the snow particles effect.
        /// </summary>
        Vector3 minSnowPos = new Vector3(-30.0f, 15.0f, 1.0f);
        
        /// <summary>
        /// This is a maximum position for the snow particles effect.
        /// </summary>
        Vector3 maxSnowPos = new Vector3(20.0f, 15.0f, 3.0f);
        
        /// <summary>
        /// This is a minimum position for the lighting particles.
        /// </summary>
        Vector3 minLightPos = new Vector3(-3.0f, 8.0f, 3.0f);

        /// <summary>
        /// This is a maximum position for the lighting particles.
        /// </summary>
        Vector3 maxLightPos = new Vector3(3.0f, -5.0f, 5.0f);

        /// <summary>
        /// This is the P1 coin score.
        /// </summary>
        int p1Coins = 0;
        
        /// <summary>
        /// This is the P1 trophy score.
        /// </summary>
        int p1Trohies = 0;
        
        /// <summary>
        /// This is the P1 total score.
        /// </summary>
        int p1Total = 0;
        
        /// <summary>
        /// This is the P2 coin score.
        /// </summary>
        int p2Coins = 0;
        
        /// <summary>
        /// This is the P2 trophy score.
        /// </summary>
        int p2Trohies = 0;
        
        /// <summary>
        /// This is the P2 total score.
        /// </summary>
        int p2Total = 0;
        
        /// <summary>
        /// This is the total score of both players.
        /// </summary>
        int combinedTotal = 0;
        
        /// <summary>
        /// This is the P1 cumulative total.
        /// </summary>
        int p1CumulativeTotal = 0;
        
        /// <summary>
        /// This is the P2 cumulative total.
        /// </summary>
        int p2CumulativeTotal = 0;
        
        /// <summary>
        /// This is a P1 level share of awards.
        /// </summary>
        int p1Awards = 0;
        
        /// <summary>
        /// This is a P2 level share of awards.
        /// </summary>
        int p2Awards = 0;
        
        /// <summary>
        /// This is a P1 sum of level shares.
        /// </summary>
        int p1TotalAwards = 0;
        
        /// <summary>
        /// This is a P2 sum of level shares.
        /// </summary>
        int p2TotalAwards = 0;
        
        /// <summary>
        /// This is a P1 Percentage of awards.
        /// </summary>
        internal int p1AwardsPer = 0;
        
        /// <summary>
        /// This is a P2 Percentage of awards.
        /// </summary>
        internal int p2AwardsPer = 0;

        /// <summary>
        /// Variable to set weather the showing result profiling dialog is done or not.
        /// </summary>
        bool profilingDone = false;
        /// <summary>
        /// Set to true by ShowHeroResult once the whole final message has been typed out.
        /// resultIntilize clears it.
        /// </summary>
        public bool ProfilingDone
        {
            get { return profilingDone; }
            set { profilingDone = value; }
        }

        /// <summary>
        /// This is a variable to take hold of the hint time;
        /// </summary>
        float hintTime = 0.0f;

        /// <summary>
        /// typedCount is the index of the next character of finalMsg to type. resultIntilize resets all four
        /// counters to zero.
        /// </summary>
        int i, j = 0;
        int k, typedCount = 0;
       
        public bool loadSetFlag;
        public bool newSetFlag;
        Texture2D buttonTexture_A;
        Vector2 pos = Vector2.Zero;
        Rectangle rect = Rectangle.Empty;
        #endregion Variables Declaration

        #region Constructor
        /// <summary>
        /// This is a parameterized constructor to initialize the background object when the sceen constructed.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="font"></param>
        public Results(GameScreen parent, SpriteFont font) : base(parent)
        {
            // The screen keeps its own reference to the parent. The tree parts and snow particles
            // are attached to it later.
            locParent = parent;
            fnt = font;

            //Save the Camera position and look at position from the Camera server.
            oldCamPos = Engine.Services.GetService<Camera>().Position;
            // The camera is captured before LoadTheResultModel moves it, so the earlier view can
            // be put back.
            oldCamLookAt = Engine.Services.GetService<Camera>().LookAt;
            //Create new snow particles that fall on to the christmas tree and also
            //loaded the texture for it.
            snowParticles = new ParticleSystem("Shaders/SnowSettings",locParent);
            // Both particle systems are created once per Results instance and reused every time
            // the screen is shown, so they are marked as not disposable.
            snowParticles.IsDisposable = false;
            snowParticleTex = Engine.Content.Load<Texture2D>("Content/Shaders/snowTex");

            //Create a new ligting particles and also loaded the texture for it.
            lightingParticles = new ParticleSystem("Shaders/LightingSettings",locParent);
            lightingParticles.IsDisposable = false;
            lightingParticleTex = Engine.Content.Load<Texture2D>("Content/Shaders/glowlight_1");

            //Star particle for score screen.
            starParticleTex = Engine.Content.Load<Texture2D>("Content/LevelEndEffectTextures/StarAtResult");
            //Star particle 1 for score screen.
            starParticleTex1 = Engine.Content.Load<Texture2D>("Content/LevelEndEffectTextures/snowflake_effects1");
            //glow particle for score screen.
            starParticleTex2 = Engine.Content.Load<Texture2D>("Content/LevelEndEffectTextures/glowlight_2");

            //Button A texture.
            buttonTexture_A = Engine.Content.Load<Texture2D>("Content/Buttons/A");
            
        }
        #endregion Constructor

        #region Methods

        Texture2D santhaClauseAtResult;

        /// <summary>
        /// This is the class to render the result object.
        /// </summary>
        /// <param name="background"></param>
        /// <param name="stem"></param>
        /// <param name="stand"></param>
        /// <param name="Leaves"></param>
        /// <param name="cLevelName"></param>
        public void LoadTheResultModel(GameObject background, GameObject stem, GameObject stand, GameObject Leaves,string cLevelName)
        {
            //Set the Camera Position and look At.
            Engine.Services.GetService<Camera>().Position = new Vector3(0.0f, -0.0f, +30.0f);
            // The camera sits 30 units along +Z and looks at the origin. The background at z = -5
            // is therefore drawn behind the tree at z = 0.
            Engine.Services.GetService<Camera>().LookAt = Vector3.Zero;

            //Pass the Level Name.
            currentLevelName = cLevelName;

            //Load the Background texture for ScoreScreen.
            backGround = Engine.Content.Load<Texture2D>("Content/Textures/score screen");

            //Instantiate the ResultBackground from the passed background parameter.
            resultBackground = background;
            // The background is scaled non-uniformly to fill the view from the camera distance set
            // above.
            resultBackground.Scale = new Vector3(0.320f, 0.350f, 1.0f);
            resultBackground.Position = new Vector3(0.0f, 0.0f, -5.0f);
            resultBackground.ChangeTextureTo(backGround);

            //Save a reference to the stem gameobject.
            this.stem = stem;
            // Stem, leaves and stand get the same position and scale so the three meshes stay
            // assembled. ShowHeroResult also rotates them together.
            stem.Position = new Vector3(0.0f, -9.0f, 0.0f);
            stem.Scale = new Vector3(1.0f, 1.2f, 1.0f);
            stem.AssignParent(locParent);

            //Save a reference to the Leaves gameobject.
            this.Leaves = Leaves;
            Leaves.Position = new Vector3(0.0f, -9.0f, 0.0f);
            Leaves.Scale = new Vector3(1.0f, 1.2f, 1.0f);
            Leaves.AssignParent(locParent);

            //Save a reference to the stand gameobject.
            this.stand = stand;
            stand.Position = new Vector3(0.0f, -9.0f, 0.0f);
            stand.Scale = new Vector3(1.0f, 1.2f, 1.0f);
            stand.AssignParent(locParent);
            // Snow is attached to the same parent as the tree so both are shown with that screen.
            snowParticles.AssignParent(locParent);
        }

        /// <summary>
        /// This is the class to Initialize the result message.
        /// </summary>
        public void resultIntilize()
        {
            //Set the Camera Position and look At.
            Engine.Services.GetService<Camera>().Position = new Vector3(0.0f, -0.0f, +30.0f);
            Engine.Services.GetService<Camera>().LookAt = Vector3.Zero; ;

            //Load the Background texture for ScoreScreen.
            backGround = Engine.Content.Load<Texture2D>(@"Content/ResultModels/3-1");

            //Assign the values for the Profiling dialog messages.
            profilingDone = false;
            finalMsg = string.Empty;
            finalShowedMsg = string.Empty;
            hintTime = 0.0f;

            // Resetting typedCount makes the owner message type out again from its first character.
            i = j = k = typedCount = 0;

            // These flags are only reset here.
            isHeroPic = isComputerPic = isTrophyPic = isCoinPic = isgiftPic = isCrownPic = false;
        }
        
        /// <summary>
        /// this is the class to intialize the score message.
        /// </summary>
        /// <param name="locHero"></param>
        /// <param name="locMonster"></param>
        public void IntializeResult(Player locHero, Player locMonster)
        {
            hero = locHero;
            computer = locMonster;
            //P1 total calculation.
            //Calculate the coin awards for the P1.
            p1Coins = hero.CoinCount * 100;
            // A coin is worth 100 points and a trophy tree 2500. For example, 3 coins and 1 tree
            // give 300 + 2500 = 2800.
            p1Trohies = hero.NoOfChristmasTreeCount * 2500;
            p1Total = p1Coins + p1Trohies;

            //P2 total calculation.
            //Calculate the coin awards for the P2.
            p2Coins = computer.CoinCount * 100;
            p2Trohies = computer.NoOfChristmasTreeCount * 2500;
            p2Total = p2Coins + p2Trohies;

            // combinedTotal is the combined score of both players. When it is zero, the level share
            // stays 0 and no division happens.
            combinedTotal = p1Total + p2Total;
            //Calculate the Percentage for the P1.
            if (combinedTotal != 0)
            p1Awards = (p1Total * 100) / combinedTotal;
                else
                    p1Awards = 0;
            //To get level index.
            if (LevelManager.gameSelection == GameSelection.LoadGame && loadSetFlag == false)
            {
                // On a loaded game this runs once. It restores the saved overall share and
                // rebuilds the running totals as if every earlier level had scored that share. For
                // example, starting at level 4 with 60% gives p1TotalAwards = 180 and
                // p2TotalAwards = 120.
                p1AwardsPer = ProfileScreen.GetCurrentLevelScore(hero.PlayerAvatar.Name);
                levelindexvalue = LevelManager.StartLevelIndex;
                if (levelindexvalue == 1)
                {
                    p1AwardsPer = 0;
                    p2AwardsPer = 0;
                }
                else
                    p2AwardsPer = 100 - p1AwardsPer;
                // This level's share, worked out above, is kept.
                p2Awards = 0;
                //For getting total award.
                p1TotalAwards = p1AwardsPer * (levelindexvalue - 1);
                p2TotalAwards = p2AwardsPer * (levelindexvalue - 1);
                // The flag keeps the restore from running again on later levels of the same
                // session.
                loadSetFlag = true;
            }
               
           

            // A new game starts the averages from zero, once per session.
            if (LevelManager.gameSelection == GameSelection.NewGame && newSetFlag == false)
            {
                p1AwardsPer = 0;
                p2AwardsPer = 0;
                // This level's share, worked out above, is kept.
                p2Awards = 0;
                //For getting total award.
                p1TotalAwards = 0;
                p2TotalAwards = 0;
                levelindexvalue = 1;
                newSetFlag = true;
            }
            


            // The player's level share is added to the running total before the computer's share
            // is worked out.
            p1TotalAwards += p1Awards;
            // If neither side scored, both shares stay 0. Otherwise the computer's share is the
            // remainder of 100.
            if (p1Awards == 0 && combinedTotal == 0)
                p2Awards = 0;
            else
                p2Awards = 100 - p1Awards;
            //For getting total award.
            p2TotalAwards += p2Awards;

            // A level where nobody scored leaves the overall share unchanged and does not advance
            // the level index.
            if (combinedTotal != 0)
            {
                if (levelindexvalue <= 7)
                {
                    // The overall share is the mean of the level shares, using integer division.
                    // For example, totals of 150 at index 2 give 150*100/200 = 75.
                    p1AwardsPer = (p1TotalAwards * 100) / (levelindexvalue * 100);
                }
                else
                {
                    // After index 7 the average restarts, using only this level's shares.
                    levelindexvalue = 1;
                    p1TotalAwards = p1Awards;
                    p2TotalAwards = p2Awards;
                    p1AwardsPer = (p1TotalAwards * 100) / (levelindexvalue * 100);
                }
                p2AwardsPer = 100 - p1AwardsPer;
                //To calculate absulute value as % award.
                levelindexvalue++;
            }
            // The overall player share is published under "score" for other screens to read.
            GlobalVariablePool.SetValue("score", p1AwardsPer);

            //Assign the coin and trophies message for the P1.
            p1CoinMsg = "Coins: " + hero.CoinCount.ToString() + " * 100 = " + p1Coins.ToString();
            p1TrophyMsg = "Trohies: " + hero.NoOfChristmasTreeCount.ToString() + " * 2500 = " + p1Trohies.ToString();
            p1TotalMsg = "Your level share(%): " + p1Awards.ToString(CultureInfo.InvariantCulture);
            p1Totalper = "Overall share(%): " + p1AwardsPer.ToString(CultureInfo.InvariantCulture);
            
            //Assign the coin and Trophies message for the P2.
            p2CoinMsg = "Coins: " + computer.CoinCount.ToString() + " * 100 = " + p2Coins.ToString();
            p2TrophyMsg = "Trophies: " + computer.NoOfChristmasTreeCount.ToString() + " * 2500 = " + p2Trohies.ToString();
            p2TotalMsg = "McFishy level share(%): " + p2Awards.ToString(CultureInfo.InvariantCulture);
            p2Totalper = "Overall share(%): " + p2AwardsPer.ToString(CultureInfo.InvariantCulture);

            // When the overall shares are equal, both names are shown on two lines.
            string ownerName = string.Empty;
            //Get the final message.
            if (p1AwardsPer > p2AwardsPer)
                ownerName = "You";
            else if (p1AwardsPer < p2AwardsPer)
                ownerName = "McFishy";
            else
                ownerName = "You & " + Environment.NewLine + "         McFishy";
            finalMsg = "Merry,Inc owner is " + ownerName;
        }
        
        /// <summary>
        /// This method is for Rendereing the score screen.
        /// </summary>
        public void ShowHeroResult()
        {
            //Adding some delays for the hint speech balloon.
            hintTime += 0.1f;
           
                //Display the final message character by character.
                if (hintTime > 0.2f)
                {
                    // hintTime grows by 0.1 per call, so a character is added about every third
                    // call, and only while characters remain.
                    if (typedCount < finalMsg.Length)
                    {
                        finalShowedMsg += finalMsg[typedCount];
                        typedCount++;
                        hintTime = 0.0f;
                        if (finalShowedMsg.Length >= finalMsg.Length)
                        {
                            profilingDone = true;
                        }
                        // The typing sound plays on every second character, not on every one.
                        if (typedCount % 2 == 0)
                        {
                            resultSound.SoundName = "Typing Sound";
                            resultSound.PlaySound();
                        }

                    }
                }

            //Rotate the tree.
            stem.EulerRotation = stand.EulerRotation = Leaves.EulerRotation += treeUpdatedEulerRotation;
            
            // The effect texture for the lighting particles is chosen by level name. Names not
            // listed here use the same texture as Level-9.
            if (currentLevelName == "Level-0" || currentLevelName == "Level-1" || currentLevelName == "Level-2")
                   {if (lightingCounter % 4 == 0)
                    {
                        lightingCounter = 0;
                        
                        //Show the particle effect in lighting effects.
                        PlayEffects.ShowParticleEffect(lightingParticles, RandomVarClass.GetRandomVector3(minLightPos, maxLightPos), starParticleTex, 10);
                    }
                    
                }
            else if(currentLevelName == "Level-3" || currentLevelName == "Level-4" || currentLevelName == "Level-5")
            {
                if (lightingCounter % 4 == 0)
                {
                    lightingCounter = 0;
                    //Show the particle effect in lighting effects.
                    PlayEffects.ShowParticleEffect(lightingParticles, RandomVarClass.GetRandomVector3(minLightPos, maxLightPos), lightingParticleTex, 10);
                }
            }
            else
                if (currentLevelName == "Level-6" || currentLevelName == "Level-7" || currentLevelName == "Level-8")
                {
                    if (lightingCounter % 4 == 0)
                    {
                        lightingCounter = 0;
                        //Show the particle effect in lighting effects.
                        PlayEffects.ShowParticleEffect(lightingParticles, RandomVarClass.GetRandomVector3(minLightPos, maxLightPos), starParticleTex1, 10);
                    }
                }
                else
                    if (currentLevelName == "Level-9")
                    {
                        if (lightingCounter % 4 == 0)
                        {
                            lightingCounter = 0;
                            //Show the particle effect in lighting effects.
                            PlayEffects.ShowParticleEffect(lightingParticles, RandomVarClass.GetRandomVector3(minLightPos, maxLightPos), starParticleTex2, 10);
                        }
                    }
                    else
                    {
                        if (lightingCounter % 4 == 0)
                        {
                            lightingCounter = 0;
                            //Show the particle effect in lighting effects.
                            PlayEffects.ShowParticleEffect(lightingParticles, RandomVarClass.GetRandomVector3(minLightPos, maxLightPos), starParticleTex2, 10);
                        }
                    }
            // Snow is emitted one particle at a time inside the box between minSnowPos and
            // maxSnowPos.
            if (snowparticleCounter % 2 == 0)
            {
                snowparticleCounter = 0;

                //Show the particle effect in falling snow
                PlayEffects.ShowParticleEffect(snowParticles, RandomVarClass.GetRandomVector3(minSnowPos, maxSnowPos), snowParticleTex, 1);
            }
            lightingCounter++;
            snowparticleCounter++;
        }
        Texture2D starParticleTex1;
        Texture2D starParticleTex2;

        /// <summary>
        /// This method is for drawing based on X Vector positions.
        /// </summary>
        public void DrawResult()
        {
            // The results are drawn only while the parent screen is visible and the game state is
            // Paused.
            if(locParent.Visible && Engine.StateOfGame==StateOfGame.Paused)
            {
                //To draw the Result information and Message.
                // For P1 total or cumulative.
                Engine.SpriteBatch.DrawString(fnt, p1TotalMsg, new Vector2(Engine.SafeArea.X, Engine.SafeArea.Y+80), Color.Yellow, 0.0f, new Vector2(10f, 10f), .8f, SpriteEffects.None, 0.5f);
                // For P2 total or cumulative.
                Engine.SpriteBatch.DrawString(fnt, p2TotalMsg, new Vector2(Engine.SafeArea.Right - 450, Engine.SafeArea.Y+80), Color.Yellow, 0.0f, new Vector2(10f, 10f), 0.8f, SpriteEffects.None, 0.5f);
                // levelindexvalue rises after each scored level, so the overall share appears only
                // once at least two levels have counted in this run.
                if (levelindexvalue >= 3)
                {
                    Engine.SpriteBatch.DrawString(fnt, p1Totalper, new Vector2(Engine.SafeArea.X, Engine.SafeArea.Y + 120), Color.Yellow, 0.0f, new Vector2(10f, 10f), 1.0f, SpriteEffects.None, 0.5f);
                    Engine.SpriteBatch.DrawString(fnt, p2Totalper, new Vector2(Engine.SafeArea.Right - 400, Engine.SafeArea.Y + 120), Color.Yellow, 0.0f, new Vector2(10f, 10f), 1.0f, SpriteEffects.None, 0.5f);
                }
                // The typing step and the tree rotation run from the draw call, so their speed
                // follows the draw rate.
                ShowHeroResult();
                Engine.SpriteBatch.DrawString(fnt, finalShowedMsg, new Vector2(Engine.SafeArea.Center.X - 350, Engine.SafeArea.Bottom - 200), Color.AliceBlue, 0.0f, new Vector2(10f, 10f), 1.5f, SpriteEffects.None, 0.5f);
                if (buttonTexture_A != null)
                {
                    // The A button icon is 40 pixels square. It sits just right of the horizontal
                    // centre, 125 pixels above the viewport bottom.
                    rect.X = Engine.GraphicsDevice.Viewport.Width / 2 + 10;
                    rect.Y = Engine.GraphicsDevice.Viewport.Height - 125;
                    rect.Width = 40;
                    rect.Height = 40;
                    Engine.SpriteBatch.Draw(buttonTexture_A, rect, Color.White);
                }
                // The label starts 45 pixels to the right of the icon, on the same row.
                pos.X = Engine.GraphicsDevice.Viewport.Width / 2 + 55;
                pos.Y = Engine.GraphicsDevice.Viewport.Height - 125;
                Engine.SpriteBatch.DrawString(fnt, "Continue", pos, Color.White);

                //To Draw the Result background.
                resultBackground.Visible = true;
                stem.Visible = true;
                Leaves.Visible = true;
                stand.Visible = true;
                //Draw the snow effect.
                snowParticles.Draw();
                //Draw the lighting effect.
                lightingParticles.Draw();

            }
        }

        Texture2D giftedTexure;
        public Texture2D GiftedTexure
        {
            get { return giftedTexure; }
            set { giftedTexure = value; }
        }
        /// <summary>
        /// This is a local Sound.
        /// </summary>
        Sound resultSound;
        public Sound ResultSound
        {
            get { return resultSound; }
            set { resultSound = value; }
        }
        bool isHeroPic;
        bool isComputerPic;
        bool isgiftPic;
        bool isCoinPic;
        bool isTrophyPic;
        bool isCrownPic;
        #endregion Methods
    }
}
