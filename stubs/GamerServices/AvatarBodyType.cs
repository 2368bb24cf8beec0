// Stands in for XNA's Microsoft.Xna.Framework.GamerServices.AvatarBodyType (Xbox avatars),
// which MonoGame lacks.
using System;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// Body type of an avatar.
    /// </summary>
    public enum AvatarBodyType
    {
        Female,
        Male
    }
}
