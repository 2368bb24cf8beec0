using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using ValdaLor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests of the game flow as a game drives it: the menu pages, the level pages and gameplay,
    /// pause, settings, particles and sound.
    /// </summary>
    public class ScreensTests
    {
        /// <summary>
        /// Runs frames until the active menu page has faded in and takes input.
        /// </summary>
        private static void Settle(GameRunner runner, FlowGame game)
        {
            for (int i = 0; i < 5000 && game.levelManager.MenuSystem.ActiveScreen.windowState != WindowState.Active; i++)
            {
                runner.Frames();
            }
        }

        private static FlowGame StartAtTitle(GameRunner runner)
        {
            FlowGame game = (FlowGame)runner.Game;
            runner.Frames();
            Settle(runner, game);
            while (game.levelManager.MenuSystem.ActiveScreen != game.levelManager.MenuSystem.StartScreen)
            {
                runner.Frames();
            }
            Settle(runner, game);
            return game;
        }

        private static void Choose(GameRunner runner, FlowGame game, int downs)
        {
            for (int i = 0; i < downs; i++)
            {
                runner.Tap(Keys.Down);
            }
            runner.Tap(Keys.Enter);
            Settle(runner, game);
        }

        /// <summary>
        /// Walks from the title page through New Game and the intro page into level 1's gameplay.
        /// </summary>
        private static FlowGame StartLevelOne(GameRunner runner)
        {
            FlowGame game = StartAtTitle(runner);
            runner.Tap(Keys.Enter);
            Settle(runner, game);
            Choose(runner, game, 0);
            runner.Tap(Keys.Enter);
            runner.Tap(Keys.Enter);
            runner.Tap(Keys.Enter);
            return game;
        }

        #region Menu

        [Fact]
        public void SplashGivesWayToTitleThenEnterOpensMainMenuAndItemLinksAndEscapeNavigate()
        {
            using (GameRunner runner = new GameRunner(() => new FlowGame()))
            {
                runner.Frames();
                MenuSystem menu = ((FlowGame)runner.Game).levelManager.MenuSystem;
                Assert.Same(menu.MenuScreens[8], menu.ActiveScreen);
                FlowGame game = StartAtTitle(runner);

                runner.Tap(Keys.Enter);
                Assert.Same(menu.MenuScreens[0], menu.ActiveScreen);
                Settle(runner, game);
                Choose(runner, game, 1);
                Assert.Same(menu.MenuScreens[2], menu.ActiveScreen);
                runner.Tap(Keys.Escape);
                Assert.Same(menu.MenuScreens[0], menu.ActiveScreen);
            }
        }

        [Fact]
        public void SettingsItemLeftRightChangesTheSetting()
        {
            using (GameRunner runner = new GameRunner(() => new FlowGame()))
            {
                FlowGame game = StartAtTitle(runner);
                runner.Tap(Keys.Enter);
                Settle(runner, game);
                Choose(runner, game, 1);
                Choose(runner, game, 2);
                runner.Tap(Keys.Down);
                runner.Tap(Keys.Down);

                runner.Tap(Keys.Right);
                Assert.Equal(SoundStatus.Off, game.gAudio.SoundState);
                runner.Tap(Keys.Left);
                Assert.Equal(SoundStatus.On, game.gAudio.SoundState);
            }
        }

        #endregion Menu

        #region Levels

        [Fact]
        public void NewGameShowsLevelStartPageAndEnterStartsGameplay()
        {
            using (GameRunner runner = new GameRunner(() => new FlowGame()))
            {
                FlowGame game = StartAtTitle(runner);
                runner.Tap(Keys.Enter);
                Settle(runner, game);
                Choose(runner, game, 0);
                runner.Tap(Keys.Enter);
                Assert.True(game.levelManager.StartScreen.Visible);

                runner.Tap(Keys.Enter);
                Assert.False(game.levelManager.StartScreen.Visible);
                Assert.True(game.levels[0][0].Visible);
                runner.Tap(Keys.Enter);
                Assert.False(game.levels[0][0].Visible);
                Assert.True(game.levels[0][1].Visible);
                runner.Frames();
                Assert.Equal(1, game.levelsStarted);
                Assert.Equal(LevelManagerState.GameScreen, game.levelManager.LevelManagerState);
                Assert.Equal(StateOfGame.GameScreen, Engine.StateOfGame);
            }
        }

        [Fact]
        public void ReachedThresholdShowsEndPageThenNextLevel()
        {
            using (GameRunner runner = new GameRunner(() => new FlowGame()))
            {
                FlowGame game = StartLevelOne(runner);
                game.levels[0].LevelThresholdReached = true;
                runner.Frames();
                Assert.False(game.levels[0][1].Visible);
                Assert.True(game.levels[0][2].Visible);
                Assert.False(game.levels[0].LevelThresholdReached);

                runner.Tap(Keys.Enter);
                Assert.False(game.levels[0][2].Visible);
                Assert.True(game.levels[1][0].Visible);
                Assert.Equal(1, game.levelManager.CurrentLevelIndex);
            }
        }

        [Fact]
        public void IncompleteLevelShowsItsPageAndSpaceRetriesIt()
        {
            using (GameRunner runner = new GameRunner(() => new FlowGame()))
            {
                FlowGame game = StartLevelOne(runner);
                runner.Frames();
                game.levels[0].LevelIncomplete = true;
                runner.Frames();
                Assert.True(game.levels[0][3].Visible);
                runner.Tap(Keys.Enter);
                Assert.True(game.levels[0][3].Visible);

                runner.Tap(Keys.Space);
                Assert.True(game.levels[0][1].Visible);
                runner.Frames();
                Assert.Equal(2, game.levelsStarted);
                Assert.Equal(0, game.levelManager.CurrentLevelIndex);
            }
        }

        [Fact]
        public void PauseResumeReturnsToGameplay()
        {
            using (GameRunner runner = new GameRunner(() => new FlowGame()))
            {
                FlowGame game = StartLevelOne(runner);
                runner.Tap(Keys.Escape);
                Assert.Same(game.levelManager.MenuSystem.PauseScreen, game.levelManager.MenuSystem.ActiveScreen);
                Assert.Equal(MenuState.IngameMenuShow, game.levelManager.MenuSystem.MenuState);
                Assert.False(game.levels[0][1].Visible);
                Assert.Equal(StateOfGame.Pause, Engine.StateOfGame);

                Settle(runner, game);
                runner.Tap(Keys.Enter);
                Assert.True(game.levels[0][1].Visible);
                Assert.Equal(StateOfGame.GameScreen, Engine.StateOfGame);
                Assert.Equal(LevelManagerState.GameScreen, game.levelManager.LevelManagerState);
            }
        }

        [Fact]
        public void BackToMenuAsksToLeaveAndToSaveAndLoadGameStartsAtTheSavedLevel()
        {
            using (GameRunner runner = new GameRunner(() => new FlowGame()))
            {
                FlowGame game = StartLevelOne(runner);
                game.levels[0].LevelThresholdReached = true;
                runner.Frames();
                runner.Tap(Keys.Enter);
                runner.Tap(Keys.Enter);
                runner.Tap(Keys.Escape);
                Settle(runner, game);
                Choose(runner, game, 2);
                Assert.True(LevelManager.confirmExit);

                runner.Tap(Keys.Enter);
                Assert.True(LevelManager.confirmExit);
                runner.Tap(Keys.Enter);
                Assert.False(LevelManager.confirmExit);
                Assert.Equal(SaveProfileData.Save, LevelManager.saveProfileData);
                Assert.True(LevelManager.IsBacktoMenuCalled);
                Assert.False(game.levels[1][1].Visible);
                Assert.Same(game.levelManager.MenuSystem.StartScreen, game.levelManager.MenuSystem.ActiveScreen);
                Assert.Equal(LevelManagerState.Donefor, game.levelManager.levelManagerState);
                runner.Frames();
                Assert.Equal(LevelManagerState.MenuScreen, game.levelManager.levelManagerState);
                LevelManager.IsBacktoMenuCalled = false;

                Settle(runner, game);
                runner.Tap(Keys.Enter);
                Settle(runner, game);
                Choose(runner, game, 0);
                runner.Tap(Keys.Down);
                runner.Tap(Keys.Enter);
                Assert.Equal(GameSelection.LoadGame, LevelManager.gameSelection);
                Assert.True(game.levels[1][0].Visible);
            }
        }

        #endregion Levels

        #region Particles and sound

        [Fact]
        public void ParticlesFadeWithAgeAndVanishAtTheEndOfTheirLife()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame()))
            {
                runner.Frames();
                TestContent.WriteTexture("Content/Tests/white", 4, 4);
                ParticleSystem particles = new ParticleSystem("Shaders/SingleStarGlowSettings", Engine.BackgroundScreen);
                particles.Texture = Engine.Content.Load<Texture2D>("Content/Tests/white");
                particles.AddParticle(Vector3.Zero, Vector3.Zero);

                float young = CentreBrightness(particles);
                Assert.True(young > 0.8f);
                DateTime start = DateTime.Now;
                while (DateTime.Now - start < TimeSpan.FromSeconds(0.5))
                    runner.Frames();
                float old = CentreBrightness(particles);
                Assert.True(old < young && old > 0);
                while (DateTime.Now - start < TimeSpan.FromSeconds(1.1))
                    runner.Frames();
                Assert.Equal(0, CentreBrightness(particles));
            }
        }

        /// <summary>
        /// Draws the system alone, as the games do, and reads the red of the centre pixel.
        /// </summary>
        private static float CentreBrightness(ParticleSystem particles)
        {
            GraphicsDevice device = Engine.GraphicsDevice;
            device.Clear(Color.Black);
            particles.Draw();
            Color[] pixel = new Color[1];
            device.GetBackBufferData(new Rectangle(device.Viewport.Width / 2, device.Viewport.Height / 2, 1, 1), pixel, 0, 1);
            return pixel[0].R / 255f;
        }

        [Fact]
        public void SoundPlaysNothingWhileOff()
        {
            using (GameRunner runner = new GameRunner(() => new FlowGame()))
            {
                runner.Frames();
                Sound sound = Engine.GameSound;
                sound.SoundName = "NoSuchCue";
                sound.SoundState = SoundStatus.Off;
                sound.PlaySound();
                sound.SoundState = SoundStatus.On;
                Assert.Throws<ContentLoadException>(() => sound.PlaySound());
            }
        }

        #endregion Particles and sound
    }
}
