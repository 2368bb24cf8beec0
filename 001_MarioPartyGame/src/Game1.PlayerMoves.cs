/*
 * Runs a player's turn on the board: a banner announcing whose turn it is, a camera glide that
 * hands the turn to the other side, the direction choice at junctions, the step roll, balloon
 * flights that move a piece to randomBlock, particle effects at the piece, and per-level setup.
 * The methods share state held elsewhere in Game1: the currentPlayer string ("Hero" or
 * "Computer"), GamePlayState, the six arrow objects, the balloon counters and the takeOff flag,
 * and the camera. Order matters in several places. DisplayDirections must make arrows visible
 * before TakeInputAtJunction accepts a gamepad direction. A balloon flight alternates TakeOff… and
 * Land… calls through takeOff, and the camera hand-off flips currentPlayer each time its condition
 * holds.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using ValdaLor;
using XnaVector3 = Microsoft.Xna.Framework.Vector3;
using XnaQuaternion = Microsoft.Xna.Framework.Quaternion;
using System.Linq;

namespace MarioPartyGame {
    public partial class Game1 : Game {
        /// <summary>
        /// Steps the turn banner through a small state machine, one step per call. It grows
        /// dialogHeight, holds the text for a while, then shrinks dialogHeight. The text is "Your
        /// Turn" for hero and "&lt;avatar name&gt; Turn" for anyone else, and it is set again in
        /// each phase.
        /// </summary>
        private void DialogWindowActivation(Player cPlayer) {
            switch (dialogWindow) {
                case DialogWindow.None:
                    break;
                case DialogWindow.WindowRotation:
                    // Grows dialogHeight by 5 per call until it reaches 100; from zero that takes
                    // 20 calls. On the call that finds it at 100 or more, the text is set and the
                    // message phase begins.
                    if (dialogHeight < 100) {
                        dialogHeight += 5;
                    } else {
                        if (cPlayer == hero) {
                            dialogString = "Your Turn";
                        } else {
                            dialogString = cPlayer.PlayerAvatar.Name + " Turn";
                        }
                        dialogWindow = DialogWindow.WindowMessage;
                    }
                    break;
                case DialogWindow.WindowMessage:
                    // The message phase adds 0.02 per call, so it lasts about 50 calls before the
                    // vanish phase starts. The counter is reset to zero here so the next banner
                    // waits the full time again.
                    if (dialogTimeCount >= 1.0f) {
                        dialogTimeCount = 0;
                        dialogWindow = DialogWindow.WindowVanish;
                    } else {
                        if (cPlayer == hero) {
                            dialogString = "Your Turn";
                        } else {
                            dialogString = cPlayer.PlayerAvatar.Name + " Turn";
                        }
                        dialogTimeCount += 0.02f;
                    }
                    break;
                case DialogWindow.WindowVanish:
                    // Shrinks dialogHeight by 5 per call; from 100 that is 20 calls. The state
                    // stays WindowVanish afterwards, so every later call only lands in the clamp
                    // below.
                    if (dialogHeight > 0) {
                        if (cPlayer == hero) {
                            dialogString = "Your Turn";
                        } else {
                            dialogString = cPlayer.PlayerAvatar.Name + " Turn";
                        }
                        dialogHeight -= 5;
                    } else {
                        // Clamps to zero in case dialogHeight was not a multiple of 5 and went
                        // below zero.
                        dialogHeight = 0;
                    }
                    break;
            }
        }
        /// <summary>
        /// Glides the camera toward a point above and behind the player, offset by camYinc and
        /// camZinc. Position and LookAt move together by cameraMovingSpeed along the same unit
        /// heading, so their offset from each other stays fixed. Once close enough, the camera
        /// snaps into place and the turn passes to the other side.
        /// </summary>
        private void MoveCameraAccordingToObjects(Player player) {
            tCameraUpdationPosition.X = player.Person.Position.X;
            tCameraUpdationPosition.Y = player.Person.Position.Y + camYinc;
            tCameraUpdationPosition.Z = player.Person.Position.Z + camZinc;

            // The heading is recomputed on every call from the camera's current position, so the
            // camera keeps homing on the target even if the player moves.
            heading = Vector3.Normalize((tCameraUpdationPosition - camera.Position));
            camera.Position += (heading * cameraMovingSpeed);
            camera.LookAt += (heading * cameraMovingSpeed);

            // The snap happens when LookAt is within 0.4 units of the player. It also happens at
            // once when hero and computer stand on the same block, whatever the distance.
            if (Vector3.Distance(camera.LookAt, player.Person.Position) <= 0.4f || hero.currentBlock == computer.currentBlock) {
                camera.LookAt = player.Person.Position;
                camera.Position = tCameraUpdationPosition;

                // Each call that meets the condition above swaps currentPlayer and GamePlayState.
                // The caller has to stop calling for the same hand-off, or the turn flips back.
                if (currentPlayer == "Hero") {
                    GamePlayState = GamePlayState.ComputerState;
                    currentPlayer = "Computer";
                } else {
                    GamePlayState = GamePlayState.HeroState;
                    currentPlayer = "Hero";
                }
            }
        }
        /// <summary>
        /// Shows a particle burst just above the player, chosen by the shared type string ("Star",
        /// "Question" or "Trophy"). Any other type shows nothing.
        /// </summary>
        private void playEffectForPlayer(Player player) {
            // X and Y are cast to int before use, so they are truncated toward zero and Y is cut
            // before 1.5 is added. Z is kept as is. Example: a piece at (3.7, 0.9, 2.2) gives the
            // effect position (3, 1.5, 2.2).
            tplayEffectPosition.X = (int)player.Person.Position.X;
            tplayEffectPosition.Y = (int)player.Person.Position.Y + 1.5f;
            tplayEffectPosition.Z = player.Person.Position.Z;

            // Every level group picks the texture the same way: typeOfSurprise on even rows,
            // typeOfSurprise1 otherwise. A negative odd row gives -1 from % 2, so it also goes to
            // typeOfSurprise1. If currentLevel is none of levels[0..9], no star effect is shown.
            if (type == "Star") {
                if (currentLevel == levels[0] || currentLevel == levels[1] || currentLevel == levels[2]) {
                    if (player.currentRow % 2 == 0) {
                        PlayEffects.ShowParticleEffect(surpriseParticlesObj, tplayEffectPosition, listOfSurpriseTexture[typeOfSurprise], 1);
                    } else {
                        PlayEffects.ShowParticleEffect(surpriseParticlesObj, tplayEffectPosition, listOfSurpriseTexture[typeOfSurprise1], 1);
                    }
                } else if (currentLevel == levels[3] || currentLevel == levels[4] || currentLevel == levels[5]) {
                    if (player.currentRow % 2 == 0) {
                        PlayEffects.ShowParticleEffect(surpriseParticlesObj, tplayEffectPosition, listOfSurpriseTexture[typeOfSurprise], 1);
                    } else {
                        PlayEffects.ShowParticleEffect(surpriseParticlesObj, tplayEffectPosition, listOfSurpriseTexture[typeOfSurprise1], 1);
                    }
                } else if (currentLevel == levels[6] || currentLevel == levels[7] || currentLevel == levels[8]) {
                    if (player.currentRow % 2 == 0) {
                        PlayEffects.ShowParticleEffect(surpriseParticlesObj, tplayEffectPosition, listOfSurpriseTexture[typeOfSurprise], 1);
                    } else {
                        PlayEffects.ShowParticleEffect(surpriseParticlesObj, tplayEffectPosition, listOfSurpriseTexture[typeOfSurprise1], 1);
                    }
                } else if (currentLevel == levels[9]) {
                    if (player.currentRow % 2 == 0) {
                        PlayEffects.ShowParticleEffect(surpriseParticlesObj, tplayEffectPosition, listOfSurpriseTexture[typeOfSurprise], 1);
                    } else {
                        PlayEffects.ShowParticleEffect(surpriseParticlesObj, tplayEffectPosition, listOfSurpriseTexture[typeOfSurprise1], 1);
                    }
                }
            } else if (type == "Question") {
                // Question and Trophy effects are shifted by offSetParticles, while Star effects
                // are drawn at the plain rounded position.
                PlayEffects.ShowParticleEffect(questionParticlesObj, tplayEffectPosition + offSetParticles, listOfNonSurpriseTexture[0], 1);
            } else if (type == "Trophy") {
                PlayEffects.ShowParticleEffect(miniTrophyParticlesObj, tplayEffectPosition + offSetParticles, listOfNonSurpriseTexture[1], 1);
            }
        }

        /// <summary>
        /// Picks the balloon phase from takeOff: takeoff calls until the piece is moved, then
        /// landing calls until the flight ends.
        /// </summary>
        private void ParachuteFly1(Vector3 positon) {
            if (takeOff) {
                TakeOffBallon();
            } else {
                LandTheBallon();
            }
        }
        private void TakeOffBallon() {
            // The takeoff counts balloonWidth and balloonHeight down once per call. When
            // balloonWidth reaches zero or below, the camera and the current piece jump to
            // randomBlock, and the landing phase starts.
            if (balloonWidth <= 0) {
                tCameraDycPositionForEffect.X = randomBlock.position.X;
                tCameraDycPositionForEffect.Y = randomBlock.position.Y + camYinc;
                tCameraDycPositionForEffect.Z = randomBlock.position.Z + camZinc;

                camera.Position = tCameraDycPositionForEffect;
                camera.LookAt = randomBlock.position;

                tempHeroPos = ValdaLorUtilities.Convert3DTo2D(randomBlock.position);

                if (currentPlayer == "Computer") {
                    computer.Person.Position = randomBlock.position;
                } else if (currentPlayer == "Hero") {
                    hero.Person.Position = randomBlock.position;
                }
                takeOff = false;
            } else {
                balloonWidth--; balloonHeight--;
            }
        }
        private void LandTheBallon() {
            // Landing counts balloonWidth up by 2 per call until it reaches 100. That takes 50
            // calls from zero, and then takeOff is set again for the next flight.
            if (balloonWidth >= 100) {
                // The flight ends here. The score image is hidden and takeOff is set for the next
                // flight. The current side's avatar is made visible again and handed to FlyObject.
                isScoreImg = false;
                takeOff = true;
                if (currentPlayer == "Computer") {
                    computer.PlayerAvatar.Visible = true;
                    FlyObject(computer, currentPlayer);
                } else if (currentPlayer == "Hero") {
                    hero.PlayerAvatar.Visible = true;
                    FlyObject(hero, currentPlayer);
                }
            } else {
                balloonWidth += 2;
                balloonHeight += 2;
                // tempHeroPos starts at the screen projection of randomBlock and moves one unit
                // right and down in screen terms per landing call: 50 units from a zero width.
                tempHeroPos.X += 1;
                tempHeroPos.Y += 1;
            }
        }
        private void ParachuteFly2(Vector3 positon) {
            if (takeOff) {
                TakeOffFlatBallon();
            } else {
                LandTheFlatBallon();
            }
        }
        /// <summary>
        /// Same flow as TakeOffBallon, but tempHeroPos also moves one unit left and up per takeoff
        /// call. The counters change by one per call in both phases.
        /// </summary>
        private void TakeOffFlatBallon() {
            // Starting from a width of 100, this takes 100 counting calls plus one more call to
            // teleport the piece and switch to landing.
            if (balloonWidth <= 0) {
                tCameraDycPositionForEffect.X = randomBlock.position.X;
                tCameraDycPositionForEffect.Y = randomBlock.position.Y + camYinc;
                tCameraDycPositionForEffect.Z = randomBlock.position.Z + camZinc;

                camera.Position = tCameraDycPositionForEffect;
                camera.LookAt = randomBlock.position;

                // The screen position is reset here to the projection of the landing block, so the
                // offsets applied during takeoff do not carry over.
                tempHeroPos = ValdaLorUtilities.Convert3DTo2D(randomBlock.position);

                if (currentPlayer == "Computer") {
                    computer.Person.Position = randomBlock.position;
                } else if (currentPlayer == "Hero") {
                    hero.Person.Position = randomBlock.position;
                }
                takeOff = false;
            } else {
                balloonWidth--; balloonHeight--;
                tempHeroPos.X -= 1;
                tempHeroPos.Y -= 1;
            }
        }
        private void LandTheFlatBallon() {
            // Landing counts up by one per call, so going from zero back to 100 takes 100 calls:
            // twice as many as LandTheBallon.
            if (balloonWidth >= 100) {
                isScoreImg = false;
                takeOff = true;
                if (currentPlayer == "Computer") {
                    computer.PlayerAvatar.Visible = true;
                    FlyObject(computer, currentPlayer);
                } else if (currentPlayer == "Hero") {
                    hero.PlayerAvatar.Visible = true;
                    FlyObject(hero, currentPlayer);
                }
            } else {
                balloonWidth++; balloonHeight++;
                tempHeroPos.X += 1;
                tempHeroPos.Y += 1;
            }
        }
        /// <summary>
        /// Sets the moving state at a junction. A human player (hero, or the computer when
        /// secondPlayerExists) chooses with the gamepad. The computer without a second player
        /// chooses for itself. EulerRotationsForPlayer is called after the state is set so that the
        /// piece faces the chosen way.
        /// </summary>
        private void TakeInputAtJunction(Player player, string playername) {
            int rValue;
            // A direction is accepted only if its arrow is visible, and accepting it hides all six
            // arrows. Because the arrows are hidden, a repeat press does nothing until
            // DisplayDirections shows them again.
            if (playername == "Hero" || (secondPlayerExists && playername == "Computer")) {
                if ((Engine.GamePadDevice.WasButtonReleased(Buttons.LeftThumbstickLeft) || Engine.GamePadDevice.WasButtonReleased(Buttons.DPadLeft)) && moveLeft.Visible) {
                    player.State = PlayerState.Moveleft;
                    player.EulerRotationsForPlayer();
                    moveLeft.Visible = moveRight.Visible = moveUp.Visible = moveDown.Visible = moveBackWards.Visible = moveFront.Visible = false;
                } else if ((Engine.GamePadDevice.WasButtonReleased(Buttons.LeftThumbstickRight) || Engine.GamePadDevice.WasButtonReleased(Buttons.DPadRight)) && moveRight.Visible) {
                    player.State = PlayerState.MoveRight;
                    player.EulerRotationsForPlayer();
                    moveRight.Visible = moveLeft.Visible = moveUp.Visible = moveDown.Visible = moveBackWards.Visible = moveFront.Visible = false;
                } else if ((Engine.GamePadDevice.WasButtonReleased(Buttons.LeftThumbstickUp) || Engine.GamePadDevice.WasButtonReleased(Buttons.DPadUp)) && moveUp.Visible) {
                    player.State = PlayerState.MoveUp;
                    moveUp.Visible = moveRight.Visible = moveLeft.Visible = moveDown.Visible = moveBackWards.Visible = moveFront.Visible = false;
                    player.EulerRotationsForPlayer();
                } else if ((Engine.GamePadDevice.WasButtonReleased(Buttons.LeftThumbstickDown) || Engine.GamePadDevice.WasButtonReleased(Buttons.DPadDown)) && moveDown.Visible) {
                    player.State = PlayerState.MoveDown;
                    moveDown.Visible = moveRight.Visible = moveLeft.Visible = moveUp.Visible = moveBackWards.Visible = moveFront.Visible = false;
                    player.EulerRotationsForPlayer();
                } else if ((Engine.GamePadDevice.WasButtonReleased(Buttons.LeftThumbstickUp) || Engine.GamePadDevice.WasButtonReleased(Buttons.DPadUp)) && moveFront.Visible) {
                    player.State = PlayerState.MoveFront;
                    player.EulerRotationsForPlayer();
                    moveLeft.Visible = moveRight.Visible = moveUp.Visible = moveDown.Visible = moveBackWards.Visible = moveFront.Visible = false;
                } else if ((Engine.GamePadDevice.WasButtonReleased(Buttons.LeftThumbstickDown) || Engine.GamePadDevice.WasButtonReleased(Buttons.DPadDown)) && moveBackWards.Visible) {
                    player.State = PlayerState.MoveBackwards;
                    player.EulerRotationsForPlayer();
                    moveLeft.Visible = moveRight.Visible = moveUp.Visible = moveDown.Visible = moveBackWards.Visible = moveFront.Visible = false;
                }
            }
            // rValue is drawn on every call, even when the block's junction type matches none of
            // the branches below. In that case no state is set.
            if (playername == "Computer" && !secondPlayerExists) {
                rValue = RandomVarClass.GetRandomInt(0, 2);
                if (computer.currentBlock.junctionType == JunctionType.LeftRight) {
                    // When ChristmasTreeCount is zero or less, the choice depends on which branch
                    // has a helistation. The second check runs last, so if both sides have one,
                    // its direction wins. If neither has one, the pick is random as below.
                    if (ChristmasTreeCount <= 0 && (computer.currentBlock.LeftHelistationExisting || computer.currentBlock.RightHelistationExisting)) {
                        // When ChristmasTreeCount is zero or less, the computer takes the branch
                        // opposite the one that has a helistation. For example, a helistation on
                        // the left gives MoveRight. Each junction type below follows the same
                        // pattern.
                        if (computer.currentBlock.LeftHelistationExisting) {
                            computer.State = PlayerState.MoveRight;
                        }
                        if (computer.currentBlock.RightHelistationExisting) {
                            computer.State = PlayerState.Moveleft;
                        }
                    } else {
                        // rValue is used as 0 or another value from GetRandomInt(0, 2), giving a
                        // two-way random pick of direction.
                        computer.State = (rValue == 0 ? PlayerState.Moveleft : PlayerState.MoveRight);
                    }
                    player.EulerRotationsForPlayer();
                } else if (computer.currentBlock.junctionType == JunctionType.UpRight) {
                    // Up/Right junction: a helistation up sends the piece right, and one on the
                    // right sends it up. Otherwise it is a coin flip between up and right.
                    if (ChristmasTreeCount <= 0 && (computer.currentBlock.UpHelistationExisting || computer.currentBlock.RightHelistationExisting)) {
                        if (computer.currentBlock.UpHelistationExisting) {
                            computer.State = PlayerState.MoveRight;
                        }
                        if (computer.currentBlock.RightHelistationExisting) {
                            computer.State = PlayerState.MoveUp;
                        }
                    } else {
                        computer.State = (rValue == 0 ? PlayerState.MoveUp : PlayerState.MoveRight);
                    }
                    player.EulerRotationsForPlayer();
                } else if (computer.currentBlock.junctionType == JunctionType.LeftDown) {
                    if (ChristmasTreeCount <= 0 && (computer.currentBlock.LeftHelistationExisting || computer.currentBlock.DownHelistationExisting)) {
                        if (computer.currentBlock.LeftHelistationExisting) {
                            computer.State = PlayerState.MoveDown;
                        }
                        if (computer.currentBlock.DownHelistationExisting) {
                            computer.State = PlayerState.Moveleft;
                        }
                    } else {
                        computer.State = (rValue == 0 ? PlayerState.Moveleft : PlayerState.MoveDown);
                    }
                    player.EulerRotationsForPlayer();
                } else if (computer.currentBlock.junctionType == JunctionType.DownRight) {
                    if (ChristmasTreeCount <= 0 && (computer.currentBlock.DownHelistationExisting || computer.currentBlock.RightHelistationExisting)) {
                        if (computer.currentBlock.DownHelistationExisting) {
                            computer.State = PlayerState.MoveRight;
                        }
                        if (computer.currentBlock.RightHelistationExisting) {
                            computer.State = PlayerState.MoveDown;
                        }
                    } else {
                        computer.State = (rValue == 0 ? PlayerState.MoveRight : PlayerState.MoveDown);
                    }
                    player.EulerRotationsForPlayer();
                } else if (computer.currentBlock.junctionType == JunctionType.ForwardRight) {
                    if (ChristmasTreeCount <= 0 && (computer.currentBlock.FrontHelistationExisting || computer.currentBlock.RightHelistationExisting)) {
                        if (computer.currentBlock.FrontHelistationExisting) {
                            computer.State = PlayerState.MoveRight;
                        }
                        if (computer.currentBlock.RightHelistationExisting) {
                            computer.State = PlayerState.MoveFront;
                        }
                    } else {
                        computer.State = (rValue == 0 ? PlayerState.MoveFront : PlayerState.MoveRight);
                    }
                    player.EulerRotationsForPlayer();
                } else if (computer.currentBlock.junctionType == JunctionType.LeftBackward) {
                    if (ChristmasTreeCount <= 0 && (computer.currentBlock.LeftHelistationExisting || computer.currentBlock.BackwardHelistationExisting)) {
                        if (computer.currentBlock.LeftHelistationExisting) {
                            computer.State = PlayerState.MoveBackwards;
                        }
                        if (computer.currentBlock.BackwardHelistationExisting) {
                            computer.State = PlayerState.Moveleft;
                        }
                    } else {
                        computer.State = (rValue == 0 ? PlayerState.Moveleft : PlayerState.MoveBackwards);
                    }
                    player.EulerRotationsForPlayer();
                } else if (computer.currentBlock.junctionType == JunctionType.BackwardRight) {
                    if (ChristmasTreeCount <= 0 && (computer.currentBlock.RightHelistationExisting || computer.currentBlock.BackwardHelistationExisting)) {
                        if (computer.currentBlock.RightHelistationExisting) {
                            computer.State = PlayerState.MoveBackwards;
                        }
                        if (computer.currentBlock.BackwardHelistationExisting) {
                            computer.State = PlayerState.MoveRight;
                        }
                    } else {
                        computer.State = (rValue == 0 ? PlayerState.MoveRight : PlayerState.MoveBackwards);
                    }
                    player.EulerRotationsForPlayer();
                } else if (computer.currentBlock.junctionType == JunctionType.LeftForward) {
                    if (ChristmasTreeCount <= 0 && (computer.currentBlock.LeftHelistationExisting || computer.currentBlock.FrontHelistationExisting)) {
                        if (computer.currentBlock.LeftHelistationExisting) {
                            computer.State = PlayerState.MoveFront;
                        }
                        if (computer.currentBlock.FrontHelistationExisting) {
                            computer.State = PlayerState.Moveleft;
                        }
                    } else {
                        computer.State = (rValue == 0 ? PlayerState.Moveleft : PlayerState.MoveFront);
                    }
                    player.EulerRotationsForPlayer();
                } else if (computer.currentBlock.junctionType == JunctionType.leftUp) {
                    if (ChristmasTreeCount <= 0 && (computer.currentBlock.LeftHelistationExisting || computer.currentBlock.UpHelistationExisting)) {
                        if (computer.currentBlock.LeftHelistationExisting) {
                            computer.State = PlayerState.MoveUp;
                        }
                        if (computer.currentBlock.UpHelistationExisting) {
                            computer.State = PlayerState.Moveleft;
                        }
                    } else {
                        computer.State = (rValue == 0 ? PlayerState.Moveleft : PlayerState.MoveUp);
                    }
                    player.EulerRotationsForPlayer();
                }
            }
        }
        /// <summary>
        /// Hides all six arrows and clears dirMsg, then shows the pair of arrows that matches the
        /// current block's junction type. Junction types not listed leave every arrow hidden.
        /// </summary>
        private void DisplayDirections(Player player) {
            dirMsg = string.Empty;
            // Hiding everything first makes sure that the visibility check in
            // MakeDirectionsVisible passes. As a result, the pair is shown and repositioned on
            // every call.
            moveFront.Visible = moveRight.Visible = moveBackWards.Visible = moveLeft.Visible = moveUp.Visible = moveDown.Visible = false;

            if (player.currentBlock.junctionType == JunctionType.LeftRight) {
                MakeDirectionsVisible(moveLeft, moveRight, player, "Use Left or Right keys to move ");
            } else if (player.currentBlock.junctionType == JunctionType.UpRight) {
                MakeDirectionsVisible(moveUp, moveRight, player, "Use Up or Right keys to move");
            } else if (player.currentBlock.junctionType == JunctionType.LeftDown) {
                MakeDirectionsVisible(moveLeft, moveDown, player, "Use Left or Down keys to move");
            } else if (player.currentBlock.junctionType == JunctionType.DownRight) {
                MakeDirectionsVisible(moveDown, moveRight, player, "Use Down or Right keys to move");
            } else if (player.currentBlock.junctionType == JunctionType.leftUp) {
                MakeDirectionsVisible(moveLeft, moveUp, player, "Use Left or Up keys to move");
            } else if (player.currentBlock.junctionType == JunctionType.LeftForward) {
                MakeDirectionsVisible(moveLeft, moveFront, player, "Use Left or F keys to move");
            } else if (player.currentBlock.junctionType == JunctionType.LeftBackward) {
                MakeDirectionsVisible(moveLeft, moveBackWards, player, "Use Left or B keys to move");
            } else if (player.currentBlock.junctionType == JunctionType.BackwardRight) {
                MakeDirectionsVisible(moveBackWards, moveRight, player, "Use B or Right keys to move");
            } else if (player.currentBlock.junctionType == JunctionType.ForwardRight) {
                MakeDirectionsVisible(moveFront, moveRight, player, "Use F or Right keys to move");
            }
        }
        /// <summary>
        /// Arrows are shown only while a human is in control. When the computer moves without a
        /// second player, the arrows stay hidden and TakeInputAtJunction picks a direction for it.
        /// </summary>
        private void MakeDirectionsVisible(GameObject firstDirection, GameObject secondDirection, Player player, string msg) {
            if ((currentPlayer == "Hero") || (secondPlayerExists && currentPlayer == "Computer")) {
                if ((!firstDirection.Visible) && (!secondDirection.Visible)) {
                    firstDirection.Visible = secondDirection.Visible = true;

                    // Both arrows are placed at the same point, 0.2 above and 1 unit in +Z from
                    // the piece. The branch on "MoveDown" yields that same position either way.
                    tArrowDynamicPosition.X = player.Person.Position.X;
                    tArrowDynamicPosition.Y = player.Person.Position.Y + 0.2f;
                    tArrowDynamicPosition.Z = player.Person.Position.Z + 1;

                    if (firstDirection.Name == "MoveDown" || secondDirection.Name == "MoveDown") {
                        firstDirection.Position = secondDirection.Position = tArrowDynamicPosition;
                    } else {
                        firstDirection.Position = secondDirection.Position = tArrowDynamicPosition;
                    }
                }
            }
        }
        /// <summary>
        /// Starts a move when Space is released, when the trigger state is A, or at once for the
        /// computer when no second player exists. Either way it sets the piece moving, rolls its
        /// steps and plays the roll effect and sound.
        /// </summary>
        private void TakeInput(Player player, string playername) {
            if (keyboardDevice.WasKeyReleased(Keys.Space) || Engine.TriggerState == TriggerStates.A || (playername == "Computer" && !secondPlayerExists)) {
                // Any roll clears playersApart before the move begins.
                if (playersApart) {
                    playersApart = false;
                }

                // On a junction block the piece only enters IsAtJunction here; the actual
                // direction is chosen later by TakeInputAtJunction.
                if (player.currentBlock.IsJunctionPointExisting) {
                    if (playersApart) {
                        playersApart = false;
                    }
                    player.State = PlayerState.IsAtJunction;
                    // The roll is stored in player.steps. The same call also sets execute to
                    // false, so the shared roll flag is reset before the effect starts.
                    player.steps = GetRandomValue();
                    execute = false;
                    playEffect.localPlayer = player;
                    playEffect.CoinRotationEffect(randomValParticlesObj, randomVal);

                    // The burst is placed at the piece named by CurrentPlayer, which may differ
                    // from the player argument; if it names neither side, no burst is shown.
                    if (CurrentPlayer == "Hero") {
                        PlayEffects.ShowParticleEffect(randomValGenerationEffect, hero.Person.Position, randomValEffectTex, 1);
                    } else if (CurrentPlayer == "Computer") {
                        PlayEffects.ShowParticleEffect(randomValGenerationEffect, computer.Person.Position, randomValEffectTex, 1);
                    }
                    gAudio.SoundName = "generatingNum";
                    gAudio.PlaySound();
                } else {
                    // Ladders take priority in this order: up, down, front, backwards. The block's
                    // own direction is used only when there is no ladder, and only MoveLeft and
                    // MoveRight start a move there. Steps are rolled in every case.
                    if (player.currentBlock.IsUpladderExisting) {
                        player.State = PlayerState.MoveUp;
                    } else if (player.currentBlock.IsDownladderExisting) {
                        player.State = PlayerState.MoveDown;
                    } else if (player.currentBlock.IsFrontladderExisting) {
                        player.State = PlayerState.MoveFront;
                    } else if (player.currentBlock.IsBackWardladderExisting) {
                        player.State = PlayerState.MoveBackwards;
                    } else {
                        switch (player.currentBlock.blockDirection) {
                            case BlockDirection.MoveLeft:
                                player.MoveLeft();
                                break;
                            case BlockDirection.MoveRight:
                                player.MoveRight();
                                break;
                        }
                    }
                    player.steps = GetRandomValue();
                    execute = false;
                    playEffect.localPlayer = player;
                    playEffect.CoinRotationEffect(randomValParticlesObj, randomVal);

                    if (CurrentPlayer == "Hero") {
                        PlayEffects.ShowParticleEffect(randomValGenerationEffect, hero.Person.Position, randomValEffectTex, 1);
                    } else if (CurrentPlayer == "Computer") {
                        PlayEffects.ShowParticleEffect(randomValGenerationEffect, computer.Person.Position, randomValEffectTex, 1);
                    }
                    gAudio.SoundName = "generatingNum";
                    gAudio.PlaySound();
                }
            }
            // These lines run on every call, even without input, so the roll model's anchor point
            // follows the piece at 2 units above it.
            isDisplayRandomValForLevel2 = false;
            trandomValGenModelDynamicPosition.X = player.Person.Position.X;
            trandomValGenModelDynamicPosition.Y = player.Person.Position.Y + 2;
            trandomValGenModelDynamicPosition.Z = player.Person.Position.Z;
        }
        // Initilazing the Game Levels 
        // Setting some parameters to game objects acordingly
        private void Initialization(Level level) {
            // Plays the intro music and initializes the question screen and results, then applies
            // level-group settings chosen by matching the level against levels[0..9]. If none
            // matches, the XML path, background and trophy offset keep their earlier values, but
            // the rest of the setup still runs.
            currentLevel = level;
            gAudio.Play(Music.Intro);
            YObjects.InitializeObjects(QuestionScreen);

            resultInstnce.resultIntilize();
            resultInstnce.ResultSound = gAudio;
            // Levels are handled in groups of three (0–2, 3–5, 6–8) plus level 9 alone. Within a
            // group only the question XML path differs.
            if (currentLevel == levels[0] || currentLevel == levels[1] || currentLevel == levels[2]) {
                if (currentLevel == levels[0]) {
                    questionInstnce.XMLpath = XmlpathLevel1;
                } else if (currentLevel == levels[1]) {
                    questionInstnce.XMLpath = XmlpathLevel2;
                } else if (currentLevel == levels[2]) {
                    questionInstnce.XMLpath = XmlpathLevel3;
                }

                // InitializeBasedOnLevel runs before tempLevelTex is read for the background and
                // question texture in every group.
                InitializeBasedOnLevel(level);
                Background.ChangeTextureTo(tempLevelTex);
                questionInstnce.QuestionTexture = tempLevelTex;
                // The background goes back to where LoadContent put it, after a later level
                // moved it.
                Background.Position = new Vector3(20, 3, -9);
                Background.Scale = new Vector3(1f);
                trophyOffset = new Vector3(0, 1, 0);
                resultInstnce.GiftedTexure = resultGiftedTex;
            } else if (currentLevel == levels[3] || currentLevel == levels[4] || currentLevel == levels[5]) {
                if (currentLevel == levels[3]) {
                    questionInstnce.XMLpath = XmlpathLevel4;
                } else if (currentLevel == levels[4]) {
                    questionInstnce.XMLpath = XmlpathLevel5;
                } else if (currentLevel == levels[5]) {
                    questionInstnce.XMLpath = XmlpathLevel6;
                }
                InitializeBasedOnLevel(level);

                Background.ChangeTextureTo(tempLevelTex);
                questionInstnce.QuestionTexture = tempLevelTex;
                // Each group sets its own background position and scale.
                Background.Position = new Vector3(10, 0, -35);
                Background.Scale = new Vector3(1f);

                trophyOffset = new Vector3(0, 0.3f, -0.5f);
                resultInstnce.GiftedTexure = resultGiftedTex1;
            } else if (currentLevel == levels[6] || currentLevel == levels[7] || currentLevel == levels[8]) {
                if (currentLevel == levels[6]) {
                    questionInstnce.XMLpath = XmlpathLevel7;
                } else if (currentLevel == levels[7]) {
                    questionInstnce.XMLpath = XmlpathLevel8;
                } else if (currentLevel == levels[8]) {
                    questionInstnce.XMLpath = XmlpathLevel9;
                }
                InitializeBasedOnLevel(level);

                Background.ChangeTextureTo(tempLevelTex);
                Background.Position = new Vector3(5, -3, -30);
                Background.Scale = new Vector3(1f);
                trophyOffset = new Vector3(0, 0.3f, -0.5f);

                questionInstnce.QuestionTexture = tempLevelTex;
                resultInstnce.GiftedTexure = resultGiftedTex2;
            } else if (currentLevel == levels[9]) {
                if (currentLevel == levels[9]) {
                    questionInstnce.XMLpath = XmlpathLevel10;
                }
                InitializeBasedOnLevel(level);

                Background.ChangeTextureTo(tempLevelTex);
                Background.Position = new Vector3(5, -3, -35);
                Background.Scale = new Vector3(1f);
                trophyOffset = new Vector3(0, 0.3f, -0.5f);

                questionInstnce.QuestionTexture = tempLevelTex;
            }
            // The spin wheel is set up from the level's indexer at 1 in every case, after the
            // group-specific setup.
            wheelInstance.WheelSetup(level[1]);

            questionInstnce.Intialize();
            questionInstnce.PriSound = gAudio;

            drawSprite.FontName = "DialogFont";

            // The help text is fixed. Only the window's position and colours come from fields.
            localHelpWindow.SetParameters("   WELCOME\n************\nThis is a dual player game.\nOne is You another one is computer\nPress Space to turn star.\n Get 6 trophies first and get Final trophy to \n complete the level\n\nPress H again to escape from the\nHelp window.\n Press F1 to Enable/Disable the Sounds", tHelpWindowPosition, Color.White, Color.White);
            // The message is built from ChristmasTreeCount and minimumScoreForTrophy as they stand
            // now, so later changes to either value do not update this text.
            localSmallTrophyHelpWindow.SetParameters(("You need " + ChristmasTreeCount + "  Christmas parts" + Environment.NewLine + " each of " + minimumScoreForTrophy.ToString() + "to build the" + Environment.NewLine + "christmas tree"), tSmallTrophyHelpWindowPosition, Color.White, Color.White);
            // These flags are set last, after all the setup above. The level is left with
            // Initialized set to false.
            leadToMainTrophy = true;
            level.Initialized = false;
        }
    }
}
