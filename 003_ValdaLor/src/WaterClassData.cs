using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ValdaLor
{
    /// <summary>
    /// This class includes the data for the water surface class
    /// to ease the creation of the game component
    /// </summary>
    public class WaterClassData
    {
        // the name of the game component for the water surface
        public String componentName;
        // the height of the water surface
        // the default value for 4f
        public float waterHeight = 4.0f;
        // the width of the water surface
        public int width;
        // the length of the water surface
        public int length;
        // whether to use refraction or not
        public Boolean refraction; 
        // the water surface component will be added either to the BackgroundScreen by default.
        public GameScreen parent = Engine.BackgroundScreen; 
    }
}
