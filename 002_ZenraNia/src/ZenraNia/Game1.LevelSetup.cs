/*
 * Sets up a board-game level and runs the per-turn helpers for two players, a hero and a computer
 * or second player. Initialization picks the question file, background placement, trophy offset
 * and result texture by level index, then calls InitializeBasedOnLevel to build the blocks and
 * lighting, place both players, reset the HUDs and show every particle object. During play,
 * GetRandomBlock writes the shared row, column and randomBlock fields, which FlyObject then reads
 * to teleport a player and decide the next GamePlayState, so GetRandomBlock must run first.
 * ScoreUpdations, CameraUpdation and FinalTrophyAnimation are per-frame helpers that read the
 * players' state.
 */
namespace ZenraNia
{
    #region standardNamesPacks
    using System;
    using System.Globalization;
    using System.Linq;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.GamerServices;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;
    using ValdaLor;
    #endregion

    public partial class Game1 : Game
    {
        /// <summary>
        /// currentLevel is assigned first because InitializeBasedOnLevel and CameraUpdation compare
        /// it against the levels array, and RelatedBlockStructure receives it.
        /// </summary>
        private void Initialization(Level level)
        {
            this.currentLevel = level;
            gAudio.Play(Music.BackGroundSound);
            YObjects.InitializeObjects(this.QuestionScreen);
            resultInstnce.resultIntilize();
            // The result screen shares the same gAudio instance as the question screen, so sound
            // toggling and track changes apply to both.
            resultInstnce.ResultSound = gAudio;

            #region first6Levels
            // Levels are grouped in threes by index (0-2, 3-5) and index 6 stands alone. A level
            // that matches none of these gets no question file and no board setup, but the wheel,
            // question and help setup below still run.
            if (this.currentLevel == this.levels[0] || this.currentLevel == this.levels[1] ||
                this.currentLevel == this.levels[2])
            {
                if (this.currentLevel == this.levels[0])
                {
                    this.questionInstnce.XMLpath = XmlpathLevel1;
                }
                else if (this.currentLevel == this.levels[1])
                {
                    this.questionInstnce.XMLpath = XmlpathLevel2;
                }
                else if (this.currentLevel == this.levels[2])
                {
                    this.questionInstnce.XMLpath = XmlpathLevel3;
                }
                // InitializeBasedOnLevel runs after XMLpath is assigned, and the texture, position
                // and offset lines below run after it.
                InitializeBasedOnLevel(level);
                this.Background.ChangeTextureTo(tempLevelTex);
                this.questionInstnce.QuestionTexture = tempLevelTex;
                // The background goes back to where LoadContent put it, after a later level
                // moved it.
                Background.Position = new Vector3(20f, 3f, -9);
                Background.Scale = new Vector3(1);
                // trophyOffset is (0, 1, 0) for this group and (0, 0.3, -0.5) for the other two
                // groups.
                trophyOffset = new Vector3(0, 1, 0);
                // Each group gets its own result texture: resultGiftedTex here, resultGiftedTex1
                // for indexes 3-5 and resultGiftedTex2 for index 6.
                this.resultInstnce.GiftedTexure = this.resultGiftedTex;
            }
            #endregion

            #region second6levels
            else if (this.currentLevel == this.levels[3] || this.currentLevel == this.levels[4] ||
                this.currentLevel == this.levels[5])
            {
                if (this.currentLevel == this.levels[3])
                {
                    this.questionInstnce.XMLpath = XmlpathLevel4;
                }
                else if (this.currentLevel == this.levels[4])
                {
                    this.questionInstnce.XMLpath = XmlpathLevel5;
                }
                else if (this.currentLevel == this.levels[5])
                {
                    this.questionInstnce.XMLpath = XmlpathLevel6;
                }
                InitializeBasedOnLevel(level);
                this.Background.ChangeTextureTo(tempLevelTex);
                this.questionInstnce.QuestionTexture = tempLevelTex;
                // Each group sets its own background position and scale.
                Background.Position = new Vector3(10, 0, -35);
                Background.Scale = new Vector3(1);
                trophyOffset = new Vector3(0, .3f, -.5f);
                this.resultInstnce.GiftedTexure = this.resultGiftedTex1;

            }
            #endregion

            #region third6levels
            else if (this.currentLevel == this.levels[6])
            {
                if (this.currentLevel == this.levels[6])
                {
                    this.questionInstnce.XMLpath = XmlpathLevel7;
                }
                InitializeBasedOnLevel(level);

                this.Background.ChangeTextureTo(tempLevelTex);
                Background.Position = new Vector3(5, -3, -30);
                Background.Scale = new Vector3(1);
                trophyOffset = new Vector3(0, .3f, -.5f);
                this.questionInstnce.QuestionTexture = tempLevelTex;
                this.resultInstnce.GiftedTexure = this.resultGiftedTex2;
            }
            #endregion

            // This runs for every level, including one that matched no group. level[1] is also the
            // parent for the help windows, players and HUDs in InitializeBasedOnLevel.
            this.wheelInstance.WheelSetup(level[1]);
            // Intialize runs after XMLpath has been assigned in the matching branch above.
            this.questionInstnce.Intialize();
            questionInstnce.PriSound = gAudio;
            this.drawSprite.FontName = "DialogFont";
            //Common help window
            this.localHelpWindow.SetParameters("   WELCOME\n************\n" +
                "This is a dual player game.\n" +
                "One is You another one is computer\n" +
                "Press Space to turn star.\n " +
                "Get 6 trophies first and get Final trophy to \n complete the level\n\n" +
                "Press H again to escape from the\nHelp window.\n Press F1 to Enable/Disable the Sounds", tHelpWindowPosition,
                Color.White, Color.White);
            leadToMainTrophy = true;
            level.Initialized = false;
        }
        /// <summary>
        /// The order matters here. RelatedBlockStructure and DrawingBlocks.Initialize must build
        /// the blocks before the lighting loop walks them, and both players must be placed and
        /// initialized before IntializeResult receives them.
        /// </summary>
        private void InitializeBasedOnLevel(Level level)
        {
            this.localSmallTrophyHelpWindow.Reset();
            playersApart = false;
            // GetRandomInt excludes its upper bound (GetRandomValue gets 1-6 from GetRandomInt(1,
            // 7)), so this picks track mpBackground1 to mpBackground4 and replaces the track
            // Initialization started.
            gAudio.BackGroundSound = "BackgroundAudio/mpBackground"
            + RandomVarClass.GetRandomInt(1, 5);
            gAudio.Play(Music.BackGroundSound);
            this.RelatedBlockStructure(this.currentLevel);
            DrawingBlocks.Initialize(level.Name);

            leadToMainTrophy = true;
            // All blocks share the single singleLightEff instance. Its xLightPos is set one unit
            // above each block before that block's effect is assigned, so after the loop the
            // parameter holds the position above the last block.
            for (int i = 0; i < DrawingBlocks.BlockCount; i++)
            {
                singleLightEff.Parameters["xLightPos"]
                    .SetValue(DrawingBlocks.GameObjBlocks[i].Position + new Vector3(0, 1, 0));
                DrawingBlocks.GameObjBlocks[i].ChangeEffectTo(singleLightEff, true);
            }
            localHelpWindow.AssignParent(level[1]);
            localSmallTrophyHelpWindow.AssignParent(level[1]);
            hero.Person.AssignParent(level[1]);
            // In multiplayer the hero always takes Player1's index. In single player the avatar is
            // configured only while its Name is empty. With no gamer signed in at the gamepad's
            // index, it becomes a non-user avatar named "Player1". Otherwise it uses the signed-in
            // gamer's avatar.
            if (Engine.IsMultiPlayerOn)
            {
                this.hero.PlayerAvatar.PlayerIndex = Engine.Player1.PlayerIndex;
            }
            else
            {
                if (this.hero.PlayerAvatar.Name == string.Empty)
                {
                    if (Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[Engine.GamePadDevice.PlayerIndex] == null)
                    {
                        this.hero.PlayerAvatar.IsUserAvatar = false;
                        this.hero.PlayerAvatar.PlayerIndex = Engine.GamePadDevice.PlayerIndex;
                        this.hero.PlayerAvatar.Name = "Player1";
                    }
                    else
                    {
                        this.hero.PlayerAvatar.IsUserAvatar = true;
                        this.hero.PlayerAvatar.PlayerIndex = Engine.GamePadDevice.PlayerIndex;
                    }
                }
            }
            this.hero.PlayerAvatar.Visible = true;
            this.hero.Person.Visible = false;
            this.hero.PlayerAvatar.AssignParent(level[1]);
            // Both players start on row 0, the hero at column 7 and the computer at column 10.
            this.hero.currentRow = 0;
            this.hero.currentColumn = 7;
            computer.Person.AssignParent(level[1]);
            if (Engine.IsMultiPlayerOn)
            {
                this.computer.PlayerAvatar.IsUserAvatar = true;
                this.computer.PlayerAvatar.PlayerIndex = Engine.Player2.PlayerIndex;
            }
            else
            {
                if (this.computer.PlayerAvatar.Name == string.Empty)
                {
                    this.computer.PlayerAvatar.IsUserAvatar = false;
                    this.computer.PlayerAvatar.PlayerIndex = (PlayerIndex)5;
                }
            }
            this.computer.PlayerAvatar.Visible = true;
            this.computer.Person.Visible = false;
            this.computer.PlayerAvatar.AssignParent(level[1]);
            this.computer.currentRow = 0;
            this.computer.currentColumn = 10;
            hero.walkSpeed = 0.03f;
            // The hero always moves first after setup. The hero's walkSpeed of 0.03 is slower than
            // the computer's 0.05.
            this.currentPlayer = "Hero";
            this.GamePlayState = GamePlayState.HeroState;
            computer.walkSpeed = 0.05f;
            hero.Initialize();
            computer.Initialize();

            // minTrphybak_Scale gets one slot per small trophy block. The array is reallocated on
            // every level setup, so stale scales are not carried over.
            minTrphybak_Scale = new Vector3[this.smallTrophyBlocks.Count];

            heroHUD.AssignParent(level[1]);
            this.heroHUD.Visible = true;
            // InvariantCulture keeps the share percentage text the same format regardless of the
            // machine's locale.
            this.heroHUD.Entries["Share"].value = this.resultInstnce.p1AwardsPer.ToString(CultureInfo.InvariantCulture);
            secondPlayerExists = Engine.IsMultiPlayerOn;
            computer.IsComputerSpeedSelected = this.isCompSpeedThrEngine;
            difficulty = DifficultyLevel.Easy;
            // In two-player mode, Engine.GamePadDevice is pointed back at Player1 so the hero's
            // opening turn reads the first controller. The Person names become Player1 and
            // Player2.
            if (secondPlayerExists)
            {
                Engine.GamePadDevice = Engine.Player1;
                hero.Person.Name = "Player1";
                computer.Person.Name = "Player2";
            }
            monsterHUD.AssignParent(level[1]);
            this.monsterHUD.Visible = true;
            this.monsterHUD.Entries["Share"].value = this.resultInstnce.p2AwardsPer.ToString(CultureInfo.InvariantCulture);
            // The level-end title positions and state are reset together so the level-end title
            // starts again from LevelEndTitle.Start.
            levelEndXpos1 = 0;
            levelEndXpos2 = 1280;
            this.levelEndTitle = LevelEndTitle.Start;
            // Every particle object and the small trophy help window are made visible again for
            // the new level.
            this.nonSurpriseParticlesObj.Visible = true;
            this.questionParticlesObj.Visible = true;
            this.surpriseParticlesObj.Visible = true;
            this.miniTrophyParticlesObj.Visible = true;
            this.mainTrpohyRotParticlesObj.Visible = true;
            this.mainTrophySpreadparitclesObj.Visible = true;
            this.boonParticlesObj.Visible = true;
            this.basketParticlesObj.Visible = true;
            this.randomValParticlesObj.Visible = true;
            this.levelEndParticles1.Visible = true;
            this.levelEndParticles2.Visible = true;
            this.singleStarGlowParticlesObj.Visible = true;
            this.smallTrphyParticles.Visible = true;
            this.giftBoxParticles.Visible = true;
            this.randomValGenerationEffect.Visible = true;
            this.treeNumberParticleObj.Visible = true;
            this.localSmallTrophyHelpWindow.Visible = true;
            this.assiningCoinParticles.Visible = true;
            //******************ballon**********************
            if (ballonIndex < 5)
            {
                showEffectTexture = this.ballonTextures[ballonIndex];
                ballonIndex++;
            }
            else
            {
                ballonIndex = 0;
                showEffectTexture = this.ballonTextures[ballonIndex];
                ballonIndex++;
            }
            santhaclauseWidth = 0;
            santhaclauseHeight = 0;
            // The santa overlay starts with zero size at the screen-space projection of
            // treeLeaves' 3D position.
            santhaclause2Dpos = ValdaLorUtilities.Convert3DTo2D(this.treeLeaves.Position);
            this.resultInstnce.IntializeResult(hero, computer);
            hero.Person.Visible = false;
            hero.PlayerAvatar.CurrentAnimationType = AnimationType.Run;
            computer.Person.Visible = false;
            computer.PlayerAvatar.CurrentAnimationType = AnimationType.RunningBackwards;
            // Each avatar's world matrix rotates half a turn plus the Person's Y Euler angle, then
            // translates to the Person's position. The visible avatar therefore follows the hidden
            // Person model, turned around.
            hero.PlayerAvatar.world = Matrix.CreateRotationY
                (MathHelper.Pi + hero.Person.EulerRotation.Y) * Matrix.CreateTranslation(hero.Person.Position);
            computer.PlayerAvatar.world = Matrix.CreateRotationY
                (MathHelper.Pi + computer.Person.EulerRotation.Y) * Matrix.CreateTranslation(computer.Person.Position);
        }
        /// <summary>
        /// Rolls a die value, 1 to 6, from GetRandomInt(1, 7), stores it in both randomVal and
        /// randomValue, and sets execute for the update loop.
        /// </summary>
        int GetRandomValue()
        {
            // Both randomVal and randomValue receive the same roll, and execute signals the update
            // loop to act on it.
            execute = true;
            randomVal = randomValue = RandomVarClass.GetRandomInt(1, 7);
            return randomValue;
        }
        /// <summary>
        /// Picks row in [0, noOfRows) and a column within that row's length, then retries until the
        /// block has no final trophy, station, boon, trophy or non-surprising element and lies in a
        /// row other than the player's current one. The board must hold at least one such block
        /// outside the player's row for the loop to finish.
        /// </summary>
        void GetRandomBlock(Player player)
        {
            row = RandomVarClass.GetRandomInt(0, this.noOfRows);
            column = RandomVarClass.GetRandomInt(0, DrawingBlocks.lstRows[row].Count);
            while (!(!DrawingBlocks.lstRows[row][column].IsFinalTrophyPresent &&
                !DrawingBlocks.lstRows[row][column].IsAnyStationExisting && !DrawingBlocks.lstRows[row][column].IsBoonExisting
                && !DrawingBlocks.lstRows[row][column].IsTrophyPresent &&
                !DrawingBlocks.lstRows[row][column].IsNonSurprisingElementPresent)
                || player.currentRow == row)
            {
                row = RandomVarClass.GetRandomInt(0, this.noOfRows);
                column = RandomVarClass.GetRandomInt(0, DrawingBlocks.lstRows[row].Count);
            }
            this.randomBlock = DrawingBlocks.lstRows[row][column];

        }
        /// <summary>
        /// Reads row, column and randomBlock as left by GetRandomBlock, moves the player onto that
        /// block and adds its score to CoinCount unless the score is 7. Ladder blocks then adjust
        /// the position. A question tag hands control to the wheel, a question or the other player.
        /// Any other block hands control to the camera.
        /// </summary>
        public void FlyObject(Player player, string currentplayername)
        {

            player.Person.Position = randomBlock.position;
            player.currentBlock = randomBlock;
            player.currentRow = row;
            player.currentColumn = column;
            if (player.currentBlock.score != 7)
            {
                player.CoinCount += player.currentBlock.score;

            }
            player.State = PlayerState.Idle;
            player.EulerRotationsForPlayer();
            // On a ladder block, Y is rounded to the block level (2.4 becomes 2) and Z is shifted
            // by 0.5: backward for an up ladder, forward for a down ladder.
            if (player.currentBlock.IsUpladderExisting)
            {
                tPlayerLadderPosition.X = player.Person.Position.X;
                tPlayerLadderPosition.Y = (float)Math.Round(player.Person.Position.Y);
                tPlayerLadderPosition.Z = player.Person.Position.Z - .5f;
                player.Person.Position = tPlayerLadderPosition;
            }
            if (player.currentBlock.IsDownladderExisting)
            {
                tPlayerLadderPosition.X = player.Person.Position.X;
                tPlayerLadderPosition.Y = (float)Math.Round(player.Person.Position.Y);
                tPlayerLadderPosition.Z = player.Person.Position.Z + .5f;
                player.Person.Position = tPlayerLadderPosition;
            }
            // steps is cleared on a question tag. typeOfQtn is 0 or 1, sending the player to the
            // wheel or to a question. The stored previousPlayerState is Idle, set just above.
            if (player.currentBlock.IsQuestionTagExisting)
            {
                player.steps = 0;
                int typeOfQtn = RandomVarClass.GetRandomInt(0, 2);
                // The interactive path applies when computer speed is not selected or the Person
                // is named "Hero". Otherwise the coin award below replaces the question.
                if (!(player.IsComputerSpeedSelected) || player.Person.Name == "Hero")
                {
                    if (typeOfQtn == 0)
                    {
                        previousPlayerState = player.State;
                        player.State = PlayerState.IsAtWheelState;

                    }
                    else if (typeOfQtn == 1)
                    {
                        previousPlayerState = player.State;
                        player.State = PlayerState.IsAtQuestion;
                    }
                    if (currentplayername == "Hero")
                    {
                        this.GamePlayState = GamePlayState.HeroState;

                    }
                    else if (currentplayername == "Computer")
                    {
                        this.GamePlayState = GamePlayState.ComputerState;
                    }
                }
                else
                {
                    // Awards 2-4 coins (upper bound excluded), then passes the turn to the other
                    // player. Any name but "Hero" hands control to the hero. The name "Hero" hands
                    // control to the computer.
                    player.CoinCount += RandomVarClass.GetRandomInt(2, 5);
                    if (currentplayername != "Hero")
                    {
                        this.GamePlayState = GamePlayState.HeroState;
                        currentPlayer = "Hero";
                    }
                    else if (currentplayername != "Computer")
                    {
                        this.GamePlayState = GamePlayState.ComputerState;
                        currentPlayer = "Computer";
                    }

                }
            }
            else
            {

                // Without a question, the camera is set at the player's position offset by camYinc
                // and camZinc, and ChangeCameraState takes over the turn.
                camera.Position = new Vector3(player.Person.Position.X, player.Person.Position.Y + this.camYinc,
                    player.Person.Position.Z + this.camZinc);
                camera.LookAt = player.Person.Position;
                player.State = PlayerState.Idle;
                this.GamePlayState = GamePlayState.ChangeCameraState;
            }
            // Both avatar world matrices are rebuilt because FlyObject may have moved either
            // Person.
            hero.PlayerAvatar.world = Matrix.CreateRotationY
                (MathHelper.Pi + hero.Person.EulerRotation.Y) * Matrix.CreateTranslation(hero.Person.Position);
            computer.PlayerAvatar.world = Matrix.CreateRotationY
                (MathHelper.Pi + computer.Person.EulerRotation.Y) * Matrix.CreateTranslation(computer.Person.Position);
            hero.PlayerAvatar.CurrentAnimationType = AnimationType.Run;
            computer.PlayerAvatar.CurrentAnimationType = AnimationType.RunningBackwards;

        }
        /// <summary>
        /// The crown value is coins × 100 plus mini trophies × 2500. For example, 3 coins and 2
        /// trophies give 300 + 5000 = 5300. Nothing is updated while either player is null.
        /// </summary>
        void ScoreUpdations()
        {
            if (computer != null && hero != null)
            {
                this.monsterHUD.ChangeValue("McMonster", computer.CoinCount.ToString());
                this.monsterHUD.ChangeValue("TrophyMonster", computer.MiniTrophyCount.ToString());
                this.monsterHUD.ChangeValue("crownMonster", ((computer.CoinCount * 100) + (computer.MiniTrophyCount * 2500)).ToString());
                this.monsterHUD.ChangeValue("Share", this.resultInstnce.p2AwardsPer.ToString());
                this.heroHUD.ChangeValue("GcHero", hero.CoinCount.ToString());
                this.heroHUD.ChangeValue("TrophyHero", hero.MiniTrophyCount.ToString());
                this.heroHUD.ChangeValue("crownHero", ((hero.CoinCount * 100) + (hero.MiniTrophyCount * 2500)).ToString());
                this.heroHUD.ChangeValue("Share", this.resultInstnce.p1AwardsPer.ToString());
            }
        }

