/*
 * Runs the game's timed block effects, each spread over many frames. BombBlastEffect or
 * CoinRotationEffect only store references and raise a flag, and Update advances whichever flags
 * are set by one step per call. A bomb burns a fuse of sparks, bursts into fire, shows the broken
 * model for a while, then emits particles textured with a freshly chosen random value. A coin
 * spins the player avatar in half-turns, then shows a value particle above the player and waits
 * before restoring the player's rotation. BasketEffect is polled separately and moves the player
 * up and back down.
 */
#region Using Directives
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using ValdaLor;
#endregion

namespace ZenraNia
{
    /// <summary>
    /// This class is responsible for handling all the effects of the game
    /// </summary>
    public class PlayEffects : Component
    {
        #region Variable Declaration
        /// <summary>
        /// Height the player moves per BasketEffect call, up or down.
        /// </summary>
        private static float jumpSpeed = 0.02f;

        /// <summary>
        /// Shared frame timer. Static, and used by both the broken-model display and the coin-spin
        /// sequence, so running both at once mixes their timings.
        /// </summary>
        private static float over = 0;

        /// <summary>
        /// Current height of the fuse spark above the bomb. Update lowers it by 0.010 per frame
        /// from 1.300 until it reaches 1, which takes about 30 frames.
        /// </summary>
        private static float fuseHeight = 1.300f;

        private bool isStartBlasting;

        private bool isDisplayBrokenModel;
               
        private bool isPersonWentUp = true;

        /// <summary>
        /// Static, so every PlayEffects instance sees the same coin-spin flag. The IsStartRotation
        /// property reads and writes this same field.
        /// </summary>
        internal static bool isStartRotation;

        private int randomVal;

        private GameObject localBombModel;

        private GameObject localBrokenModel;

        private GameObject localRotatedCoinModel;

        private GameObject localRocket;

        private ParticleSystem localFireParticles;

        /// <summary>
        /// Emits the burst that shows the random value after a blast. Its texture is swapped for
        /// the value's image.
        /// </summary>
        private ParticleSystem localRandomValParticles;

        private ParticleSystem localRotatedCoinParticles;

        internal Player localPlayer;

        /// <summary>
        /// Top of the BasketEffect jump. The player rises until reaching this Y.
        /// </summary>
        private Vector3 presentPlayerPosition;
       
        private Block localRandomBlock;

        /// <summary>
        /// Scratch offset added to the bomb or broken model position. Update overwrites it before
        /// each use.
        /// </summary>
        private Vector3 tLocalBrokenModelPosition = Vector3.Zero;

        private Camera localCamera;

        private string localCurrentPlayer;

        /// <summary>
        /// Set when the coin-spin value particle has appeared. While set, the spin step is skipped
        /// and only the closing wait runs.
        /// </summary>
        bool effectDone = false;

        /// <summary>
        /// Created once for each basket animation and rebuilt after the player lands.
        /// </summary>
        public BasicSelfMovement giftboxMovement;

        private Matrix oldAvatarWorld;

        public bool isGiftInitialize = false;

        private float wobbleOver;

        private float yRot = 0;

        private bool takeOff;
        #endregion

        #region Propertis
        public GameObject BombModel
        {
            get { return localBombModel; }
            set { localBombModel = value; }
        }

        public Vector3 PresentPlayerPosition
        {
            get { return presentPlayerPosition; }
            set { presentPlayerPosition = value; }
        }

        public GameObject BrokenModel
        {
            get { return localBrokenModel; }
            set { localBrokenModel = value; }
        }

        public bool IsStartBlasting
        {
            get { return isStartBlasting; }
            set { isStartBlasting = value; }
        }

        public bool IsStartRotation
        {
            get { return isStartRotation; }
            set { isStartRotation = value; }
        }
        #endregion
        #region Initilization
        public PlayEffects()
            :base()
        { }
        #endregion
        #region Methods
        /// <summary>
        ///     This methods creates a particle effect two a two dimensional screen
        /// </summary>
        /// <param name="particleSystem">
        ///     Partical System which is going to use to make the effect 
        /// </param>
        /// <param name="positon">
        ///    The position on the screen for the particle to show
        /// </param>
        /// <param name="particalTexture">
        ///     The textures for each and every particle
        /// </param>
        /// <param name="noOfParticals">
        ///     The number of partials
        /// </param>
        public static void ShowParticleEffect(ParticleSystem particleSystem, Vector3 positon, Texture2D particalTexture, int noOfParticals) 
        {
            // The texture is set once on the whole system, so every particle added here, and any
            // still alive, draws with it.
            particleSystem.Texture = particalTexture;

            // Each particle starts at the same position with zero velocity. A count of zero or
            // less adds nothing.
            for (int i = 0; i < noOfParticals; i++)
            {
                particleSystem.AddParticle(positon, Vector3.Zero);
            }
        }

