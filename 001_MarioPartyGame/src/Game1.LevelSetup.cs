/*
 * Sets up a board level and draws each game frame. InitializeBasedOnLevel has to run before play,
 * since it builds the block layout, places both players on the board, resets the HUDs and turn
 * state, and turns on every particle system. During play, GetRandomBlock picks a free tile and
 * FlyObject then moves a player onto it and switches the game-play state. ScoreUpdations,
 * CameraUpdation and FinalTrophyAnimation keep the HUD, the camera and the end-of-level scene in
 * step with the players' fields. Draw renders the 3D scene, the overlays and the sprite layer,
 * then puts back the render states that the sprite and particle passes change.
 */
using System;
using System.Linq;
using ValdaLor;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace MarioPartyGame
{
   public partial class Game1 : Microsoft.Xna.Framework.Game
	{
		#region Variables
		static float unitOfScale = 0.1f;
		#endregion
		
		#region Methods
		/// <summary>
		/// Order matters here: the block structure is built and DrawingBlocks is initialized before
		/// the loop below reads GameObjBlocks. The avatars, HUDs and help windows are then parented
		/// to level[1], the same level element that Draw checks for visibility.
		/// </summary>
		private void InitializeBasedOnLevel(Level level)
		{
			RelatedBlockStructure(currentLevel);
			DrawingBlocks.Initialize(level.Name);
			leadToMainTrophy = true;
			for (int counter = 0; counter < DrawingBlocks.GameObjBlocks.Count; counter++)
			{
				// The light position is set to one unit above the current block just before that
				// block is given the shared effect, so each block is assigned the effect while it
				// holds that block's own light position.
				singleLightEff.Parameters["xLightPos"].SetValue(DrawingBlocks.GameObjBlocks[counter].Position +new Vector3(0, 1, 0));
				DrawingBlocks.GameObjBlocks[counter].ChangeEffectTo(singleLightEff, true);
			}
			localHelpWindow.AssignParent(level[1]);
			localSmallTrophyHelpWindow.AssignParent(level[1]);
			//Person details
			hero.Person.AssignParent(level[1]);
			// In multiplayer the hero always takes Player1's index. In single player an avatar is
			// only set up while its name is still empty, so a named avatar from an earlier level
			// is kept.
			if (Engine.IsMultiPlayerOn)
				hero.PlayerAvatar.PlayerIndex = Engine.Player1.PlayerIndex;
			else
			{
				if (hero.PlayerAvatar.Name == string.Empty)
				{
					// With no signed-in gamer on the active pad's index, the hero falls back to a
					// non-user avatar named "Player1". Otherwise the signed-in gamer's own avatar
					// is used.
					if (SignedInGamer.SignedInGamers[Engine.GamePadDevice.PlayerIndex] == null)
					{
						hero.PlayerAvatar.IsUserAvatar = false;
						hero.PlayerAvatar.PlayerIndex = Engine.GamePadDevice.PlayerIndex;
						hero.PlayerAvatar.Name = "Player1";
					}
					else
					{
						hero.PlayerAvatar.IsUserAvatar = true;
						hero.PlayerAvatar.PlayerIndex = Engine.GamePadDevice.PlayerIndex;
					}

				}
			}
			hero.PlayerAvatar.Visible = true;
			hero.Person.Visible = false;
			hero.PlayerAvatar.AssignParent(level[1]);
			// Both players start on the same tile, row 0 and column 7.
			hero.currentRow = 0;
			hero.currentColumn = 7;
			computer.Person.AssignParent(level[1]);
			if (Engine.IsMultiPlayerOn)
			{
				computer.PlayerAvatar.IsUserAvatar = true;
				computer.PlayerAvatar.PlayerIndex = Engine.Player2.PlayerIndex;

			}
			else
			{
				// In single player the computer gets a non-user avatar on index 5, and only while
				// its name is still empty.
				if (computer.PlayerAvatar.Name == string.Empty)
				{
					computer.PlayerAvatar.IsUserAvatar = false;
					computer.PlayerAvatar.PlayerIndex = (PlayerIndex)5;
				}
			}
			computer.PlayerAvatar.Visible = true;
			computer.Person.Visible = false;
			computer.PlayerAvatar.AssignParent(level[1]);
			computer.currentRow = 0;
			computer.currentColumn = 7;
			//Player turns indication and its speed dealings
			hero.walkSpeed = 0.03F;
			// The hero always moves first. The computer walks a little faster, 0.04 against 0.03.
			currentPlayer = "Hero";
			this.GamePlayState = GamePlayState.HeroState;
			computer.walkSpeed = 0.04F;
			hero.Initialize();
			computer.Initialize();
			// One slot per small trophy block, sized again on each level setup.
			minTrphybak_Scale = new Vector3[smallTrophyBlocks.Count];
			//Getting heroHUD details
			heroHUD.AssignParent(level[1]);
			heroHUD.Visible = true;
			// The Share entries show each player's award percentage from the result instance.
			heroHUD.Entries["Share"].value = resultInstnce.p1AwardsPer.ToString();
			secondPlayerExists = Engine.IsMultiPlayerOn;
			difficulty = DifficultyLevel.Easy;
			if (secondPlayerExists)
			{
				// In multiplayer the active pad is reset to Player1 so the hero's turn reads the
				// right controller.
				Engine.GamePadDevice = Engine.Player1;
				hero.Person.Name = "Player1";
				computer.Person.Name = "Player2";
			}
			monsterHUD.AssignParent(level[1]);
			monsterHUD.Visible = true;
			monsterHUD.Entries["Share"].value = resultInstnce.p2AwardsPer.ToString();

			// Start positions for the level-end title, one at the left edge and one at x = 1280.
			levelEndXpos1 = 0;
			levelEndXpos2 = 1280;
			levelEndTitle = LevelEndTitle.Start;
//================== Particles visible true===========================
			nonSurpriseParticlesObj.Visible = true;
			questionParticlesObj.Visible = true;
			surpriseParticlesObj.Visible = true;
			miniTrophyParticlesObj.Visible = true;
			mainTrpohyRotParticlesObj.Visible = true;
			mainTrophySpreadparitclesObj.Visible = true;
			boonParticlesObj.Visible = true;
			basketParticlesObj.Visible = true;
			randomValParticlesObj.Visible = true;
			levelEndParticles1.Visible = true;
			levelEndParticles2.Visible = true;
			singleStarGlowParticlesObj.Visible = true;
			smallTrphyParticles.Visible = true;
			giftBoxParticles.Visible = true;
			randomValGenerationEffect.Visible = true; ;
//=======================================================================
			if (ballonIndex < 5)
			{
				showEffectTexture = ballonTextures[ballonIndex];
				ballonIndex++;
			}
            else{
                ballonIndex = 0;
                showEffectTexture = ballonTextures[ballonIndex];
			    ballonIndex++;
            }
			santhaclauseWidth = 0;
			santhaclauseHeight = 0;
			// The Santa overlay starts at zero size, anchored at the screen projection of the tree
			// leaves.
			santhaclause2Dpos = ValdaLorUtilities.Convert3DTo2D(treeLeaves.Position);
			hero.Person.Visible = false;
			computer.Person.Visible = false;
			hero.PlayerAvatar.CurrentAnimationType = AnimationType.Faint;
			computer.PlayerAvatar.CurrentAnimationType = AnimationType.Head_Attack;
			// Each avatar is turned half a turn beyond its person's Y rotation and placed at the
			// person's position. The hidden person model drives where the visible avatar stands.
			hero.PlayerAvatar.world = Matrix.CreateRotationY(MathHelper.Pi + hero.Person.EulerRotation.Y) * Matrix.CreateTranslation(hero.Person.Position);
			computer.PlayerAvatar.world = Matrix.CreateRotationY(MathHelper.Pi + computer.Person.EulerRotation.Y) * Matrix.CreateTranslation(computer.Person.Position);
		}
        //===========================================================================
		int GetRandomValue()
		{
			// The die value is raised by execute and kept in both fields so other code can read
			// the same roll.
			execute = true;
			// GetRandomInt(1, 7) is the die roll, 1 to 6; the same value is kept in both randomVal
			// and randomValue, and execute is raised so the roll is acted on.
			randomVal = randomValue = RandomVarClass.GetRandomInt(1, 7);
			return randomValue;
		}
        //===========================================================================
		void GetRandomBlock(Player player)
		{
			// Picks a random row and then a column within that row's length. It retries until the
			// tile has no final trophy, station, boon, trophy or non-surprising element, and lies
			// on a different row from the player's current one. The result is left in row, column
			// and randomBlock for FlyObject.
			row = RandomVarClass.GetRandomInt(0, noOfRows);
			column = RandomVarClass.GetRandomInt(0, DrawingBlocks.lstRows[row].Count);

			while (!(!DrawingBlocks.lstRows[row][column].IsFinalTrophyPresent
				&& !DrawingBlocks.lstRows[row][column].IsAnyStationExisting
				&& !DrawingBlocks.lstRows[row][column].IsBoonExisting
				&& !DrawingBlocks.lstRows[row][column].IsTrophyPresent
				&& !DrawingBlocks.lstRows[row][column].IsNonSurprisingElementPresent)
				|| player.currentRow == row)
			{
				row = RandomVarClass.GetRandomInt(0, noOfRows);
				column = RandomVarClass.GetRandomInt(0, DrawingBlocks.lstRows[row].Count);
			}
			randomBlock = DrawingBlocks.lstRows[row][column];
		}
        //===========================================================================
		public void FlyObject(Player player, string currentplayername)
		{
			// Uses the row, column and randomBlock that GetRandomBlock stored, so that call must
			// come first.
			player.Person.Position = randomBlock.position;
			player.currentBlock = randomBlock;
			player.currentRow = row;
			player.currentColumn = column;
			// The tile's score is added to the player's coins unless that score is 7.
			if (player.currentBlock.score != 7)
				player.CoinCount += player.currentBlock.score;//For the coins before arriving of random tiles 
			rocketModel.EulerRotation = Vector3.Zero;
			rocketModel.Visible = false;
			player.State = PlayerState.Idle;
			player.EulerRotationsForPlayer();
			// On a ladder tile the height is rounded and the player is moved half a unit along Z:
			// minus 0.5 for an up ladder and plus 0.5 for a down ladder.
			if (player.currentBlock.IsUpladderExisting)
			{
				tPlayerLadderPosition.X = player.Person.Position.X;
				tPlayerLadderPosition.Y = (float)Math.Round(player.Person.Position.Y);
				tPlayerLadderPosition.Z = player.Person.Position.Z - 0.5F;
				player.Person.Position = tPlayerLadderPosition;
			}
			if (player.currentBlock.IsDownladderExisting)
			{
				tPlayerLadderPosition.X = player.Person.Position.X;
				tPlayerLadderPosition.Y = (float)Math.Round(player.Person.Position.Y);
				tPlayerLadderPosition.Z = player.Person.Position.Z + 0.5F;
				player.Person.Position = tPlayerLadderPosition;
			}
			//Every ramdom value can chance the state when he comes to a Question tiles
			if (player.currentBlock.IsQuestionTagExisting)
			{
				// Clears the remaining steps. The random pick 0 sends the player to the wheel and
				// 1 to a question; the state it replaces is saved in previousPlayerState.
				// Game-play state goes back to whoever's turn it is.
				player.steps = 0;
				// With any other value the player stays Idle.
				int typeOfQtn = RandomVarClass.GetRandomInt(0, 2);
				if (typeOfQtn == 0)
				{
					previousPlayerState = player.State;
					player.State = PlayerState.IsAtWheelState;
				}
				else if (typeOfQtn == 1)
				{
					previousPlayerState = player.State;
					player.State = PlayerState.IsAtQuestion;
				}
				if (currentplayername == "Hero")
				{
					this.GamePlayState = GamePlayState.HeroState;
				}
				else if (currentplayername == "Computer")
				{
					this.GamePlayState = GamePlayState.ComputerState;
				}
			}
			else
			{
				//Need to change the camera to near the player each time it moves
				camera.Position = new Vector3(player.Person.Position.X, player.Person.Position.Y + camYinc, player.Person.Position.Z + camZinc);
				camera.LookAt = player.Person.Position;
				player.State = PlayerState.Idle;
				this.GamePlayState = GamePlayState.ChangeCameraState;
			}
			// The world matrices are rebuilt here because the player has just moved, and the Draw
			// overlays may have overwritten them.
			hero.PlayerAvatar.world = Matrix.CreateRotationY(MathHelper.Pi + hero.Person.EulerRotation.Y) * Matrix.CreateTranslation(hero.Person.Position);
			computer.PlayerAvatar.world = Matrix.CreateRotationY(MathHelper.Pi + computer.Person.EulerRotation.Y) * Matrix.CreateTranslation(computer.Person.Position);
			hero.PlayerAvatar.CurrentAnimationType = AnimationType.Faint;
			computer.PlayerAvatar.CurrentAnimationType = AnimationType.Head_Attack;
		}
       //==========================================================================
		void ScoreUpdations()
		{
			if ((computer != null) && (hero != null))
			{
				monsterHUD.ChangeValue("McMonster", computer.CoinCount.ToString());//change the value
				monsterHUD.ChangeValue("TrophyMonster", computer.MiniTrophyCount.ToString());

				// Crown total = coins × 100 + mini trophies × 2500. For example, 12 coins and 2
				// trophies give 1200 + 5000 = 6200.
				monsterHUD.ChangeValue("crownMonster", ((computer.CoinCount * 100) + (computer.MiniTrophyCount * 2500)).ToString());
				heroHUD.ChangeValue("GcHero", hero.CoinCount.ToString());//change the value
				heroHUD.ChangeValue("TrophyHero", hero.MiniTrophyCount.ToString());
				heroHUD.ChangeValue("crownHero", ((hero.CoinCount * 100) + (hero.MiniTrophyCount * 2500)).ToString());
			} 
		}
        //==========================================================================
		bool CheckingForStars(Player player)
		{
			// Sets the shared type field to "Star" as a side effect when the player is on a gift
			// tile.
			if (player.currentBlock.IsGiftExisting)
			{
				type = "Star";
				return true;
			}
			return false;
		}
        //==========================================================================
		bool CheckingForQuestion(Player player)
		{
			// Sets type to "Question" when the player is on a question tile.
			if (player.currentBlock.IsQuestionTagExisting)
			{
				type = "Question";
				return true;
			}
			return false;
		}
        //==========================================================================
		bool CheckingForSmallTrophics(Player player)
		{
			if (player.currentBlock.IsTrophyPresent)
			{
				return true;
			}
			return false;
		}
        //==========================================================================
		void CameraUpdation(Player player)
		{
			// Every level group applies the same follow offset: the camera sits at camYinc above
			// and camZinc behind the player and looks at the player. If the current level is none
			// of levels[0] to levels[9], the camera is left where it is.
			if (currentLevel == levels[0] || currentLevel == levels[1] || currentLevel == levels[2])
			{
				// Only this first group checks for a null Person.
				if (player.Person != null)
				{

					tCameraUpdationPosition.X = player.Person.Position.X;
					tCameraUpdationPosition.Y = player.Person.Position.Y + camYinc;
					tCameraUpdationPosition.Z = player.Person.Position.Z + camZinc;
					camera.Position = tCameraUpdationPosition;
					camera.LookAt = player.Person.Position;
				}
			}

			else if (currentLevel == levels[3] || currentLevel == levels[4] || currentLevel == levels[5])
			{
				{
					tCameraUpdationPosition.X = player.Person.Position.X;
					tCameraUpdationPosition.Y = player.Person.Position.Y + camYinc;
					tCameraUpdationPosition.Z = player.Person.Position.Z + camZinc;
					camera.Position = tCameraUpdationPosition;
					camera.LookAt = player.Person.Position;
				}
			}
			else if (currentLevel == levels[6] || currentLevel == levels[7] || currentLevel == levels[8])
			{
				{
					tCameraUpdationPosition.X = player.Person.Position.X;
					tCameraUpdationPosition.Y = player.Person.Position.Y + camYinc;
					tCameraUpdationPosition.Z = player.Person.Position.Z + camZinc;
					camera.Position = tCameraUpdationPosition;
					camera.LookAt = player.Person.Position;
				}
			}
			else if (currentLevel == levels[9])
			{
				{
					tCameraUpdationPosition.X = player.Person.Position.X;
					tCameraUpdationPosition.Y = player.Person.Position.Y + camYinc;
					tCameraUpdationPosition.Z = player.Person.Position.Z + camZinc;
					camera.Position = tCameraUpdationPosition;
					camera.LookAt = player.Person.Position;
				}
			}
		}

        //==========================================================================
		void FinalTrophyAnimation()
		{
			// Runs every frame while the final trophy animation is active. The isFinalSound flag
			// makes the victory sound start only once.
			if (isFinalTrophyAnimStarts)
			{
				if (!isFinalSound)
				{
					gAudio.SoundName = "Victory";
					gAudio.PlaySound();
					isFinalSound = true;
				}

				// In single player the hero is always the one shown on the tree stand. In
				// multiplayer it is the current player.
				if (!secondPlayerExists)
				{
					hero.Person.Position = treeStand.Position;
					hero.PlayerAvatar.world = Matrix.CreateRotationY(MathHelper.Pi + hero.Person.EulerRotation.Y) * Matrix.CreateTranslation(hero.Person.Position);
					hero.PlayerAvatar.CurrentAnimationType = AnimationType.Special;
				}
				else
				{
					if (CurrentPlayer == "Hero")
					{
						hero.Person.Position = treeStand.Position;
						hero.PlayerAvatar.world = Matrix.CreateRotationY(MathHelper.Pi + hero.Person.EulerRotation.Y) * Matrix.CreateTranslation(hero.Person.Position);
						hero.PlayerAvatar.CurrentAnimationType = AnimationType.Special;
					}
					else if (CurrentPlayer == "Computer")
					{
						computer.Person.Position = treeStand.Position;
						computer.PlayerAvatar.world = Matrix.CreateRotationY(MathHelper.Pi + computer.Person.EulerRotation.Y) * Matrix.CreateTranslation(computer.Person.Position);
						computer.PlayerAvatar.CurrentAnimationType = AnimationType.Special;
					}
				}
				// The counter goes 1, then 2, then resets to 0, so a particle burst at a random
				// offset around the tree leaves is spawned every second call.
				levelEndCount++;
				if (levelEndCount % 2 == 0)
				{
					levelEndCount = 0; PlayEffects.ShowParticleEffect(levelEndParticles1, treeLeaves.Position + RandomVarClass.GetRandomVector3(randomMinPos, randomMaxPos), levelEndParticleTex1, 5);
				}
			}
		}
        
		protected override void Draw(GameTime gameTime)
		{
			// The engine's components and base drawing come first. Particles and avatar overlays
			// are then drawn on top of the 3D scene.
			Engine.Draw(gameTime, ComponentOfType.All);

			base.Draw(gameTime);
			//Drawing of particles
			if (randomValParticlesObj != null && currentLevel[1].Visible && !QuestionScreen.Visible && !ResultScreen.Visible && !WheelScreen.Visible)
			{
				nonSurpriseParticlesObj.Draw();
				questionParticlesObj.Draw();
				surpriseParticlesObj.Draw();
				miniTrophyParticlesObj.Draw();
				mainTrpohyRotParticlesObj.Draw();
				mainTrophySpreadparitclesObj.Draw();
				boonParticlesObj.Draw();
				basketParticlesObj.Draw();
				randomValParticlesObj.Draw();
				levelEndParticles1.Draw();
				levelEndParticles2.Draw();
				singleStarGlowParticlesObj.Draw();
				smallTrphyParticles.Draw();
				giftBoxParticles.Draw();
				randomValGenerationEffect.Draw();
			}
			if (Engine.StateOfGame == StateOfGame.GameScreen && QuestionScreen.Visible && !ResultScreen.Visible)
			{
				//To create Hero Person in the patches
				if (currentPlayer == "Hero")
				{
					// During a question screen, the current player's avatar is drawn enlarged
					// eight times at a fixed screen-side spot; the result screen below draws both.
					// This overwrites its board world matrix, which FlyObject and
					// InitializeBasedOnLevel rebuild later.
					hero.PlayerAvatar.world = Matrix.CreateRotationY(MathHelper.Pi) * Matrix.CreateScale(8) * Matrix.CreateTranslation(new Vector3(20, -5, 0));
					hero.PlayerAvatar.Draw();
				}
				//To create Computer Person in the patches
				else if (currentPlayer == "Computer")
				{
					computer.PlayerAvatar.world = Matrix.CreateRotationY(MathHelper.Pi) * Matrix.CreateScale(8) * Matrix.CreateTranslation(new Vector3(20, -5, 0));
					computer.PlayerAvatar.Draw();
				}
			}
			if (Engine.StateOfGame == StateOfGame.GameScreen && ResultScreen.Visible)
			{
				// On the result screen the player with the higher award percentage celebrates and
				// the other looks disappointed. On a tie both celebrate. The hero stands at the
				// left, x = -10, turned by +0.75, and the computer at the right, x = 10, turned by
				// -0.75.
				hero.PlayerAvatar.Visible = true;

				if (resultInstnce.p1AwardsPer > resultInstnce.p2AwardsPer)
				{
					hero.PlayerAvatar.CurrentAnimationType = AnimationType.Celebrate;
					computer.PlayerAvatar.CurrentAnimationType = AnimationType.Disappointed;
				}
				else if (resultInstnce.p1AwardsPer < resultInstnce.p2AwardsPer)
				{
					hero.PlayerAvatar.CurrentAnimationType = AnimationType.Disappointed;
					computer.PlayerAvatar.CurrentAnimationType = AnimationType.Celebrate;
				}
				else
				{
					hero.PlayerAvatar.CurrentAnimationType = AnimationType.Celebrate;
					computer.PlayerAvatar.CurrentAnimationType = AnimationType.Celebrate;
				}
				hero.PlayerAvatar.world = Matrix.CreateRotationY(MathHelper.Pi + 0.75F) * Matrix.CreateScale(8) * Matrix.CreateTranslation(new Vector3(-10, -11.5F, 0));

				hero.PlayerAvatar.Draw();
				computer.PlayerAvatar.Visible = true;
				computer.PlayerAvatar.world = Matrix.CreateRotationY(MathHelper.Pi - 0.75F) * Matrix.CreateScale(8) * Matrix.CreateTranslation(new Vector3(10, -11.5F, 0));
				computer.PlayerAvatar.Draw();
			}
			

			// SaveStateMode.None means the sprite batch does not restore device states, which is
			// why they are reset by hand at the end.
			Engine.SpriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Immediate, SaveStateMode.None);
			if (Engine.StateOfGame == StateOfGame.GameScreen && isScoreImg && this.GamePlayState != GamePlayState.CompleteView)
			{
				// The score balloon is drawn 150 px left of and 200 px above tempHeroPos, except
				// in CompleteView.
				tscrorImgRectangle.X = (int)tempHeroPos.X - 150;
				tscrorImgRectangle.Y = (int)tempHeroPos.Y - 200;
				tscrorImgRectangle.Width = balloonWidth;
				tscrorImgRectangle.Height = balloonHeight;
				Engine.SpriteBatch.Draw(showEffectTexture, tscrorImgRectangle, Color.Wheat);
			}
			if (questionInstnce != null)
			{
				// Show question
				questionInstnce.DrawQ();
			}
			if (resultInstnce != null)
			{
				//To show results of each player at the  end
				resultInstnce.DrawResult();
			}
			if (wheelInstance != null)
			{
				wheelInstance.Draw();
			}
			
			if (currentLevel[1].Visible && (!QuestionScreen.Visible && !ResultScreen.Visible && !WheelScreen.Visible))
			{
				// The dialog texture is drawn in all four listed states. Only WindowMessage also
				// prints the text, inset by 30 and 20 px.
				if (dialogWindow == DialogWindow.WindowRotation || dialogWindow == DialogWindow.WindowMessage)
				{
					Engine.SpriteBatch.Draw(dialogWindowTexture, new Rectangle(dialogXpos, dialogYpos, dialogWidth, dialogHeight),
						Color.Wheat);
				}
				if (dialogWindow == DialogWindow.WindowMessage)
				{
					Engine.SpriteBatch.DrawString(messageFont, dialogString,
						new Vector2(dialogXpos + 30, dialogYpos + 20), Color.White);
				}
				else if (dialogWindow == DialogWindow.WindowVanish || dialogWindow == DialogWindow.None)
				{
					Engine.SpriteBatch.Draw(dialogWindowTexture, new Rectangle(dialogXpos, dialogYpos, dialogWidth, dialogHeight),
						Color.Wheat);
				}
			}
			if (currentLevel[1].Visible && (!QuestionScreen.Visible && !ResultScreen.Visible && !WheelScreen.Visible))
			{
				// Player names go 50 px above each HUD's position, and the level index goes just
				// above the bottom of the safe area.
				Engine.SpriteBatch.DrawString(font2, hero.PlayerAvatar.Name, new Vector2(heroHUD.SizeOfTexture.X, heroHUD.SizeOfTexture.Y - 50), Color.White);
				Engine.SpriteBatch.DrawString(font2, computer.PlayerAvatar.Name, new Vector2(monsterHUD.SizeOfTexture.X, monsterHUD.SizeOfTexture.Y - 50), Color.White);
				Engine.SpriteBatch.DrawString(font2, "Level:  " + currentLevel.Index.ToString(), new Vector2(monsterHUD.SizeOfTexture.X,
					Engine.SafeArea.Bottom - 10), Color.White);
			}
			//To Draw both Menu and Opccions
			if (LevelManager.confirmExit || levelManager.MenuSystem.MenuState == MenuState.IngameMenuShow || LevelManager.saveDecision == SaveDecision.SaveAndExit && LevelManager.saveProfileData == SaveProfileData.Custom)
			{
				levelManager.Draw();

			}

			if (threadFlag)
			{
				Engine.SpriteBatch.Draw(backGround, rectangle, Color.White);
				// The dots after the message grow by one every 20 frames, since totalSeconds rises
				// by 0.05 per draw and is truncated to an int.
				Engine.SpriteBatch.DrawString(menuFont, threadMessage.PadRight(threadMessage.Length + (int)totalSeconds, '.'),
					textPos, Color.White);
				totalSeconds += 0.05F;
			}
			frameRateCounter.Draw();
			Engine.SpriteBatch.End();
			// Snow is drawn outside the sprite batch, only on the game screen after play has left
			// the Start state and once a game time exists.
			if (levelManager.LevelManagerState == LevelManagerState.GameScreen && gamePlayState != GamePlayState.Start && Engine.GameTime != null)
			{
				resultInstnce.snowParticles.Draw();
			}
			// Puts back the states that the sprite batch and the point-sprite particles change:
			// depth testing and writing on, blending, alpha testing and point sprites off, and
			// linear-wrap sampling. The next frame's 3D pass starts from these states.
			Engine.GraphicsDevice.RenderState.PointSpriteEnable = false;
			Engine.GraphicsDevice.RenderState.DepthBufferWriteEnable = true;
			Engine.GraphicsDevice.RenderState.DepthBufferEnable = true;
			Engine.GraphicsDevice.RenderState.AlphaBlendEnable = false;
			Engine.GraphicsDevice.RenderState.AlphaTestEnable = false;
			Engine.GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;
		}
		#endregion

	}
}
