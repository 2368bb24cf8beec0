using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ValdaLor
{
    /// <summary>
    /// Settings holder for the sprite drawing component. The font and texture are given by name,
    /// and the component is placed on the BackgroundScreen by default.
    /// </summary>
    public class DrawingSpritesData
    {
        // This variable is used to store the name of the font.
        public String fontName;
        // This variable is used to store the name of the texture.
        public String textureName;
        // Is used to set the componentname of the targeting component.
        public String componentName;
        // The instance DrawingSprites will be added to the BackgroundScreen by default.
        public GameScreen parent = Engine.BackgroundScreen;
    }
}
