/*
 * Game-wide notifications are held as static events, so any code can attach handlers or raise them
 * without an instance. Each public raise method checks whether any handler is attached and, if so,
 * invokes the event with a null sender and EventArgs.Empty. SetUp attaches a handler to OnGuideOn.
 */
using System;
using Microsoft.Xna.Framework.GamerServices;
namespace ValdaLor
{
    public static class EventManager
    {

        /// <summary>
        /// Static events keep every attached handler, and the object each handler belongs to,
        /// reachable until the handler is removed with -=.
        /// </summary>
        public static event EventHandler OnInitialize;
        public static event EventHandler OnKeyPress;
        public static event EventHandler OnSignIn;
        public static event EventHandler OnSignOut;
        public static event EventHandler OnMemoryOut;
        public static event EventHandler OnMemorySelection;
        public static event EventHandler OnControllerSwitchedOff;
        public static event EventHandler OnGuideOn;
        public static event EventHandler OnPause;
        private static void StorageDevice_DeviceChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The null test is needed because invoking an event with no handlers throws
        /// NullReferenceException; the sender is null because the class has no instance.
        /// </summary>
        public static void SignIn()
        {
            if (OnSignIn != null)
            {
                OnSignIn(null, EventArgs.Empty);
            }
        }
        public static void SignOut()
        {
            if (OnSignOut != null)
            {
                OnSignOut(null, EventArgs.Empty);
            }
        }
        private static void SignedInGamer_SignedOut(object sender, SignedOutEventArgs e)
        {
        }

        private static void SignedInGamer_SignedIn(object sender, SignedInEventArgs e)
        {
        }
        private static void GamePadDevice_Disconnected(object sender, EventArgs e)
        {
        }
        public static void MemoryOut()
        {
            if (OnMemoryOut != null)
            {
                OnMemoryOut(null, EventArgs.Empty);
            }
        }
        public static void MemorySelect()
        {
            if (OnMemorySelection != null)
            {
                OnMemorySelection(null, EventArgs.Empty);
            }
        }

        public static void ControllerSwitchedOff()
        {
            if (OnControllerSwitchedOff != null)
            {
                OnControllerSwitchedOff(null, EventArgs.Empty);
            }
        }

        public static void GuideOn()
        {
            if (OnGuideOn != null)
            {
                OnGuideOn(null, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Each call adds another subscription of the same handler, so calling SetUp twice makes
        /// the handler run twice per GuideOn.
        /// </summary>
        public static void SetUp()
        {
            OnGuideOn += new EventHandler(EventManager_OnGuideOn);
        }

        private static void EventManager_OnGuideOn(object sender, EventArgs e)
        {
        }
        public static void EventManager_OnPause(object sender, EventArgs e)
        {
        }
    }
}
