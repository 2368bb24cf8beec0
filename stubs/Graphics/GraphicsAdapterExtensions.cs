// Stands in for XNA 3.1's GraphicsAdapter.CheckDepthStencilMatch and the DepthFormat members
// Depth24Stencil8Single, Depth24Stencil4 and Depth15Stencil1, which XNA 4.0 and MonoGame lack;
// they hand on to MonoGame's QueryRenderTargetFormat and depth formats.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    public static class GraphicsAdapterExtensions
    {
        extension(GraphicsAdapter adapter)
        {
            /// <summary>
            /// Whether the adapter takes the depth format with the render target format.
            /// </summary>
            public bool CheckDepthStencilMatch(DeviceType deviceType, SurfaceFormat adapterFormat, SurfaceFormat renderTargetFormat, DepthFormat depthStencilFormat)
            {
                SurfaceFormat selectedFormat;
                DepthFormat selectedDepthFormat;
                int selectedMultiSampleCount;
                return adapter.QueryRenderTargetFormat(GraphicsProfile.HiDef, renderTargetFormat, depthStencilFormat, 0, out selectedFormat, out selectedDepthFormat, out selectedMultiSampleCount);
            }
        }

        /// <summary>
        /// 4.0 has one stencil format, Depth24Stencil8; the 3.1 stencil formats map to it.
        /// </summary>
        extension(DepthFormat)
        {
            public static DepthFormat Depth24Stencil8Single
            {
                get { return DepthFormat.Depth24Stencil8; }
            }

            public static DepthFormat Depth24Stencil4
            {
                get { return DepthFormat.Depth24Stencil8; }
            }

            public static DepthFormat Depth15Stencil1
            {
                get { return DepthFormat.Depth24Stencil8; }
            }
        }
    }
}
