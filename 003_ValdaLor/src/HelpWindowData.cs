using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ValdaLor
{
    /// <summary>
    /// This class catches all the data for creating the HelpWindow component
    /// since it includes parameters that cannot be part of a constructor like
    /// arrays lists or own data types (structures).
    /// </summary>
    public class HelpWindowData
    {
        // The name of the background texture
        public String windowTextureName;
        // The fonts of the background texture
        public SpriteFont font;
        // The size of the background texture - width and height
        public Rectangle windowSize;
        // The position of the background texture
        public Vector2 windowPosition;
        // Is the help window visible
        public Boolean displayHelpWindow;
        // Is a time counter used for the help window
        public Boolean useTimeCounter;
        // The message as it should be displayed in the background texture
        public String windowText;
        // The counter for the exit of the help
        public float exitCountDown;
        // The component name of the help window class
        public String componentName;
        // The parent is the BackgroundScreen by default
        public GameScreen parent = Engine.BackgroundScreen;
    }
}