        /// <summary>
        /// type is written only on a match. A false result leaves the previous value in place.
        /// </summary>
        bool CheckingForStars(Player player)
        {
            if (player.currentBlock.IsGiftExisting)
            {
                type = "Star";
                return true;
            }
            return false;
        }
        bool CheckingForQuestion(Player player)
        {
            if (player.currentBlock.IsQuestionTagExisting)
            {
                type = "Question";
                return true;
            }
            return false;
        }
        /// <summary>
        /// Unlike the star and question checks, this check leaves type unchanged.
        /// </summary>
        bool CheckingForSmallTrophics(Player player)
        {
            if (player.currentBlock.IsTrophyPresent)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// All three level groups use the same camYinc/camZinc offset from the player. Only the
        /// first group checks Person for null. A level outside the groups leaves the camera
        /// unchanged.
        /// </summary>
        void CameraUpdation(Player player)
        {
            if (this.currentLevel == this.levels[0] || this.currentLevel == this.levels[1] ||
                this.currentLevel == this.levels[2])
            {
                if (player.Person != null)
                {
                    tCameraUpdationPosition.X = player.Person.Position.X;
                    tCameraUpdationPosition.Y = player.Person.Position.Y + this.camYinc;
                    tCameraUpdationPosition.Z = player.Person.Position.Z + this.camZinc;
                    camera.Position = tCameraUpdationPosition;
                    camera.LookAt = player.Person.Position;
                }
            }
            else if (this.currentLevel == this.levels[3] || this.currentLevel == this.levels[4] ||
                this.currentLevel == this.levels[5])
            {
                tCameraUpdationPosition.X = player.Person.Position.X;
                tCameraUpdationPosition.Y = player.Person.Position.Y + this.camYinc;
                tCameraUpdationPosition.Z = player.Person.Position.Z + this.camZinc;
                camera.Position = tCameraUpdationPosition;
                camera.LookAt = player.Person.Position;
            }
            else if (this.currentLevel == this.levels[6])
            {
                tCameraUpdationPosition.X = player.Person.Position.X;
                tCameraUpdationPosition.Y = player.Person.Position.Y + this.camYinc;
                tCameraUpdationPosition.Z = player.Person.Position.Z + this.camZinc;
                camera.Position = tCameraUpdationPosition;
                camera.LookAt = player.Person.Position;
            }

        }

        /// <summary>
        /// Runs each frame while isFinalTrophyAnimStarts is set. The tree particles and Victory
        /// sound fire once, guarded by isFinalSound. In single player the hero celebrates. With two
        /// players, whichever CurrentPlayer names celebrates.
        /// </summary>
        void FinalTrophyAnimation()
        {
            if (isFinalTrophyAnimStarts)
            {
                if (!isFinalSound)
                {
                    PlayEffects.ShowParticleEffect(this.treeNumberParticleObj,
                      this.treeStand.Position + this.finalTrophyOffset, this.treeParticleEffectTex, 1);
                    gAudio.SoundName = "Victory";
                    gAudio.PlaySound();
                    isFinalSound = true;
                }
                if (!secondPlayerExists)
                {
                    hero.PlayerAvatar.world = Matrix.CreateRotationY
       (MathHelper.Pi + hero.Person.EulerRotation.Y) * Matrix.CreateTranslation(hero.Person.Position);
                    hero.PlayerAvatar.CurrentAnimationType = AnimationType.PumpingArmsForward;

                }
                else
                {
                    if (CurrentPlayer == "Hero")
                    {
                        hero.PlayerAvatar.world = Matrix.CreateRotationY
               (MathHelper.Pi + hero.Person.EulerRotation.Y) * Matrix.CreateTranslation(hero.Person.Position);
                        hero.PlayerAvatar.CurrentAnimationType = AnimationType.PumpingArmsForward;
                    }
                    else if (CurrentPlayer == "Computer")
                    {
                        computer.PlayerAvatar.world = Matrix.CreateRotationY
               (MathHelper.Pi + computer.Person.EulerRotation.Y) * Matrix.CreateTranslation(computer.Person.Position);
                        computer.PlayerAvatar.CurrentAnimationType = AnimationType.PumpingArmsForward;
                    }
                }
                // levelEndCount goes 1, then 2 and is reset to 0, so a level-end particle burst at
                // a random offset around treeLeaves is emitted on every second call.
                levelEndCount++;
                if (levelEndCount % 2 == 0)
                {
                    levelEndCount = 0;
                    PlayEffects.ShowParticleEffect(this.levelEndParticles1, treeLeaves.Position + RandomVarClass.GetRandomVector3(randomMinPos, randomMaxPos), this.levelEndParticleTex1, 5);

                }
            }
        }
    }
}
