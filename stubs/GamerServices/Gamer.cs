// Stands in for XNA's Microsoft.Xna.Framework.GamerServices.Gamer, SignedInGamer and
// SignedInGamerCollection (Xbox LIVE profiles), which MonoGame lacks.
using System;
using Microsoft.Xna.Framework;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// A gamer profile. Nobody can sign in on this machine.
    /// </summary>
    public abstract class Gamer
    {
        /// <summary>
        /// The gamers signed in on each controller: always none.
        /// </summary>
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();
    }

    /// <summary>
    /// A gamer signed in on a controller; never made here.
    /// </summary>
    public sealed class SignedInGamer : Gamer
    {
        private SignedInGamer()
        {
        }
    }

    /// <summary>
    /// The signed-in gamers by controller.
    /// </summary>
    public sealed class SignedInGamerCollection
    {
        /// <summary>
        /// The gamer signed in on the controller, which is null: nobody is signed in.
        /// </summary>
        public SignedInGamer this[PlayerIndex index]
        {
            get { return null; }
        }
    }
}
