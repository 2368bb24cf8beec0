// Stands in for XNA's Microsoft.Xna.Framework.GamerServices.SignedInEventArgs and
// SignedOutEventArgs, which MonoGame lacks.
using System;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// Arguments of a sign-in; nobody signs in here, so it is never raised.
    /// </summary>
    public class SignedInEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Arguments of a sign-out; never raised here.
    /// </summary>
    public class SignedOutEventArgs : EventArgs
    {
    }
}
