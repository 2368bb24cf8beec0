using System;
using Microsoft.Xna.Framework.Content;

namespace ValdaLor
{
    /// <summary>
    /// Engine.Content: names resolve from the title folder, so "Content/Textures/x" loads
    /// Content/Textures/x.xnb beside the program. Assets loaded while PreserveAssets is true are
    /// kept by a second manager that Unload never empties.
    /// </summary>
    public class EngineContentManager : ContentManager
    {
        private ContentManager preservedContent;
        private bool preserveAssets;

        public EngineContentManager(IServiceProvider serviceProvider)
            : base(serviceProvider, string.Empty)
        {
            preservedContent = new ContentManager(serviceProvider, string.Empty);
        }

        /// <summary>
        /// While true, loaded assets survive Unload().
        /// </summary>
        public bool PreserveAssets
        {
            get { return preserveAssets; }
            set { preserveAssets = value; }
        }

        public override T Load<T>(string assetName)
        {
            if (preserveAssets)
            {
                return preservedContent.Load<T>(assetName);
            }
            return base.Load<T>(assetName);
        }
    }
}
