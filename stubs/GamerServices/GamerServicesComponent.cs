// Stands in for XNA's Microsoft.Xna.Framework.GamerServices.GamerServicesComponent (the Xbox LIVE
// gamer services), which MonoGame lacks.
using System;
using Microsoft.Xna.Framework;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// The games add one to Components in their constructors. No gamer services run on this
    /// machine, so it only keeps its game, whose graphics device the avatar renderer draws with.
    /// </summary>
    public class GamerServicesComponent : GameComponent
    {
        /// <summary>
        /// The game of the component created last.
        /// </summary>
        internal static Game CurrentGame;

        public GamerServicesComponent(Game game)
            : base(game)
        {
            CurrentGame = game;
        }
    }
}
