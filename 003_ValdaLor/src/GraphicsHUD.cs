using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ValdaLor
{
    /// <summary>
    /// A score panel: the parent texture with one row per entry, each an icon and a value. The
    /// panel is split into as many rows as the constructor is given; rows follow the order of
    /// AddEntry.
    /// </summary>
    public class GraphicsHUD : Component
    {
        private int rows;
        private Texture2D parentTexture;
        private SpriteFont font;
        private Rectangle sizeOfTexture;
        private Color fontColor = Color.White;
        private List<Entry> entryList;
        private Dictionary<string, Entry> entries;

        #region Accessors

        public Texture2D ParentTexture
        {
            get { return parentTexture; }
            set { parentTexture = value; }
        }

        public SpriteFont Font
        {
            get { return font; }
            set { font = value; }
        }

        /// <summary>
        /// The screen rectangle of the panel.
        /// </summary>
        public Rectangle SizeOfTexture
        {
            get { return sizeOfTexture; }
            set { sizeOfTexture = value; }
        }

        public Color FontColor
        {
            get { return fontColor; }
            set { fontColor = value; }
        }

        public Dictionary<string, Entry> Entries
        {
            get { return entries; }
        }

        #endregion Accessors

        /// <summary>
        /// The panel belongs to the screens it is assigned to, so it leaves the engine's
        /// background screen that a component without a parent joins.
        /// </summary>
        public GraphicsHUD(int rows)
        {
            Engine.BackgroundScreen.components.Remove(this);
            this.rows = rows;
            entryList = new List<Entry>();
            entries = new Dictionary<string, Entry>();
        }

        public void AddEntry(string key, ref Texture2D icon, string value)
        {
            Entry entry = new Entry(icon, value);
            entryList.Add(entry);
            entries.Add(key, entry);
        }

        public void ChangeValue(string key, string value)
        {
            entries[key].value = value;
        }

        public override void Update()
        {
            for (int i = 0; i < entryList.Count; i++)
            {
                entryList[i].Update();
            }
        }

        public override void Draw()
        {
            int rowHeight = sizeOfTexture.Height / rows;
            Engine.SpriteBatch.Draw(parentTexture, sizeOfTexture, Color.White);
            for (int i = 0; i < entryList.Count; i++)
            {
                Rectangle iconRectangle = new Rectangle(sizeOfTexture.X + 10, sizeOfTexture.Y + 10 + i * rowHeight, rowHeight - 4, rowHeight - 4);
                Engine.SpriteBatch.Draw(entryList[i].icon, iconRectangle, Color.White);
                Engine.SpriteBatch.DrawString(font, entryList[i].value, new Vector2(iconRectangle.Right + 10, iconRectangle.Y),
                    entryList[i].BlinkOn ? entryList[i].blinkColor : fontColor);
            }
        }

        /// <summary>
        /// One row of the panel. Blinking switches the value to blinkColor and back every quarter
        /// second, NoOfBlink times.
        /// </summary>
        public class Entry
        {
            public Texture2D icon;
            public string value;
            public Color blinkColor = Color.White;
            private bool blink;
            private int noOfBlink;
            private float blinkSeconds;

            public bool Blink
            {
                get { return blink; }
                set
                {
                    blink = value;
                    blinkSeconds = 0;
                }
            }

            public int NoOfBlink
            {
                get { return noOfBlink; }
                set { noOfBlink = value; }
            }

            internal bool BlinkOn
            {
                get { return blink && (int)(blinkSeconds * 4) % 2 == 0; }
            }

            public Entry(Texture2D icon, string value)
            {
                this.icon = icon;
                this.value = value;
            }

            internal void Update()
            {
                if (!blink)
                    return;
                blinkSeconds += (float)Engine.GameTime.ElapsedGameTime.TotalSeconds;
                if (blinkSeconds * 2 >= noOfBlink)
                    blink = false;
            }
        }
    }
}
