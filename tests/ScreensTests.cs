/*
 * Each test builds an EngineGame through a GameRunner and runs one frame so that LoadContent sets
 * up the engine. It then drives engine objects directly, without either game's Game1. The level
 * test walks a LevelManager from a level's start page into an incomplete level's page and back
 * into play. The particle test samples the centre pixel of a lone particle system over about a
 * second of wall-clock time. The sound test checks that an Off sound never reaches its cue, while
 * the same call with the sound On does.
 */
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
    /// Tests of the engine's screens on the smallest game on the engine: a level's incomplete
    /// page, which neither game reaches, particles and sound.
    /// </summary>
    public class ScreensTests
    {
        #region Levels

        [Fact]
        public void IncompleteLevelShowsItsPageAndSpaceRetriesIt()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame()))
            {
                // The first frame runs LoadContent, whose Engine.SetupEngine call has to come
                // before any Engine.Content load below.
                runner.Frames();
                LevelManager levelManager = new LevelManager(runner.Game);
                Level level = new Level("Level-0", 1, Vector3.Zero);
                levelManager.AddLevel(level);
                Texture2D background = Engine.Content.Load<Texture2D>("Content/Tests/red");
                levelManager.AddMenuSystem(ref background);
                // No menu: the manager stands at the level's start page, where Enter starts the
                // gameplay that the game then loads.
                levelManager.MenuScreenOff();
                levelManager.levelManagerState = LevelManagerState.LevelMenuScreen;
                runner.Tap(Keys.Enter);
                // The flags are set after Enter has started the level, so the next frame finds an
                // uninitialized level marked incomplete and shows page 3.
                level.Initialized = false;
                level.LevelIncomplete = true;
                runner.Frames();
                Assert.True(level[3].Visible);
                // A second Enter leaves page 3 up, so on this page Enter does not retry the level.
                runner.Tap(Keys.Enter);
                Assert.True(level[3].Visible);

                runner.Tap(Keys.Space);
                Assert.True(level[1].Visible);
                // Space brings back page 1, and the level runs its initialization again.
                Assert.True(level.Initialized);
            }
        }

        #endregion Levels

        #region Particles and sound

        [Fact]
        public void ParticlesFadeWithAgeAndVanishAtTheEndOfTheirLife()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame()))
            {
                // The first frame runs LoadContent, so Engine.Content and BackgroundScreen are
                // ready before the system is built on them.
                runner.Frames();
                ParticleSystem particles = new ParticleSystem("Shaders/SingleStarGlowSettings", Engine.BackgroundScreen);
                particles.Texture = Engine.Content.Load<Texture2D>("Content/Tests/white_0");
                particles.AddParticle(Vector3.Zero, Vector3.Zero);

                // A white texture drawn on a black clear gives a new particle's centre nearly full
                // red, above 0.8.
                float young = CentreBrightness(particles);
                Assert.True(young > 0.8f);
                // Age is measured on the wall clock because GameRunner turns off the fixed time
                // step, so each frame's game time follows real elapsed time and a count of frames
                // alone would not set an age.
                DateTime start = DateTime.Now;
                while (DateTime.Now - start < TimeSpan.FromSeconds(0.5))
                    runner.Frames();
                float old = CentreBrightness(particles);
                Assert.True(old < young && old > 0);
                // By 1.1 seconds the particle's life is expected to be over, leaving the centre
                // pixel fully black, that is 0.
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
            // Clearing to black first means any red read back comes only from the particles drawn
            // next.
            device.Clear(Color.Black);
            particles.Draw();
            Color[] pixel = new Color[1];
            // A 1×1 rectangle at the viewport's centre, for example (400, 240) on an 800×480
            // viewport, which is where the origin particle falls with the camera at (0, 0, 10)
            // looking at zero.
            device.GetBackBufferData(new Rectangle(device.Viewport.Width / 2, device.Viewport.Height / 2, 1, 1), pixel, 0, 1);
            // The red byte is scaled to 0..1; for example, 204 gives 0.8.
            return pixel[0].R / 255f;
        }

        [Fact]
        public void SoundPlaysNothingWhileOff()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame()))
            {
                runner.Frames();
                Sound sound = new Sound("", Engine.BackgroundScreen);
                // While Off, PlaySound returns without touching this cue, so the call does not
                // throw. Once On, the same call tries to load the cue and throws
                // ContentLoadException.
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
