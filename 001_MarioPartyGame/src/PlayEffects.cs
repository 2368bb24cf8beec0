/*
 * Drives three board animations frame by frame: each starter method stores its objects and raises
 * a flag, and Update or repeated calls advance the animation. After BombBlastEffect, Update moves
 * fire down the fuse, bursts, draws a value with RandomVarClass.GetRandomInt(1, 6), shows the
 * broken model a while, then emits particles textured for that value. CoinRotationEffect needs
 * localPlayer assigned first; Update then spins the avatar and shows a coin particle. BasketEffect
 * is called every frame until it returns false. The static over and isStartRotation are shared by
 * all instances, and over paces both the blast and the coin sequences.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ValdaLor;

namespace MarioPartyGame
{
	//plays the visual effects on the board (bomb blast, coin rotation, gift basket)
	public class PlayEffects : Component
	{
		/// <summary>
		/// Shared progress counter: the broken-model display adds 0.02 per update, the coin spin
		/// 0.1 per turn and the coin hold 0.01 per update.
		/// </summary>
		static float over;
		bool isStartBlasting;
		bool isDisplayBrokenModel;
		internal static bool isStartRotation;
		int randomVal;
		GameObject localBombModel;
		GameObject localBrokenModel;
		GameObject localRotatedCoinModel;
		GameObject localRocket;
		ParticleSystem localFireParticles;
		ParticleSystem localRandomValParticles;
		ParticleSystem localRotatedCoinParticles;
		internal Player localPlayer;
		Vector3 presentPlayerPosition;
		Block localRandomBlock;
		Camera localCamera;
		string localCurrentPlayer;
		BasicSelfMovement giftboxMovement;
		Matrix oldAvatarWorld;
		public bool isGiftInitialize;
		float wobbleOver;
		float yRot;
		bool takeOff;

		/// <summary>
		/// Phase of BasketEffect: true while the player rises, false while coming back down.
		/// </summary>
		bool isPersonWentUp = true;
		Vector3 tLocalBrokenModelPosition = Vector3.Zero;
		bool effectDone = false;

		/// <summary>
		/// Fire starts 1.3 above the bomb and drops 0.01 per update to 1, about 30 updates, then is
		/// reset to 1.3 for the next blast.
		/// </summary>
		static float fuseHeight = 1.3f;
		/// <summary>
		/// Vertical step per BasketEffect call, both up and down.
		/// </summary>
		static float jumpSpeed = 0.005f;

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

		public PlayEffects()
		{
		}

		public static void ShowParticleEffect(ParticleSystem particleSystem, Vector3 positon, Texture2D particalTexture, int noOfParticals)
		{
			particleSystem.Texture = particalTexture;
			for (int ctr = 0; ctr < noOfParticals; ctr++)
			{
				particleSystem.AddParticle(positon, Vector3.Zero);
			}
		}

		public void BombBlastEffect(GameObject bombModel, GameObject brokenModel, ParticleSystem fireParticles, ParticleSystem randomValueParticles)
		{
			isStartBlasting = true;
			fireParticles.StartSize = new Vector2(0.5f, 1f);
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
			// localPlayer must be assigned before this call, since its avatar's world matrix is
			// read here.
			oldAvatarWorld = localPlayer.PlayerAvatar.world;
		}

		//makes the player jump up to the gift box and come back down; returns false when done
		public bool BasketEffect(Player currentPlayer, GameObject giftBlock)
		{
			localPlayer = currentPlayer;
			// The wobble mover is built once per basket run; the flag is cleared when the player
			// lands, so the next run builds one for whatever giftBlock is passed then.
			if (!isGiftInitialize)
			{
				giftboxMovement = new BasicSelfMovement(giftBlock, SelfMovementTypes.Wobble);
				giftboxMovement.WobbleIntensity = 0.3f;
				giftboxMovement.WobbleOn = false;
				isGiftInitialize = true;
			}

			if (isPersonWentUp)
			{
				// The target height comes from PresentPlayerPosition, which the caller sets
				// beforehand; on reaching it the box starts wobbling and the descent begins.
				if (localPlayer.Person.Position.Y >= presentPlayerPosition.Y)
				{
					isPersonWentUp = false;
					giftboxMovement.WobbleOn = true;
				}
				else
				{
					localPlayer.Person.Position += new Vector3(0, jumpSpeed, 0);
				}
			}
			else
			{
				// On landing the player is snapped exactly to the block, since stepping by
				// jumpSpeed can overshoot, and the flags are reset for a fresh jump.
				if (localPlayer.Person.Position.Y <= localPlayer.currentBlock.position.Y)
				{
					isGiftInitialize = false;
					isPersonWentUp = true;
					localPlayer.Person.Position = localPlayer.currentBlock.position;
					return false;
				}
				localPlayer.Person.Position -= new Vector3(0, jumpSpeed, 0);
				// The wobble stops after about ten descending calls at 0.1 each.
				wobbleOver += 0.1f;
				if (wobbleOver >= 1f)
				{
					wobbleOver = 0;
					giftboxMovement.WobbleOn = false;
				}
			}
			return true;
		}

		public override void Update()
		{
			if (isStartBlasting)
			{
				// Once the fuse fire has burned down to 1, the bomb bursts: fire particles are
				// enlarged to 5 to 10 and 50 of them are placed at one offset from the bomb.
				if (fuseHeight <= 1f)
				{
					isStartBlasting = false;
					fuseHeight = 1.3f;
					localFireParticles.StartSize = new Vector2(5f);
					localFireParticles.EndSize = new Vector2(10f);
					tLocalBrokenModelPosition.X = -0.2f;
					tLocalBrokenModelPosition.Y = 0.5f;
					tLocalBrokenModelPosition.Z = 1f;
					for (int ctr = 0; ctr < 50; ctr++)
					{
						localFireParticles.AddParticle(localBombModel.Position + tLocalBrokenModelPosition, Vector3.Zero);
					}
					isStartBlasting = false;
					// The drawn value chooses the texture file for the number particles shown
					// after the broken model.
					randomVal = RandomVarClass.GetRandomInt(1, 6);
					Engine.Content.PreserveAssets = true;
					localRandomValParticles.Texture = Engine.Content.Load<Texture2D>("Content/RandomValEffect/" + randomVal);
					Engine.Content.PreserveAssets = false;
					isDisplayBrokenModel = true;
				}
				else
				{
					fuseHeight -= 0.01f;
					for (int ctr = 0; ctr < 1; ctr++)
					{
						localFireParticles.AddParticle(localBombModel.Position + new Vector3(-0.2f, fuseHeight, 0), Vector3.Zero);
					}
				}
			}

			// The broken model replaces the bomb for 50 updates (0.02 each up to 1); then it is
			// hidden and five number particles appear 0.5 above it.
			if (isDisplayBrokenModel)
			{
				localBombModel.Visible = false;
				localBrokenModel.Visible = true;
				over += 0.02f;
				if (over >= 1f)
				{
					tLocalBrokenModelPosition.X = 0;
					tLocalBrokenModelPosition.Y = 0.5f;
					tLocalBrokenModelPosition.Z = 0;
					localBrokenModel.Visible = false;
					for (int ctr = 0; ctr < 5; ctr++)
					{
						localRandomValParticles.AddParticle(localBrokenModel.Position + tLocalBrokenModelPosition, Vector3.Zero);
					}
					isDisplayBrokenModel = false;
					isStartBlasting = false;
					over = 0;
				}
			}

			// Each update turns the player 0.5 rad; after seven steps yRot is 3.5, past 3.14, so
			// the next update ends the turn, resets the yaw and adds 0.1 to over. Starting from
			// zero, the fifth such turn brings over to 0.5, loads the texture for randomVal and
			// places one coin particle 1 unit above the player.
			if (isStartRotation && !effectDone)
			{
				if (yRot > 3.14f)
				{
					localPlayer.Person.EulerRotation = Vector3.Zero;
					// Pi is added so the avatar faces opposite its Euler yaw, and translation
					// comes last so it turns about its own origin.
					localPlayer.PlayerAvatar.world = Matrix.CreateRotationY(MathHelper.Pi + localPlayer.Person.EulerRotation.Y) * Matrix.CreateTranslation(localPlayer.Person.Position);
					yRot = 0;
					over += 0.1f;
					if (over == 0.5f)
					{
						Engine.Content.PreserveAssets = true;
						localRotatedCoinParticles.Texture = Engine.Content.Load<Texture2D>("Content/RandomValEffect/" + randomVal);
						Engine.Content.PreserveAssets = false;
						localRotatedCoinParticles.AddParticle(localPlayer.Person.Position + new Vector3(0, 1, 0), Vector3.Zero);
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

			// After the coin appears the player holds for about 100 updates (0.01 each), then its
			// rotation is restored, it is snapped back to its block and all coin flags are
			// cleared.
			if (effectDone)
			{
				if (over >= 1)
				{
					localPlayer.EulerRotationsForPlayer();
					localPlayer.Person.Position = localPlayer.currentBlock.position;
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
	}
}
