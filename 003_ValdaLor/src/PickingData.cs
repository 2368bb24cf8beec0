using System;
using Xclna.Xna.Animation;

namespace ValdaLor
{
    /// <summary>
    /// This class contains all the data that is necessary to create the Picking component.
    /// It is necessary to catch parameters like the Game instance, componentName and the parent.
    /// </summary>
    public class PickingData
    {
        /// <summary>
        /// Holds the game instance itself, because the Picking component needs it and not just a
        /// name.
        /// </summary>
        public Microsoft.Xna.Framework.Game game;
        public String componentName;
        public GameScreen parent = Engine.BackgroundScreen;
    }
}
