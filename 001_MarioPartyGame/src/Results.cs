/*
 * Shows an end-of-level results screen: it points the shared camera at the origin, places a
 * background and three tree parts, works out each player's points and percentage share, types a
 * winner line out one character at a time, and emits snow and light particles. The constructor
 * saves the camera pose and loads the particle textures. LoadTheResultModel places the models,
 * resultIntilize clears the typing state, and IntializeResult builds the score strings. DrawResult
 * runs each frame, draws those strings and calls ShowHeroResult to advance the typing and effects,
 * so the models and strings must be set before the first draw. The running-average fields are not
 * reset between levels, so they keep their values while the instance lives.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using ValdaLor;

namespace MarioPartyGame
{
    class Results : Component
    {
        /// <summary>
        /// The tree parts and background passed to LoadTheResultModel; DrawResult makes them
        /// visible on every frame.
        /// </summary>
        public GameObject stem;
        public GameObject stand;
        public GameObject Leaves;
        public GameObject resultBackground;
        Texture2D backGround;
        /// <summary>
        /// Camera pose read in the constructor, before LoadTheResultModel and resultIntilize move
        /// the camera to (0, 0, 30).
        /// </summary>
        Vector3 oldCamPos, oldCamLookAt;
        GameScreen locParent;
        Player hero, computer;
        SpriteFont fnt;
        string mainMsg = string.Empty;
        string mainShowedMsg = string.Empty;
        string heroMessage = string.Empty;
        string heroShowedMessage = string.Empty;
        string computerMessage = string.Empty;
        string computerShowedMessage = string.Empty;
        string finalMsg = string.Empty;
        string finalShowedMsg = string.Empty;
        Texture2D heroPic, computerPic, trophyTex, crownTex, coinTex;
        int htotal = 0, ctotal = 0;
        /// <summary>
        /// Points from each player's finalTrophy, at 5000 apiece.
        /// </summary>
        int p1Tree = 0, p2Tree = 0;
        /// <summary>
        /// typedCount is the index in finalMsg of the next character ShowHeroResult appends to
        /// finalShowedMsg.
        /// </summary>
        int i = 0, j = 0, k = 0, typedCount = 0;
        /// <summary>
        /// Grows by 0.1 per ShowHeroResult call and is cleared when a character is typed, so a
        /// character appears about every third call.
        /// </summary>
        float hintTime = 0f;
        /// <summary>
        /// Starts at 1 and is one more than the number of scored levels since the last restart of
        /// the average; it is the divisor for the overall share.
        /// </summary>
        int levelIndexValue = 1;
        string currentLevelName = string.Empty;
        /// <summary>
        /// Label strings built by IntializeResult and drawn by DrawResult.
        /// </summary>
        string p1CoinMsg = string.Empty, p1TrophyMsg = string.Empty, p1TotalMsg = string.Empty, p1Totalper = string.Empty;
        string totalTreePer = string.Empty;
        string p2CoinMsg = string.Empty, p2TrophyMsg = string.Empty, p2TotalMsg = string.Empty, p2Totalper = string.Empty;
        int p1Coins = 0, p1Trohies = 0, p1Total = 0;
        int p2Coins = 0, p2Trohies = 0, p2Total = 0;
        int combinedTotal = 0;
        int p1CumulativeTotal = 0, p2CumulativeTotal = 0;
        /// <summary>
        /// p1Awards and p2Awards are this level's shares out of 100; the Total fields add them up
        /// across levels to feed the average.
        /// </summary>
        float p1Awards = 0, p2Awards = 0;
        float p1TotalAwards = 0, p2TotalAwards = 0;
        /// <summary>
        /// Overall share, also stored, rounded, under "score" in GlobalVariablePool.
        /// </summary>
        internal float p1AwardsPer = 0, p2AwardsPer = 0;
        /// <summary>
        /// Becomes true once the whole of finalMsg has been typed; resultIntilize sets it back to
        /// false.
        /// </summary>
        private bool profilingDone = false;
        internal ParticleSystem snowParticles;
        internal ParticleSystem lightingParticles;
        Texture2D snowParticleTex, lightingParticleTex;
        Texture2D starParticleTex;
        Texture2D starParticleTex1;
        Texture2D starParticleTex2;
        Texture2D santhaClauseAtResult;
        Texture2D buttonTexture_A;
        /// <summary>
        /// Added to the leaves' Y rotation on every ShowHeroResult call.
        /// </summary>
        Vector3 treeUpdatedEulerRotation = new Vector3(0f, 0.01f, 0f);
        /// <summary>
        /// Call counter that paces the snow emission in ShowHeroResult.
        /// </summary>
        int snowparticleCounter = 4;

        public bool ProfilingDone
        {
            get { return profilingDone; }
            set { profilingDone = value; }
        }
        /// <summary>
        /// Corner pairs passed to RandomVarClass.GetRandomVector3 to place the snow and light
        /// particles.
        /// </summary>
        Vector3 minSnowPos = new Vector3(-30, 15, 1);
        Vector3 maxSnowPos = new Vector3(20, 15, 3);
        Vector3 minLightPos = new Vector3(-3, 8, 3);
        Vector3 maxLightPos = new Vector3(3, -5, 5);
        Sound resultSound;
        public Sound ResultSound
        {
            get { return resultSound; }
            set { resultSound = value; }
        }
        Texture2D giftedTexure;
        public Texture2D GiftedTexure
        {
            get { return giftedTexure; }
            set { giftedTexure = value; }
        }

        bool isHeroPic = false;
        bool isComputerPic = false;
        bool isgiftPic = false;
        bool isCoinPic = false;
        bool isTrophyPic = false;
        bool isCrownPic = false;
        int lightingCounter = 0;
        /// <summary>
        /// Reused by DrawResult for the button and label positions on every frame.
        /// </summary>
        Vector2 pos = Vector2.Zero;
        Rectangle rect = Rectangle.Empty;
        public Results(GameScreen parent, SpriteFont font):
            base(parent)
        {
            locParent = parent;
            fnt = font;
            // Captured before LoadTheResultModel or resultIntilize repositions the camera.
            oldCamPos = Engine.Services.GetService<Camera>().Position;
            oldCamLookAt = Engine.Services.GetService<Camera>().LookAt;
            // Both particle systems are built once here and reused by every call to ShowHeroResult
            // and DrawResult.
            snowParticles = new ParticleSystem("Shaders/SnowSettings", locParent);
            this.snowParticles.IsDisposable = false;
            snowParticleTex = Engine.Content.Load<Texture2D>("Content/Shaders/snowTex");
            lightingParticles = new ParticleSystem("Shaders/LightingSettings", locParent);
            this.lightingParticles.IsDisposable = false;
            lightingParticleTex = Engine.Content.Load<Texture2D>("Content/Shaders/glowlight_1");
            starParticleTex = Engine.Content.Load<Texture2D>("Content/LevelEndEffectTextures/StarAtResult");
            starParticleTex1 = Engine.Content.Load<Texture2D>("Content/LevelEndEffectTextures/snowflake_effects1");
            starParticleTex2 = Engine.Content.Load<Texture2D>("Content/LevelEndEffectTextures/glowlight_2");
            santhaClauseAtResult = Engine.Content.Load<Texture2D>("Content/LevelEndEffectTextures/santa_poster_1");
            buttonTexture_A = Engine.Content.Load<Texture2D>("Content/Buttons/A");
        }
        /// <summary>
        /// Places the background behind the origin and the three tree parts at one shared position
        /// and scale, so they stay aligned while ShowHeroResult rotates them together.
        /// </summary>
        public void LoadTheResultModel(GameObject background, GameObject stem, GameObject stand, GameObject Leaves, string cLevelName)
        {
            Engine.Services.GetService<Camera>().Position = new Vector3(0, 0, 30);
            Engine.Services.GetService<Camera>().LookAt = Vector3.Zero;
            currentLevelName = cLevelName;
            backGround = Engine.Content.Load<Texture2D>("Content/Textures/score screen");
            this.resultBackground = background;
            this.resultBackground.Scale = new Vector3(0.32f, 0.35f, 1f);
            this.resultBackground.Position = new Vector3(0f, 0f, -5f);
            // The loaded score-screen texture replaces whatever texture the background object had.
            this.resultBackground.ChangeTextureTo(backGround);
            this.stem = stem;
            this.stem.Position = new Vector3(0, -9, 0f);
            this.stem.Scale = new Vector3(1f, 1.2f, 1f);
            this.stem.AssignParent(locParent);
            this.Leaves = Leaves;
            this.Leaves.Position = new Vector3(0, -9, 0f);
            this.Leaves.Scale = new Vector3(1f, 1.2f, 1f);
            this.Leaves.AssignParent(locParent);
            this.stand = stand;
            this.stand.Position = new Vector3(0, -9, 0f);
            this.stand.Scale = new Vector3(1f, 1.2f, 1f);
            this.stand.AssignParent(locParent);
            this.snowParticles.AssignParent(locParent);
        }
        /// <summary>
        /// Resets the typewriter state and the picture flags before the screen is shown again.
        /// Without it, finalShowedMsg and typedCount would carry over and the message would not
        /// retype.
        /// </summary>
        public void resultIntilize()
        {
            Engine.Services.GetService<Camera>().Position = new Vector3(0, 0, 30);
            Engine.Services.GetService<Camera>().LookAt = Vector3.Zero;
            backGround = Engine.Content.Load<Texture2D>("Content/ResultModels/3-1");
            coinTex = Engine.Content.Load<Texture2D>("Content/Textures/coin-1");
            trophyTex = Engine.Content.Load<Texture2D>("Content/Textures/small_trophy");
            heroPic = Engine.Content.Load<Texture2D>("Content/Textures/heroImg");
            computerPic = Engine.Content.Load<Texture2D>("Content/Textures/monsterImg");
            crownTex = Engine.Content.Load<Texture2D>("Content/Textures/CROWN-1");
            // Cleared so a caller polling ProfilingDone waits for the new message to finish
            // typing.
            profilingDone = false;
            this.finalMsg = string.Empty;
            this.finalShowedMsg = string.Empty;
            this.hintTime = 0f;
            this.typedCount = 0;
            this.k = j = i = 0;
            this.isCrownPic = isgiftPic = isCoinPic = isTrophyPic =
            isComputerPic = isHeroPic = false;
        }
        /// <summary>
        /// Scores both players: coins are worth 100, NoOfChristmasTreeCount 2500 and finalTrophy
        /// 5000. For example, 12 coins, 1 tree and 1 trophy give 1200 + 2500 + 5000 = 8700 against
        /// 500, for a combined total of 9200.
        /// </summary>
        public void IntializeResult(Player locHero, Player locMonster)
        {
            hero = locHero;
            computer = locMonster;

            p1Coins = hero.CoinCount * 100;
            p1Trohies = hero.NoOfChristmasTreeCount * 2500;

            p1Tree = hero.finalTrophy * 5000;
            p1Total = p1Coins + p1Trohies + p1Tree;

            p2Coins = computer.CoinCount * 100;
            p2Trohies = computer.NoOfChristmasTreeCount * 2500;

            p2Tree = computer.finalTrophy * 5000;
            p2Total = p2Coins + p2Trohies + p2Tree;
            combinedTotal = p1Total + p2Total;

            // The guard avoids dividing by zero. The division is done on ints before the result is
            // stored in the float, so it truncates: 8700 * 100 / 9200 gives 94, not 94.57.
            if (combinedTotal != 0)
            {
                p1Awards = (p1Total * 100) / combinedTotal;
            }
            else
            {
                p1Awards = 0;
            }
            // In the main game the overall share starts from the profile score. Whenever
            // combinedTotal is nonzero, the block below overwrites it.
            if (LevelManager.gameSelection == GameSelection.MainGame)
            {
                p1AwardsPer = ProfileScreen.GetCurrentLevelScore(hero.PlayerAvatar.Name);
                p2AwardsPer = 100 - p1AwardsPer;
            }
            // The sums grow even when combinedTotal is zero; p2Awards is then 100 and is added to
            // p2TotalAwards.
            p1TotalAwards += p1Awards;
            p2Awards = 100 - p1Awards;
            p2TotalAwards += p2Awards;
            // levelIndexValue counts the scored levels plus one, so p1AwardsPer is the mean of the
            // level shares. For example, shares of 94 and 40 give 134 * 100 / (2 * 100) = 67. When
            // combinedTotal is zero, levelIndexValue does not advance and the overall share keeps
            // its previous value.
            if (combinedTotal != 0)
            {
                // After ten scored levels the average restarts from the current level alone.
                // levelIndexValue goes back to 1, so the next overall share equals this level's
                // share.
                if (levelIndexValue <= 10)
                {
                    // p1TotalAwards is a float, so unlike the level share this average is not
                    // truncated.
                    p1AwardsPer = (p1TotalAwards * 100) / (levelIndexValue * 100);
                    p2AwardsPer = 100 - p1AwardsPer;
                }
                else
                {
                    levelIndexValue = 1;
                    p1TotalAwards = p1Awards;
                    p2TotalAwards = p2Awards;
                    p1AwardsPer = (p1TotalAwards * 100) / (levelIndexValue * 100);
                    p2AwardsPer = 100 - p1AwardsPer;
                }
                levelIndexValue++;
            }
            // Only the hero's overall share is published, rounded to the nearest int.
            GlobalVariablePool.SetValue("score", (int)Math.Round(p1AwardsPer));
            p1CoinMsg = "Coins: " + hero.CoinCount.ToString() + " * 100 = " + p1Coins.ToString();
            p1TrophyMsg = "Trohies: " + hero.NoOfChristmasTreeCount.ToString() + " * 2500 = " + p1Trohies.ToString();
            p1TotalMsg = "Your level share(%): " + p1Awards.ToString();
            p1Totalper = "Overall share(%): " + p1AwardsPer.ToString();
            p2CoinMsg = "Coins: " + computer.CoinCount.ToString() + " * 100 = " + p2Coins.ToString();
            p2TrophyMsg = "Trophies: " + computer.NoOfChristmasTreeCount.ToString() + " * 2500 = " + p2Trohies.ToString();
            p2TotalMsg = "McFishy level share(%): " + p2Awards.ToString();
            p2Totalper = "Overall share(%): " + p2AwardsPer.ToString();
            // A tie goes to the hero, since equal shares pass the >= test.
            string finalMessge = (p1Awards >= p2Awards ? "You" : "McFishy");
            finalMsg = "Merry,Inc owner is " + finalMessge;
        }
        /// <summary>
        /// Called from DrawResult once per drawn frame; it types the next character of finalMsg
        /// when enough calls have passed, turns the tree, and emits light and snow particles.
        /// </summary>
        public void ShowHeroResult()
        {
            hintTime += 0.1f;
            if (hintTime > 0.2f)
            {
                if (typedCount < finalMsg.Length)
                {
                    finalShowedMsg = finalShowedMsg + finalMsg[typedCount];
                    typedCount++;
                    hintTime = 0;
                    // Fires on the call that appends the last character, so profilingDone turns
                    // true together with the full message.
                    if (!(finalShowedMsg.Length < finalMsg.Length))
                    {
                        profilingDone = true;
                    }
                    // The typing sound plays on every second character, once typedCount is even.
                    if (typedCount % 2 == 0)
                    {
                        resultSound.SoundName = "Typing Sound";
                        this.resultSound.PlaySound();
                    }
                }
            }

            // The chained assignment first adds the step to Leaves, then copies that same rotation
            // to stand and stem, so all three turn by 0.01 per call around Y and stay in step.
            stem.EulerRotation = stand.EulerRotation = Leaves.EulerRotation += this.treeUpdatedEulerRotation;

            // The level name only picks the light texture; each branch uses the same counter,
            // position range and count of 10. Level-9 and any other name both use
            // starParticleTex2.
            if (currentLevelName == "Level-0" || currentLevelName == "Level-1" || currentLevelName == "Level-2")
            {
                // lightingCounter counts the calls, so a light is shown on every fourth one.
                if ((lightingCounter % 4) == 0)
                {
                    // Resetting to zero keeps the counter small; it then rises to 4 before the
                    // next light.
                    lightingCounter = 0;
                    PlayEffects.ShowParticleEffect(lightingParticles,
                                                    RandomVarClass.GetRandomVector3(minLightPos, maxLightPos),
                                                    starParticleTex, 10);
                }
            }
            else if (currentLevelName == "Level-3" || currentLevelName == "Level-4" || currentLevelName == "Level-5")
            {
                if ((lightingCounter % 4) == 0)
                {
                    lightingCounter = 0;
                    PlayEffects.ShowParticleEffect(lightingParticles,
                                                    RandomVarClass.GetRandomVector3(minLightPos, maxLightPos),
                                                    lightingParticleTex, 10);
                }
            }
            else if (currentLevelName == "Level-6" || currentLevelName == "Level-7" || currentLevelName == "Level-8")
            {
                if ((lightingCounter % 4) == 0)
                {
                    lightingCounter = 0;
                    PlayEffects.ShowParticleEffect(lightingParticles,
                                                    RandomVarClass.GetRandomVector3(minLightPos, maxLightPos),
                                                    starParticleTex1, 10);
                }
            }
            else if (currentLevelName == "Level-9")
            {
                if ((lightingCounter % 4) == 0)
                {
                    lightingCounter = 0;
                    PlayEffects.ShowParticleEffect(lightingParticles,
                                                    RandomVarClass.GetRandomVector3(minLightPos, maxLightPos),
                                                    starParticleTex2, 10);
                }
            }
            else
            {
                if ((lightingCounter % 4) == 0)
                {
                    lightingCounter = 0;
                    PlayEffects.ShowParticleEffect(lightingParticles,
                                                    RandomVarClass.GetRandomVector3(minLightPos, maxLightPos),
                                                    starParticleTex2,10);
                }
            }
            // snowparticleCounter starts at 4 and counts the calls, so one snow particle is emitted
            // on every second one.
            if ((snowparticleCounter % 2) == 0)
            {
                // After the reset the increment below makes it 1, so the next emission comes two
                // calls later.
                snowparticleCounter = 0;
                PlayEffects.ShowParticleEffect(snowParticles,
                                                RandomVarClass.GetRandomVector3(minSnowPos, maxSnowPos),
                                                snowParticleTex, 1);
            }
            lightingCounter++;
            snowparticleCounter++;
        }
        /// <summary>
        /// Draws only while the parent screen is visible and the engine state is Resume.
        /// Engine.SpriteBatch must already be between Begin and End, as XNA requires for DrawString
        /// and Draw.
        /// </summary>
        public void DrawResult()
        {
            if (locParent.Visible)
            {
                if (Engine.StateOfGame == StateOfGame.Resume)
                {
                    Engine.SpriteBatch.DrawString(fnt, p1TotalMsg, new Vector2(Engine.SafeArea.X, Engine.SafeArea.Y + 80),
                                    Color.Yellow, 0f, new Vector2(10f, 10f),
                                    0.8f, SpriteEffects.None, 0.5f);
                    Engine.SpriteBatch.DrawString(fnt, p2TotalMsg, new Vector2(Engine.SafeArea.Right - 450, Engine.SafeArea.Y + 80),
                                    Color.Yellow, 0f, new Vector2(10f, 10f),
                                    0.8f, SpriteEffects.None, 0.5f);
                    // The overall share appears from the second scored level onward, since
                    // levelIndexValue is at least 3 only then. Right after the ten-level restart,
                    // levelIndexValue is 2 again, so the line is hidden.
                    if (levelIndexValue >= 3)
                    {
                        Engine.SpriteBatch.DrawString(fnt, p1Totalper, new Vector2(Engine.SafeArea.X,
                                                                               Engine.SafeArea.Y + 120), Color.Yellow,
                                        0f, new Vector2(10f, 10f), 1f, SpriteEffects.None, 0.5f);
                        Engine.SpriteBatch.DrawString(fnt, p2Totalper, new Vector2(Engine.SafeArea.Right - 400,
                                                                               Engine.SafeArea.Y + 120), Color.Yellow,
                                        0f, new Vector2(10f, 10f), 1f, SpriteEffects.None, 0.5f);
                    }
                    // The typing and particle effects advance only from here, so their pace
                    // follows the draw rate, and they stop while the screen is hidden or not in
                    // Resume.
                    ShowHeroResult();
                    Engine.SpriteBatch.DrawString(fnt, finalShowedMsg,
                                new Vector2((Engine.SafeArea.Center.X - 350), Engine.SafeArea.Bottom - 200),
                                Color.AliceBlue, 0, new Vector2(10f, 10f), 1.5f, SpriteEffects.None, 0.5f);
                    if (buttonTexture_A != null)
                    {
                        // The A button sits 10 pixels right of the viewport centre and 125 above
                        // its bottom, and the label goes 45 pixels to its right.
                        rect.X = Engine.GraphicsDevice.Viewport.Width / 2 + 10;
                        rect.Y = Engine.GraphicsDevice.Viewport.Height - 125;
                        rect.Width = 40;
                        rect.Height = 40;
                        Engine.SpriteBatch.Draw(buttonTexture_A, rect, Color.White);
                    }
                    pos.X = Engine.GraphicsDevice.Viewport.Width / 2 + 55;
                    pos.Y = Engine.GraphicsDevice.Viewport.Height - 125;
                    Engine.SpriteBatch.DrawString(fnt, "Continue", pos, Color.White);
                    // Visibility is set again on every frame rather than once.
                    resultBackground.Visible = true;
                    stem.Visible = true;
                    Leaves.Visible = true;
                    stand.Visible = true;
                    snowParticles.Draw();
                    lightingParticles.Draw();
                }
            }
        }
    }
}
