// Stands in for XNA's Microsoft.Xna.Framework.Storage.StorageContainer (title and save-game
// storage), which MonoGame lacks; only its title location is used.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    /// <summary>
    /// Storage of the title.
    /// </summary>
    public sealed class StorageContainer
    {
        /// <summary>
        /// The folder the game was installed to, which holds its Content folder: the folder of
        /// the running program, without a separator at the end.
        /// </summary>
        public static string TitleLocation
        {
            get { return AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar); }
        }
    }
}
