/*
 * Runs the ValdaLor engine inside a GameRunner and checks, frame by frame, how screens and
 * components are updated and drawn. It also checks how key presses and releases become trigger
 * states, and how the content manager keeps or drops assets. Every test runs one frame first, so
 * SetupEngine has run before screens, components or services are touched. The test classes inside
 * only count calls or record state, so each assertion reads the engine's behaviour from counters.
 */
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
            /// <summary>
            /// Counts each Update and Draw the engine makes on this component.
            /// </summary>
            public int updates, draws;
            private Texture2D pixel;

            public CountingComponent(GameScreen parent) : base(parent) { }

            public override void Update() { updates++; }

            public override void Draw()
            {
                draws++;
                // The 1x1 texture is made on the first Draw only and reused after that, so it
                // never exists before the graphics device does.
                if (pixel == null)
                    pixel = new Texture2D(Engine.GraphicsDevice, 1, 1);
                Engine.SpriteBatch.Draw(pixel, Vector2.Zero, Color.White);
            }
        }

        /// <summary>
        /// Implementing I3DComponent marks this one as a 3D component. Its Draw only counts and
        /// never touches the sprite batch.
        /// </summary>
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
            /// <summary>
            /// The TriggerJob that the most recent Update found, before it set it Off.
            /// </summary>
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
                // This first frame runs LoadContent, and with it Engine.SetupEngine, so screens
                // can be built.
                runner.Frames();
                GameScreen screen = new GameScreen("TestScreen");
                CountingComponent sprite = new CountingComponent(screen);
                MeshComponent mesh = new MeshComponent(screen);

                runner.Frames(2);
                // The order is sprite updates, sprite draws, mesh updates, mesh draws. Two frames
                // give two of each.
                Assert.Equal(new[] { 2, 2, 2, 2 }, new[] { sprite.updates, sprite.draws, mesh.updates, mesh.draws });

                screen.Visible = false;
                runner.Frames(2);
                // Every count stays at 2, so a hidden screen's components get neither updates nor
                // draws.
                Assert.Equal(new[] { 2, 2, 2, 2 }, new[] { sprite.updates, sprite.draws, mesh.updates, mesh.draws });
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

                // Two updates but no draws: Visible on the component gates drawing only.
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
                // The component now belongs to both screens.
                sprite.AssignParent(new GameScreen("Second"));

                runner.Frames();

                // Both counts are 1 after one frame, even though the component sits on two visible
                // screens.
                Assert.Equal(1, sprite.updates);
                Assert.Equal(1, sprite.draws);
            }
        }

        [Fact]
        public void MeshDrawStillDrawsTheTwoDimensionalLayer()
        {
            // The game draws only mesh components, set through drawWhat.
            using (GameRunner runner = new GameRunner(() => new EngineGame { drawWhat = ComponentOfType.Mesh }))
            {
                runner.Frames();
                GameScreen screen = new GameScreen("TestScreen");
                CountingComponent sprite = new CountingComponent(screen);
                MeshComponent mesh = new MeshComponent(screen);

                runner.Frames();

                // The sprite is still drawn once, even though only meshes were asked for.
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
                // IsDisposable = false marks this component as one that outlives its screen.
                CountingComponent pooled = new CountingComponent(screen) { IsDisposable = false };

                screen.Dispose();

                // After Dispose the screen's list holds only the pooled component; the level-only
                // one is gone.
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

                // Tap presses and releases Enter over the frames it runs. Its result shows in the
                // frame of the release.
                runner.Tap(Keys.Enter);
                Assert.Equal(TriggerStates.EnterReleased, Engine.TriggerState);
                Assert.True(keyboard.WasKeyReleased(Keys.Enter));

                // One more frame clears both the trigger state and the released flag.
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
                // The frame after the press reports UpPressed.
                runner.Frames();
                Assert.Equal(TriggerStates.UpPressed, Engine.TriggerState);
                Assert.True(keyboard.WasKeyPressed(Keys.Up));

                // The key is still held, so IsKeyDown stays true. But the press only counts in its
                // first frame.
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

                // In the first frame the component sets TriggerJob Off. Seeing On in the second
                // frame means the engine sets it back On before each update.
                runner.Frames(2);

                Assert.Equal(TriggerJob.On, menu.seen);
            }
        }

        #endregion Input

        #region Content

        [Fact]
        public void UnloadKeepsAssetsLoadedWhilePreserving()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame()))
            {
                runner.Frames();
                // Assets loaded while PreserveAssets is true are kept through Unload.
                Engine.Content.PreserveAssets = true;
                Texture2D kept = Engine.Content.Load<Texture2D>("Content/Tests/red");
                Engine.Content.PreserveAssets = false;
                Texture2D dropped = Engine.Content.Load<Texture2D>("Content/Tests/blue");

                // Unload disposes only the assets loaded while preserving was off.
                Engine.Content.Unload();

                Assert.False(kept.IsDisposed);
                Assert.True(dropped.IsDisposed);
            }
        }

        #endregion Content
    }
}
