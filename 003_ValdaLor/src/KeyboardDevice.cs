using System;
using Microsoft.Xna.Framework.Input;

namespace ValdaLor
{
    /// <summary>
    /// The keyboard, read once per engine update; Was... compare this update with the last.
    /// </summary>
    public class KeyboardDevice : InputDevice<KeyboardState>
    {
        private KeyboardState lastState;
        private KeyboardState currentState;

        public override KeyboardState State
        {
            get { return currentState; }
        }

        public KeyboardDevice()
        {
            currentState = Keyboard.GetState();
            lastState = currentState;
        }

        public override void Update()
        {
            lastState = currentState;
            currentState = Keyboard.GetState();
        }

        public bool IsKeyDown(Keys key)
        {
            return currentState.IsKeyDown(key);
        }

        /// <summary>
        /// True only in the update where the key went down.
        /// </summary>
        public bool WasKeyPressed(Keys key)
        {
            return lastState.IsKeyUp(key) && currentState.IsKeyDown(key);
        }

        /// <summary>
        /// True only in the update where the key came up.
        /// </summary>
        public bool WasKeyReleased(Keys key)
        {
            return lastState.IsKeyDown(key) && currentState.IsKeyUp(key);
        }
    }
}
