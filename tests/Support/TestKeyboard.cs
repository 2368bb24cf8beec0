using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework.Input;

namespace Tests
{
    /// <summary>
    /// Holds keys down for the frames that follow, as MonoGame DesktopGL's Keyboard.GetState()
    /// sees them: it reads the internal static key list Keyboard._keys, which the SDL platform
    /// creates when a Game is built and fills from SDL key events. Use it after the Game exists.
    /// </summary>
    public static class TestKeyboard
    {
        private static readonly FieldInfo keysField =
            typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static);

        private static List<Keys> KeyList
        {
            get { return (List<Keys>)keysField.GetValue(null); }
        }

        public static void Press(params Keys[] keys)
        {
            foreach (Keys key in keys)
            {
                if (!KeyList.Contains(key))
                {
                    KeyList.Add(key);
                }
            }
        }

        public static void Release(params Keys[] keys)
        {
            foreach (Keys key in keys)
            {
                KeyList.Remove(key);
            }
        }

        public static void ReleaseAll()
        {
            if (KeyList != null)
            {
                KeyList.Clear();
            }
        }
    }
}
