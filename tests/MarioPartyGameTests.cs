using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using MarioPartyGame;
using ValdaLor;
using Xunit;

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

        private static object Get(object target, string name)
        {
            FieldInfo field = target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (field != null)
                return field.GetValue(target);
            return target.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
        }

        private static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }

        /// <summary>
        /// A Game1 as Program makes it, after the static state an earlier test's game left behind
        /// (the pooled board pieces, the spin effect's flag, the shared timer) is cleared, as a new
        /// process would have it.
        /// </summary>
        private static Game1 NewGame1()
        {
            foreach (List<GameObject> pool in new[] { DrawingBlocks.GameObjBlocks, DrawingBlocks.Helistations, DrawingBlocks.TransitBoard, DrawingBlocks.Ladders, DrawingBlocks.Slides, DrawingBlocks.Bridges })
                pool.Clear();
            DrawingBlocks.lstRows.Clear();
            DrawingBlocks.Reset();
            Game1.ChristmasTreeCount = 0;
            typeof(PlayEffects).GetField("isStartRotation", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
            typeof(Game1).GetField("timeFlagStart", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
            return new Game1();
        }

        private static string State(Game1 game)
        {
            return Get(game, "GamePlayState").ToString();
        }

        private static void SetState(Game1 game, string state)
        {
            PropertyInfo property = typeof(Game1).GetProperty("GamePlayState", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            property.SetValue(game, Enum.Parse(property.PropertyType, state));
        }

        private static MenuSystem Menu(Game1 game)
        {
            return ((LevelManager)Get(game, "levelManager")).MenuSystem;
        }

        private static bool RunUntil(GameRunner runner, Func<bool> condition, int max = 20000)
        {
            for (int i = 0; i < max && !condition(); i++)
                runner.Frames();
            return condition();
        }

        /// <summary>
        /// Runs until the active menu page has faded in and takes keys.
        /// </summary>
        private static void Settle(GameRunner runner, Game1 game)
        {
            RunUntil(runner, () => Menu(game).ActiveScreen.windowState == WindowState.Active);
        }

        private static void Choose(GameRunner runner, Game1 game, int downs)
        {
            for (int i = 0; i < downs; i++)
                runner.Tap(Keys.Down);
            runner.Tap(Keys.Enter);
            Settle(runner, game);
        }

        private static Game1 Title(GameRunner runner)
        {
            Game1 game = (Game1)runner.Game;
            runner.Frames();
            RunUntil(runner, () => Menu(game).ActiveScreen == Menu(game).MenuScreens[10]);
            Settle(runner, game);
            return game;
        }

        /// <summary>
        /// Title, Enter, Play Game, New Game, the intro and level 1's start page, then frames until
        /// the level's loading thread is done and the hero's turn begins.
        /// </summary>
        private static Game1 NewGame(GameRunner runner)
        {
            Game1 game = Title(runner);
            runner.Tap(Keys.Enter);
            Settle(runner, game);
            Choose(runner, game, 0);
            Choose(runner, game, 0);
            runner.Tap(Keys.Enter);
            runner.Tap(Keys.Enter);
            Assert.True(RunUntil(runner, () => !(bool)Get(game, "threadFlag") && State(game) == "HeroState"));
            return game;
        }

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

        private static Player Hero(Game1 game)
        {
            return (Player)Get(game, "hero");
        }

        private static Player Computer(Game1 game)
        {
            return (Player)Get(game, "computer");
        }

        /// <summary>
        /// Stands the player still on the first block that matches, with the given state, in its
        /// own turn.
        /// </summary>
        private static Block StandOn(Game1 game, Player player, Predicate<Block> match, PlayerState state)
        {
            Block block = DrawingBlocks.lstRows.Find(row => row.Exists(match)).Find(match);
            int row = DrawingBlocks.lstRows.FindIndex(r => r.Contains(block));
            Set(player, "currentRow", row);
            Set(player, "currentColumn", DrawingBlocks.lstRows[row].IndexOf(block));
            Set(player, "currentBlock", block);
            player.State = state;
            bool hero = player == Hero(game);
            Set(game, "currentPlayer", hero ? "Hero" : "Computer");
            SetState(game, hero ? "HeroState" : "ComputerState");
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

            public void Dispose()
            {
                RunUntil(runner, () => !(bool)Get(runner.Game, "threadFlag"));
            }
        }

        #endregion Helpers

        #region Jobs

        [Fact]
        public void StartPageForFiveSecondsThenTitleEnterOpensMainMenuEscapeOnTitleQuits()
        {
            using (GameRunner runner = new GameRunner(NewGame1))
            using (new LoadingWait(runner))
            {
                Game1 game = (Game1)runner.Game;
                runner.Frames();
                Assert.Equal("Start", State(game));
                game = Title(runner);
                Assert.True(Engine.GameTime.TotalGameTime.TotalSeconds >= 5);

                runner.Tap(Keys.Enter);
                Assert.Same(Menu(game).MenuScreens[0], Menu(game).ActiveScreen);
                Settle(runner, game);
                runner.Tap(Keys.Escape);
                Settle(runner, game);
                Assert.Same(Menu(game).MenuScreens[10], Menu(game).ActiveScreen);
                runner.Tap(Keys.Escape);
                runner.Frames();
                object platform = typeof(Game).GetField("Platform", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(game);
                Assert.NotEqual(0, (int)Get(platform, "_isExiting"));
            }
        }

        [Fact]
        public void MenusOpenTheirPagesAndEscapeGoesBack()
        {
            using (GameRunner runner = new GameRunner(NewGame1))
            using (new LoadingWait(runner))
            {
                Game1 game = Title(runner);
                MenuScreen[] pages = Menu(game).MenuScreens.ToArray();
                runner.Tap(Keys.Enter);
                Settle(runner, game);
                Choose(runner, game, 0);
                Assert.Same(pages[1], Menu(game).ActiveScreen);
                runner.Tap(Keys.Escape);
                Settle(runner, game);
                Choose(runner, game, 1);
                Assert.Same(pages[2], Menu(game).ActiveScreen);
                Choose(runner, game, 0);
                Assert.Same(pages[4], Menu(game).ActiveScreen);
                runner.Tap(Keys.Escape);
                Settle(runner, game);
                Assert.Same(pages[2], Menu(game).ActiveScreen);
                Choose(runner, game, 1);
                Assert.Same(pages[5], Menu(game).ActiveScreen);
                runner.Tap(Keys.Escape);
                Settle(runner, game);
                Assert.Same(pages[2], Menu(game).ActiveScreen);
                Choose(runner, game, 2);
                Assert.Same(pages[7], Menu(game).ActiveScreen);
                runner.Tap(Keys.Escape);
                Settle(runner, game);
                Assert.Same(pages[2], Menu(game).ActiveScreen);
                runner.Tap(Keys.Escape);
                Settle(runner, game);
                Assert.Same(pages[0], Menu(game).ActiveScreen);
                Choose(runner, game, 2);
                Assert.Same(pages[3], Menu(game).ActiveScreen);
            }
        }

        [Fact]
        public void SettingsLeftRightChangeMusicEffectsAndHints()
        {
            using (GameRunner runner = new GameRunner(NewGame1))
            using (new LoadingWait(runner))
            {
                Game1 game = Title(runner);
                runner.Tap(Keys.Enter);
                Settle(runner, game);
                Choose(runner, game, 1);
                Choose(runner, game, 2);
                float musicVolume = MediaPlayer.Volume, effectsVolume = Engine.GameSound.Volume;

                runner.Tap(Keys.Right);
                Assert.True(MediaPlayer.IsMuted);
                runner.Tap(Keys.Left);
                Assert.False(MediaPlayer.IsMuted);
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
                bool hints = Engine.HintEnabled;
                runner.Tap(Keys.Left);
                Assert.NotEqual(hints, Engine.HintEnabled);
            }
        }

        [Fact]
        public void NewGameShowsLevelOneStartPageThenItsBoardWithPiecesHudAndSnow()
        {
            using (GameRunner runner = new GameRunner(NewGame1))
            using (new LoadingWait(runner))
            {
                Game1 game = Title(runner);
                LevelManager levelManager = (LevelManager)Get(game, "levelManager");
                runner.Tap(Keys.Enter);
                Settle(runner, game);
                Choose(runner, game, 0);
                Choose(runner, game, 0);
                runner.Tap(Keys.Enter);
                Assert.True(levelManager[0][0].Visible);
                runner.Tap(Keys.Enter);
                Assert.True(RunUntil(runner, () => !(bool)Get(game, "threadFlag") && State(game) == "HeroState"));
                runner.Frames(5);

                Assert.True(levelManager[0][1].Visible);
                Assert.NotEmpty(DrawingBlocks.GameObjBlocks);
                Assert.NotEmpty(DrawingBlocks.Ladders);
                Assert.NotEmpty(DrawingBlocks.Helistations);
                foreach (string blocks in new[] { "smallTrophyBlocks", "finalTrophyBlocks", "basketBlocks", "boonBlocks", "nonSurprisingElementBlocks" })
                    Assert.NotEmpty((List<Block>)Get(game, blocks));
                Assert.True(Hero(game).PlayerAvatar.Visible && Computer(game).PlayerAvatar.Visible);
                Assert.True(((GraphicsHUD)Get(game, "heroHUD")).Visible && ((GraphicsHUD)Get(game, "monsterHUD")).Visible);
                Assert.True(((ParticleSystem)Get(Get(game, "resultInstnce"), "snowParticles")).Visible);
            }
        }

        [Fact]
        public void HeroSpinsOnSpaceMovesAndWaitsAtAJunctionForAnArrow()
        {
            using (GameRunner runner = new GameRunner(NewGame1))
            using (new LoadingWait(runner))
            {
                Game1 game = NewGame(runner);
                Player hero = Hero(game);
                Vector3 start = hero.Person.Position;
                runner.Frames(5);
                Assert.Equal(0, hero.steps);
                runner.Tap(Keys.Space);
                Assert.True(RunUntil(runner, () => hero.steps > 0));
                Assert.True(RunUntil(runner, () => hero.Person.Position != start));

                RunUntil(runner, () => hero.State == PlayerState.Idle && State(game) == "ComputerState");
                hero.steps = 2;
                StandOn(game, hero, b => b.IsJunctionPointExisting && b.junctionType == JunctionType.LeftRight, PlayerState.IsAtJunction);
                runner.Frames(30);
                Assert.Equal(PlayerState.IsAtJunction, hero.State);
                Assert.True(((GameObject)Get(game, "moveLeft")).Visible && ((GameObject)Get(game, "moveRight")).Visible);
                PadTap(runner, Keys.L);
                Assert.Equal(PlayerState.MoveRight, hero.State);
            }
        }

        [Fact]
        public void ComputerSpinsAndMovesByItself()
        {
            using (GameRunner runner = new GameRunner(NewGame1))
            using (new LoadingWait(runner))
            {
                Game1 game = NewGame(runner);
                Player computer = Computer(game);
                Vector3 start = computer.Person.Position;
                StandOn(game, computer, b => b == (Block)Get(computer, "currentBlock"), PlayerState.Idle);
                Assert.True(RunUntil(runner, () => computer.steps > 0));
                Assert.True(RunUntil(runner, () => computer.Person.Position != start));
            }
        }

        [Fact]
        public void QuestionWrongPickScoresNothingAndTheRightPickAfterItFourCoins()
        {
            using (GameRunner runner = new GameRunner(NewGame1))
            using (new LoadingWait(runner))
            {
                Game1 game = NewGame(runner);
                Player hero = Hero(game);
                object question = Get(game, "questionInstnce");
                StandOn(game, hero, b => b.score == 7, PlayerState.IsAtQuestion);
                Assert.True(RunUntil(runner, () => State(game) == "QuestionState" && Get(question, "state").ToString() == "Wait"));
                System.Collections.IList options = (System.Collections.IList)Get(question, "optionblocks");
                object answer = Get(Get(question, "questionData"), "corectAnswer");
                int right = 0;
                while (!Get(options[right], "value").Equals(answer))
                    right++;
                int coins = hero.CoinCount;

                for (int i = 0; i < (right + 1) % 4; i++)
                    runner.Tap(Keys.Right);
                PadTap(runner, Keys.U);
                Assert.False((bool)Get(question, "isPickedCorrect"));
                for (int i = 0; i < 3; i++)
                    runner.Tap(Keys.Right);
                PadTap(runner, Keys.U);
                Assert.True((bool)Get(question, "isPickedCorrect"));
                Assert.True(RunUntil(runner, () => State(game) != "QuestionState"));
                Assert.Equal(coins + 4, hero.CoinCount);
            }
        }

        [Fact]
        public void WheelSpunWithSpaceAddsItsScoreToTheCoins()
        {
            using (GameRunner runner = new GameRunner(NewGame1))
            using (new LoadingWait(runner))
            {
                Game1 game = NewGame(runner);
                Player hero = Hero(game);
                object wheel = Get(game, "wheelInstance");
                hero.CoinCount = 10;
                StandOn(game, hero, b => b.score == 7, PlayerState.IsAtWheelState);
                Assert.True(RunUntil(runner, () => Get(wheel, "state").ToString() == "Display"));
                TestKeyboard.Press(Keys.Space);
                runner.Frames(20);
                TestKeyboard.Release(Keys.Space);
                Assert.True(RunUntil(runner, () => State(game) != "WheelState", 6000));
                Assert.Equal(Math.Max(0, 10 + (int)Get(wheel, "score")), hero.CoinCount);
            }
        }

        [Fact]
        public void SmallTrophyBoughtWithCoinsCountsForThePlayerAndTheTree()
        {
            using (GameRunner runner = new GameRunner(NewGame1))
            using (new LoadingWait(runner))
            {
                Game1 game = NewGame(runner);
                Player hero = Hero(game);
                int price = (int)Get(game, "minimumScoreForTrophy"), branches = Game1.ChristmasTreeCount;
                hero.CoinCount = price + 3;
                StandOn(game, hero, b => ((List<Block>)Get(game, "smallTrophyBlocks")).Contains(b), PlayerState.IsAtMiniTrophy);
                Assert.True(RunUntil(runner, () => State(game) == "AtMiniTrophy"));
                Assert.True(RunUntil(runner, () => State(game) != "AtMiniTrophy"));
                Assert.Equal(1, hero.MiniTrophyCount);
                Assert.Equal(3, hero.CoinCount);
                Assert.Equal(branches - 1, Game1.ChristmasTreeCount);
            }
        }

        [Fact]
        public void LevelEndShowsResultsAndRGoesOnToTheNextLevelsStartPage()
        {
            using (GameRunner runner = new GameRunner(NewGame1))
            using (new LoadingWait(runner))
            {
                Game1 game = NewGame(runner);
                LevelManager levelManager = (LevelManager)Get(game, "levelManager");
                runner.Tap(Keys.NumPad0);
                Assert.True(RunUntil(runner, () => (bool)Get(game, "takeInputAfterResultScreen")));
                Assert.True(((GameScreen)Get(game, "ResultScreen")).Visible);
                runner.Tap(Keys.R);
                runner.Frames();
                Assert.Equal(1, (int)Get(game, "levelIndex"));
                Assert.True(RunUntil(runner, () => levelManager[0][2].Visible, 10));
                runner.Tap(Keys.Enter);
                Assert.True(levelManager[1][0].Visible);
            }
        }

        [Fact]
        public void DuringPlayHelpOverviewAndPausePageWithResumeAndBackToMenuThenANewGame()
        {
            using (GameRunner runner = new GameRunner(NewGame1))
            using (new LoadingWait(runner))
            {
                Game1 game = NewGame(runner);
                LevelManager levelManager = (LevelManager)Get(game, "levelManager");
                HelpWindow help = (HelpWindow)Get(game, "localHelpWindow");
                bool shown = help.DisplayHelpWindow;
                runner.Tap(Keys.H);
                Assert.NotEqual(shown, help.DisplayHelpWindow);
                runner.Tap(Keys.H);
                Assert.Equal(shown, help.DisplayHelpWindow);
                runner.Tap(Keys.S);
                runner.Frames(2);
                Assert.Equal("CompleteView", State(game));
                runner.Tap(Keys.S);
                runner.Frames(2);
                Assert.Equal("HeroState", State(game));

                runner.Tap(Keys.Escape);
                Assert.Same(Menu(game).MenuScreens[6], Menu(game).ActiveScreen);
                Settle(runner, game);
                Choose(runner, game, 0);
                runner.Frames();
                Assert.True(levelManager[0][1].Visible);
                runner.Tap(Keys.Escape);
                Settle(runner, game);
                Choose(runner, game, 2);
                runner.Tap(Keys.Enter);
                runner.Tap(Keys.Escape);
                Settle(runner, game);
                Assert.Same(Menu(game).MenuScreens[10], Menu(game).ActiveScreen);

                runner.Tap(Keys.Enter);
                Settle(runner, game);
                Choose(runner, game, 0);
                Choose(runner, game, 0);
                runner.Tap(Keys.Enter);
                runner.Tap(Keys.Enter);
                Assert.True(RunUntil(runner, () => !(bool)Get(game, "threadFlag") && State(game) == "HeroState"));
                runner.Frames(10);
                Assert.True(levelManager[0][1].Visible);
            }
        }

        [Fact]
        public void InTrialTheMainMenuOffersUnlockFullGameWhichUnlocksNothing()
        {
            using (GameRunner runner = new GameRunner(NewGame1))
            using (new LoadingWait(runner))
            {
                Game1 game = Title(runner);
                runner.Tap(Keys.Enter);
                Settle(runner, game);
                MenuScreen main = Menu(game).MenuScreens[0];
                Assert.Equal("Unlock FullGame", main.itemList[3].itemText);
                Choose(runner, game, 3);
                Assert.Same(main, Menu(game).ActiveScreen);
            }
        }

        #endregion Jobs

        #region Rules

        [Fact]
        public void ComputerChoosesAtAJunctionEvenWhenNoBranchLeadsToAHelistation()
        {
            using (GameRunner runner = new GameRunner(NewGame1))
            using (new LoadingWait(runner))
            {
                Game1 game = NewGame(runner);
                Player computer = Computer(game);
                Game1.ChristmasTreeCount = 0;
                computer.steps = 2;
                StandOn(game, computer, b => b.IsJunctionPointExisting && b.junctionType == JunctionType.LeftRight && !b.LeftHelistationExisting && !b.RightHelistationExisting, PlayerState.IsAtJunction);
                runner.Frames(30);
                Assert.NotEqual(PlayerState.IsAtJunction, computer.State);
            }
        }

        [Fact]
        public void AfterTheTenthLevelPlayWrapsToTheFirst()
        {
            using (GameRunner runner = new GameRunner(NewGame1))
            using (new LoadingWait(runner))
            {
                Game1 game = Title(runner);
                Level[] levels = (Level[])Get(game, "levels");
                Set(game, "levelIndex", 9);
                Set(game, "currentLevel", levels[9]);
                Set(game, "takeInputAfterResultScreen", true);
                runner.Tap(Keys.R);
                runner.Frames();
                Assert.Equal(0, (int)Get(game, "levelIndex"));
                Assert.Same(levels[0], Get(game, "currentLevel"));
            }
        }

        #endregion Rules
    }
}