        /// <summary>
        ///     This method call be called if the side effects of the blocks exploding
        /// </summary>
        /// <param name="bombModel">
        ///     The original block model
        /// </param>
        /// <param name="brokenModel">
        ///     The broken block model
        /// </param>
        /// <param name="fireParticles">
        ///     The fire particle system
        /// </param>
        /// <param name="randomValueParticles">
        ///     A random discreapany points system particle system
        /// </param>
        public void BombBlastEffect(GameObject bombModel, GameObject brokenModel, ParticleSystem fireParticles,
            ParticleSystem randomValueParticles) 
        {
            // Only stores state. Update plays the effect, so the models and particle systems
            // passed in must stay alive until it finishes.
            isStartBlasting = true;

            // Small sizes for the fuse sparks. Update enlarges them to 5 and 10 for the blast
            // itself.
            fireParticles.StartSize = new Vector2( 0.5f, 1f);

            fireParticles.EndSize = new Vector2(0.5f, 1f);

            localBombModel = bombModel;

            localBrokenModel = brokenModel;

            localFireParticles = fireParticles;

            localRandomValParticles = randomValueParticles;
        }

        public void CoinRotationEffect(ParticleSystem rotatedCoinParticles, int randomValue) 
        {
            localRotatedCoinParticles = rotatedCoinParticles;

            randomVal = randomValue;

            isStartRotation = true;

            // localPlayer must already be set, for example by BasketEffect, or this line throws.
            oldAvatarWorld = localPlayer.PlayerAvatar.world;
        }

        /// <summary>
        /// Call once per frame. Returns true while the jump is still running, and false on the call
        /// that lands the player. If presentPlayerPosition is 0.5 above the block, the rise takes
        /// about 25 calls and the fall about 25 more.
        /// </summary>
        public bool BasketEffect(Player currentPlayer, GameObject giftBlock)
        {
            localPlayer = currentPlayer;

            // The movement object is built only on the first call of each jump. isGiftInitialize
            // is cleared on landing, so the next jump builds a fresh one.
            if (!isGiftInitialize)
            {
                giftboxMovement = new BasicSelfMovement(giftBlock, SelfMovementTypes.Jump);
                giftboxMovement.WobbleIntensity = 1.00f;
                giftboxMovement.WobbleOn = false;
                isGiftInitialize = true;
            }

            if (isPersonWentUp)
            {
                if (localPlayer.Person.Position.Y >= presentPlayerPosition.Y)
                {
                    isPersonWentUp = false;
                }
                else
                {
                    localPlayer.Person.Position += new Vector3(0, jumpSpeed, 0);
                }
            }
            else
            {
                // Landing snaps the player exactly onto the block, so the fall never stops below
                // it. The flags are also reset for the next jump.
                if (localPlayer.Person.Position.Y <= localPlayer.currentBlock.position.Y)
                {
                    isGiftInitialize = false;
                    isPersonWentUp = true;
                    localPlayer.Person.Position = localPlayer.currentBlock.position;
                    return false;
                }
                localPlayer.Person.Position -= new Vector3(0, jumpSpeed, 0);
            }
            return true;
        }

