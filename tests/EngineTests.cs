using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using ValdaLor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests of the ValdaLor engine core as a game drives it: Engine.SetupEngine in LoadContent,
    /// Engine.Update and Engine.Draw every frame.
    /// </summary>
    public class EngineTests
    {
        /// <summary>
        /// Counts the engine's calls; a 2D one draws through the shared sprite batch, which throws
        /// unless the engine has begun it.
        /// </summary>
        private class CountingComponent : Component
        {
            public int updates, draws;
            private Texture2D pixel;

            public CountingComponent() { }

            public CountingComponent(GameScreen parent) : base(parent) { }

            public override void Update() { updates++; }

            public override void Draw()
            {
                draws++;
                if (pixel == null)
                    pixel = new Texture2D(Engine.GraphicsDevice, 1, 1);
                Engine.SpriteBatch.Draw(pixel, Vector2.Zero, Color.White);
            }
        }

        private class MeshComponent : Component, I3DComponent
        {
            public int updates, draws;

            public MeshComponent(GameScreen parent) : base(parent) { }

            public override void Update() { updates++; }

            public override void Draw() { draws++; }
        }

        /// <summary>
        /// Sets TriggerJob Off as a menu does when it consumes a trigger.
        /// </summary>
        private class ConsumingComponent : Component
        {
            public TriggerJob seen;

            public override void Update()
            {
                seen = Engine.TriggerJob;
                Engine.TriggerJob = TriggerJob.Off;
            }
        }

        #region Screens and components

        [Fact]
        public void VisibleScreensComponentsAreUpdatedAndDrawnHiddenOnesAreNot()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame()))
            {
                runner.Frames();
                GameScreen screen = new GameScreen("TestScreen");
                CountingComponent sprite = new CountingComponent(screen);
                MeshComponent mesh = new MeshComponent(screen);
                CountingComponent unparented = new CountingComponent();

                runner.Frames(2);
                Assert.Equal(new[] { 2, 2, 2, 2 }, new[] { sprite.updates, sprite.draws, mesh.updates, mesh.draws });

                screen.Visible = false;
                runner.Frames(2);
                Assert.Equal(new[] { 2, 2, 2, 2 }, new[] { sprite.updates, sprite.draws, mesh.updates, mesh.draws });
                // A component built without a parent sits on the engine's screen, which always runs.
                Assert.Same(Engine.DefaultScreen, unparented.parent);
                Assert.Equal(4, unparented.updates);
            }
        }

        [Fact]
        public void HiddenComponentIsUpdatedButNotDrawn()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame()))
            {
                runner.Frames();
                CountingComponent sprite = new CountingComponent(new GameScreen("TestScreen"));
                sprite.Visible = false;

                runner.Frames(2);

                Assert.Equal(2, sprite.updates);
                Assert.Equal(0, sprite.draws);
            }
        }

        [Fact]
        public void ComponentOnTwoScreensRunsOncePerFrame()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame()))
            {
                runner.Frames();
                CountingComponent sprite = new CountingComponent(new GameScreen("First"));
                sprite.AssignParent(new GameScreen("Second"));

                runner.Frames();

                Assert.Equal(1, sprite.updates);
                Assert.Equal(1, sprite.draws);
            }
        }

        [Fact]
        public void MeshDrawStillDrawsTheTwoDimensionalLayer()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame { drawWhat = ComponentOfType.Mesh }))
            {
                runner.Frames();
                GameScreen screen = new GameScreen("TestScreen");
                CountingComponent sprite = new CountingComponent(screen);
                MeshComponent mesh = new MeshComponent(screen);

                runner.Frames();

                Assert.Equal(1, sprite.draws);
                Assert.Equal(1, mesh.draws);
            }
        }

        [Fact]
        public void DisposingAScreenKeepsPooledComponents()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame()))
            {
                runner.Frames();
                GameScreen screen = new GameScreen("TestScreen");
                CountingComponent levelOnly = new CountingComponent(screen);
                CountingComponent pooled = new CountingComponent(screen) { IsDisposable = false };

                screen.Dispose();

                Assert.Equal(new List<Component> { pooled }, screen.components);
            }
        }

        #endregion Screens and components

        #region Input

        [Fact]
        public void KeyReleaseBecomesTriggerStateForOneFrame()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame()))
            {
                runner.Frames();
                KeyboardDevice keyboard = Engine.Services.GetService<KeyboardDevice>();

                runner.Tap(Keys.Enter);
                Assert.Equal(TriggerStates.EnterReleased, Engine.TriggerState);
                Assert.True(keyboard.WasKeyReleased(Keys.Enter));

                runner.Frames();
                Assert.Equal(TriggerStates.None, Engine.TriggerState);
                Assert.False(keyboard.WasKeyReleased(Keys.Enter));
            }
        }

        [Fact]
        public void HeldArrowIsPressedInTheFirstFrameOnly()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame()))
            {
                runner.Frames();
                KeyboardDevice keyboard = Engine.Services.GetService<KeyboardDevice>();

                TestKeyboard.Press(Keys.Up);
                runner.Frames();
                Assert.Equal(TriggerStates.UpPressed, Engine.TriggerState);
                Assert.True(keyboard.WasKeyPressed(Keys.Up));

                runner.Frames();
                Assert.Equal(TriggerStates.None, Engine.TriggerState);
                Assert.False(keyboard.WasKeyPressed(Keys.Up));
                Assert.True(keyboard.IsKeyDown(Keys.Up));
            }
        }

        [Fact]
        public void TriggerJobIsOnAgainEveryFrame()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame()))
            {
                runner.Frames();
                ConsumingComponent menu = new ConsumingComponent();

                runner.Frames(2);

                Assert.Equal(TriggerJob.On, menu.seen);
            }
        }

        #endregion Input

        #region Enum names

        [Fact]
        public void EachGamesNamesReachTheSameStates()
        {
            // The in-game checks of one game all pass in the state its menu items set.
            Assert.Equal(new[] { StateOfGame.Play, StateOfGame.Play, StateOfGame.Play, StateOfGame.Play },
                new[] { StateOfGame.OnGame, StateOfGame.GameScreen, StateOfGame.runningGame, StateOfGame.paused });
            Assert.Equal(new[] { StateOfGame.PlayingGame, StateOfGame.PlayingGame, StateOfGame.PlayingGame, StateOfGame.PlayingGame },
                new[] { StateOfGame.Running, StateOfGame.Paused, StateOfGame.GamePlaying, StateOfGame.HelpMode });
            Assert.NotEqual(StateOfGame.PlayingGame, StateOfGame.Pause);
            // Menu screens indexed by these names: the start page and the settings page.
            Assert.Equal(new[] { 10, 7 }, new[] { (int)MenuState.MenuStart, (int)MenuState.Options });
            Assert.Equal(MenuState.BackGroundMusicOnOff, MenuState.BackGroundMusicToggle);
            Assert.Equal(TriggerStates.GameExit, TriggerStates.Exit);
        }

        #endregion Enum names

        #region Content

        [Fact]
        public void ContentNamesResolveUnderTheTitleFolder()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame()))
            {
                runner.Frames();
                TestContent.WriteTexture("Content/Tests/Pixel", 2, 1);

                Texture2D texture = Engine.Content.Load<Texture2D>("Content/Tests/Pixel");

                Assert.Equal(2, texture.Width);
            }
        }

        [Fact]
        public void UnloadKeepsAssetsLoadedWhilePreserving()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame()))
            {
                runner.Frames();
                TestContent.WriteTexture("Content/Tests/Kept", 1, 1);
                TestContent.WriteTexture("Content/Tests/Dropped", 1, 1);
                Engine.Content.PreserveAssets = true;
                Texture2D kept = Engine.Content.Load<Texture2D>("Content/Tests/Kept");
                Engine.Content.PreserveAssets = false;
                Texture2D dropped = Engine.Content.Load<Texture2D>("Content/Tests/Dropped");

                Engine.Content.Unload();

                Assert.False(kept.IsDisposed);
                Assert.True(dropped.IsDisposed);
            }
        }

        #endregion Content

        #region Shared helpers

        [Fact]
        public void GlobalVariablePoolReturnsWhatWasSetAndNullForUnknownKeys()
        {
            GlobalVariablePool.Add<int>("score", 0);
            GlobalVariablePool.SetValue("score", 67);

            Assert.Equal(67, GlobalVariablePool.GetValue("score"));
            Assert.Equal(67, ProfileScreen.GetCurrentLevelScore("Hero"));
            Assert.Null(GlobalVariablePool.GetValue("HighScoreData"));
        }

        [Fact]
        public void FontManagerDefaultsToTheFirstFontAndReturnsNullForUnknownNames()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame()))
            {
                runner.Frames();
                SpriteFont dialogFont = NewFont();
                SpriteFont menuFont = NewFont();
                FontManager fontManager = new FontManager();

                fontManager.Add("DialogFont", ref dialogFont);
                fontManager.Add("MenuFont", ref menuFont);

                Assert.Same(dialogFont, fontManager.GetFont());
                Assert.Same(menuFont, fontManager.GetFont("MenuFont"));
                Assert.Null(fontManager.GetFont("FPSFont"));
            }
        }

        private static SpriteFont NewFont()
        {
            return new SpriteFont(new Texture2D(Engine.GraphicsDevice, 1, 1), new List<Rectangle>(),
                new List<Rectangle>(), new List<char>(), 10, 0f, new List<Vector3>(), null);
        }

        [Fact]
        public void RandomValuesStayWithinTheBoundsCallersAssume()
        {
            HashSet<int> dieFaces = new HashSet<int>();
            for (int i = 0; i < 1000; i++)
            {
                dieFaces.Add(RandomVarClass.GetRandomInt(0, 3));
                float value = RandomVarClass.GetRandomFloat();
                Assert.InRange(value, 0f, 1f);
                Vector3 position = RandomVarClass.GetRandomVector3(new Vector3(-5, 2, 0), new Vector3(5, 2, 1));
                Assert.InRange(position.X, -5f, 5f);
                Assert.Equal(2f, position.Y);
            }

            // The upper bound is exclusive, so a list's Count indexes it; an empty range gives min.
            Assert.Equal(new HashSet<int> { 0, 1, 2 }, dieFaces);
            Assert.Equal(4, RandomVarClass.GetRandomInt(4, 4));
        }

        #endregion Shared helpers
    }
}
