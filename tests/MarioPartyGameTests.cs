/*
 * Plays Game1 through whole sessions in xUnit facts: each fact wraps a new Game1 in a GameRunner,
 * steps frames, taps keys through TestKeyboard, and reads or writes Game1's private fields by name
 * to check results or to place pieces directly. The statically imported GameSteps helpers supply
 * the navigation, such as StartAtTitle, Choose, Back and StartLevelOne. PadTap and StandOn add pad
 * presses and direct placement on the board. Every fact nests a LoadingWait inside the runner's
 * using, so its Dispose runs first and waits out the level loader before the runner is disposed.
 * Board data sits in static members of DrawingBlocks, Game1 and LevelManager, which the facts read
 * and set without going through an instance.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using MarioPartyGame;
using ValdaLor;
using Xunit;
using static Tests.GameSteps;

namespace Tests
{
    /// <summary>
    /// MarioPartyGame's jobs, played through Game1 as Program starts it, frame by frame with the
    /// keyboard (I/J/K/L and U press the pad's DPad and A where the game reads only the pad).
    /// Game1's results that show only on screen are read from its fields.
    /// </summary>
    public class MarioPartyGameTests
    {
        #region Helpers

        /// <summary>
        /// Taps a key that presses a pad button: the pad stand-in reads the key at the end of a
        /// frame and the engine's pad reads the pad in the next.
        /// </summary>
        private static void PadTap(GameRunner runner, Keys key)
        {
            TestKeyboard.Press(key);
            runner.Frames(3);
            TestKeyboard.Release(key);
            runner.Frames(3);
        }

        /// <summary>
        /// Stands the player still on the first block that matches, with the given state, in its
        /// own turn.
        /// </summary>
        private static Block StandOn(Game game, Player player, Predicate<Block> match, PlayerState state)
        {
            // Finds the first row that holds a match, then the first match in that row. If no row
            // matches, the outer Find returns null and the inner Find throws, so a predicate that
            // matches nothing fails the fact here.
            Block block = DrawingBlocks.lstRows.Find(row => row.Exists(match)).Find(match);
            // The row is found by reference through Contains and the column by IndexOf within that
            // row, so currentRow, currentColumn and currentBlock all name the same block.
            int row = DrawingBlocks.lstRows.FindIndex(r => r.Contains(block));
            Set(player, "currentRow", row);
            Set(player, "currentColumn", DrawingBlocks.lstRows[row].IndexOf(block));
            Set(player, "currentBlock", block);
            player.State = state;
            // Whichever player is placed also gets the turn: currentPlayer and gamePlayState are
            // set together so the game's update treats the placed state as belonging to that
            // player's turn.
            bool hero = player == Hero<Player>(game);
            Set(game, "currentPlayer", hero ? "Hero" : "Computer");
            // The enum type is read from the field itself, so the names HeroState and
            // ComputerState are parsed into whatever type Game1 declares for gamePlayState.
            Set(game, "gamePlayState", Enum.Parse(FieldOf(game, "gamePlayState").FieldType, hero ? "HeroState" : "ComputerState"));
            return block;
        }

        /// <summary>
        /// On leaving a test, even a failed one, lets the level's loading thread finish before the
        /// game and its graphics device are disposed.
        /// </summary>
        private sealed class LoadingWait : IDisposable
        {
            private readonly GameRunner runner;

            public LoadingWait(GameRunner runner)
            {
                this.runner = runner;
            }

            /// <summary>
            /// Runs inside the test's using block, so it also runs when an assertion has already
            /// thrown.
            /// </summary>
            public void Dispose()
            {
                // Until keeps stepping frames until threadFlag reads false. Its result is not
                // checked here, so Dispose does not itself fail a fact.
                Until(runner, () => !Get<bool>(runner.Game, "threadFlag"));
            }
        }

        #endregion Helpers

        #region Jobs

        [Fact]
        public void StartPageForFiveSecondsThenTitleEnterOpensMainMenuEscapeOnTitleQuits()
        {
            using (GameRunner runner = new GameRunner(NewGame<Game1>))
            using (new LoadingWait(runner))
            {
                Game game = runner.Game;
                // One frame lets Game1 settle into its first play state before that state is read.
                runner.Frames();
                Assert.Equal("Start", PlayState(game));
                StartAtTitle(runner);
                // The title is reached only after the start page has run for at least five seconds
                // of game time.
                Assert.True(Engine.GameTime.TotalGameTime.TotalSeconds >= 5);

                runner.Tap(Keys.Enter);
                Assert.Same(Menu(game).MenuScreens[0], Menu(game).ActiveScreen);
                Settle(runner);
                Back(runner);
                // Back from the main menu leads to MenuScreens[10], and Escape on that page sets
                // the game exiting after one more frame.
                Assert.Same(Menu(game).MenuScreens[10], Menu(game).ActiveScreen);
                runner.Tap(Keys.Escape);
                runner.Frames();
                Assert.True(IsExiting(game));
            }
        }

        [Fact]
        public void MenusOpenTheirPagesAndEscapeGoesBack()
        {
            using (GameRunner runner = new GameRunner(NewGame<Game1>))
            using (new LoadingWait(runner))
            {
                Game game = StartAtTitle(runner);
                // The pages are copied into an array up front so that every index below refers to
                // a page that existed at the title.
                MenuScreen[] pages = Menu(game).MenuScreens.ToArray();
                runner.Tap(Keys.Enter);
                Settle(runner);
                // The map checked here: main item 0 opens page 1, and item 1 opens page 2. Page
                // 2's items 0, 1 and 2 open pages 4, 5 and 7, and Back from each returns to page
                // 2. Back from page 2 returns to the main menu, whose item 2 opens page 3.
                Choose(runner, 0);
                Assert.Same(pages[1], Menu(game).ActiveScreen);
                Back(runner);
                Choose(runner, 1);
                Assert.Same(pages[2], Menu(game).ActiveScreen);
                Choose(runner, 0);
                Assert.Same(pages[4], Menu(game).ActiveScreen);
                Back(runner);
                Assert.Same(pages[2], Menu(game).ActiveScreen);
                Choose(runner, 1);
                Assert.Same(pages[5], Menu(game).ActiveScreen);
                Back(runner);
                Assert.Same(pages[2], Menu(game).ActiveScreen);
                Choose(runner, 2);
                Assert.Same(pages[7], Menu(game).ActiveScreen);
                Back(runner);
                Assert.Same(pages[2], Menu(game).ActiveScreen);
                Back(runner);
                Assert.Same(pages[0], Menu(game).ActiveScreen);
                Choose(runner, 2);
                Assert.Same(pages[3], Menu(game).ActiveScreen);
            }
        }

        [Fact]
        public void SettingsLeftRightChangeMusicEffectsAndHints()
        {
            using (GameRunner runner = new GameRunner(NewGame<Game1>))
            using (new LoadingWait(runner))
            {
                Game game = StartAtTitle(runner);
                runner.Tap(Keys.Enter);
                Settle(runner);
                Choose(runner, 1);
                // Main item 1 and then page 2's item 2 reach the settings page, whose rows run
                // from music mute down to hints.
                Choose(runner, 2);
                // The starting volumes are taken before any change, so the later checks only
                // require a drop rather than a fixed value.
                float musicVolume = MediaPlayer.Volume, effectsVolume = Engine.GameSound.Volume;

                runner.Tap(Keys.Right);
                Assert.True(MediaPlayer.IsMuted);
                runner.Tap(Keys.Left);
                Assert.False(MediaPlayer.IsMuted);
                // Each Down moves to the next row. Left lowers a volume, while Right turns the
                // music mute or the sound effects off.
                runner.Tap(Keys.Down);
                runner.Tap(Keys.Left);
                Assert.True(MediaPlayer.Volume < musicVolume);
                runner.Tap(Keys.Down);
                runner.Tap(Keys.Right);
                Assert.Equal(SoundStatus.Off, Engine.GameSound.SoundState);
                runner.Tap(Keys.Down);
                runner.Tap(Keys.Left);
                Assert.True(Engine.GameSound.Volume < effectsVolume);
                runner.Tap(Keys.Down);
                runner.Tap(Keys.Right);
                // The hint flag is read after Right, so the check only requires that Left changes
                // it, whatever the starting value was.
                bool hints = Engine.HintEnabled;
                runner.Tap(Keys.Left);
                Assert.NotEqual(hints, Engine.HintEnabled);
            }
        }

        [Fact]
        public void NewGameShowsLevelOneStartPageThenItsBoardWithPiecesHudAndSnow()
        {
            using (GameRunner runner = new GameRunner(NewGame<Game1>))
            using (new LoadingWait(runner))
            {
                Game game = StartAtTitle(runner);
                LevelManager levelManager = Levels(game);
                runner.Tap(Keys.Enter);
                Settle(runner);
                Choose(runner, 0);
                // Main item 0 and then page 1's item 0 start a new game; the following Enter shows
                // level one's start page, levelManager[0][0].
                Choose(runner, 0);
                runner.Tap(Keys.Enter);
                Assert.True(levelManager[0][0].Visible);
                PassLevelPages(runner);
                // A few frames after the level pages let the board screen, levelManager[0][1],
                // come up before its contents are checked.
                runner.Frames(5);

                Assert.True(levelManager[0][1].Visible);
                Assert.NotEmpty(DrawingBlocks.GameObjBlocks);
                Assert.NotEmpty(DrawingBlocks.Ladders);
                Assert.NotEmpty(DrawingBlocks.Helistations);
                // Each named field is one of Game1's lists of special blocks, and every one must
                // have been filled while the level was built.
                foreach (string blocks in new[] { "smallTrophyBlocks", "finalTrophyBlocks", "basketBlocks", "boonBlocks", "nonSurprisingElementBlocks" })
                    Assert.NotEmpty(Get<List<Block>>(game, blocks));
                Assert.True(Hero<Player>(game).PlayerAvatar.Visible && Computer<Player>(game).PlayerAvatar.Visible);
                Assert.True(Get<GraphicsHUD>(game, "heroHUD").Visible && Get<GraphicsHUD>(game, "monsterHUD").Visible);
                Assert.True(Get<ParticleSystem>(Get<object>(game, "resultInstnce"), "snowParticles").Visible);

                // A station in front of a block has its transit board one unit above it, as on every side.
                DrawingBlocks.AddHeliStation(0, 0, BlockDirection.MoveFront);
                // The expected position is the last block of row 0 plus Vector3.Up, and the newest
                // transit board is the one at HelistationCount - 1.
                Assert.Equal(DrawingBlocks.lstRows[0][DrawingBlocks.lstRows[0].Count - 1].position + Vector3.Up,
                    DrawingBlocks.TransitBoard[DrawingBlocks.HelistationCount - 1].Position);
            }
        }

        [Fact]
        public void HeroSpinsOnSpaceMovesAndWaitsAtAJunctionForAnArrow()
        {
            using (GameRunner runner = new GameRunner(NewGame<Game1>))
            using (new LoadingWait(runner))
            {
                Game game = StartLevelOne(runner);
                Player hero = Hero<Player>(game);
                Vector3 start = hero.Person.Position;
                runner.Frames(5);
                // No steps are given before the spin: the hero waits for Space.
                Assert.Equal(0, hero.steps);
                runner.Tap(Keys.Space);
                Assert.True(Until(runner, () => hero.steps > 0));
                Assert.True(Until(runner, () => hero.Person.Position != start));

                // The fact waits for the hero's move to end and the turn to pass before reusing
                // the hero, so its placement does not race the move in progress.
                Until(runner, () => hero.State == PlayerState.Idle && PlayState(game) == "ComputerState");
                // A non-zero step count is set before the hero is placed, so the hero reaches the
                // junction with moves left.
                hero.steps = 2;
                StandOn(game, hero, b => b.IsJunctionPointExisting && b.junctionType == JunctionType.LeftRight, PlayerState.IsAtJunction);
                // Thirty frames without input show that the hero stays at the junction and does
                // not pick a branch by itself.
                runner.Frames(30);
                Assert.Equal(PlayerState.IsAtJunction, hero.State);
                Assert.True(Get<GameObject>(game, "moveLeft").Visible && Get<GameObject>(game, "moveRight").Visible);
                // L presses the pad's DPad right, which picks the right-hand branch.
                PadTap(runner, Keys.L);
                Assert.Equal(PlayerState.MoveRight, hero.State);
                // The star gives 1 to 6.
                Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, Rolls(game));
            }
        }

        [Fact]
        public void ComputerSpinsAndMovesByItself()
        {
            using (GameRunner runner = new GameRunner(NewGame<Game1>))
            using (new LoadingWait(runner))
            {
                Game game = StartLevelOne(runner);
                Player computer = Computer<Player>(game);
                Vector3 start = computer.Person.Position;
                // Placing the computer on its own current block while Idle only hands it the turn.
                // It then spins and moves with no input.
                StandOn(game, computer, b => b == Get<Block>(computer, "currentBlock"), PlayerState.Idle);
                Assert.True(Until(runner, () => computer.steps > 0));
                Assert.True(Until(runner, () => computer.Person.Position != start));
            }
        }

        [Fact]
        public void QuestionWrongPickScoresNothingAndTheRightPickAfterItFourCoins()
        {
            using (GameRunner runner = new GameRunner(NewGame<Game1>))
            using (new LoadingWait(runner))
            {
                Game game = StartLevelOne(runner);
                Player hero = Hero<Player>(game);
                object question = Get<object>(game, "questionInstnce");
                // A block whose score is 7 is used with the IsAtQuestion state to open the
                // question screen.
                StandOn(game, hero, b => b.score == 7, PlayerState.IsAtQuestion);
                Assert.True(Until(runner, () => PlayState(game) == "QuestionState" && Get<object>(question, "state").ToString() == "Wait"));
                System.Collections.IList options = Get<System.Collections.IList>(question, "optionblocks");
                object answer = Get<object>(Get<object>(question, "questionData"), "corectAnswer");
                int right = 0;
                // Options are compared by value with the correct answer to find the right option's
                // index. The loop relies on one option matching.
                while (!Get<object>(options[right], "value").Equals(answer))
                    right++;
                int coins = hero.CoinCount;

                // The cursor starts on option 0 and wraps over four options, so (right + 1) % 4
                // taps select the option after the right one. For example, right = 2 takes 3 taps
                // to option 3, and right = 3 takes 0 taps to option 0.
                for (int i = 0; i < (right + 1) % 4; i++)
                    runner.Tap(Keys.Right);
                PadTap(runner, Keys.U);
                Assert.False(Get<bool>(question, "isPickedCorrect"));
                // Three more taps wrap the cursor back onto the right option: (right + 1 + 3) % 4
                // = right.
                for (int i = 0; i < 3; i++)
                    runner.Tap(Keys.Right);
                PadTap(runner, Keys.U);
                Assert.True(Get<bool>(question, "isPickedCorrect"));
                Assert.True(Until(runner, () => PlayState(game) != "QuestionState"));
                // The wrong pick adds nothing, so the total rises by exactly the 4 coins for the
                // right pick.
                Assert.Equal(coins + 4, hero.CoinCount);
            }
        }

        [Fact]
        public void WheelSpunWithSpaceAddsItsScoreToTheCoins()
        {
            using (GameRunner runner = new GameRunner(NewGame<Game1>))
            using (new LoadingWait(runner))
            {
                Game game = StartLevelOne(runner);
                Player hero = Hero<Player>(game);
                object wheel = Get<object>(game, "wheelInstance");
                hero.CoinCount = 10;
                StandOn(game, hero, b => b.score == 7, PlayerState.IsAtWheelState);
                Assert.True(Until(runner, () => Get<object>(wheel, "state").ToString() == "Display"));
                TestKeyboard.Press(Keys.Space);
                // Space is held for 20 frames, not tapped, while the wheel is displayed.
                runner.Frames(20);
                TestKeyboard.Release(Keys.Space);
                Assert.True(Until(runner, () => PlayState(game) != "WheelState", 6000));
                // The wheel's score can be negative, and coins never go below zero. A score of -15
                // leaves 0 coins; a score of 5 leaves 15.
                Assert.Equal(Math.Max(0, 10 + Get<int>(wheel, "score")), hero.CoinCount);
            }
        }

        [Fact]
        public void SmallTrophyBoughtWithCoinsCountsForThePlayerAndTheTree()
        {
            using (GameRunner runner = new GameRunner(NewGame<Game1>))
            using (new LoadingWait(runner))
            {
                Game game = StartLevelOne(runner);
                Player hero = Hero<Player>(game);
                int price = Get<int>(game, "minimumScoreForTrophy"), branches = Game1.ChristmasTreeCount;
                // Three coins more than the price. If the price is 20, the hero holds 23 coins and
                // keeps 3 after buying.
                hero.CoinCount = price + 3;
                StandOn(game, hero, b => Get<List<Block>>(game, "smallTrophyBlocks").Contains(b), PlayerState.IsAtMiniTrophy);
                // The fact waits first for the trophy state to begin and then for it to end, so
                // the purchase has finished before the counts are read.
                Assert.True(Until(runner, () => PlayState(game) == "AtMiniTrophy"));
                Assert.True(Until(runner, () => PlayState(game) != "AtMiniTrophy"));
                Assert.Equal(1, hero.MiniTrophyCount);
                Assert.Equal(3, hero.CoinCount);
                // Each bought small trophy lowers Game1's static ChristmasTreeCount by one.
                Assert.Equal(branches - 1, Game1.ChristmasTreeCount);
            }
        }

        [Fact]
        public void LevelEndShowsResultsRGoesOnToTheNextLevelAndBackToMenuSavesItForLoadGame()
        {
            using (GameRunner runner = new GameRunner(NewGame<Game1>))
            using (new LoadingWait(runner))
            {
                Game game = StartLevelOne(runner);
                LevelManager levelManager = Levels(game);
                // NumPad0 ends the level and leads to the result screen.
                runner.Tap(Keys.NumPad0);
                Assert.True(Until(runner, () => Get<bool>(game, "takeInputAfterResultScreen")));
                Assert.True(Get<GameScreen>(game, "ResultScreen").Visible);
                // R waits until the results have been typed out.
                object results = Get<object>(game, "resultInstnce");
                Assert.False(Get<bool>(results, "ProfilingDone"));
                runner.Tap(Keys.R);
                Assert.True(Get<GameScreen>(game, "ResultScreen").Visible);
                Assert.True(Until(runner, () => Get<bool>(results, "ProfilingDone")));
                runner.Tap(Keys.R);
                runner.Frames();
                // The second R, once typing is done, moves levelIndex on to the second level.
                // Level one's page at index 2 then shows until Enter opens level two's start page.
                Assert.Equal(1, Get<int>(game, "levelIndex"));
                Assert.True(Until(runner, () => levelManager[0][2].Visible, 10));
                runner.Tap(Keys.Enter);
                Assert.True(levelManager[1][0].Visible);

                // Back To Menu asks to leave, then to save; Load Game starts at the saved level.
                PassLevelPages(runner);
                // Back opens the in-play menu, whose item 2 raises the confirmation to leave.
                Back(runner);
                Choose(runner, 2);
                Assert.True(LevelManager.confirmExit);
                runner.Tap(Keys.Enter);
                // The first Enter keeps confirmExit raised while the save question is asked. The
                // second Enter chooses to save the profile.
                Assert.True(LevelManager.confirmExit);
                runner.Tap(Keys.Enter);
                Assert.Equal(SaveProfileData.Save, LevelManager.saveProfileData);
                Settle(runner);
                Assert.Same(Menu(game).StartScreen, Menu(game).ActiveScreen);

                Choose(runner, 0);
                Choose(runner, 0);
                // Main item 0, then page 1's item 1, loads the game, and play resumes at the saved
                // second level.
                Choose(runner, 1);
                Assert.True(levelManager[1][0].Visible);
                PassLevelPages(runner);
                Assert.True(levelManager[1][1].Visible);
            }
        }

        [Fact]
        public void DuringPlayHelpOverviewAndPausePageWithResumeAndBackToMenuThenANewGame()
        {
            using (GameRunner runner = new GameRunner(NewGame<Game1>))
            using (new LoadingWait(runner))
            {
                Game game = StartLevelOne(runner);
                LevelManager levelManager = Levels(game);
                HelpWindow help = Get<HelpWindow>(game, "localHelpWindow");
                // The help window's visibility is read first, so the fact checks that H toggles it
                // from whatever state it starts in.
                bool shown = help.DisplayHelpWindow;
                runner.Tap(Keys.H);
                Assert.NotEqual(shown, help.DisplayHelpWindow);
                runner.Tap(Keys.H);
                Assert.Equal(shown, help.DisplayHelpWindow);
                // S switches between the whole-board view and the hero's turn. Two frames after
                // each tap let the state change before it is read.
                runner.Tap(Keys.S);
                runner.Frames(2);
                Assert.Equal("CompleteView", PlayState(game));
                runner.Tap(Keys.S);
                runner.Frames(2);
                Assert.Equal("HeroState", PlayState(game));

                runner.Tap(Keys.Escape);
                // Escape during play opens MenuScreens[6]. Its item 0 resumes play and shows the
                // board again.
                Assert.Same(Menu(game).MenuScreens[6], Menu(game).ActiveScreen);
                Settle(runner);
                Choose(runner, 0);
                runner.Frames();
                Assert.True(levelManager[0][1].Visible);
                Back(runner);
                // Leaving through item 2 and Enter, then Back, reaches MenuScreens[10], from which
                // a new game starts again at level one.
                Choose(runner, 2);
                runner.Tap(Keys.Enter);
                Back(runner);
                Assert.Same(Menu(game).MenuScreens[10], Menu(game).ActiveScreen);

                Choose(runner, 0);
                Choose(runner, 0);
                runner.Tap(Keys.Enter);
                PassLevelPages(runner);
                runner.Frames(10);
                Assert.True(levelManager[0][1].Visible);
            }
        }

        [Fact]
        public void InTrialTheMainMenuOffersUnlockFullGameWhichUnlocksNothing()
        {
            using (GameRunner runner = new GameRunner(NewGame<Game1>))
            using (new LoadingWait(runner))
            {
                Game game = StartAtTitle(runner);
                runner.Tap(Keys.Enter);
                Settle(runner);
                MenuScreen main = Menu(game).MenuScreens[0];
                // The main menu's fourth item, at index 3, reads "Unlock FullGame", and choosing
                // it leaves the main menu active.
                Assert.Equal("Unlock FullGame", main.itemList[3].itemText);
                Choose(runner, 3);
                Assert.Same(main, Menu(game).ActiveScreen);
            }
        }

        #endregion Jobs

        #region Rules

        [Fact]
        public void ComputerChoosesAtAJunctionEvenWhenNoBranchLeadsToAHelistation()
        {
            using (GameRunner runner = new GameRunner(NewGame<Game1>))
            using (new LoadingWait(runner))
            {
                Game game = StartLevelOne(runner);
                Player computer = Computer<Player>(game);
                // With the tree count at zero and no helistation on either branch, the computer
                // must still choose without a helistation to aim at.
                Game1.ChristmasTreeCount = 0;
                computer.steps = 2;
                StandOn(game, computer, b => b.IsJunctionPointExisting && b.junctionType == JunctionType.LeftRight && !b.LeftHelistationExisting && !b.RightHelistationExisting, PlayerState.IsAtJunction);
                runner.Frames(30);
                // After thirty frames the computer has left the junction state, so it picked a
                // branch by itself.
                Assert.NotEqual(PlayerState.IsAtJunction, computer.State);
            }
        }

        [Fact]
        public void AfterTheTenthLevelPlayWrapsToTheFirst()
        {
            using (GameRunner runner = new GameRunner(NewGame<Game1>))
            using (new LoadingWait(runner))
            {
                Game game = StartAtTitle(runner);
                Level[] levels = Get<Level[]>(game, "levels");
                // The game is put on the last level with the result screen already taking input
                // and its typing marked done, so one R tap acts at once.
                Set(game, "levelIndex", 9);
                Set(game, "currentLevel", levels[9]);
                Set(game, "takeInputAfterResultScreen", true);
                Set(Get<object>(game, "resultInstnce"), "profilingDone", true);
                runner.Tap(Keys.R);
                runner.Frames();
                // Going on from index 9 wraps levelIndex to 0, and currentLevel becomes levels[0]
                // again.
                Assert.Equal(0, Get<int>(game, "levelIndex"));
                Assert.Same(levels[0], Get<object>(game, "currentLevel"));
            }
        }

        #endregion Rules
    }
}
