using System;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using ValdaLor;
using Xclna.Xna.Animation.Content;
using Xunit;

// Every game in this process shares the static Engine, Keyboard and graphics state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs a Game frame by frame with Game.RunOneFrame (one Update and one Draw per frame; run
    /// the tests under Xvfb), then the graphics work other threads have queued for the frame. The first frame initializes the game and calls its LoadContent.
    /// The engine's screens and flags are reset before the game is built, so screens of earlier
    /// tests' games are neither updated nor drawn, and the content reader the animation library
    /// registers on loading, which MonoGame forgets with each disposed game, is registered again.
    /// </summary>
    public sealed class GameRunner : IDisposable
    {
        public readonly Game Game;

        // The graphics work other threads hand to the game's thread, which MonoGame's own run
        // loop does after each frame and RunOneFrame does not.
        private static readonly MethodInfo runQueuedWork =
            typeof(Game).Assembly.GetType("Microsoft.Xna.Framework.Threading").GetMethod("Run", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);

        public GameRunner(Func<Game> createGame)
        {
            ResetEngine();
            Game = createGame();
            // A variable time step gives exactly one Update per frame.
            Game.IsFixedTimeStep = false;
            TestKeyboard.ReleaseAll();
        }

        /// <summary>
        /// Runs count frames.
        /// </summary>
        public void Frames(int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                Game.RunOneFrame();
                runQueuedWork.Invoke(null, null);
            }
        }

        /// <summary>
        /// Holds the key down for one frame and lets it go in the next; the release has been
        /// seen by the last frame run.
        /// </summary>
        public void Tap(Keys key)
        {
            TestKeyboard.Press(key);
            Frames();
            TestKeyboard.Release(key);
            Frames();
        }

        public static void ResetEngine()
        {
            BasicPaletteEffectReader.Register();
            Engine.GameScreens.RemoveAll(screen => screen != Engine.BackgroundScreen);
            Engine.BackgroundScreen.components.Clear();
            Engine.BackgroundScreen.Visible = true;
            Engine.StateOfGame = StateOfGame.None;
            Engine.IsPaused = false;
            Engine.LockGamePaddevice = false;
            Engine.GamePadDevice = null;
            Engine.GameSound = null;
            // A game that went back to the menu leaves this set (MarioPartyGame never clears it);
            // the next game would take it for its own.
            LevelManager.IsBacktoMenuCalled = false;
            // Disposing a Game shuts OpenAL down and MonoGame starts it only once per process, so
            // it is started again for the next game's sounds.
            typeof(SoundEffect).Assembly.GetType("Microsoft.Xna.Framework.Audio.OpenALSoundController")
                .GetMethod("EnsureInitialized", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Invoke(null, null);
        }

        public void Dispose()
        {
            TestKeyboard.ReleaseAll();
            // A song that ends after the game is gone would start again without its streamer.
            MediaPlayer.Stop();
            Game.Dispose();
        }
    }
}
