using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace ValdaLor
{
    /// <summary>
    /// A player's figure: an avatar drawn at world with the view and projection of the Camera
    /// service. The engine draws it with the 3D components of its screen; the game may also
    /// draw it directly, for example over a question or result screen.
    /// </summary>
    public class CustomAvatar : Component, I3DComponent
    {
        /// <summary>
        /// Where the figure stands; Draw uses the value it has at that moment.
        /// </summary>
        public Matrix world = Matrix.Identity;
        /// <summary>
        /// Nobody is signed in, so every avatar gets a random description.
        /// </summary>
        public AvatarDescription avatarDescription;
        private AvatarRenderer avatarRenderer;
        private AnimationType currentAnimationType;
        private bool isUserAvatar;
        private PlayerIndex playerIndex;

        #region Accessors

        /// <summary>
        /// The animation the figure plays; every AnimationType is accepted.
        /// </summary>
        public AnimationType CurrentAnimationType
        {
            get { return currentAnimationType; }
            set { currentAnimationType = value; }
        }

        /// <summary>
        /// True for the avatar of the signed-in player of PlayerIndex, false for a generated one.
        /// </summary>
        public bool IsUserAvatar
        {
            get { return isUserAvatar; }
            set { isUserAvatar = value; }
        }

        /// <summary>
        /// The pad of the owner; a computer player has an index past the four pads.
        /// </summary>
        public PlayerIndex PlayerIndex
        {
            get { return playerIndex; }
            set { playerIndex = value; }
        }

        #endregion Accessors

        /// <summary>
        /// The renderer does its device work only when first drawn, so an avatar can be built and
        /// changed on the level-loading thread.
        /// </summary>
        public CustomAvatar(bool isUserAvatar, GameScreen parent)
            : base(parent)
        {
            this.isUserAvatar = isUserAvatar;
            avatarDescription = AvatarDescription.CreateRandom();
            avatarRenderer = new AvatarRenderer(avatarDescription);
        }

        public override void Draw()
        {
            Camera camera = Engine.Services.GetService<Camera>();
            avatarRenderer.World = world;
            avatarRenderer.View = camera.ViewMatrix;
            avatarRenderer.Projection = camera.ProjectionMatrix;
            avatarRenderer.Draw();
        }
    }
}
