using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ValdaLor
{
    /// <summary>
    /// This class contains all of the variables which are needed to create
    /// the dialog class as game component.
    /// </summary>
    public class DialogData
    {
        public String backgroundTextureName;
        public String message;
        public TextAlignment textAlign;
        /// <summary>
        /// Used together with useTimeCounter, as the number of seconds the dialog lasts.
        /// </summary>
        public int howmanySeconds;
        public Boolean showHelp;
        public Boolean useTimeCounter;
        public String componentName;
        /// <summary>
        /// The text is red and drawn at the origin unless these are set.
        /// </summary>
        public Color color = Color.Red;
        public Vector2 textPosition = Vector2.Zero;
        public GameScreen parent = Engine.BackgroundScreen;
    }
}
