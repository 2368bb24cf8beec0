// Stands in for XNA's Microsoft.Xna.Framework.GamerServices.AvatarDescription (Xbox avatars),
// which MonoGame lacks.
using System;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// Describes an avatar's looks; here only its body type.
    /// </summary>
    public class AvatarDescription
    {
        private AvatarDescription(AvatarBodyType bodyType)
        {
            BodyType = bodyType;
        }

        public AvatarBodyType BodyType { get; private set; }

        /// <summary>
        /// A description with a body type picked at random.
        /// </summary>
        public static AvatarDescription CreateRandom()
        {
            return new AvatarDescription((AvatarBodyType)Random.Shared.Next(2));
        }
    }
}
