/*
 * Each test starts ZenraNia's Game1 through NewGame with the process's first static values
 * restored. It steps the game frame by frame with taps, either to the title page or through New
 * Game to the hero's first turn on level 1. The private helpers put the game straight into a state
 * it would reach by play: a hero stopped on a scored block, a changed SpeedUp setting, or a
 * finished level. The tests then check the menu tree, settings, the board, rolls and walks, the
 * computer's turn, question and wheel payouts, level results and the pause path. The last region
 * calls the Player's scoring directly, apart from the frame loop.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using ValdaLor;
using Xunit;
using ZenraNia;
using static Tests.GameSteps;

namespace Tests
{
    /// <summary>
    /// ZenraNia's jobs, each through Game1 as Program starts it, run frame by frame with keys
    /// (U presses the pad's A, I/K/J/L its DPad), then the rules they rest on. The game keeps
    /// its play state in private fields, read here by name.
    /// </summary>
    public class ZenraNiaTests
    {
        #region Driving the game

        /// <summary>
        /// Puts the hero at rest on the first block of the board that has the given score, as if
        /// its walk had ended there, and lets the game act on the stop.
        /// </summary>
        private static Block StopHeroAt(GameRunner runner, Game game, int score, PlayerState stop)
        {
            Player hero = Hero<Player>(game);
            // This finds the first row holding a block with that score, then that block within it.
            // With no such block, the row lookup yields null and the second Find throws.
            Block block = DrawingBlocks.lstRows.Find(row => row.Exists(b => b.score == score)).Find(b => b.score == score);
            // currentBlock is private and set by reflection, so the game sees the hero standing on
            // the block as if its walk had ended there.
            Set(hero, "currentBlock", block);
            // The state is set after the block, so the single frame that follows acts on both
            // together.
            hero.State = stop;
            runner.Frames();
            return block;
        }

        /// <summary>
        /// On the settings page: down to SpeedUp CPU Turn, the key, and back to the options page.
        /// </summary>
        private static void SetSpeedUp(GameRunner runner, Keys key)
        {
            for (int i = 0; i < 4; i++)
            {
                runner.Tap(Keys.Down);
            }
            // Right turns the combo On and Left turns it Off, as the settings test checks.
            runner.Tap(key);
            // Escape leaves settings for the options page, where Choose(runner, 2) re-enters
            // settings.
            Back(runner);
        }

        #endregion

        #region Jobs

        [Fact]
        public void StartPageShowsFiveSecondsThenTitleWhereEnterOpensMainMenuAndEscapeQuits()
        {
            using (GameRunner runner = new GameRunner(NewGame<Game1>))
            {
                Game game = runner.Game;
                // After the first frame, the active page is the start page, MenuScreens[8].
                runner.Frames();
                Assert.Same(Menu(game).MenuScreens[8], Menu(game).ActiveScreen);
                StartAtTitle(runner);
                // The title only takes keys once at least five seconds of game time have passed.
                Assert.True(Engine.GameTime.TotalGameTime.TotalSeconds >= 5);

                // Enter on the title opens the main menu, MenuScreens[0].
                Choose(runner, 0);
                Assert.Same(Menu(game).MenuScreens[0], Menu(game).ActiveScreen);
                Back(runner);
                Assert.Same(Menu(game).StartScreen, Menu(game).ActiveScreen);
                // Escape on the title calls Exit. The extra frame lets the platform record it
                // before IsExiting reads its flag.
                runner.Tap(Keys.Escape);
                runner.Frames();
                Assert.True(IsExiting(game));
            }
        }

        [Fact]
        public void MenusOpenPlayGameOptionsWithHowToPlayControlsSettingsAndCreditsAndEscapeGoesBack()
        {
            using (GameRunner runner = new GameRunner(NewGame<Game1>))
            {
                Game game = StartAtTitle(runner);
                List<MenuScreen> screens = Menu(game).MenuScreens;
                // From the title, Enter opens the main menu and its first item opens Play Game,
                // screens[1].
                Choose(runner, 0);
                Choose(runner, 0);
                Assert.Same(screens[1], Menu(game).ActiveScreen);
                Assert.Equal("New Game", screens[1].itemList[0].itemText);
                Back(runner);

                // The main menu's second item opens the options page, screens[2].
                Choose(runner, 1);
                Assert.Same(screens[2], Menu(game).ActiveScreen);
                // The first options item is How To Play, screens[4]. Two Enters page on through
                // screens[9] and screens[11].
                Choose(runner, 0);
                Assert.Same(screens[4], Menu(game).ActiveScreen);
                runner.Tap(Keys.Enter);
                Settle(runner);
                Assert.Same(screens[9], Menu(game).ActiveScreen);
                runner.Tap(Keys.Enter);
                Settle(runner);
                Assert.Same(screens[11], Menu(game).ActiveScreen);
                // Escape steps back one page at a time until the options page is active again.
                while (Menu(game).ActiveScreen != screens[2])
                {
                    Back(runner);
                }
                // The second options item opens controls, screens[5], and the third opens
                // settings, screens[7].
                Choose(runner, 1);
                Assert.Same(screens[5], Menu(game).ActiveScreen);
                Back(runner);
                Choose(runner, 2);
                Assert.Same(screens[7], Menu(game).ActiveScreen);
                Back(runner);
                // The two Backs return from options to the main menu, whose third item opens
                // credits, screens[3].
                Back(runner);

                Choose(runner, 2);
                Assert.Same(screens[3], Menu(game).ActiveScreen);
                Back(runner);
                Assert.Same(screens[0], Menu(game).ActiveScreen);
            }
        }

        [Fact]
        public void SettingsChangeWithLeftRightAndSpeedUpCpuTurnReachesTheComputer()
        {
            using (GameRunner runner = new GameRunner(NewGame<Game1>))
            {
                Game game = StartAtTitle(runner);
                MenuScreen settings = Menu(game).MenuScreens[7];
                // Title, then main menu, then options, then settings, screens[7].
                Choose(runner, 0);
                Choose(runner, 1);
                Choose(runner, 2);
                Assert.Same(settings, Menu(game).ActiveScreen);

                // The first setting's combo reads Off after Right and On again after Left.
                runner.Tap(Keys.Right);
                Assert.Equal("< Off >", settings.itemList[0].ComboItem.SelectedComboItem.itemText);
                runner.Tap(Keys.Left);
                Assert.Equal("< On >", settings.itemList[0].ComboItem.SelectedComboItem.itemText);
                SetSpeedUp(runner, Keys.Right);
                Assert.Equal("< On >", settings.itemList[4].ComboItem.SelectedComboItem.itemText);
                // Turning SpeedUp On sets both the game's isCompSpeedThrEngine and the existing
                // computer's IsComputerSpeedSelected.
                Assert.True(Get<bool>(game, "isCompSpeedThrEngine"));
                Assert.True(Computer<Player>(game).IsComputerSpeedSelected);
                // Off reaches the computer that already stands, as On does.
                Choose(runner, 2);
                // SetSpeedUp ends on the options page, so Choose(runner, 2) re-enters settings
                // each time.
                SetSpeedUp(runner, Keys.Left);
                Assert.False(Computer<Player>(game).IsComputerSpeedSelected);
                Choose(runner, 2);
                SetSpeedUp(runner, Keys.Right);

                // From options back to the main menu, into Play Game, then New Game. The computer
                // of the level that starts keeps the setting turned On last.
                Back(runner);
                Choose(runner, 0);
                runner.Tap(Keys.Enter);
                PassLevelPages(runner);
                Assert.True(Computer<Player>(game).IsComputerSpeedSelected);
            }
        }

        [Fact]
        public void NewGameShowsLevelOnePagesThenTheBoardWithBothFiguresHudSnowAndMusic()
        {
            using (GameRunner runner = new GameRunner(NewGame<Game1>))
            {
                // StartLevelOne returns once the hero's turn has been announced, so the board,
                // figures and HUDs are all loaded.
                Game game = StartLevelOne(runner);
                Level level = Get<Level>(game, "currentLevel");
                Assert.Equal("Level-0", level.Name);
                Assert.True(level[1].Visible);
                Assert.True(Hero<Player>(game).PlayerAvatar.Visible);
                Assert.True(Computer<Player>(game).PlayerAvatar.Visible);
                Assert.True(Get<GraphicsHUD>(game, "heroHUD").Visible);
                Assert.True(Get<GraphicsHUD>(game, "monsterHUD").Visible);
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
                // The tree's stem keeps its own texture beside the branches' effect, loaded from the same asset.
                Effect stem = Get<Effect>(Get<GameObject>(game, "treeStem"), "customEffect");
                // Assert.Same checks that it is the very texture object the game holds, not an
                // equal copy.
                Assert.Same(Get<Texture2D>(game, "colorMapTex"), stem.Parameters["Texture"].GetValueTexture2D());

                // A station in front of a block has its transit board one unit above it, as on every side.
                DrawingBlocks.AddHeliStation(0, 0, BlockDirection.MoveFront);
                // The newest station's board, at index HelistationCount - 1, is compared with the
                // last block of row 0 raised by Vector3.Up. For example, a block at (4, 0, -2)
                // gives a board at (4, 1, -2).
                Assert.Equal(DrawingBlocks.lstRows[0][DrawingBlocks.lstRows[0].Count - 1].position + Vector3.Up,
                    DrawingBlocks.TransitBoard[DrawingBlocks.HelistationCount - 1].Position);
            }
        }

        [Fact]
        public void SpaceRollsAndTheHeroWalksTheRolledBlocks()
        {
            using (GameRunner runner = new GameRunner(NewGame<Game1>))
            {
                Game game = StartLevelOne(runner);
                Player hero = Hero<Player>(game);
                int column = Get<int>(hero, "currentColumn");
                // Space rolls, and the extra frame lets the roll reach hero.steps before it is
                // read.
                runner.Tap(Keys.Space);
                runner.Frames();
                int steps = hero.steps;
                Assert.InRange(steps, 1, 6);
                // steps counts down by one per block walked, so one decrement marks the first
                // block reached.
                Assert.True(Until(runner, () => hero.steps == steps - 1));
                // The first step of level 1's walk lowers currentColumn by one.
                Assert.Equal(column - 1, Get<int>(hero, "currentColumn"));
                // 300 calls to GetRandomValue are expected to give every value from 1 to 6 and
                // nothing else. The SortedSet enumerates in ascending order, as the array is
                // written.
                Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, Rolls(game));
            }
        }

        [Fact]
        public void TheComputerTakesItsTurnByItself()
        {
            using (GameRunner runner = new GameRunner(NewGame<Game1>))
            {
                Game game = StartLevelOne(runner);
                Player computer = Computer<Player>(game);
                runner.Tap(Keys.Space);
                // The hero's turn ends wherever the roll took it: a junction takes a direction,
                // a question answers, the wheel spins.
                for (int i = 0; i < 3000 && PlayState(game) != "ComputerState"; i++)
                {
                    if (Hero<Player>(game).State == PlayerState.IsAtJunction)
                    {
                        // J and L press the pad's DPad left and right, so a junction gets a
                        // direction from either side.
                        runner.Tap(Keys.J);
                        runner.Tap(Keys.L);
                    }
                    // U presses the pad's A to answer a question, and Space serves the roll and
                    // the wheel.
                    runner.Tap(PlayState(game) == "QuestionState" ? Keys.U : Keys.Space);
                    // The pad's A may be released a frame after U; an Up in that frame is lost.
                    runner.Frames();
                    // Up moves a question's cursor to another answer for the next round, as in the
                    // question test.
                    runner.Tap(Keys.Up);
                }
                Vector3 position = computer.Person.Position;
                // With no keys pressed, the computer rolls by itself, and its figure leaves the
                // position it had when its turn began.
                Assert.True(Until(runner, () => computer.steps > 0));
                Assert.True(Until(runner, () => computer.Person.Position != position));
            }
        }

        [Fact]
        public void AtAQuestionUpDownMoveTheCursorAndTheRightAnswerPaysByTries()
        {
            using (GameRunner runner = new GameRunner(NewGame<Game1>))
            {
                Game game = StartLevelOne(runner);
                Player hero = Hero<Player>(game);
                // The hero is stopped as at a question on the first block scored 7.
                StopHeroAt(runner, game, 7, PlayerState.IsAtQuestion);
                object question = Get<object>(game, "questionInstnce");
                // The question takes keys only once its state reads Wait.
                Assert.True(Until(runner, () => Get<object>(question, "state").ToString() == "Wait"));
                int coins = hero.CoinCount;
                runner.Tap(Keys.Down);
                // From the first answer, Down lands on index 3 and Up returns to 0, so the cursor
                // wraps around four answers.
                Assert.Equal(3, Get<int>(question, "selectedIndex"));
                runner.Tap(Keys.Up);
                Assert.Equal(0, Get<int>(question, "selectedIndex"));
                int tries = 0;
                // Each try answers with A, then moves the cursor Up to another answer. Four tries
                // reach all four answers, so a right one is found within the limit.
                while (!Get<bool>(question, "rightAnswer") && tries < 4)
                {
                    runner.Tap(Keys.U);
                    runner.Frames();
                    runner.Tap(Keys.Up);
                    tries++;
                }
                Assert.True(Get<bool>(question, "rightAnswer"));
                Assert.True(Until(runner, () => PlayState(game) != "QuestionState"));
                // The pay is 6 minus the tries: right on the first try pays 5, and on the fourth
                // pays 2, matching the pays in the rules test.
                Assert.Equal(coins + 6 - tries, hero.CoinCount);
            }
        }

        [Fact]
        public void TheWheelSpinsOnSpaceAndPaysItsPoints()
        {
            using (GameRunner runner = new GameRunner(NewGame<Game1>))
            {
                Game game = StartLevelOne(runner);
                Player hero = Hero<Player>(game);
                // The hero is stopped as at the wheel on the same block scored 7, so the stop
                // state alone chooses the event.
                StopHeroAt(runner, game, 7, PlayerState.IsAtWheelState);
                Wheel wheel = Get<Wheel>(game, "wheelInstance");
                // The wheel takes Space only once its state reaches Display.
                Assert.True(Until(runner, () => Get<WheelState>(wheel, "state") == WheelState.Display));
                int coins = hero.CoinCount;
                runner.Tap(Keys.Space);
                // The spin runs until the wheel reports done, within 5000 frames.
                Assert.True(Until(runner, () => wheel.done, 5000));
                int points = Get<int>(wheel, "wheelScore");
                // The points paid are one of the wheel's listed scores.
                Assert.Contains(points, Wheel.lstScores);
                Assert.True(Until(runner, () => PlayState(game) != "WheelState", 5000));
                // A loss never takes the coins below zero.
                Assert.Equal(Math.Max(0, coins + points), hero.CoinCount);
            }
        }

        [Fact]
        public void AtTheLevelEndTheResultsLeadToTheNextLevelAndAfterTheSeventhToTheEndPage()
        {
            using (GameRunner runner = new GameRunner(NewGame<Game1>))
            {
                Game game = StartLevelOne(runner);
                // The results of level 1 lead to the end screen, the level manager's page between
                // levels.
                EndLevel(runner, game);
                Assert.Equal(LevelManagerState.EndScreen, Levels(game).LevelManagerState);
                // With the index set to 5, the next Enter loads the level after it, Level-6, the
                // seventh counting from Level-0.
                Set(Levels(game), "currentLevelIndex", 5);
                runner.Tap(Keys.Enter);
                PassLevelPages(runner);
                Assert.Equal("Level-6", Get<Level>(game, "currentLevel").Name);

                EndLevel(runner, game);
                // After the seventh level's results, Enter goes to GameOver and shows the end page
                // instead of another level.
                runner.Tap(Keys.Enter);
                Assert.Equal(LevelManagerState.GameOver, Levels(game).LevelManagerState);
                Assert.True(Levels(game).EndScreen.Visible);
            }
        }

        /// <summary>
        /// Ends the level as the tree does when a player claims it, waits for the results and
        /// goes on with R.
        /// </summary>
        private static void EndLevel(GameRunner runner, Game game)
        {
            object results = Get<object>(game, "resultInstnce");
            // The results are given both players, as at a level's end, before levelDone lets the
            // game show them.
            results.GetType().GetMethod("IntializeResult").Invoke(results, new object[] { Hero<Player>(game), Computer<Player>(game) });
            Set(game, "levelDone", true);
            // The game takes keys only after the results screen is ready, within 5000 frames.
            Assert.True(Until(runner, () => Get<bool>(game, "takeInputAfterResultScreen"), 5000));
            Assert.True(Get<GameScreen>(game, "ResultScreen").Visible);
            // R waits until the results have been typed out.
            Assert.False(Get<bool>(results, "ProfilingDone"));
            // An R pressed while the results are still being typed out leaves the results screen
            // up.
            runner.Tap(Keys.R);
            Assert.True(Get<GameScreen>(game, "ResultScreen").Visible);
            Assert.True(Until(runner, () => Get<bool>(results, "ProfilingDone"), 5000));
            // The results show the two figures side by side, and no large one at the right, where
            // a question shows the player's: with the falling snow and lights cleared for a frame,
            // down the middle of its body the screen mostly shows what it shows beside it.
            Get<ParticleSystem>(results, "snowParticles").Reset();
            Get<ParticleSystem>(results, "lightingParticles").Reset();
            runner.Frames();
            int differing = 0;
            // The points are sampled from y = 2 to 6 in steps of 0.25, 17 heights. At each height,
            // x = 20 is compared with x = 16.5 after projection to screen points.
            for (float y = 2; y <= 6; y += 0.25f)
            {
                differing += PixelAt(ValdaLorUtilities.Convert3DTo2D(new Vector3(20, y, 0)))
                    != PixelAt(ValdaLorUtilities.Convert3DTo2D(new Vector3(16.5f, y, 0))) ? 1 : 0;
            }
            // Up to 8 of the 17 pairs may differ, so at least 9 must match.
            Assert.InRange(differing, 0, 8);
            // A second R, after typing is done, leaves the results for the end screen.
            runner.Tap(Keys.R);
            Assert.True(Until(runner, () => Levels(game).LevelManagerState == LevelManagerState.EndScreen));
        }

        [Fact]
        public void DuringPlayHShowsHelpSShowsTheBoardAndPauseGoesBackToMenuForACleanNewGame()
        {
            using (GameRunner runner = new GameRunner(NewGame<Game1>))
            {
                Game game = StartLevelOne(runner);
                HelpWindow help = Get<HelpWindow>(game, "localHelpWindow");
                // H shows the help window, and a second H hides it.
                runner.Tap(Keys.H);
                Assert.True(help.DisplayHelpWindow);
                runner.Tap(Keys.H);
                Assert.False(help.DisplayHelpWindow);

                Camera camera = Get<Camera>(game, "camera");
                Vector3 position = camera.Position;
                // S switches to the CompleteView state with the camera at CameraCenter. The two
                // frames let the camera reach it before it is read.
                runner.Tap(Keys.S);
                runner.Frames(2);
                Assert.Equal("CompleteView", PlayState(game));
                Assert.Equal(Get<Vector3>(game, "CameraCenter"), camera.Position);
                // A second S puts the camera back where it was and returns play to the hero.
                runner.Tap(Keys.S);
                runner.Frames(2);
                Assert.Equal(position, camera.Position);
                Assert.Equal("HeroState", PlayState(game));

                runner.Tap(Keys.Space);
                // The walk is finished before Escape, so the pause page opens on a still board.
                Assert.True(Until(runner, () => Hero<Player>(game).steps == 0));
                Back(runner);
                Assert.Same(Menu(game).PauseScreen, Menu(game).ActiveScreen);
                // The pause page's third item, then Enter, leads back to the menu, and Escape from
                // there lands on the title.
                Choose(runner, 2);
                runner.Tap(Keys.Enter);
                Back(runner);
                Assert.Same(Menu(game).StartScreen, Menu(game).ActiveScreen);

                // A New Game from the title must start again at Level-0 with both players' coins
                // back to zero.
                Choose(runner, 0);
                Choose(runner, 0);
                runner.Tap(Keys.Enter);
                PassLevelPages(runner);
                Assert.Equal("Level-0", Get<Level>(game, "currentLevel").Name);
                Assert.Equal(0, Hero<Player>(game).CoinCount);
                Assert.Equal(0, Computer<Player>(game).CoinCount);
            }
        }

        [Fact]
        public void InTrialTheMainMenuOffersUnlockFullGameAndPlayGameHasNoLoadGame()
        {
            using (GameRunner runner = new GameRunner(NewGame<Game1>))
            {
                // As started here, the main menu offers Unlock FullGame and Play Game has no Load
                // Game.
                Game game = StartAtTitle(runner);
                Assert.Contains(Menu(game).MenuScreens[0].itemList, item => item.itemText == "Unlock FullGame");
                Assert.DoesNotContain(Menu(game).MenuScreens[1].itemList, item => item.itemText == "Load Game");
            }
        }

        #endregion

        #region Rules

        [Fact]
        public void QuestionsPayByTriesAndTheSpedUpComputerTakesCoinsWithoutStopping()
        {
            using (GameRunner runner = new GameRunner(NewGame<Game1>))
            {
                Game game = StartLevelOne(runner);
                Player computer = Computer<Player>(game);
                // The computer stands on the first block scored 7, the question block that
                // QuestionScore pays on.
                Block question = DrawingBlocks.lstRows.Find(row => row.Exists(b => b.score == 7)).Find(b => b.score == 7);
                Set(computer, "currentBlock", question);
                // The grades pay 5, 4, 3 and 2 coins in turn, and no grade (null) pays nothing.
                int[] pays = { 5, 4, 3, 2, 0 };
                string[] grades = { "Excellent", "VeryGood", "Good", "Average", null };
                for (int i = 0; i < grades.Length; i++)
                {
                    int coins = computer.CoinCount;
                    computer.questionAccuracy = grades[i];
                    computer.QuestionScore();
                    Assert.Equal(coins + pays[i], computer.CoinCount);
                }

                // A gift on a block of its own: the level may also put one on a ladder or a question.
                Block gift = new Block { IsGiftExisting = true };
                // CheckCurrentBlock is private, so it is called by reflection as the walk would
                // call it on arriving at a block.
                MethodInfo stop = typeof(Player).GetMethod("CheckCurrentBlock", BindingFlags.Instance | BindingFlags.NonPublic);
                Set(computer, "currentBlock", gift);
                // Moveleft stands for a computer still walking when it reaches the gift.
                computer.State = PlayerState.Moveleft;
                computer.IsComputerSpeedSelected = true;
                int before = computer.CoinCount;
                // Sped up, the computer takes the gift's coins at once and does not stop in
                // IsAtGift.
                stop.Invoke(computer, null);
                Assert.NotEqual(PlayerState.IsAtGift, computer.State);
                Assert.True(computer.CoinCount > before);
                computer.State = PlayerState.Moveleft;
                computer.IsComputerSpeedSelected = false;
                // Without the speed-up, the same block stops the computer in IsAtGift.
                stop.Invoke(computer, null);
                Assert.Equal(PlayerState.IsAtGift, computer.State);
            }
        }

        #endregion
    }
}
