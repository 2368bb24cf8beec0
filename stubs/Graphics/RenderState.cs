// Stands in for XNA 3.1's GraphicsDevice.RenderState, which XNA 4.0 and MonoGame replaced by
// state objects; its setters hand on to MonoGame's DepthStencilState and BlendState.
using System;
using System.Runtime.CompilerServices;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// The render states the code sets, one per device. Depth and blend settings assign the
    /// matching prebuilt state object; point sprites and alpha testing do not exist in 4.0.
    /// </summary>
    public class RenderState
    {
        private static readonly ConditionalWeakTable<GraphicsDevice, RenderState> states = new ConditionalWeakTable<GraphicsDevice, RenderState>();

        private readonly GraphicsDevice device;
        private bool depthBufferEnable = true;
        private bool depthBufferWriteEnable = true;

        private RenderState(GraphicsDevice device)
        {
            this.device = device;
        }

        internal static RenderState Of(GraphicsDevice device)
        {
            return states.GetValue(device, d => new RenderState(d));
        }

        public bool PointSpriteEnable
        {
            set { }
        }

        public bool AlphaTestEnable
        {
            set { }
        }

        public bool AlphaBlendEnable
        {
            set { device.BlendState = value ? BlendState.NonPremultiplied : BlendState.Opaque; }
        }

        public bool DepthBufferEnable
        {
            set
            {
                depthBufferEnable = value;
                ApplyDepth();
            }
        }

        public bool DepthBufferWriteEnable
        {
            set
            {
                depthBufferWriteEnable = value;
                ApplyDepth();
            }
        }

        private void ApplyDepth()
        {
            if (!depthBufferEnable)
                device.DepthStencilState = DepthStencilState.None;
            else if (depthBufferWriteEnable)
                device.DepthStencilState = DepthStencilState.Default;
            else
                device.DepthStencilState = DepthStencilState.DepthRead;
        }
    }
}
