// Stands in for an Xbox 360 game pad plugged into the machine, which this machine lacks: it
// attaches a virtual controller to the SDL that MonoGame ships, so GamePad.GetState reads it like
// a real pad, and presses its buttons with keys of the keyboard. A real pad is read as before.
using System;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;

namespace Microsoft.Xna.Framework.Input
{
    /// <summary>
    /// The games add one to Components in their constructors, before the first SDL events are read,
    /// so MonoGame opens the virtual pad as a connected controller with the real ones. Each update
    /// copies the keys of the map onto its buttons.
    /// </summary>
    public class KeyboardGamePad : GameComponent
    {
        #region Fields

        private const string SdlLibrary = "libSDL2-2.0.so.0";

        // SDL_JOYSTICK_TYPE_GAMECONTROLLER. SDL maps the buttons of such a virtual joystick onto its
        // controller buttons in their order, A to DpadRight.
        private const int GameControllerType = 1;
        private const int ButtonCount = 15;

        /// <summary>
        /// Keys of the keyboard and the SDL controller button each one presses: A = 0, DPad up,
        /// down, left, right = 11 to 14. No code reads these keys itself, so none acts twice; the
        /// other steps the games read from the pad they also read from the keyboard.
        /// </summary>
        private static readonly Keys[] keys = { Keys.U, Keys.I, Keys.K, Keys.J, Keys.L };
        private static readonly int[] buttons = { 0, 11, 12, 13, 14 };

        private IntPtr joystick;

        #endregion

        public KeyboardGamePad(Game game)
            : base(game)
        {
            int deviceIndex = SDL_JoystickAttachVirtual(GameControllerType, 0, ButtonCount, 0);
            joystick = SDL_JoystickOpen(deviceIndex);
        }

        /// <summary>
        /// Sets each button as its key is now, and hands the new state on to the controller at once,
        /// so a frame run without SDL events (Game.RunOneFrame) sees it too.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            KeyboardState keyboard = Keyboard.GetState();
            for (int i = 0; i < keys.Length; i++)
            {
                SDL_JoystickSetVirtualButton(joystick, buttons[i], (byte)(keyboard.IsKeyDown(keys[i]) ? 1 : 0));
            }
            SDL_GameControllerUpdate();
        }

        #region SDL

        [DllImport(SdlLibrary)]
        private static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);

        [DllImport(SdlLibrary)]
        private static extern IntPtr SDL_JoystickOpen(int deviceIndex);

        [DllImport(SdlLibrary)]
        private static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);

        [DllImport(SdlLibrary)]
        private static extern void SDL_GameControllerUpdate();

        #endregion
    }
}