        /// <summary>
        ///     The method is called frame by frame to handle all the effects
        /// </summary>
        public override void Update()
        {
            if (isStartBlasting)
            {
                // The fuse has burned down, so the blast plays once and fuseHeight is set back to 1.300 for
                // the next block.
                if (fuseHeight <= 1)
                {
                    isStartBlasting = false;

                    fuseHeight = 1.300f;

                    // Switch from fuse-spark sizes to large blast sizes before the 50-particle
                    // burst.
                    localFireParticles.StartSize = new Vector2(5f);

                    localFireParticles.EndSize = new Vector2(10f);

                    tLocalBrokenModelPosition.X = -0.2f;

                    tLocalBrokenModelPosition.Y = 0.5f;

                    tLocalBrokenModelPosition.Z = 1f;

                    for (int i = 0; i < 50; i++)
                    {
                        localFireParticles.AddParticle(localBombModel.Position + tLocalBrokenModelPosition, Vector3.Zero);
                    }

                    isStartBlasting = false;

                    // The chosen number names the texture file under Content/RandomValEffect. The
                    // same number later decides which image the value particles show.
                    randomVal = RandomVarClass.GetRandomInt(1, 6);

                    // PreserveAssets is turned on only around this load and turned off right
                    // after.
                    Engine.Content.PreserveAssets = true;

                    localRandomValParticles.Texture = Engine.Content.Load<Texture2D>("Content/RandomValEffect/" + randomVal);

                    Engine.Content.PreserveAssets = false;

                    // Hands control to the broken-model stage below, which starts in this same
                    // Update call.
                    isDisplayBrokenModel = true;

                }
                else
                {
                    fuseHeight -= 0.010f;

                    for (int i = 0; i < 1; i++)
                    {
                        localFireParticles.AddParticle(localBombModel.Position + new Vector3(-0.2f, fuseHeight, 0), Vector3.Zero);
                    }
                }

            }

            if (isDisplayBrokenModel)
            {
                localBombModel.Visible = false;

                localBrokenModel.Visible = true;

                // At 0.02 per frame, the broken model stays visible for about 50 frames before the
                // value particles appear.
                over += 0.02f;

                if (over >= 1)
                {
                    tLocalBrokenModelPosition.X = 0.000f;
                    tLocalBrokenModelPosition.Y = 0.500f;
                    tLocalBrokenModelPosition.Z = 0.000f;

                    localBrokenModel.Visible = false;

                    for (int i = 0; i < 5; i++)
                    {
                        localRandomValParticles.AddParticle(localBrokenModel.Position + tLocalBrokenModelPosition, Vector3.Zero);
                    }

                    isDisplayBrokenModel = false;

                    isStartBlasting = false;

                    over = 0;
                }
            }

            if (isStartRotation && !effectDone)
            {
                // The spin adds 0.5 rad per frame, so yRot steps 0, 0.5 … 3.0, 3.5. The branch
                // fires on the seventh frame, after about a half-turn.
                if (yRot > 3.14f)
                {
                    localPlayer.Person.EulerRotation = Vector3.Zero;

                    // Adding Pi turns the avatar to face the opposite way from Person's Euler
                    // rotation, and the translation places it at the player's position.
                    localPlayer.PlayerAvatar.world = Matrix.CreateRotationY(MathHelper.Pi + localPlayer.Person.EulerRotation.Y) * Matrix.CreateTranslation(localPlayer.Person.Position);

                    yRot = 0;
                    // Each completed spin adds 0.1 to the shared timer. The value particle appears
                    // only when the timer compares equal to 0.5f; until then the spin starts
                    // again.
                    over += 0.1f;
                    if (over == 0.5f)
                    {
                        Engine.Content.PreserveAssets = true;

                        localRotatedCoinParticles.Texture = Engine.Content.Load<Texture2D>("Content/RandomValEffect/" + randomVal);

                        Engine.Content.PreserveAssets = false;

                        localRotatedCoinParticles.AddParticle(localPlayer.Person.Position + new Vector3(0.0f, 1.00f, 0.0f), Vector3.Zero);

                        over = 0;

                        effectDone = true;
                    }

                }
                else
                {
                    localPlayer.Person.EulerRotation += new Vector3(0, 0.5f, 0);

                    localPlayer.PlayerAvatar.world = Matrix.CreateRotationY(MathHelper.Pi + localPlayer.Person.EulerRotation.Y) * Matrix.CreateTranslation(localPlayer.Person.Position);

                    yRot += 0.5f;
                }
            }

            if (effectDone)
            {
                // At 0.01 per frame, this waits about 100 frames after the value particle before
                // resetting the player's rotation and clearing both flags.
                if (over >= 1)
                {
                    localPlayer.EulerRotationsForPlayer();

                    isStartRotation = false;

                    effectDone = false;

                    over = 0;
                }
                else
                {
                    over += 0.01f;
                }
            }
        }
        #endregion
    }
}
