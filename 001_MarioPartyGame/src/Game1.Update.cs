/*
 * Runs the game's per-frame logic and builds the board for one level. Update picks the active
 * gamepad from whichever of four pads shows input and pauses or resumes around a lost controller.
 * It then runs a chain of GamePlayState branches: the error screen, the result screen and level
 * advance, the level-end animation, or the normal turn for the current player. Once a level is
 * initialised, a background thread runs Initialization, and Engine.Update is skipped while
 * threadFlag shows that load running. BlockstructureForLevel10 clears the previous board and lays
 * out rows, ladders, heli stations and junctions through the static DrawingBlocks, then
 * ResetDrawingBlocks attaches every drawable to the level's board screen.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml.Serialization;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using ValdaLor;
#endregion

namespace MarioPartyGame
{
	public partial class Game1 : Game
	{
		/// <summary>
		/// Clears the shared board lists before anything is added, because every later Add call
		/// appends to them and would otherwise mix this layout with the last one. List.Remove drops
		/// only the first matching texture and does nothing when it is absent, so these calls are
		/// harmless before any texture has been picked.
		/// </summary>
		private void BlockstructureForLevel10(Level level)
		{
			smallTrophyBlocks.Clear ();
			surprsingGifts.Clear ();

			listOfSurpriseTexture.Remove (TempTex1);
			listOfSurpriseTexture.Remove (TempTex2);

			finalTrophyBlocks.Clear ();
			basketBlocks.Clear ();
			finalTrophyPos.Clear ();
			boonBlocks.Clear ();
			nonSurprisingElementBlocks.Clear ();
			lstNonSurprisingElementTextures.Remove (randomNonSurpriseTex [0]);
			lstNonSurprisingElementTextures.Remove (randomNonSurpriseTex [1]);
			listOfBackgroundTexutures.Remove (tempLevelTex);
			randomboonTrophyPositions.Clear ();
			lstRandomTrophyPositions.Clear ();

			// The rocket and DrawingBlocks get their parent screen (level index 1) and score list
			// before any row, ladder or station is created.
			rocketModel.AssignParent(level[1]);
			DrawingBlocks.parent = level[1];
			DrawingBlocks.lstOfScores = lstOfScores;

			// Each inner row list is emptied before the outer list is cleared, and Reset is called
			// so the new layout starts from DrawingBlocks' reset state.
			for (int rowNo = 0; rowNo < DrawingBlocks.lstRows.Count; rowNo++) 
			{
				DrawingBlocks.lstRows [rowNo].Clear ();
			}
			DrawingBlocks.lstRows.Clear ();
			DrawingBlocks.Reset ();

			// Rows are addressed below by the order they are added here (0 to 5), as [row][block];
			// the later calls reach as far as [3][12] on row 3 and [4][6] on row 4, so shortening
			// a row can push those indices out of range.
			DrawingBlocks.AddRow (new Vector3(5.0f, 0, 0), 13, BlockDirection.MoveLeft);
			DrawingBlocks.AddRow (new Vector3(3.0f, 2.0f, -1.0f), 7, BlockDirection.MoveLeft, 2, BlockDirection.MoveRight);
			DrawingBlocks.AddRow (new Vector3(3.0f, 2.0f, -4.0f), 7, BlockDirection.MoveRight);
			DrawingBlocks.AddRow (new Vector3(4.0f, 4.0f, -5.0f), 15, BlockDirection.MoveLeft, 2, BlockDirection.MoveRight);
			DrawingBlocks.AddRow (new Vector3(13.0f, 2.0f, -4.0f), 7, BlockDirection.MoveLeft, 3, BlockDirection.MoveRight);
			DrawingBlocks.AddRow (new Vector3(13.0f, 2.0f, -1.0f), 7, BlockDirection.MoveLeft);

			// Adding Ladders 
			DrawingBlocks.AddLadder (DrawingBlocks.lstRows [0] [0], BlockDirection.MoveUp);
			DrawingBlocks.AddLadder (DrawingBlocks.lstRows [1] [0], BlockDirection.MoveFront);
			DrawingBlocks.AddLadder (DrawingBlocks.lstRows [2] [3], BlockDirection.MoveUp);
			DrawingBlocks.AddLadder (DrawingBlocks.lstRows [3] [12], BlockDirection.MoveDown);
			DrawingBlocks.AddLadder (DrawingBlocks.lstRows [4] [6], BlockDirection.MoveBackward);
			DrawingBlocks.AddLadder (DrawingBlocks.lstRows [5] [4], BlockDirection.MoveDown);

			//rows 1,2,3,4,5 (zero indexed)
			DrawingBlocks.AddHeliStation (1, 6, BlockDirection.MoveRight);
			DrawingBlocks.AddHeliStation (2, 6, BlockDirection.MoveRight);
			DrawingBlocks.AddHeliStation (3, 0, BlockDirection.MoveLeft,true);
			DrawingBlocks.AddHeliStation (3, 14, BlockDirection.MoveRight);
			DrawingBlocks.AddHeliStation (4, 0, BlockDirection.MoveLeft);
			DrawingBlocks.AddHeliStation (5, 0, BlockDirection.MoveLeft);

			// Read after every AddRow call, and after lstRows was cleared above, so it reflects
			// only this level's rows.
			noOfRows = DrawingBlocks.lstRows.Count;

			//Junction Points
			DrawingBlocks.AddJunctionPoints (JunctionType.Up, BlockDirection.MoveUp, DrawingBlocks.lstRows [1][2]);
			DrawingBlocks.AddJunctionPoints (JunctionType.Left, BlockDirection.MoveUp, DrawingBlocks.lstRows [2][3]);
			DrawingBlocks.AddJunctionPoints (JunctionType.Up, BlockDirection.MoveRight, DrawingBlocks.lstRows [3][2]);
			DrawingBlocks.AddJunctionPoints (JunctionType.Down, BlockDirection.MoveUp, DrawingBlocks.lstRows [3][12]);
			DrawingBlocks.AddJunctionPoints (JunctionType.Up, BlockDirection.MoveRight, DrawingBlocks.lstRows [4][3]);
			DrawingBlocks.AddJunctionPoints (JunctionType.LeftDown, BlockDirection.MoveRight, DrawingBlocks.lstRows [5][4]);

			//Random boon and trophy Posotions
			randomboonTrophyPositions.Add(DrawingBlocks.lstRows [0] [6]);
			randomboonTrophyPositions.Add(DrawingBlocks.lstRows [1] [1]);
			randomboonTrophyPositions.Add(DrawingBlocks.lstRows [2] [2]);
			randomboonTrophyPositions.Add(DrawingBlocks.lstRows [3] [7]);
			randomboonTrophyPositions.Add(DrawingBlocks.lstRows [4] [1]);
			randomboonTrophyPositions.Add(DrawingBlocks.lstRows [5] [5]);


			AssingningDynamicBoonBlocks (level);
			DynamicAllocationOfElements (level);
			// The look-at point is half of (max minus min): for example, min (0,0,-5) and max
			// (14,4,0) give (7,2,2.5), and the camera then sits at (7,7,19.5), 5 up and 17 along
			// +Z. GetBackToNormalCameraToview jumps to these two values for the overview.
			CameraCenterLookat = (DrawingBlocks.maxPosBlock - DrawingBlocks.minPosBlock) / 2;
			CameraCenter = CameraCenterLookat + new Vector3 (0, 5.0f, 17);

			// Runs last, so every block, station and ladder created above is attached to and shown
			// on the board screen.
			ResetDrawingBlocks (level [1]);

		}

		/// <summary>
		/// Attaches each board object, player, movement indicator and particle system to the given
		/// screen. Board pieces and players are also made visible. Helistations and TransitBoard
		/// share one loop bounded by HelistationCount, so the two arrays must have matching
		/// lengths. The tree pieces are scaled to zero here; LoadTheResultModel receives them at
		/// level end.
		/// </summary>
		void ResetDrawingBlocks(GameScreen parent)
		{
			gAudio.AssignParents (parent);
			Background.AssignParent(parent);
			Background.Visible = true;

			for (int localBlockLoop = 0; localBlockLoop < DrawingBlocks.BlockCount; localBlockLoop++) 
			{
				DrawingBlocks.GameObjBlocks [localBlockLoop].AssignParent (parent);
				DrawingBlocks.GameObjBlocks [localBlockLoop].Visible = true;
			}
			for (int localBlockLoop = 0; localBlockLoop < DrawingBlocks.HelistationCount; localBlockLoop++) 
			{
				DrawingBlocks.Helistations [localBlockLoop].AssignParent (parent);
				DrawingBlocks.Helistations [localBlockLoop].Visible = true;

				DrawingBlocks.TransitBoard [localBlockLoop].AssignParent (parent);
				DrawingBlocks.TransitBoard [localBlockLoop].Visible = true;
			}
			for (int localBlockLoop = 0; localBlockLoop < DrawingBlocks.LadderCount; localBlockLoop++) 
			{
				DrawingBlocks.Ladders [localBlockLoop].AssignParent (parent);
				DrawingBlocks.Ladders [localBlockLoop].Visible = true;
			}
			for (int localBlockLoop = 0; localBlockLoop < DrawingBlocks.SlidesCount; localBlockLoop++) 
			{
				DrawingBlocks.Slides [localBlockLoop].AssignParent (parent);
				DrawingBlocks.Slides [localBlockLoop].Visible = true;
			}
			for (int localBlockLoop = 0; localBlockLoop < DrawingBlocks.BridgesCount; localBlockLoop++) 
			{
				DrawingBlocks.Bridges [localBlockLoop].AssignParent (parent);
				DrawingBlocks.Bridges [localBlockLoop].Visible = true;
			}

			heroModel.AssignParent (parent);
			heroModel.Visible = true;

			computerModel.AssignParent (parent);
			computerModel.Visible = true;

			heroSelfMovement.AssignParent (parent);	
			moveDown.AssignParent (parent);
			moveUp.AssignParent (parent);
			moveLeft.AssignParent (parent);
			moveRight.AssignParent (parent);
			moveFront.AssignParent (parent);
			moveBackWards.AssignParent (parent);

			randomValParticlesObj.AssignParent (parent);
			surpriseParticlesObj.AssignParent (parent);
			questionParticlesObj.AssignParent (parent);
			miniTrophyParticlesObj.AssignParent (parent);
			mainTrpohyRotParticlesObj.AssignParent (parent);
			mainTrophySpreadparitclesObj.AssignParent (parent);
			boonParticlesObj.AssignParent (parent);
			nonSurpriseParticlesObj.AssignParent (parent);
			basketParticlesObj.AssignParent (parent);
			singleStarGlowParticlesObj.AssignParent (parent);
			levelEndParticles1.AssignParent (parent);
			levelEndParticles2.AssignParent (parent);
			smallTrphyParticles.AssignParent (parent);
			giftBoxParticles.AssignParent (parent);
			randomValGenerationEffect.AssignParent (parent);
			drawSprite.AssignParent (parent);

			frameRateCounter.AssignParents (parent);
			msgCount = 0;
	
			treeStand.Scale = new Vector3 (0.0f);
			treeStem.Scale = new Vector3 (0.0f);
			treeLeaves.Scale = new Vector3 (0.0f);
		}

		/// <summary>
		/// UnloadContent will be called once per game and is the place to unload
		/// all content.
		/// </summary>
		protected override void UnloadContent()
		{
		}

		/// <summary>
		/// While paused, Update can return before Engine.Update runs, so the selected pad is polled
		/// here to keep its state current. Controller loss is checked only on the title screen.
		/// </summary>
		public void CheckPauseConditions()
		{
			if (Engine.IsPaused && Engine.GamePadDevice != null)
			{
				Engine.GamePadDevice.Update();
			}

			if (Engine.StateOfGame == StateOfGame.Title)
			{
				CheckControllerConnected();
			}
		}

		/// <summary>
		/// A false UserInitiated is recorded in pausedForGuide, which marks a pause the player did
		/// not ask for.
		/// </summary>
		public void BeginPause(bool UserInitiated)
		{
			MediaPlayer.Pause();
			Engine.IsPaused = true;
			pausedForGuide = !UserInitiated;
		}

		public void EndPause()
		{
			MediaPlayer.Resume();
			pausedForGuide = false;
			Engine.IsPaused = false;
		}

		/// <summary>
		/// Runs every frame on the title screen. While the selected pad is disconnected, BeginPause
		/// is repeated each frame. Only a pause carrying pausedForConnectionLost is lifted
		/// automatically when the pad returns, so a pause the player started is left alone.
		/// </summary>
		private void CheckControllerConnected()
		{
			if (Engine.GamePadDevice != null && !Engine.GamePadDevice.IsConnected)
			{
				BeginPause(false);
				pausedForConnectionLost = true;
			}
			else if (Engine.IsPaused && pausedForConnectionLost)
			{
				EndPause();
				pausedForConnectionLost = false;
			}
		}

		/// <summary>
		/// Update uses this to pick the pad the player is touching: any face, shoulder, stick or
		/// d-pad press, nonzero stick deflection or trigger above zero counts.
		/// </summary>
		private bool IsControllerActive(GamePadState gamePadState)
		{
			return gamePadState.IsConnected && gamePadState.Buttons.A == ButtonState.Pressed ||
			gamePadState.Buttons.B == ButtonState.Pressed ||
			gamePadState.Buttons.X == ButtonState.Pressed ||
			gamePadState.Buttons.Y == ButtonState.Pressed ||
			gamePadState.Buttons.Start == ButtonState.Pressed ||
			gamePadState.Buttons.Back == ButtonState.Pressed ||
			gamePadState.DPad.Down == ButtonState.Pressed ||
			gamePadState.DPad.Up == ButtonState.Pressed ||
			gamePadState.DPad.Left == ButtonState.Pressed ||
			gamePadState.DPad.Right == ButtonState.Pressed ||
			gamePadState.ThumbSticks.Left != Vector2.Zero ||
			gamePadState.ThumbSticks.Right != Vector2.Zero ||
			gamePadState.Triggers.Left > 0 ||
			gamePadState.Triggers.Right > 0 ||
			gamePadState.Buttons.RightShoulder == ButtonState.Pressed ||
			gamePadState.Buttons.LeftShoulder == ButtonState.Pressed ||
			gamePadState.Buttons.RightStick == ButtonState.Pressed||
			gamePadState.Buttons.LeftStick == ButtonState.Pressed;

		}

		/// <summary>
		/// Allows the game to run logic such as updating the world,
		/// checking for collisions, gathering input, and playing audio.
		/// </summary>
		/// <param name="gameTime">Provides a snapshot of timing values.</param>
		protected override void Update(GameTime gameTime)
		{
			// NumPad0 or a right-stick click ends the level at once. The result is initialised,
			// and levelDone sends this same frame into the level-end branch below, unless the
			// result screen is already waiting for input.
			if (keyboardDevice.WasKeyReleased (Keys.NumPad0) || (Engine.GamePadDevice != null && Engine.GamePadDevice.WasButtonReleased(Buttons.RightStick)))
			{
				resultInstnce.IntializeResult(hero,computer);
				isFinalTrophyAnimStarts = true;
				levelDone = true;
			}

			if(Engine.TriggerState == TriggerStates.Exit)
			{
				Exit();
			}     
			
			if (!Engine.LockGamePaddevice)
			{
				// Pads 0 to 3 are checked in order every frame, so when several show input the
				// highest index wins; guitar-type controllers are never chosen. Setting
				// LockGamePaddevice freezes the current choice.
				for (int i = 0; i < 4; ++i)
				{
					gamePadState = GamePad.GetState((PlayerIndex)i);
					if (IsControllerActive(gamePadState) &&
						GamePad.GetCapabilities((PlayerIndex)i).GamePadType != GamePadType.Guitar &&
						GamePad.GetCapabilities((PlayerIndex)i).GamePadType != GamePadType.AlternateGuitar)
					{
						switch (i)
						{
						case 0:
							Engine.GamePadDevice = gamePadDevice1;
							break;
						case 1:
							Engine.GamePadDevice = gamePadDevice2;
							break;
						case 2:
							Engine.GamePadDevice = gamePadDevice3;
							break;
						case 3:
							Engine.GamePadDevice = gamePadDevice4;
							break;
						}
					}
				}
			}
			CheckPauseConditions();

			// Vibration is stopped on every paused frame, so rumble started before the pause does
			// not keep running.
			if (Engine.IsPaused)
			{
				if (Engine.GamePadDevice != null)
					Engine.GamePadDevice.StopVibration ();
			}

			// A pause outside the Playing state freezes the game, but base.Update still runs so
			// registered game components keep updating. A pause during Playing falls through to
			// the logic below.
			if (Engine.IsPaused && Engine.StateOfGame != StateOfGame.Playing)
			{
				base.Update (gameTime);
					return;
			}

			if (this.IsActive)
			{
				if (levelManager.LevelManagerState == ValdaLor.LevelManagerState.Level && Engine.GameTime != null) 
				{
					// Adds one snow particle every fifth frame. snowpart is 0 on the first pass,
					// spawns and becomes 1, then counts 2, 3, 4 and 5, and at 5 it spawns again.
					// The rate therefore follows the frame rate rather than elapsed time.
					if (snowpart % 5 == 0) 
					{
						resultInstnce.snowParticles.AddParticle (RandomVarClass.GetRandomVector3 (minSnowPos, maxSnowPos), Vector3.Zero);
						snowpart = 0;
					}
					snowpart++;
				}

				// Holds the start screen for five seconds, then opens menu screen 10. In trial
				// mode it also adds an unlock entry to screen 0. Setting the state to None keeps
				// this from running twice.
				if (GamePlayState == GamePlayState.Start && Engine.GameTime != null) 
				{
					if (CheckTimeCounter (5.0f))
					{
						GamePlayState = GamePlayState.None;
						levelManager.MenuSystem.ActiveScreen = levelManager.MenuSystem.MenuScreens[10];
						if (Guide.IsTrialMode)
						{
							levelManager.MenuSystem.MenuScreens [0].AddMenuItem ("Unlock FullGame", levelManager.MenuSystem.MenuScreens [0], MenuState.UnlockFull);
						}
						levelManager.MenuSystem.ActiveScreen.WakeUp ();
					}
				}
						

				// While in the overview, GetBackToNormalCameraToview replaces all turn logic for
				// the frame.
				if (GamePlayState == GamePlayState.CompleteView)
				{
					GetBackToNormalCameraToview ();
				} 
				else
				{
					// The error state runs its own Engine.Update and returns, so the rest of
					// Update and base.Update are skipped. Escape, which exits the game, is the
					// only way out. The message is added to the screen again on every frame.
					if (GamePlayState == GamePlayState.XmlErrorState) 
					{
						levelManager.MenuScreenOff ();
						errorScreen.Visible = true;
						levelManager [0] [1].Visible = false;
						errorOnQuestionScreen.AddText ((errorMessage).ToString ());
						if (keyboardDevice.WasKeyReleased (Keys.Escape))
						{
							Exit ();
						}
						Engine.Update (gameTime);
						return;
					} 
					else 
					{
						errorScreen.Visible = false;
					}

					// Waits for R or A only after resultInstnce reports profiling done. It then
					// hides the result, restores the background saved when the result appeared,
					// and zeroes the block bounds before the next level is built. levelIndex
					// wraps: with 3 levels, index 2 becomes 3, fails the bound and goes back to 0.
					if (takeInputAfterResultScreen)
					{
						if ((keyboardDevice.WasKeyReleased (Keys.R) || (Engine.GamePadDevice != null && Engine.GamePadDevice.WasButtonReleased (Buttons.A))) && resultInstnce.ProfilingDone) 
						{
							ResultScreen.Visible = false;
							Background.Scale = new Vector3 (1.0f);
							Background.Position = oldResultBackgroundPos;
							currentLevel.LevelThresholdReached = true;
							dialogWindow = DialogWindow.WindowRotation;
							DrawingBlocks.minPosBlock = Vector3.Zero;
							DrawingBlocks.maxPosBlock = Vector3.Zero;

							levelIndex++;
							if (levelIndex < levels.Length) {
								currentLevel = levels [levelIndex];
							} else {
								levelIndex = 0;
								currentLevel = levels [levelIndex];
							}
							takeInputAfterResultScreen = false;
							executeOnce = true;
						}
					} 
					else
					{
						// GamePlayState is forced to None on each frame so turns stop. Until the
						// five-second counter fires, the banner and trophy animations play. After
						// that the result model loads, board and result components are hidden, and
						// the next frames wait for input in the branch above.
						if (levelDone) {

							GamePlayState = GamePlayState.None;
							if (CheckTimeCounter (5.0f)) 
							{
								oldResultBackgroundPos = Background.Position;
								ResultScreen.Visible = true;
								resultInstnce.LoadTheResultModel (Background, treeStem, treeStand, treeLeaves, currentLevel.Name);
								for (int i = 0; i < currentLevel [1].components.Count; i++) 
								{
									currentLevel [1].components [i].Visible = false;
								}
								for (int i = 0; i < ResultScreen.components.Count; i++) 
								{
									ResultScreen.components [i].Visible = false;
								}
								isFinalTrophyAnimStarts = false;
								isFinalSound = false; 
								takeInputAfterResultScreen = true;
								levelDone = false;
							} 
							else
							{	
								LevelEndEffect ();
								FinalTrophyAnimation (); 
							}
									

						} 
						else
						{
							// Turns are keyed by the exact strings "Hero" and "Computer"; any
							// other value runs neither player's code.
							if (currentPlayer == "Hero") 
							{
								DialogWindowActivation (hero);
							} 
							else if (currentPlayer == "Computer") 
							{
								DialogWindowActivation (computer);
							}

							// While the random-value effect spins, or wait is set, the particle
							// effect follows the current player. wait clears only when a
							// two-second CheckTimeCounter fires.
							if (playEffect.IsStartRotation || wait)
							{
								if (currentPlayer == "Hero") 
								{
									PlayEffects.ShowParticleEffect (randomValGenerationEffect,hero.Person.Position, randomValEffectTex, 1);
									playEffect.localPlayer = hero;
								} 
								else if (currentPlayer == "Computer") 
								{
									PlayEffects.ShowParticleEffect (randomValGenerationEffect,computer.Person.Position, randomValEffectTex, 1);
									playEffect.localPlayer = computer;
								} 
								playEffect.CoinRotationEffect (randomValParticlesObj, randomValue);
								if (wait) {
									if (CheckTimeCounter (2f)) {
										wait = false;
									}
								}
							} 
							else
							{
								// Starts the loader only when the level is initialised and no
								// loader exists. threadFlag stays true until Initialization
								// returns, which makes Update skip Engine.Update. The delegate
								// reads loadingContentThread, which is assigned before Start, and
								// nulls it at the end.
								level = levelManager[levelManager.CurrentLevelIndex];

								if (level.Initialized)
								{
									if (loadingContentThread == null)
									{
										threadFlag = true;
										loadingContentThread = new Thread(delegate()
											{
												// The thread also lets itself end with the game on exit,
												// so closing the game does not wait for loading to
												// finish, until the loading is done.
												loadingContentThread.SetProcessorAffinity (5);
												EventHandler<ExitingEventArgs> letThreadEnd = delegate(object o, ExitingEventArgs e)
												{
													if (loadingContentThread != null)
													{
														loadingContentThread.IsBackground = true;
													}
												};
												this.Exiting += letThreadEnd;
												Initialization(level);
												threadFlag = false;
												this.Exiting -= letThreadEnd;
												loadingContentThread = null;
											});

										threadMessage = "Loading the Game Assets....";
										totalSeconds = 0;
										loadingContentThread.Priority = ThreadPriority.Highest;
										loadingContentThread.Start();
									}
								}

								// With a second player, the computer's turn gets the same boon
								// check as the hero's. Without one, the computer only runs
								// BothPlayersCode.
								if (currentPlayer == "Hero" || (currentPlayer == "Computer" && secondPlayerExists))
								{
									if (currentPlayer == "Hero") 
									{
										// The boon check applies only when no Christmas trees
										// remain, the state matches this player and
										// leadToMainTrophy is set. Reaching the boon then plays
										// Victory1 and switches to AtPlayBoon, and BothPlayersCode
										// still runs afterwards.
										if (ChristmasTreeCount == 0 && GamePlayState == GamePlayState.HeroState)
										{
											if (leadToMainTrophy) 
											{
												if (hero.State == PlayerState.IsAtBoon)
												{
													gAudio.SoundName = "Victory1";
													gAudio.PlaySound ();
													GamePlayState = GamePlayState.AtPlayBoon;
												}
											}
										}
																				BothPlayersCode (hero, currentLevel);
									} 
									else if (currentPlayer == "Computer" && secondPlayerExists)
									{
										if (ChristmasTreeCount == 0 && GamePlayState == GamePlayState.ComputerState) 
										{
											if (leadToMainTrophy)
											{
												if (computer.State == PlayerState.IsAtBoon)
												{
													gAudio.SoundName = "Victory1";
													gAudio.PlaySound ();
													GamePlayState = GamePlayState.AtPlayBoon;
												}
											}
										}
										BothPlayersCode (computer,currentLevel);	
									}
								}
								else if (currentPlayer == "Computer" && !secondPlayerExists)
								{
									BothPlayersCode (computer, currentLevel);
								}

								// Score, help-key and particle updates run only in this
								// normal-turn branch, so they pause during spins, level end and
								// the result screen.
								ScoreUpdations ();
								keyboardHandling ();
								PlayParticles ();
							}
						}
					}
				}

				// S or Y toggles the overview on the visible board outside question and wheel
				// states. From normal view it needs both players on squares and the level not
				// done. It saves the camera and GamePlayState, then sets ZoomOut. When the camera
				// is at Stop, the same input sets ZoomIn.
				if ((keyboardDevice.WasKeyReleased (Keys.S) || Engine.GamePadDevice != null && Engine.GamePadDevice.WasButtonReleased (Buttons.Y)) && (currentLevel [1].Visible && this.GamePlayState != GamePlayState.QuestionStartState && this.GamePlayState != GamePlayState.QuestionState && this.GamePlayState != GamePlayState.WheelStartState && this.GamePlayState != GamePlayState.WheelState) && (cameraState == CameraState.Stop ||(cameraState == CameraState.None && hero.State == PlayerState.IsAtSquare && computer.State == PlayerState.IsAtSquare && !levelDone))) 
				{
					if (cameraState != CameraState.Stop && cameraState != CameraState.ZoomOut && cameraState != CameraState.ZoomIn)
					{
						previousCamePos = camera.Position;
						previousCamLookat = camera.LookAt;
						cameraState = CameraState.ZoomOut;
						cameraPreviousState = this.GamePlayState;
						this.GamePlayState = GamePlayState.CompleteView;
					} 
					else if (cameraState == CameraState.Stop)
					{
						cameraState = CameraState.ZoomIn;
					}
				}

				// Engine.Update is held back for as long as the loading thread runs.
				if (!threadFlag) 
				{
					Engine.Update (gameTime);
				}
			}
			base.Update(gameTime);
		}

		/// <summary>
		/// Both transitions are instant jumps rather than animations. ZoomOut moves to the overview
		/// computed from the block bounds and becomes Stop. ZoomIn restores the saved camera and
		/// the GamePlayState saved when the overview began. Because Stop is not ZoomIn, a ZoomOut
		/// handled here is not also undone in the same call.
		/// </summary>
		private void GetBackToNormalCameraToview ()
		{
			if (cameraState == CameraState.ZoomOut) 
			{
				camera.Position = CameraCenter;
				camera.LookAt = CameraCenterLookat;
				cameraState = CameraState.Stop;
			}
			if (cameraState == CameraState.ZoomIn)
			{
				camera.Position = previousCamePos;
				camera.LookAt = previousCamLookat;
				cameraState = CameraState.None;
				GamePlayState = cameraPreviousState;
			}
		}

		/// <summary>
		/// Slides two banners toward each other, bounces once and holds. Starting at 0 and 1280, as
		/// End resets them, Start takes 71 frames to reach x1 284 and x2 783. Bounce takes 15
		/// frames back to 239 and 873. Start again reaches 287 and 789, and levelEndCounter 1 sends
		/// it to End. End then waits about 450 frames, until levelEndOver reaches 4.5.
		/// </summary>
		void LevelEndEffect ()
		{
			switch (levelEndTitle) 
			{
			case LevelEndTitle.None:
				break;
			case LevelEndTitle.Start: 
				isLevelEndEffectDraw = true;
				if (levelEndXpos1 < 284) 
				{	
					levelEndXpos1 += 4;
					levelEndXpos2 -= 7;
				}
				else
				{
					if (levelEndCounter > 0) {
						levelEndTitle = LevelEndTitle.End;
					} else {
						levelEndCounter = 1;
						levelEndTitle = LevelEndTitle.Bounce;
					}
				}
				break;
			case LevelEndTitle.Bounce: 
				if (levelEndXpos1 > 240) 
				{
					levelEndXpos1 -= 3;
					levelEndXpos2 += 6;
				}
				else
				{
					levelEndTitle = LevelEndTitle.Start;
				}
				break;
			case LevelEndTitle.End:
				levelEndOver += 0.01f;
				levelEndCounter = 0;
				if (levelEndOver >= 4.5f) 
				{
					levelEndOver = 0;
					levelEndXpos1 = 0;
					levelEndXpos2 = 1280;
					isLevelEndEffectDraw = false;
				}
				break;
			}
			// Both rectangles are rebuilt from the current x positions on every call, including
			// the None state.
			levelEndRectangle1 = new Rectangle (levelEndXpos1, levelEndYpos1, LevelEndWidth1, levelEndHeight1);
			levelEndRectangle2 = new Rectangle (levelEndXpos2, levelEndYpos2,LevelEndWidth2, levelEndHeight2);
		}
			
		/// <summary>
		/// Emits glow and gift-box particles on every fourth call and rotates the elements on every
		/// call. The rotation loop indexes lstBaskets with the same i, so lstBaskets needs at least
		/// as many entries as lstNonSurprisingElements.
		/// </summary>
		void PlayParticles ()
		{
			particleCounter++;
			giftBoxparticleCounter++;
			tempOffset.Y = 1;
			if(particleCounter % 4 == 0)
			{
				particleCounter = 0;
				for (int i = 0; i < lstNonSurprisingElements.Count; i++) 
				{
					PlayEffects.ShowParticleEffect (singleStarGlowParticlesObj,lstNonSurprisingElements [i].Position, singleStarGlowParticlesTex, 2);
				}
				for (int i = 0; i < lstBaskets.Count; i++) 
				{
					PlayEffects.ShowParticleEffect (giftBoxParticles,lstBaskets [i].Position, giftBoxParticleTex,2);
				}

			}
			for (int i = 0; i < lstNonSurprisingElements.Count; i++) 
			{
				lstNonSurprisingElements [i].EulerRotation += new Vector3 (0, 0.01f, 0);
				lstBaskets [i].EulerRotation += new Vector3 (0, 0.005f, 0);
			}

			// Elements grow by 0.02 until any reaches scale 1, then shrink by 0.002 until any
			// reaches 0.9. That is about 5 frames up and 50 down. The two checks are not
			// else-linked, so a switch to BlinkIn starts shrinking in the same call.
			if (nonSurpiseElementBlink == NonSurpiseElementBlink.BlingkOut) 
			{
				for (int i = 0; i < lstNonSurprisingElements.Count; i++) 
				{
					if (lstNonSurprisingElements [i].Scale.X >= 1) 
					{
						nonSurpiseElementBlink = NonSurpiseElementBlink.BlinkIn;
					}
					else
					{
						lstNonSurprisingElements [i].Scale += new Vector3 (0.02f, 0.02f, 0.02f);
					}
				}
			}
			if (nonSurpiseElementBlink == NonSurpiseElementBlink.BlinkIn) 
			{
				for (int i = 0; i < lstNonSurprisingElements.Count; i++) 
				{
					if (lstNonSurprisingElements [i].Scale.X <= 0.9f) 
					{
						nonSurpiseElementBlink = NonSurpiseElementBlink.BlingkOut;
					}
					else
					{
						lstNonSurprisingElements [i].Scale -= new Vector3 (0.002f, 0.002f, 0.002f);
					}	
				}
			}

		}

		/// <summary>
		/// H toggles the help window only while the board is shown and neither the question nor the
		/// result screen is up.
		/// </summary>
		void keyboardHandling ()
		{
			if (keyboardDevice.WasKeyPressed (Keys.H)) 
			{
				if (currentLevel [1].Visible && QuestionScreen.Visible == false && ResultScreen.Visible == false) 
				{
					gAudio.SoundName = "RightAns";	
					gAudio.PlaySound ();
					localHelpWindow.DisplayHelpWindow = !localHelpWindow.DisplayHelpWindow;
				}
			}
		}
		/// <summary>
		/// This function used for time delays.
		/// </summary>
		/// <returns><c>true</c>, if counter was checked, <c>false</c> otherwise.</returns>
		/// <param name="timeRequired">Time required.</param>
		public bool CheckTimeCounter (float timeRequired)
		{
			// One start time is shared by every caller. The first call arms it, and the call that
			// sees the interval pass disarms it and returns true. For example, armed at 10.0 s
			// with 5.0 required, it returns false until TotalGameTime reaches 15.0 s. An
			// unfinished wait keeps its start time, so the next caller counts from that earlier
			// arm.
			if (!timeFlagStart) 
			{
				startTime = (float)Engine.GameTime.TotalGameTime.TotalSeconds;
				endTime = startTime;
				timeFlagStart = true;
			}
			endTime = (float)Engine.GameTime.TotalGameTime.TotalSeconds;
			if (endTime - startTime >= timeRequired)
			{
				timeFlagStart = false;
				return true;
			} 
			else
				return false;
		}

		/// <summary>
		/// Moves the hero +0.1 on X and -0.1 on Z and the computer the opposite way, refreshes both
		/// through UpdatePlayer, and clears playersApart.
		/// </summary>
		private void ResetPlayerPositions()
		{
			hero.Person.Position += new Vector3 (0.1f, 0, -0.1f);
			computer.Person.Position += new Vector3 (-0.1f, 0, 0.1f);
			hero.UpdatePlayer ();
			computer.UpdatePlayer ();
			playersApart = false;
		}

		/// <summary>
		/// Moves the hero 0.2 left and the computer 0.2 right on X, so two players on the same spot
		/// end up 0.4 apart. It refreshes both and sets playersApart.
		/// </summary>
		private void SetPlayerPositions()
		{
			hero.Person.Position += new Vector3 (-0.2f, 0, 0);
			computer.Person.Position += new Vector3 (0.2f, 0, -0);
			hero.UpdatePlayer ();
			computer.UpdatePlayer ();
			playersApart = true;
		}

	}
}
