using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace ValdaLor
{
    /// <summary>
    /// Picks objects on one screen with a ray cast from the mouse cursor through the camera's view.
    /// </summary>
    public class Picking
    {
        private GraphicsDevice device;
        private object pickedObject;
        private Nullable<float> dist;
        private GameScreen lScreen;
        private Vector3 mousePosition = new Vector3();
        private ButtonState previousState, currentState;
        private bool mouseVisible;
        private Game localGame;
        private Ray myRay;
        private GameObject tempGameObj;
        private AnimationGameObject tempanimationGameObj;

        #region Accessors

        /// <summary>
        /// Write-only. It lets a caller clear the kept selection, since GetSelectedObject returns
        /// the last pick until the next click.
        /// </summary>
        public object PickedObject
        {
            set { pickedObject = value; }
        }

        public bool MouseVisible
        {
            get { return mouseVisible; }
            set
            {
                mouseVisible = value;
                localGame.IsMouseVisible = value;
            }
        }

        public Vector3 MousePosition
        {
            get 
            {
                // Z stays 0; only the screen X and Y are filled.
                mousePosition.X = Mouse.GetState().X;
                mousePosition.Y = Mouse.GetState().Y;

                return mousePosition;
            }
        }

        #endregion

        public Picking(Game game, GameScreen levelScreen)
        {
            device = Engine.GraphicsDevice;
            lScreen = levelScreen;
            localGame = game;
            localGame.IsMouseVisible = true;
        }

        private Ray GetRay(MouseState currentMouseState, ButtonState bState)
        {
            Ray selectRay = new Ray();
            // Unless bState is Pressed, the default Ray is returned, with zero origin and zero
            // direction.
            if (bState == ButtonState.Pressed)
            {

                ///////////////////////////////Using Unproject//////
                Vector3 nearsource = new Vector3(currentMouseState.X, currentMouseState.Y, device.Viewport.MinDepth);
                // These are the points under the cursor at the near and far depth limits. With an
                // identity world, Unproject gives them in world space.
                Vector3 farsource = new Vector3(currentMouseState.X, currentMouseState.Y, device.Viewport.MaxDepth);

                Vector3 nearPoint = device.Viewport.Unproject(nearsource, Engine.Services.GetService<Camera>().ProjectionMatrix, Engine.Services.GetService<Camera>().ViewMatrix, Matrix.Identity);
                Vector3 farPoint = device.Viewport.Unproject(farsource, Engine.Services.GetService<Camera>().ProjectionMatrix, Engine.Services.GetService<Camera>().ViewMatrix, Matrix.Identity);

                // Create a ray from the near clip plane to the far clip plane.
                Vector3 direction = farPoint - nearPoint;
                direction.Normalize();

                selectRay = new Ray(nearPoint, direction);
            }

            return selectRay;
        }

        /// <summary>
        /// A click counts on release after a press. This must be called every frame, because
        /// previousState only advances here.
        /// </summary>
        public object GetSelectedObject()
        {
            currentState = Mouse.GetState().LeftButton;
            if (currentState == ButtonState.Released && previousState == ButtonState.Pressed)
            {
                // Passes previousState, which is Pressed at this point, so GetRay builds a real
                // ray.
                pickedObject = PickObject(Mouse.GetState(), previousState);

                tempGameObj = pickedObject as GameObject;
                tempanimationGameObj = pickedObject as AnimationGameObject;

                if (tempGameObj != null)
                {
                    pickedObject = tempGameObj;
                }
                else if (tempanimationGameObj != null)
                {
                    pickedObject = tempanimationGameObj;
                }
                else
                {
                    pickedObject = null;
                }
            }
            previousState = currentState;

            return pickedObject;
        }

        /// <summary>
        /// Returns the first hit in component order, not the nearest one. Returns null when nothing
        /// is hit or lScreen is null.
        /// </summary>
        public object PickObject(MouseState mState, ButtonState state)
        {
            myRay = GetRay(mState, state);

            if (lScreen != null)
            {
                for (int i = 0; i < lScreen.components.Count; i++)
                {
                    tempGameObj = lScreen.components[i] as GameObject;
                    tempanimationGameObj = lScreen.components[i] as AnimationGameObject;

                    if (tempGameObj != null)
                    {
                        BoundingBox b = tempGameObj.BoundingBox;

                        myRay.Intersects(ref b, out dist);
                        if (dist != null)
                        {
                            return tempGameObj;
                        }
                    }

                    if (tempanimationGameObj != null)
                    {
                        // Animated objects are tested against a 2-unit cube around Position. At
                        // (10, 0, 5), the cube spans (9, -1, 4) to (11, 1, 6).
                        BoundingBox b = new BoundingBox(tempanimationGameObj.Position - new Vector3(1, 1, 1), tempanimationGameObj.Position + new Vector3(1, 1, 1));

                        myRay.Intersects(ref b, out dist);
                        if (dist != null)
                        {
                            return tempanimationGameObj;
                        }
                    }
                }
            }

            return null;
        }
    }
}
