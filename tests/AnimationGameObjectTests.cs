/*
 * Builds an animated object from the test model and effect through the engine's content manager,
 * then checks what it draws and how its clip plays. A GameRunner drives the frames. CapturingGame
 * copies the back buffer after each Draw, so a test can count the pixels that were drawn. Each
 * test runs one frame before building the object, so Engine.Content and Engine.BackgroundScreen
 * exist when BuildHero uses them.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ValdaLor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests of the engine's animated object as YObjects builds it: a skinned model, the object's
    /// effect file and Content/&lt;name&gt;animation.xml, on a screen the engine updates.
    /// </summary>
    public class AnimationGameObjectTests
    {
        /// <summary>
        /// Keeps the back buffer of each frame, after the engine and the game's components drew.
        /// </summary>
        private class CapturingGame : EngineGame
        {
            /// <summary>
            /// Back buffer of the last frame drawn; null until the first Draw.
            /// </summary>
            public Color[] pixels;

            protected override void Draw(GameTime gameTime)
            {
                // The base draw runs first, so the copy holds what the engine and the game's
                // components drew in this frame.
                base.Draw(gameTime);
                PresentationParameters presentation = GraphicsDevice.PresentationParameters;
                // One Color for each back-buffer pixel. For example, a 4 by 3 buffer gives 12
                // entries.
                pixels = new Color[presentation.BackBufferWidth * presentation.BackBufferHeight];
                GraphicsDevice.GetBackBufferData(pixels);
            }

            public int DrawnPixels()
            {
                // Counts the pixels that are not black. The assertions expect a frame with nothing
                // in view to be all black.
                return Array.FindAll(pixels, pixel => pixel != Color.Black).Length;
            }
        }

        /// <summary>
        /// Only the name differs between the two tests. The model and effect assets are always the
        /// same.
        /// </summary>
        private static AnimationGameObject BuildHero(Game game, string name = "Tests/animated")
        {
            Model model = Engine.Content.Load<Model>("Content/Tests/animated");
            Effect effect = Engine.Content.Load<Effect>("Content/Tests/animatedEffect");
            return new AnimationGameObject(game, ref model, ref effect, Vector3.Zero, name,
                BoundingBoxTypes.StaticSimpleBox, Engine.BackgroundScreen);
        }

        [Fact]
        public void AnimatedObjectIsDrawnAtItsPositionWhileVisible()
        {
            using (GameRunner runner = new GameRunner(() => new CapturingGame()))
            {
                CapturingGame game = (CapturingGame)runner.Game;
                // The first frame sets the engine up before any content is loaded.
                runner.Frames();
                AnimationGameObject hero = BuildHero(game);

                hero.Visible = true;
                runner.Frames();
                // At the origin the object is in view, so at least one pixel must be drawn.
                Assert.True(game.DrawnPixels() > 0);

                hero.Position = new Vector3(100, 0, 0);
                runner.Frames();
                // At X = 100 the object is expected to be out of view, so nothing is drawn.
                Assert.Equal(0, game.DrawnPixels());

                // The position is set back first, so the empty frame that follows comes from
                // Visible alone.
                hero.Position = Vector3.Zero;
                hero.Visible = false;
                runner.Frames();
                Assert.Equal(0, game.DrawnPixels());
            }
        }

        [Fact]
        public void PlayAnimationOnceStopsPlayingAtTheEndOfTheClip()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame()))
            {
                runner.Frames();
                // Its animation file names AnimationSet0 between the others.
                AnimationGameObject hero = BuildHero(runner.Game, "Tests/reordered");

                hero.PlayAnimationOnce("walk");
                Assert.True(hero.IsPlaying);
                runner.Frames();
                // A single frame is expected to reach the end of the clip.
                Assert.False(hero.IsPlaying);
            }
        }
    }
}
