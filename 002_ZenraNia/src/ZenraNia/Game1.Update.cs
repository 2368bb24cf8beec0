/*
 * Runs the game's per-frame loop. Update first applies the option choice, adjusts the trial-mode
 * menu, picks the active gamepad and handles pausing. It then either skips play (while paused, on
 * an XML error or in the zoomed-out overview) or advances the current phase: the startup delay,
 * coin rotation and player turns, the end-of-level effects, and the result screen. Most timed
 * phases share CheckTimeCounter's single stopwatch (timeFlagStart, startTime, endTime), so only
 * one timed wait can be in progress at a time. Level assets load on a separate thread, and
 * Engine.Update is held back while threadFlag is set. Smaller helpers animate the level-end title,
 * element blinking and rotation, the help toggle, the camera overview and nudging the players
 * apart.
 */
using System;
using System.Xml;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using ValdaLor;

namespace ZenraNia
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Pauses while the chosen gamepad is disconnected, and resumes only a pause that this
        /// method started. pausedForConnectionLost marks that case, so a pause the player chose is
        /// not ended just because the pad is present. While Engine.GamePadDevice is still null, the
        /// disconnect branch never fires.
        /// </summary>
        private void CheckControllerConnected()
        {
            if (Engine.GamePadDevice != null && Engine.GamePadDevice.IsConnected == false)
            {
                BeginPause(false);
                pausedForConnectionLost = true;
            }
            else
            {
                if (Engine.IsPaused && pausedForConnectionLost)
                {
                    EndPause();
                    pausedForConnectionLost = false;
                }
            }
        }
        /// <summary>
        /// Check whether the supplied gamePadState is active - i.e. buttons pressed
        /// </summary>
        bool IsControllerActive(GamePadState gamePadState)
        {
            // Counts as activity any pressed face, shoulder, stick, Start or Back button, any
            // pressed DPad direction, a thumbstick away from the exact zero vector, or a trigger
            // above zero. A disconnected pad is never reported active, whatever its other fields
            // hold.
            if (gamePadState.IsConnected &&
                (gamePadState.Buttons.A == ButtonState.Pressed ||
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
                gamePadState.Buttons.RightStick == ButtonState.Pressed ||
                gamePadState.Buttons.LeftStick == ButtonState.Pressed))
                return true;
            return false;
        }
        /// <summary>
        /// Order matters: options and menu fixes run first, then gamepad selection and pause
        /// handling, so a pause stops play before any play state below is touched. Paused non-menu
        /// frames and the XML error state return early; every other path ends in base.Update.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            //Check if the Xml option files are found, if not then exit the game.
            CheckOptions();

            //Ensure we don't have too many menu items for trial mode
            if (!Guide.IsTrialMode && levelManager.MenuSystem.MenuScreens[0].itemList.Count > 3)
            {
                //User has upgraded to full game remove trial mode menu items
                levelManager.MenuSystem.MenuScreens[0].itemList.RemoveAt(3);
                // Resetting the selection to 0 keeps selectedItem from pointing past the shortened
                // list, for example at index 3 just after that item is removed. The check needs
                // more than three items, so the removal happens once after the upgrade.
                levelManager.MenuSystem.MenuScreens[0].selectedItem = 0;
                // Load Game is added only while screen 1 still holds a single item, so it is not
                // added a second time.
                if (levelManager.MenuSystem.MenuScreens[1].itemList.Count == 1)
                {
                    levelManager.MenuSystem.MenuScreens[1].AddMenuItem("Load Game", null, MenuState.Load, StateOfGame.Game);
                }
            }

            // Exit is requested, but nothing returns here, so the rest of this frame still runs.
            if (Engine.TriggerState == TriggerStates.Exit)
            {
                this.Exit();
            }

            if (!Engine.LockGamePaddevice)
            {
                // Polls all four player indexes each frame. Later indexes are checked after
                // earlier ones, so when several pads show input in the same frame the highest
                // index wins; input on indexes 0 and 2 selects gamePadDevice3. Guitar-type
                // controllers are skipped and never become the active device, and the whole scan
                // is skipped while Engine.LockGamePaddevice is set.
                for (int i = 0; i < 4; i++)
                {
                    gamePadState = GamePad.GetState((PlayerIndex)i);

                    if (IsControllerActive(gamePadState) && GamePad.GetCapabilities((PlayerIndex)i).GamePadType != GamePadType.Guitar &&
                        GamePad.GetCapabilities((PlayerIndex)i).GamePadType != GamePadType.AlternateGuitar)
                    {
                        // Maps index i to the matching device field; Engine.GamePadDevice is what
                        // the vibration stop, button checks and connection check in this file
                        // read.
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

            #region Interrupt Control Signal Handling.

            CheckPauseConditions();

            // Vibration is stopped on every paused frame, so rumble started during play does not
            // keep running behind the pause.
            if (Engine.IsPaused)
            {
                if (Engine.GamePadDevice != null)
                    Engine.GamePadDevice.StopVibration();
            }

            #endregion

            #region Update in Pause Mode.

            // While paused outside the menu, only base.Update runs and all play below is frozen;
            // in the menu state the frame continues into the code below.
            if (Engine.IsPaused && Engine.StateOfGame != StateOfGame.Menu)
            {
                base.Update(gameTime);
                return;
            }
            #endregion
            #region Functions called only when game is in Resume Mode.

            //Check if back to menu/load game/new game is chosen and BackToMenu is true.
            if (LevelManager.IsBacktoMenuCalled)
            {
                // Clears what a running session left behind: overlays, dialog, play state, the
                // shared timer, camera, wheel and question state, particle systems, result flags
                // and avatar animations. IsBacktoMenuCalled is cleared here, so the reset runs
                // once per request.
                if (QuestionScreen.Visible)
                {
                    QuestionScreen.Visible = false;
                }
                if (WheelScreen.Visible)
                {
                    WheelScreen.Visible = false;
                }
                LevelManager.IsBacktoMenuCalled = false;
                hero.PlayerAvatar.Name = string.Empty;
                dialogString = string.Empty;
                dialogWindow = DialogWindow.None;
                this.GamePlayState = GamePlayState.None;
                // Clearing timeFlagStart makes the next CheckTimeCounter call start a fresh
                // interval instead of continuing a wait begun before the return to the menu.
                timeFlagStart = false;
                startTime = 0f;
                endTime = 0f;

                // Level loading below starts only when the level reports Initialized, so setting
                // it false stops a new loading thread for this level until it is initialized
                // again.
                currentLevel.Initialized = false;
                camera.Position = oldCameraPos;
                camera.LookAt = oldCameraLookAt;
                wheelInstance.ShowWheel = false;
                questionInstnce.showQuestion = false;
                cameraState = CameraState.None;
                wheelInstance.state = WheelState.None;
                randomValGenerationEffect.Reset();
                nonSurpriseParticlesObj.Reset();
                surpriseParticlesObj.Reset();
                boonParticlesObj.Reset();
                randomValParticlesObj.Reset();
                resultInstnce.newSetFlag = false;
                resultInstnce.loadSetFlag = false;
                wheelInstance.RemoveWheel();
                questionInstnce.RemoveQuestionDisplay();
                isScoreImg = false;
                moveBackWards.Visible = moveFront.Visible = moveLeft.Visible = moveRight.Visible = moveUp.Visible = moveDown.Visible = false;
                hero.PlayerAvatar.CurrentAnimationType = AnimationType.Reset;
                computer.PlayerAvatar.CurrentAnimationType = AnimationType.Reset;
            }
            // While the level manager is in Donefor, resultInstnce.newSetFlag and loadSetFlag are
            // cleared on every frame.
            if (levelManager.levelManagerState == LevelManagerState.Donefor)
            {
                resultInstnce.newSetFlag = false;
                resultInstnce.loadSetFlag = false;
            }
            //Check whether game is in focus.
            if (base.IsActive)
            {
                #region Media Player-Background Music-played in loop,reseted if stopped.

                // gameHasControl holds the previous frame's MediaPlayer.GameHasControl. Background
                // music therefore restarts only on the frame that control passes back to the game,
                // for example after the player's own music stops, and not on every frame.
                if (!gameHasControl && MediaPlayer.GameHasControl)
                {
                    MediaPlayer.Play(Engine.GameSound.mBackgroundMusic);
                    gameHasControl = true;
                }
                gameHasControl = MediaPlayer.GameHasControl;

                #endregion

                #region Pause MeduaPlayer When Game not In focus.
                
                // pauseCalled latches the Pause state, so the question and wheel screens are
                // hidden once. On Resume the same latch restores whichever screen matches
                // gamePlayState; a pause during WheelState brings back only WheelScreen.
                if(Engine.StateOfGame == StateOfGame.Pause)
                {
                    if (pauseCalled == false)
                    {
                        pauseCalled = true;
                        QuestionScreen.Visible = false;
                        WheelScreen.Visible = false;
                    }
                }

                if (Engine.StateOfGame == StateOfGame.Resume)
                {
                    if (pauseCalled == true)
                    {
                        pauseCalled = false;
                        if (gamePlayState == GamePlayState.QuestionStartState ||
                            gamePlayState == GamePlayState.QuestionState)
                        {
                            QuestionScreen.Visible = true;
                        }
                        if (gamePlayState == GamePlayState.WheelStartState ||
                            gamePlayState == GamePlayState.WheelState)
                        {
                            WheelScreen.Visible = true;
                        }
                    }
                    
                }

                // Music paused by the loss of focus (see the MediaPlayer.Pause at the end) resumes
                // here once the game is active again, unless the game is in its Pause state.
                if (MediaPlayer.State == MediaState.Paused && Engine.StateOfGame != StateOfGame.Pause)
                {
                    MediaPlayer.Resume();
                }

                #endregion
                //Start Snow effect.
                if (levelManager.LevelManagerState == LevelManagerState.MenuScreen && Engine.GameTime != null && Engine.StateOfGame != StateOfGame.Pause)
                {
                    // snowpart counts frames. A flake is added when the count is a multiple of 5,
                    // then the count resets to 0 and increments to 1. After the first flake, one
                    // is added every fifth update: 0 adds, 1 to 4 skip, 5 adds.
                    if (snowpart % 5 == 0)
                    {
                        resultInstnce.snowParticles.AddParticle(RandomVarClass.GetRandomVector3(minSnowPos, maxSnowPos), Vector3.Zero);
                        snowpart = 0;
                    }
                    snowpart++;
                }
                //Start Game Play.
                if (this.GamePlayState == GamePlayState.Start)
                {
                    // Startup delay: once Engine.GameTime is set, this phase lasts 5 seconds of
                    // game time before the MenuStart screen becomes active. In trial mode the
                    // unlock entry goes to screen 0, pushing it past three items so an upgrade is
                    // detected at the top of Update; the full game adds Load Game to screen 1
                    // instead.
                    if (Engine.GameTime != default(GameTime))
                        if (CheckTimeCounter(5f))
                        {
                            this.GamePlayState = GamePlayState.None;
                            levelManager.MenuSystem.ActiveScreen = levelManager.MenuSystem.MenuScreens[(Int32)MenuState.MenuStart];

                            if (Guide.IsTrialMode)
                            {
                                levelManager.MenuSystem.MenuScreens[0].AddMenuItem("Unlock FullGame", (levelManager.MenuSystem.MenuScreens[0]), MenuState.BuyScreen);
                            }
                            else
                            {
                                levelManager.MenuSystem.MenuScreens[1].AddMenuItem("Load Game", null, MenuState.Load, StateOfGame.Game);
                            }
                            levelManager.MenuSystem.ActiveScreen.WakeUp();


                        }
                }


                // CompleteView is the zoomed-out overview entered with S or Y below. While it
                // holds, all play logic is skipped and only the camera step runs.
                if (this.GamePlayState != GamePlayState.CompleteView)
                {
                    // On an XML error, the menu is switched off and the error screen is shown with
                    // errorMessage on every frame, and an Escape release exits. Engine.Update is
                    // called directly and the rest of this method is skipped.
                    if (this.GamePlayState == GamePlayState.XmlErrorState)
                    {
                        levelManager.MenuScreenOff();
                        errorScreen.Visible = true;
                        levelManager[0][1].Visible = false;
                        
                        errorOnQuestionScreen.AddText(errorMessage.ToString());
                        if (keyboardDevice.WasKeyReleased(Keys.Escape))
                        {
                            this.Exit();
                        }
                        Engine.Update(gameTime);
                        return;
                    }
                    else
                    {
                        errorScreen.Visible = false;
                        if (takeInputAfterResultScreen)
                        {
                            // Once resultInstnce.ProfilingDone is true, R or A dismisses the
                            // results. The background's scale and its position saved when the
                            // results appeared are restored, the level is marked as past its
                            // threshold, the drawing-block bounds are zeroed and executeOnce is
                            // set.
                            if ((keyboardDevice.WasKeyReleased(Keys.R) || (Engine.GamePadDevice != null && Engine.GamePadDevice.WasButtonReleased(Buttons.A))) && resultInstnce.ProfilingDone)
                            {
                                ResultScreen.Visible = false;
                                Background.Scale = new Vector3(1.0f);
                                Background.Position = oldResultBackgroundPos;
                                currentLevel.LevelThresholdReached = true;
                                dialogWindow = DialogWindow.WindowRotation;
                                DrawingBlocks.minPosBlock = DrawingBlocks.maxPosBlock = Vector3.Zero;
                                takeInputAfterResultScreen = false;
                                executeOnce = true;
                            }
                        }
                        else
                        {
                            if (levelDone)
                            {
                                // GamePlayState is forced to None on every waiting frame, so no
                                // turn state can resume while the level-end title and trophy
                                // animation play during the 3-second wait.
                                this.GamePlayState = GamePlayState.None;
                                //Wait for 3 seconds then show result.
                                if (CheckTimeCounter(3f))
                                {
                                    // The background position is saved before Background is passed
                                    // to LoadTheResultModel; the R/A branch above restores it.
                                    // After this the components of currentLevel[1] and of
                                    // ResultScreen are hidden, and input is taken on later frames
                                    // through takeInputAfterResultScreen.
                                    oldResultBackgroundPos = Background.Position;
                                    ResultScreen.Visible = true;
                                    resultInstnce.LoadTheResultModel(Background, treeStem, treeStand, treeLeaves, currentLevel.Name);
                                    for (int index = 0; index < currentLevel[1].components.Count; index = index + 1)
                                    {
                                        currentLevel[1].components[index].Visible = false;
                                    }
                                    for (int index = 0; index < ResultScreen.components.Count; index = index + 1)
                                    {
                                        ResultScreen.components[index].Visible = false;
                                    }
                                    isFinalTrophyAnimStarts = false;
                                    isFinalSound = false;
                                    takeInputAfterResultScreen = true;
                                    levelDone = false;
                                }
                                else
                                {
                                    //Level Ending Effects.
                                    LevelEndEffect();
                                    //Final trophy Animation.
                                    FinalTrophyAnimation();
                                }
                            }
                            else
                            {
                                //Wait until coin rotation is over.
                                if (this.playEffect.IsStartRotation || wait)
                                {
                                    // While the coin rotation runs or wait is set, turn logic is
                                    // skipped, but keyboardHandling and ScoreUpdations below still
                                    // run. wait stays set for 2 seconds measured by the shared
                                    // CheckTimeCounter, so no other timed wait may run at the same
                                    // time.
                                    if (currentPlayer == "Hero")
                                    {
                                        PlayEffects.ShowParticleEffect(randomValGenerationEffect, hero.Person.Position, randomValEffectTex, 1);
                                        this.playEffect.localPlayer = hero;
                                    }
                                    else if (currentPlayer == "Computer")
                                    {
                                        PlayEffects.ShowParticleEffect(randomValGenerationEffect, computer.Person.Position, randomValEffectTex, 1);
                                        this.playEffect.localPlayer = computer;
                                    }

                                    // localPlayer is set just before CoinRotationEffect, so the
                                    // effect acts for whichever player owns the turn. If
                                    // currentPlayer matches neither string, localPlayer keeps its
                                    // previous value.
                                    this.playEffect.CoinRotationEffect(randomValParticlesObj, randomValue);
                                    if (wait)
                                    {
                                        if (CheckTimeCounter(2.0f))
                                        {
                                            wait = false;
                                        }
                                    }
                                }
                                else
                                {
                                    // The level at the manager's current index is read each frame;
                                    // when it reports Initialized and no loading thread exists,
                                    // one is started.
                                    level = levelManager[levelManager.CurrentLevelIndex];
                                    if (level.Initialized == true)
                                    {
                                        if (loadingContentThread == null)
                                        {
                                            // threadFlag holds off Engine.Update at the end of
                                            // Update until Initialization(level) returns. The
                                            // thread then clears loadingContentThread, so a new
                                            // thread can start on a later frame if
                                            // level.Initialized is still true. The delegate reads
                                            // the field level when it runs, not when it is
                                            // created.
                                            threadFlag = true;
                                            //Using new thread when reading an xml file.
                                            this.loadingContentThread = new Thread((ThreadStart)delegate()
                                            {
                                                //Set the current thread affinity to processor 5.
                                                loadingContentThread.SetProcessorAffinity(new int[] { 5 });
                                           
                                                //Subscribing to game exiting and letting the thread end with the game,
                                                //until the loading is done.
                                                EventHandler<ExitingEventArgs> letThreadEnd = delegate(object s, ExitingEventArgs e)
                                                {
                                                    // The Exiting handler marks the loader as a
                                                    // background thread, so a load in progress does not
                                                    // keep the process alive when the game exits. The
                                                    // handler is removed once Initialization returns.
                                                    if(loadingContentThread != null)
                                                    {
                                                        loadingContentThread.IsBackground = true;
                                                    }
                                                };
                                                this.Exiting += letThreadEnd;

                                                //Initialiation code.
                                                Initialization(level);
                                                // Clearing threadFlag lets the main thread resume
                                                // Engine.Update on its next check at the end of
                                                // Update.
                                                threadFlag = false;
                                                this.Exiting -= letThreadEnd;
                                                loadingContentThread = null;
                                            });
                                            threadMessage = "Loading the Game Assets....";
                                            totalSeconds = 0f;
                                            loadingContentThread.Priority = ThreadPriority.Highest;
                                            loadingContentThread.Start();
                                        }
                                    }
                                    // currentPlayer is compared against the strings "Hero" and
                                    // "Computer". On a player's own turn state, with
                                    // ChristmasTreeCount at 0 and leadToMainTrophy set, reaching
                                    // the boon plays Victory1 and moves to AtPlayBoon before
                                    // BothPlayersCode runs. Without a second player, the
                                    // computer's turn skips this boon check and goes straight to
                                    // BothPlayersCode.
                                    if (currentPlayer == "Hero" || (currentPlayer == "Computer" && secondPlayerExists))
                                    {
                                        if (currentPlayer == "Hero")
                                        {
                                            if (ChristmasTreeCount == 0 && this.GamePlayState == GamePlayState.HeroState)
                                            {
                                                if (leadToMainTrophy)
                                                {
                                                    if (hero.State == PlayerState.IsAtBoon)
                                                    {
                                                        gAudio.SoundName = "Victory1";
                                                        gAudio.PlaySound();
                                                        this.GamePlayState = GamePlayState.AtPlayBoon;
                                                    }
                                                }
                                            }
                                            BothPlayersCode(hero, currentLevel);
                                            
                                        }

                                        else if (currentPlayer == "Computer" && secondPlayerExists)
                                        {
                                            if (ChristmasTreeCount == 0 && this.GamePlayState == GamePlayState.ComputerState)
                                            {
                                                if (leadToMainTrophy)
                                                {
                                                    if (computer.State == PlayerState.IsAtBoon)
                                                    {
                                                        gAudio.SoundName = "Victory1";
                                                        gAudio.PlaySound();
                                                        this.GamePlayState = GamePlayState.AtPlayBoon;
                                                    }
                                                }
                                            }
                                            BothPlayersCode(computer, currentLevel);
                                            
                                        }
                                    }
                                    else if (currentPlayer == "Computer" && !secondPlayerExists)
                                    {
                                        BothPlayersCode(computer, currentLevel);
                                    }
                                    //Code for dialog window in Game Level 1.
                                    if (currentLevel[1].Visible)
                                    {
                                        // Dialog windows and PlayParticles run only while
                                        // currentLevel[1] is visible.
                                        if (currentPlayer == "Hero")
                                        {
                                            DialogWindowActivation(hero);
                                        }
                                        else if (currentPlayer == "Computer")
                                        {
                                            DialogWindowActivation(computer);
                                        }
                                        //Code for Particles activation in Level 1
                                        PlayParticles();
                                    }
                                }
                                // These run whether or not the coin rotation is in progress, but
                                // not while levelDone is set or the result screen is waiting for
                                // input.
                                keyboardHandling();
                                ScoreUpdations();
                            }
                        }
                    }
                }
                else
                {
                    GetBackToNormalCameraToview();
                }
                // S or Y toggles the overview. From CameraState.None, with both players Static,
                // the level not done and no question, wheel or result screen open, the camera and
                // GamePlayState are saved and ZoomOut with CompleteView is set.
                // GetBackToNormalCameraToview moves the camera to the centre on the next frame and
                // sets Stop; pressing again in Stop sets ZoomIn, which restores what was saved.
                if (keyboardDevice.WasKeyReleased(Keys.S) || (Engine.GamePadDevice != null && Engine.GamePadDevice.WasButtonReleased(Buttons.Y)))
                    if (currentLevel[1].Visible && this.GamePlayState != GamePlayState.QuestionStartState && this.GamePlayState != GamePlayState.QuestionState
                        && this.GamePlayState != GamePlayState.WheelStartState && this.GamePlayState != GamePlayState.WheelState && !ResultScreen.Visible
                        && ((cameraState == CameraState.Stop || ((cameraState == CameraState.None && hero.State == PlayerState.Static && computer.State == PlayerState.Static) && !levelDone))))
                    {
                        // ZoomOut and ZoomIn last only until the next frame's camera step, and
                        // presses during them do not start a new zoom.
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
                // Engine.Update is skipped while the loading thread runs; base.Update still runs
                // below.
                if (!threadFlag)
                {
                    Engine.Update(gameTime);
                }
            }
            else
            {
                // Losing focus pauses the media player on every such frame; the resume check above
                // restarts it once the game is active again.
                MediaPlayer.Pause();
            }
            #endregion
            base.Update(gameTime);
        }

        #region Check Whether Computer Speed Is Selected As menu option.
        /// <summary>
        /// Acts only on the menu screen while the active screen is the options screen's
        /// PreviousScreen, and only on a frame with the Buy trigger or an Escape release. It reads
        /// the combo in options item 4, treating the exact text "&lt; On &gt;" as on and any other
        /// text as off.
        /// </summary>
        private void CheckOptions()
        {
            if (levelManager.levelManagerState == LevelManagerState.MenuScreen)
            {
                if (levelManager.MenuSystem.ActiveScreen == levelManager.MenuSystem.MenuScreens[(Int32)MenuState.Options].PreviousScreen)
                {
                    //Enter is pressed in the options menu for the computer speed.
                    if (Engine.TriggerState == TriggerStates.Buy || keyboardDevice.WasKeyReleased(Keys.Escape))
                    {
                        string selectedOption = levelManager.MenuSystem.MenuScreens[(Int32)MenuState.Options].itemList[4].ComboItem.SelectedComboItem.itemText;
                        if (selectedOption == "< On >")
                        {
                            isCompSpeedThrEngine = true;
                            // The computer player may not exist yet, so the choice is also kept in
                            // isCompSpeedThrEngine for later use. Off is passed on the same way.
                            if (computer != default(Player))
                            {
                                computer.IsComputerSpeedSelected = isCompSpeedThrEngine;
                            }
                        }
                        else
                        {
                            isCompSpeedThrEngine = false;
                            if (computer != default(Player))
                            {
                                computer.IsComputerSpeedSelected = isCompSpeedThrEngine;
                            }
                        }
                    }
                }
            }

        }
        #endregion

        #region Bring the Camera back to normal view.
        /// <summary>
        /// Completes a camera step in one call. ZoomOut jumps to CameraCenter and sets Stop; ZoomIn
        /// restores the saved camera and the GamePlayState from before the overview and sets None,
        /// which ends CompleteView so normal play resumes next frame. ZoomOut leaves Stop, so both
        /// branches never run in the same call.
        /// </summary>
        private void GetBackToNormalCameraToview()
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
                this.GamePlayState = cameraPreviousState;
            }
        }
        #endregion

        #region Level End Effects.
        /// <summary>
        /// Slides two title rectangles toward each other. Start moves xpos1 right by 4 and xpos2
        /// left by 7 per call until xpos1 reaches 284; the first arrival goes to Bounce, which
        /// moves them back by 3 and 6 until xpos1 is at most 240, then returns to Start. The second
        /// arrival goes to End because levelEndCounter is now 1. From 0, the first slide takes 71
        /// calls (71 × 4 = 284).
        /// </summary>
        private void LevelEndEffect()
        {
            switch (levelEndTitle)
            {
                case LevelEndTitle.None:
                    //0ff.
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
                        if (levelEndCounter <= 0)
                        {
                            levelEndCounter = 1;
                            levelEndTitle = LevelEndTitle.Bounce;
                        }
                        else
                        {
                            levelEndTitle = LevelEndTitle.End;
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
                    // End adds 0.010 per call, so about 450 calls pass before levelEndOver reaches
                    // 4.5. The positions then reset to 0 and 1280 and drawing is switched off;
                    // levelEndCounter is zeroed so the next Start bounces again.
                    levelEndOver = levelEndOver + 0.010f;
                    levelEndCounter = 0;
                    if (levelEndOver >= 4.5f)
                    {
                        levelEndOver = 0f;
                        levelEndXpos1 = 0;
                        levelEndXpos2 = 1280;
                        isLevelEndEffectDraw = false;
                    }
                    break;
            }

            // Both rectangles are rebuilt on every call, including in None, from the current
            // positions and fixed sizes.
            levelEndRectangle1 = new Rectangle(levelEndXpos1, levelEndYpos1, LevelEndWidth1, levelEndHeight1);
            levelEndRectangle2 = new Rectangle(levelEndXpos2, levelEndYpos2, LevelEndWidth2, levelEndHeight2);

        }
        #endregion

        #region Play Particles.
        /// <summary>
        /// particleCounter emits glow and gift-box particles every fourth call, resetting to 0 when
        /// divisible by 4. The blink moves all elements' scale together: BlingkOut grows each by
        /// 0.02 until one reaches 1.0, and BlinkIn shrinks each by 0.002 until one is at most 0.9.
        /// </summary>
        void PlayParticles()
        {
            particleCounter++;
            giftBoxparticleCounter++;
            tempOffset.Y = 1f;

            if (particleCounter % 4 == 0)
            {
                particleCounter = 0;
                for (int index = 0; index < nonSurprisingElementBlocks.Count; index = index + 1)
                {
                    PlayEffects.ShowParticleEffect(singleStarGlowParticlesObj, lstNonSurprisingElements[index].Position, singleStarGlowParticlesTex, 2);
                }
                for (int index = 0; index < basketBlocks.Count; index = index + 1)
                {
                    PlayEffects.ShowParticleEffect(giftBoxParticles, lstBaskets[index].Position, giftBoxParticleTex, 2);
                }
            }

            //Rotation of Basket Element.
            for (int index = 0; index < lstNonSurprisingElements.Count; index = index + 1)
            {
                // Each element turns 0.010 about Y per call and the basket at the same index turns
                // half as fast.
                lstNonSurprisingElements[index].EulerRotation = lstNonSurprisingElements[index].EulerRotation + new Vector3(0f, 0.010f, 0f);
                lstBaskets[index].EulerRotation = lstBaskets[index].EulerRotation + new Vector3(0f, 0.005f, 0f);
            }

            // The two blink checks are separate ifs, so the call that switches BlingkOut to
            // BlinkIn also runs the shrink step; a scale that just reached 1.0 drops to 0.998 in
            // the same call. Elements after the one that switched still take that call's grow step
            // when below 1.0.
            if (nonSurpiseElementBlink == NonSurpiseElementBlink.BlingkOut)
            {
                for (int index = 0; index < lstNonSurprisingElements.Count; index = index + 1)
                {
                    if (lstNonSurprisingElements[index].Scale.X >= 1.0f)
                    {
                        nonSurpiseElementBlink = NonSurpiseElementBlink.BlinkIn;

                    }
                    else
                    {
                        lstNonSurprisingElements[index].Scale = lstNonSurprisingElements[index].Scale + new Vector3(0.02f, 0.02f, 0.02f);
                    }
                }
            }

            if (nonSurpiseElementBlink == NonSurpiseElementBlink.BlinkIn)
            {
                for (int index = 0; index < lstNonSurprisingElements.Count; index = index + 1)
                {
                    if (lstNonSurprisingElements[index].Scale.X <= 0.9f)
                    {
                        nonSurpiseElementBlink = NonSurpiseElementBlink.BlingkOut;

                    }
                    else
                    {
                        lstNonSurprisingElements[index].Scale = lstNonSurprisingElements[index].Scale - new Vector3(0.002f, 0.002f, 0.002f);
                    }
                }
            }
        }
        #endregion

        #region Handle Keyboard for Displaying Help Screen.
        /// <summary>
        /// H toggles the help window on key press (WasKeyPressed, not release). It works only while
        /// currentLevel[1] is visible and neither the question nor the result screen is up, and
        /// plays the RightAns sound when it toggles.
        /// </summary>
        void keyboardHandling()
        {
            if (currentLevel[1].Visible)
            {
                if (keyboardDevice.WasKeyPressed(Keys.H))
                {
                    if (currentLevel[1].Visible && !QuestionScreen.Visible && !ResultScreen.Visible)
                    {
                        gAudio.SoundName = "RightAns";
                        gAudio.PlaySound();
                        localHelpWindow.DisplayHelpWindow = !localHelpWindow.DisplayHelpWindow;
                    }
                }
            }
        }
        #endregion

        #region Time counter.
        /// <summary>
        /// One stopwatch shared by every timed wait in this file. The first call latches startTime
        /// from Engine.GameTime; later calls compare against it, and the call that sees
        /// timeRequired elapsed returns true and clears timeFlagStart so the next call starts a new
        /// interval. First called at 10.0 s with 3f, it returns false until a call at 13.0 s or
        /// later. Engine.GameTime must be set before the first call.
        /// </summary>
        public bool CheckTimeCounter(float timeRequired)
        {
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

            return false;
        }
        #endregion

        #region Reset Player Positions after wheel activates.
        /// <summary>
        /// Moves hero and computer 0.1 back along X in the directions opposite to
        /// SetPlayerPositions, so Set followed by Reset returns both to their starting X.
        /// playersApart records that the players are together again.
        /// </summary>
        void ResetPlayerPositions()
        {
            hero.Person.Position = hero.Person.Position + new Vector3(0.1f, 0f, -0f);
            computer.Person.Position = computer.Person.Position + new Vector3(-0.1f, 0f, 0f);
            hero.UpdatePlayer();
            computer.UpdatePlayer();
            playersApart = false;
        }
        #endregion
        #region Set Player Positions After wheel activates.
        /// <summary>
        /// Moves hero 0.1 toward negative X and computer 0.1 toward positive X, then calls
        /// UpdatePlayer on each. playersApart records the offset so it can be undone once by
        /// ResetPlayerPositions.
        /// </summary>
        void SetPlayerPositions()
        {
            hero.Person.Position = hero.Person.Position + new Vector3(-0.1f, 0f, 0f);
            computer.Person.Position = computer.Person.Position + new Vector3(0.1f, 0f, -0f);
            hero.UpdatePlayer();
            computer.UpdatePlayer();
            playersApart = true;
        }
        #endregion

        
    }
}
