/*
 * Keeps two snapshots of one game pad: the constructor reads it and copies that reading into both,
 * and each Update moves the current snapshot into the last before polling again. Queries read the
 * current snapshot, while release checks compare the two.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace ValdaLor
{
    /// <summary>
    /// One game pad, read once per engine update; WasButtonReleased compares this update with the
    /// last.
    /// </summary>
    public class GamepadDevice : InputDevice<GamePadState>
    {
        private PlayerIndex playerIndex;
        private GamePadState lastState;
        private GamePadState currentState;

        public override GamePadState State
        {
            get { return currentState; }
        }

        public PlayerIndex PlayerIndex
        {
            get { return playerIndex; }
        }

        public bool IsConnected
        {
            get { return currentState.IsConnected; }
        }

        public GamepadDevice(PlayerIndex playerIndex)
        {
            this.playerIndex = playerIndex;
            currentState = GamePad.GetState(playerIndex);
            // Equal snapshots mean nothing counts as released before the first Update.
            lastState = currentState;
        }

        public override void Update()
        {
            // This must come before polling; done after, both snapshots would match and no release
            // would ever show.
            lastState = currentState;
            currentState = GamePad.GetState(playerIndex);
        }

        public void StopVibration()
        {
            GamePad.SetVibration(playerIndex, 0f, 0f);
        }

        public bool IsButtonDown(Buttons button)
        {
            return currentState.IsButtonDown(button);
        }

        /// <summary>
        /// True only in the update where the button came up.
        /// </summary>
        public bool WasButtonReleased(Buttons button)
        {
            return lastState.IsButtonDown(button) && currentState.IsButtonUp(button);
        }
    }
}
