using System;
using Microsoft.Xna.Framework;

namespace ValdaLor
{
    /// <summary>
    /// The scene camera: an eye position looking at a target point. The matrices are built from
    /// the current values each time they are read.
    /// </summary>
    public class Camera : Component
    {
        private Vector3 position;
        private Vector3 lookAt;
        private Vector3 upVector = Vector3.Up;
        private float nearPlane = 1f;
        private float farPlane = 10000f;

        #region Accessors

        public Vector3 Position
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// The point the camera looks at.
        /// </summary>
        public Vector3 LookAt
        {
            get { return lookAt; }
            set { lookAt = value; }
        }

        public Vector3 UpVector
        {
            get { return upVector; }
            set { upVector = value; }
        }

        public Matrix ViewMatrix
        {
            get { return Matrix.CreateLookAt(position, lookAt, upVector); }
        }

        /// <summary>
        /// A 45 degree perspective fitted to the viewport's aspect ratio.
        /// </summary>
        public Matrix ProjectionMatrix
        {
            get
            {
                return Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4,
                    Engine.GraphicsDevice.Viewport.AspectRatio, nearPlane, farPlane);
            }
        }

        /// <summary>
        /// The camera's own placement in the world, the inverse of its view.
        /// </summary>
        public Matrix World
        {
            get { return Matrix.Invert(ViewMatrix); }
        }

        #endregion Accessors

        public Camera(Vector3 position, Vector3 lookAt)
        {
            this.position = position;
            this.lookAt = lookAt;
        }
    }
}
