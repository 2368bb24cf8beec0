using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;

namespace ValdaLor
{
    /// <summary>
    /// Fonts by name; the first font added is the default.
    /// </summary>
    public class FontManager
    {
        private Dictionary<string, SpriteFont> fonts = new Dictionary<string, SpriteFont>();
        private SpriteFont defaultFont;

        public FontManager()
        {
        }

        public void Add(string name, ref SpriteFont font)
        {
            fonts[name] = font;
            if (defaultFont == null)
            {
                defaultFont = font;
            }
        }

        public SpriteFont GetFont()
        {
            return defaultFont;
        }

        /// <summary>
        /// Returns null for a name never added.
        /// </summary>
        public SpriteFont GetFont(string name)
        {
            SpriteFont font;
            fonts.TryGetValue(name, out font);
            return font;
        }
    }
}
