// Stands in for XNA's Microsoft.Xna.Framework.GamerServices.Guide (the Xbox guide and its
// marketplace purchase check), which MonoGame lacks.
using System;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// The purchase check. There is no marketplace to buy the full game from here, so the game
    /// stays unpaid: IsTrialMode answers true.
    /// </summary>
    public static class Guide
    {
        public static bool IsTrialMode { get; } = true;
    }
}
