using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ValdaLor
{
    /// <summary>
    /// Settings holder for the shadow component. The terrain is given by name rather than by
    /// object, and the component is placed on the BackgroundScreen unless parent is replaced.
    /// </summary>
    public class ShadowClassData
    {
        // The terrain data of the scene
        public string terrainName;
        // The name of the component
        public String componentName;
        // The shadow class component will be added to the BackgroundScreen either.
        public GameScreen parent = Engine.BackgroundScreen;
    }
}
