/*
 * Runs one player's turn on the board from its PlayerState. Each frame JudgeBasedOnPlayerState
 * reads that state and does one of four things: takes a roll through TakeInput, offers a direction
 * at a junction through DisplayDirections and TakeInputAtJunction, switches GamePlayState for
 * question, trophy, gift, basket, wheel and station events, or advances a moving player. The turn
 * flow is shared through Game1 fields: the currentPlayer string ("Hero" or "Computer"),
 * GamePlayState, execute, isDialog, and the dialogWindow, dialogHeight and dialogTimeCount trio
 * that DialogWindowActivation animates. At a station the player is hidden and Flying is set.
 * ParachuteFly1 or ParachuteFly2 then alternate climb and landing by the takeOff flag, moving the
 * piece to randomBlock at the top and calling FlyObject after landing.
 * MoveCameraAccordingToObjects slides the camera toward a player and, on arrival, flips
 * currentPlayer and GamePlayState to the other side.
 */
using System;
using System.Linq;
using ValdaLor;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ZenraNia
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// This is a function in Game1 for the activities that a player has to.
        /// do based on its state
        /// </summary>
        /// <param name="player"></param>
        private void JudgeBasedOnPlayerState(Player player)
        {
            // Only the states listed here stop the player. Every other state, including the Move*
            // states set by TakeInput and TakeInputAtJunction, falls to the default branch, which
            // advances the walk.
            switch (player.State)
            {
                case PlayerState.Idle:
                    // The Idle animation is chosen by the currentPlayer string, not by the player
                    // argument, so both must name the same side for the right avatar to change.
                    if (currentPlayer == "Hero")
                        hero.PlayerAvatar.CurrentAnimationType = AnimationType.Idle;
                    else
                        computer.PlayerAvatar.CurrentAnimationType = AnimationType.Idle;

                    // Leaving WindowMessage alone keeps an open turn message from restarting its
                    // grow animation on each idle frame. From None or WindowVanish the window
                    // starts growing again.
                    if (dialogWindow != DialogWindow.WindowMessage)
                    dialogWindow = DialogWindow.WindowRotation;
                    // execute is raised on every idle frame and is cleared only by TakeInput when
                    // a roll actually happens.
                    execute = true;
                    TakeInput(player, currentPlayer);
                    break;

                case PlayerState.IsAtJunction:
                    // DisplayDirections runs first so the arrows are already visible when
                    // TakeInputAtJunction checks them. It hides and re-shows them on each frame,
                    // so they follow the player until a direction is picked.
                    DisplayDirections(player);
                    if (currentPlayer == "Hero")
                        hero.PlayerAvatar.CurrentAnimationType = AnimationType.Idle;
                    else
                        computer.PlayerAvatar.CurrentAnimationType = AnimationType.Idle;
                    TakeInputAtJunction(player, currentPlayer);
                    break;

               case PlayerState.IsAtQuestion:
                    if (currentPlayer == "Hero")
                        hero.PlayerAvatar.CurrentAnimationType = AnimationType.Idle;
                    else
                        computer.PlayerAvatar.CurrentAnimationType = AnimationType.Idle;
                    // Only GamePlayState changes here; player.State stays IsAtQuestion.
                    GamePlayState = GamePlayState.QuestionStartState;
                    gAudio.SoundName = "GettingSomthing";
                    gAudio.PlaySound();
                    break;

               case PlayerState.IsAtStation:
                    gAudio.SoundName = "BallonMovenent";
                    gAudio.PlaySound();
                    // msgCount rises by one per station visit until it reaches 3 and then stays
                    // there: 0, 1, 2, 3, 3.
                    if (msgCount <= 2)
                        msgCount++;
                    // GetRandomBlock is called before Flying is set. The take-off methods later
                    // move the piece to randomBlock and point the camera at it.
                    GetRandomBlock(player);
                    isScoreImg = true;
                    // tempHeroPos is the 2D screen point that the balloon methods drift and later
                    // reset to the destination's screen point.
                    tempHeroPos = ValdaLorUtilities.Convert3DTo2D(player.Person.Position);  
                    // Both the model and the avatar are hidden for the flight. Only
                    // PlayerAvatar.Visible is set back to true, in the landing methods.
                    player.Person.Visible = false;
                    player.PlayerAvatar.Visible = false;
                    GamePlayState = GamePlayState.Flying;
                    break;

                case PlayerState.IsAtMiniTrophy:
                    if (currentPlayer == "Hero")
                        hero.PlayerAvatar.CurrentAnimationType = AnimationType.Idle;
                    else
                        computer.PlayerAvatar.CurrentAnimationType = AnimationType.Idle;
                    // The state being left is kept in PreviousGamePlayState before the switch. The
                    // trophy, basket, non-surprising and wheel cases do this, and the question and
                    // gift cases do not.
                    PreviousGamePlayState = GamePlayState;
                    GamePlayState = GamePlayState.AtMiniTrophy;
                    // The sound plays only when CoinCount has reached minimumScoreForTrophy. With
                    // fewer coins the trophy state is still entered, silently.
                    if (player.CoinCount >= minimumScoreForTrophy)
                    {
                        gAudio.SoundName = "GettingSomthing2";
                        gAudio.PlaySound();
                    }
                    break;

                case PlayerState.IsAtFinalTrophy:
                    if (currentPlayer == "Hero")
                        hero.PlayerAvatar.CurrentAnimationType = AnimationType.Idle;
                    else
                        computer.PlayerAvatar.CurrentAnimationType = AnimationType.Idle;
                    PreviousGamePlayState = GamePlayState;
                    // The final trophy has no coin check and no sound; only the state switch
                    // happens.
                    GamePlayState = GamePlayState.AtFinalTrophy;
                    break;

                case PlayerState.IsAtGift:
                    if (currentPlayer == "Hero")
                        hero.PlayerAvatar.CurrentAnimationType = AnimationType.Idle;
                    else
                        computer.PlayerAvatar.CurrentAnimationType = AnimationType.Idle;
                    gAudio.SoundName = "GettingSomthing";
                    gAudio.PlaySound();
                    // The gift case goes to PlayEffect without saving PreviousGamePlayState.
                    GamePlayState = GamePlayState.PlayEffect;
                    break;

                case PlayerState.IsAtBasket:
                    // Unlike the other stop cases, the basket case leaves the avatar animation as
                    // it is and plays no sound.
                    PreviousGamePlayState = GamePlayState;
                    GamePlayState = GamePlayState.AtBasket;
                    break;
                case PlayerState.IsAtNonSurprisingElement:
                    if (currentPlayer == "Hero")
                        hero.PlayerAvatar.CurrentAnimationType = AnimationType.Idle;
                    else
                        computer.PlayerAvatar.CurrentAnimationType = AnimationType.Idle;

                    PreviousGamePlayState = GamePlayState;
                    GamePlayState = GamePlayState.AtNonSurprisingElementState;
                    gAudio.SoundName = "GettingSomthing";
                    gAudio.PlaySound();
                    break;
                case PlayerState.IsAtWheelState:
                    if (currentPlayer == "Hero")
                        hero.PlayerAvatar.CurrentAnimationType = AnimationType.Idle;
                    else
                        computer.PlayerAvatar.CurrentAnimationType = AnimationType.Idle;
                    PreviousGamePlayState = GamePlayState;
                    GamePlayState = GamePlayState.WheelStartState;
                    gAudio.SoundName = "GettingSomthing";
                    gAudio.PlaySound();
                    break;
                default:
                    // UpdatePlayer advances the walk and CameraUpdation follows it. When
                    // UpdatePlayer returns the player to Idle, the walk has ended and the block
                    // below runs once.
                    player.UpdatePlayer();
                    CameraUpdation(player);
                    if (player.State == PlayerState.Idle)
                    {
                        // The camera snaps to the same offset that MoveCameraAccordingToObjects
                        // uses as its target, camYinc up and camZinc along Z, looking straight at
                        // the player.
                        camera.Position = new Vector3(player.Person.Position.X, player.Person.Position.Y + camYinc, player.Person.Position.Z + camZinc);
                        camera.LookAt = player.Person.Position;
                        player.State = PlayerState.Idle;
                        GamePlayState = GamePlayState.ChangeCameraState;
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs one step of the turn banner per call. WindowRotation grows dialogHeight,
        /// WindowMessage holds it, and WindowVanish shrinks it, while None does nothing.
        /// </summary>
        private void DialogWindowActivation(Player cPlayer)
        {
            switch (dialogWindow)
            {
                case DialogWindow.None:
                    break;

                case DialogWindow.WindowRotation:
                    // From 0, dialogHeight grows 5 per call and reaches 100 after 20 calls. The
                    // text is set only then, at the switch to WindowMessage.
                    if (dialogHeight >= 100)
                    {
                        // The player is compared by reference with hero. Any other player gets its
                        // avatar Name followed by " Turn".
                        if (cPlayer == hero)
                            dialogString = "Your Turn";
                        else
                            dialogString = cPlayer.PlayerAvatar.Name + " Turn";
                        dialogWindow = DialogWindow.WindowMessage;
                    }
                    else
                        dialogHeight += 5;
                    break;

                case DialogWindow.WindowMessage:
                    // dialogTimeCount rises 0.02 per call, so the check passes after about ten
                    // calls.
                    if (dialogTimeCount >= 0.2f)
                    {
                        // For the hero, the timer only paces how often isDialog is checked. The
                        // message stays until TakeInput sets isDialog on the hero's roll, with the
                        // timer reset on each round.
                        if (cPlayer == hero)
                        {
                            if (isDialog)
                            {
                                isDialog = false;
                                dialogTimeCount = 0;
                                dialogWindow = DialogWindow.WindowVanish;
                            }
                            else
                                dialogTimeCount = 0;
                        }
                        else
                        {
                            // The computer's message closes on the timer alone.
                            dialogTimeCount = 0;
                            dialogWindow = DialogWindow.WindowVanish;
                        }
                    }
                    else
                        dialogTimeCount += 0.02f;
                    break;

                case DialogWindow.WindowVanish:
                    // dialogHeight shrinks 5 per call and is clamped at 0. The state stays
                    // WindowVanish until the next idle frame in JudgeBasedOnPlayerState switches
                    // it back to WindowRotation.
                    if (dialogHeight <= 0)
                        dialogHeight = 0;
                    else
                        dialogHeight -= 5;
                    break;
            }
        }
        
        private void MoveCameraAccordingToObjects(Player player)
        {
            // The target is the point camYinc above and camZinc along Z from the player. Each call
            // moves the camera a fixed step toward it and shifts LookAt by the same vector, so the
            // view angle is kept while sliding.
            tCameraUpdationPosition.X = player.Person.Position.X;
            tCameraUpdationPosition.Y = player.Person.Position.Y + camYinc;
            tCameraUpdationPosition.Z = player.Person.Position.Z + camZinc;
            // heading is a unit vector, so each step has length cameraMovingSpeed whatever the
            // distance. For example, with a speed of 0.1 a gap of 5 units takes about 50 calls.
            heading = Vector3.Normalize(tCameraUpdationPosition - camera.Position);     //normalized heading for cam to move
            camera.Position = camera.Position + heading * cameraMovingSpeed;//move each time heading value
            camera.LookAt = camera.LookAt + heading * cameraMovingSpeed;

            // Arrival is judged on LookAt being within 0.4 of the player. When both players share
            // a block, the snap and handover happen on the first call whatever the distance.
            if (Vector3.Distance(camera.LookAt, player.Person.Position) <= 0.4f ||
                hero.currentBlock == computer.currentBlock)
            {
                camera.LookAt = player.Person.Position;
                camera.Position = tCameraUpdationPosition;
                // If currentPlayer was Hero, the turn passes to Computer, and the other way round.
                // Both fields change together so later string checks agree with GamePlayState.
                if (currentPlayer == "Hero")
                {
                    GamePlayState = GamePlayState.ComputerState;
                    currentPlayer = "Computer";
                }
                else
                {
                    GamePlayState = GamePlayState.HeroState;
                    currentPlayer = "Hero";
                }

            }
        }

        /// <summary>
        /// This function displays the respective particles effect that has been allocated to
        /// the loop  that is being played.
        /// </summary>
        /// <param name="player"></param>
        private void playEffectForPlayer(Player player)
        {
            // X and Y are truncated to whole units before the offsets, while Z is not. For
            // example, a player at (3.7, 0.9, 2.5) gives (3, 1.5, 2.5) before offSetParticles is
            // added.
            tplayEffectPosition.X = (int)player.Person.Position.X;
            tplayEffectPosition.Y = (int)player.Person.Position.Y + 1.5f;
            tplayEffectPosition.Z = player.Person.Position.Z;
            // type is a field. Any value other than Star, Question or Trophy shows no effect.
            if (type == "Star")
            {
                if (currentLevel == levels[0] || currentLevel == levels[1] || currentLevel == levels[2])
                {
                    // Even rows use typeOfSurprise and odd rows use typeOfSurprise1. The level
                    // groups all apply this same rule, and levels outside levels[0] to levels[6]
                    // show no star effect.
                    if (player.currentRow % 2 == 0) 
                        PlayEffects.ShowParticleEffect(surpriseParticlesObj, tplayEffectPosition +
                                       offSetParticles, listOfSurpriseTexture[typeOfSurprise], 1);
                    else
                        PlayEffects.ShowParticleEffect(surpriseParticlesObj, tplayEffectPosition +
                                       offSetParticles, listOfSurpriseTexture[typeOfSurprise1], 1);
                }
               else  if (currentLevel == levels[3] || currentLevel == levels[4] || currentLevel == levels[5])
                    {
                        if (player.currentRow % 2 == 0)
                            PlayEffects.ShowParticleEffect(surpriseParticlesObj, tplayEffectPosition +
                                           offSetParticles, listOfSurpriseTexture[typeOfSurprise], 1);
                        else
                            PlayEffects.ShowParticleEffect(surpriseParticlesObj, tplayEffectPosition +
                                           offSetParticles, listOfSurpriseTexture[typeOfSurprise1], 1);
                    }
                else if (currentLevel == levels[6])
                        {
                            if (player.currentRow % 2 == 0)
                                PlayEffects.ShowParticleEffect(surpriseParticlesObj, tplayEffectPosition +
                                               offSetParticles, listOfSurpriseTexture[typeOfSurprise], 1);
                            else
                                PlayEffects.ShowParticleEffect(surpriseParticlesObj, tplayEffectPosition +
                                               offSetParticles, listOfSurpriseTexture[typeOfSurprise1], 1);
                        }
            }
            else if (type == "Question")
                {
                        // Question and Trophy ignore row and level. They use fixed slots 0 and 1
                        // of listOfNonSurpriseTexture, each with its own particle object.
                        PlayEffects.ShowParticleEffect(questionParticlesObj, tplayEffectPosition +
                                           offSetParticles, listOfNonSurpriseTexture[0], 1);
                }
                    else if (type == "Trophy")
                {
                    PlayEffects.ShowParticleEffect(miniTrophyParticlesObj, tplayEffectPosition +
                                       offSetParticles, listOfNonSurpriseTexture[1], 1);
                }
        }

        /// <summary>
        /// This function moves the balloon to the random station when it is at the start of
        /// the airstation at balloon station.
        /// </summary>
        /// <param name="positon"></param>
        private void ParachuteFly1(Vector3 positon)
        {
            // takeOff is true during the climb and false during the landing. The landing method
            // sets it back to true when done, so each flight starts with a climb.
            if (takeOff)
                TakeOffBallon();
            else
                LandTheBallon();
        }

        /// <summary>
        /// This function moves the object from original block of the player to be launched to the
        ///  to the random block, then moves the camera to the balloon that is moving upwardss.
        /// </summary>
        private void TakeOffBallon()
        {
            // The ascent counts balloonWidth down to 0. At that point the piece is moved straight to
            // randomBlock and the camera jumps there, so the trip between blocks is never animated
            // in 3D.
            if (balloonWidth <= 0)
            {
                // The camera takes the camYinc and camZinc offset from randomBlock. tempHeroPos
                // moves to the destination's screen point, so the landing drift starts from there.
                tCameraDycPositionForEffect.X = randomBlock.position.X;
                tCameraDycPositionForEffect.Y = randomBlock.position.Y + camYinc;
                tCameraDycPositionForEffect.Z = randomBlock.position.Z + camZinc;
                camera.Position = tCameraDycPositionForEffect;
                camera.LookAt = randomBlock.position;
                tempHeroPos = ValdaLorUtilities.Convert3DTo2D(randomBlock.position);              
                 
                // Only the side named by currentPlayer is moved. Any other string leaves both
                // pieces where they are.
                if (currentPlayer == "Computer")
                    computer.Person.Position = randomBlock.position;
                else if (currentPlayer == "Hero")
                    hero.Person.Position = randomBlock.position;
                // Clearing takeOff sends the next ParachuteFly1 call to LandTheBallon, which
                // counts balloonWidth up from where the climb left it.
                takeOff = false;
            }
            else
            {
                // Width and height shrink together by 1 per call, so a climb starting at 100 takes
                // 100 calls. Unlike the flat balloon, tempHeroPos does not move during this climb.
                balloonWidth--;
                balloonHeight--;                
            }
        }

        /// <summary>
        /// THis function makes the balloon to land for level 2.
        /// </summary>
        private void LandTheBallon()
        {
            // Landing counts balloonWidth up to 100 in steps of 2, which is 50 calls. The avatar is shown
            // again before FlyObject hands the piece on.
            if (balloonWidth >= 100)
            {
                // isScoreImg and takeOff are reset before FlyObject, so the next station visit
                // starts from a climb.
                isScoreImg = false;
                takeOff = true;
                if (currentPlayer == "Computer")
                {
                    computer.PlayerAvatar.Visible = true;
                    FlyObject(computer, currentPlayer);
                }
                else if (currentPlayer == "Hero")
                {
                    hero.PlayerAvatar.Visible = true;
                    FlyObject(hero, currentPlayer);
                }
            }
            else
            {
                // Each landing step also moves tempHeroPos by +1 on both axes. Over the 50 steps
                // from 0 that adds 50 to each axis.
                balloonWidth += 2;
                balloonHeight += 2;
                tempHeroPos.X = tempHeroPos.X + 1;
                tempHeroPos.Y = tempHeroPos.Y + 1;           
            }
        }

        /// <summary>
        /// This is the function where the balloon  that is flat will fly from the position it was to a 
        /// different position.
        /// </summary>
        /// <param name="positon"></param>
        private void ParachuteFly2(Vector3 positon)
        {
            // This is the same takeOff dispatch as ParachuteFly1, but it goes to the flat
            // balloon's climb and landing.
            if (takeOff)
                TakeOffFlatBallon();
            else
                LandTheFlatBallon();
        }

        /// <summary>
        /// This function makes the balloon go to the random block and then rotates.
        /// </summary>
        private void TakeOffFlatBallon()
        {
            // The flat balloon ascent also counts balloonWidth down to 0. It also drifts the screen image 1
            // pixel up and left per step.
            if (balloonWidth <= 0)
            {
                // Arrival works as in TakeOffBallon. The camera jumps to randomBlock, tempHeroPos
                // is reset to its screen point, which discards the drift from the climb, the piece
                // is moved and takeOff is cleared.
                tCameraDycPositionForEffect.X = randomBlock.position.X;
                tCameraDycPositionForEffect.Y = randomBlock.position.Y + camYinc;
                tCameraDycPositionForEffect.Z = randomBlock.position.Z + camZinc;
                camera.Position = tCameraDycPositionForEffect;
                camera.LookAt = randomBlock.position;
                tempHeroPos = ValdaLorUtilities.Convert3DTo2D(randomBlock.position);                

                if (currentPlayer == "Computer")
                    computer.Person.Position = randomBlock.position;
                else if (currentPlayer == "Hero")
                    hero.Person.Position = randomBlock.position;
                takeOff = false;
            }
            else
            {
                // A climb starting at 100 takes 100 calls and drifts tempHeroPos by -100 on each
                // axis before the reset at the top.
                balloonWidth--;
                balloonHeight--;
                tempHeroPos.X = tempHeroPos.X - 1;
                tempHeroPos.Y = tempHeroPos.Y - 1;              
            }
        }

        /// <summary>
        /// This function makes the balloon to land at the previous set of points that has been
        /// set  and later performs the rotation of the balloon.
        /// </summary>
        private void LandTheFlatBallon()
        {
            // The flat landing counts up by 1, so from 0 it takes 100 calls, twice as many as
            // LandTheBallon. tempHeroPos drifts +1 per step, 100 on each axis in total.
            if (balloonWidth >= 100)
            {
                isScoreImg = false;
                takeOff = true;
                if (currentPlayer == "Computer")
                {
                    computer.PlayerAvatar.Visible = true;
                    FlyObject(computer, currentPlayer);
                }
                else if (currentPlayer == "Hero")
                {
                    hero.PlayerAvatar.Visible = true;
                    FlyObject(hero, currentPlayer);
                }
            }
            else
            {
                balloonWidth++;
                balloonHeight++;
                tempHeroPos.X = tempHeroPos.X + 1;
                tempHeroPos.Y = tempHeroPos.Y + 1;             
            }
        }

        /// <summary>
        /// This is the input controller for the keyboard when the player is at the Junction.
        /// enabling it to move in four different directions when the junction is at the specific position.
        /// </summary>
        /// <param name="player"></param>
        /// <param name="playername"></param>
        private void TakeInputAtJunction(Player player, string playername)
        {
            // Buttons are read for the hero, or for the Computer slot when a second human plays
            // it. Both sides read the same Engine.GamePadDevice.
            if (playername == "Hero" || (secondPlayerExists && playername == "Computer"))
            {
                // Each branch accepts a button only while its arrow is visible. A button for a
                // direction the junction does not offer is ignored, and the state stays
                // IsAtJunction for the next frame.
                if ((Engine.GamePadDevice.WasButtonReleased(Buttons.LeftThumbstickLeft) || Engine.GamePadDevice.WasButtonReleased(Buttons.DPadLeft))
                            && moveLeft.Visible == true)
                {
                    player.State = PlayerState.Moveleft;
                    player.EulerRotationsForPlayer();
                    // Hiding all six arrows ends the prompt. The new Move* state sends the next
                    // frame to the default branch of JudgeBasedOnPlayerState.
                    moveFront.Visible = moveBackWards.Visible = moveLeft.Visible = moveRight.Visible = moveUp.Visible = moveDown.Visible = false;
                    gAudio.SoundName = "selection";
                    gAudio.PlaySound();
                }
                else if ((Engine.GamePadDevice.WasButtonReleased(Buttons.LeftThumbstickRight) || Engine.GamePadDevice.WasButtonReleased(Buttons.DPadRight))
                            && moveRight.Visible == true)
                {

                    player.State = PlayerState.MoveRight;
                    player.EulerRotationsForPlayer();
                    moveFront.Visible = moveBackWards.Visible = moveLeft.Visible = moveRight.Visible = moveUp.Visible = moveDown.Visible = false;
                    gAudio.SoundName = "selection";
                    gAudio.PlaySound();

                }
                else if ((Engine.GamePadDevice.WasButtonReleased(Buttons.LeftThumbstickUp) || Engine.GamePadDevice.WasButtonReleased(Buttons.DPadUp))
                            && moveUp.Visible == true)
                {

                    player.State = PlayerState.MoveUp;
                    moveFront.Visible = moveBackWards.Visible = moveLeft.Visible = moveRight.Visible = moveUp.Visible = moveDown.Visible = false;
                    player.EulerRotationsForPlayer();
                    gAudio.SoundName = "selection";
                    gAudio.PlaySound();
                }
                else if ((Engine.GamePadDevice.WasButtonReleased(Buttons.LeftThumbstickDown) || Engine.GamePadDevice.WasButtonReleased(Buttons.DPadDown))
                            && moveDown.Visible == true)
                {

                    player.State = PlayerState.MoveDown;
                    moveFront.Visible = moveBackWards.Visible = moveLeft.Visible = moveRight.Visible = moveUp.Visible = moveDown.Visible = false;
                    player.EulerRotationsForPlayer();
                    gAudio.SoundName = "selection";
                    gAudio.PlaySound();
                }
                else if ((Engine.GamePadDevice.WasButtonReleased(Buttons.LeftThumbstickUp) || Engine.GamePadDevice.WasButtonReleased(Buttons.DPadUp))
                            && moveFront.Visible == true)
                {
                    // Up reaches this branch only when moveUp is hidden, so Up means MoveUp or
                    // MoveFront depending on which arrow shows, and Down maps to MoveDown or
                    // MoveBackwards the same way. No junction pair in DisplayDirections shows
                    // moveUp with moveFront, or moveDown with moveBackWards.
                    player.State = PlayerState.MoveFront;
                    player.EulerRotationsForPlayer();
                    moveFront.Visible = moveBackWards.Visible = moveLeft.Visible = moveRight.Visible = moveUp.Visible = moveDown.Visible = false;
                    gAudio.SoundName = "selection";
                    gAudio.PlaySound();
                }
                else if ((Engine.GamePadDevice.WasButtonReleased(Buttons.LeftThumbstickDown) || Engine.GamePadDevice.WasButtonReleased(Buttons.DPadDown))
                            && moveBackWards.Visible == true)
                {

                    player.State = PlayerState.MoveBackwards;
                    player.EulerRotationsForPlayer();
                    moveFront.Visible = moveBackWards.Visible = moveLeft.Visible = moveRight.Visible = moveUp.Visible = moveDown.Visible = false;
                    gAudio.SoundName = "selection";
                    gAudio.PlaySound();
                }
            }

            // The computer without a second player picks its direction on its first frame at the
            // junction, with no input wait, reading computer.currentBlock.
            if (playername == "Computer" && !secondPlayerExists)
            {
                // In each random fallback below, tdirValAtJunction equal to 0 picks the first
                // direction named, and any other value picks the second.
                int tdirValAtJunction = RandomVarClass.GetRandomInt(0, 2);
                // If the junction type matches none of the listed ones, State stays IsAtJunction
                // and the choice is made again on the next frame.
                if (computer.currentBlock.junctionType == JunctionType.LeftRight)
                {                    
                    // When ChristmasTreeCount is zero or less, the computer chooses by helistation
                    // flags instead of at random. It takes the direction opposite the side that
                    // reports a helistation, and if both sides report one, the second check
                    // overwrites the first. If neither flag is set, the pick is random.
                    if (ChristmasTreeCount <= 0 && (computer.currentBlock.LeftHelistationExisting || computer.currentBlock.RightHelistationExisting))
                    {
                        if (computer.currentBlock.LeftHelistationExisting)
                            computer.State = PlayerState.MoveRight;
                        if (computer.currentBlock.RightHelistationExisting)
                            computer.State = PlayerState.Moveleft;
                    }
                    else
                        computer.State = tdirValAtJunction == 0 ? PlayerState.Moveleft : PlayerState.MoveRight;
                    player.EulerRotationsForPlayer();
                }
                else if (computer.currentBlock.junctionType == JunctionType.UpRight)
                {
                    // This follows the LeftRight rule while ChristmasTreeCount is 0 or less. An Up
                    // helistation sends the computer Right and a Right helistation sends it Up;
                    // with both set MoveUp wins, because the Right check runs last.
                    if (ChristmasTreeCount <= 0 && (computer.currentBlock.UpHelistationExisting || computer.currentBlock.RightHelistationExisting))
                    {
                        if (computer.currentBlock.UpHelistationExisting)
                            computer.State = PlayerState.MoveRight;
                        if (computer.currentBlock.RightHelistationExisting)
                            computer.State = PlayerState.MoveUp;
                    }
                    else
                        computer.State = tdirValAtJunction == 0 ? PlayerState.MoveUp : PlayerState.MoveRight;
                    player.EulerRotationsForPlayer();
                }
                else if (computer.currentBlock.junctionType == JunctionType.LeftDown)
                {
                    // A Left helistation gives MoveDown and a Down helistation gives Moveleft;
                    // with both set, Moveleft wins.
                    if (ChristmasTreeCount <= 0 && (computer.currentBlock.LeftHelistationExisting || computer.currentBlock.DownHelistationExisting))
                    {
                        if (computer.currentBlock.LeftHelistationExisting)
                            computer.State = PlayerState.MoveDown;
                        if (computer.currentBlock.DownHelistationExisting)
                            computer.State = PlayerState.Moveleft;
                    }
                    else
                        computer.State = tdirValAtJunction == 0 ? PlayerState.Moveleft : PlayerState.MoveDown;
                    player.EulerRotationsForPlayer();
                }
                else if (computer.currentBlock.junctionType == JunctionType.DownRight)
                {
                    // A Down helistation gives MoveRight and a Right helistation gives MoveDown;
                    // with both set, MoveDown wins.
                    if (ChristmasTreeCount <= 0 && (computer.currentBlock.DownHelistationExisting || computer.currentBlock.RightHelistationExisting))
                    {
                        if (computer.currentBlock.DownHelistationExisting)
                            computer.State = PlayerState.MoveRight;
                        if (computer.currentBlock.RightHelistationExisting)
                            computer.State = PlayerState.MoveDown;
                    }
                    else
                        computer.State = tdirValAtJunction == 0 ? PlayerState.MoveRight : PlayerState.MoveDown;
                    player.EulerRotationsForPlayer();
                }
                else if (computer.currentBlock.junctionType == JunctionType.ForwardRight)
                {
                    // A Front helistation gives MoveRight and a Right helistation gives MoveFront;
                    // with both set, MoveFront wins.
                    if (ChristmasTreeCount <= 0 && (computer.currentBlock.FrontHelistationExisting || computer.currentBlock.RightHelistationExisting))
                    {
                        if (computer.currentBlock.FrontHelistationExisting)
                            computer.State = PlayerState.MoveRight;
                        if (computer.currentBlock.RightHelistationExisting)
                            computer.State = PlayerState.MoveFront;
                    }
                    else
                        computer.State = tdirValAtJunction == 0 ? PlayerState.MoveFront : PlayerState.MoveRight;
                    player.EulerRotationsForPlayer();
                }
                else if (computer.currentBlock.junctionType == JunctionType.LeftBackward)
                {
                    // A Left helistation gives MoveBackwards and a Backward helistation gives
                    // Moveleft; with both set, Moveleft wins.
                    if (ChristmasTreeCount <= 0 && (computer.currentBlock.LeftHelistationExisting || computer.currentBlock.BackwardHelistationExisting))
                    {
                        if (computer.currentBlock.LeftHelistationExisting)
                            computer.State = PlayerState.MoveBackwards;
                        if (computer.currentBlock.BackwardHelistationExisting)
                            computer.State = PlayerState.Moveleft;
                    }
                    else
                        computer.State = tdirValAtJunction == 0 ? PlayerState.Moveleft : PlayerState.MoveBackwards;
                    player.EulerRotationsForPlayer();
                }
                else if (computer.currentBlock.junctionType == JunctionType.BackwardRight)
                {
                    // Here Right is checked first. A Right helistation gives MoveBackwards and a
                    // Backward helistation gives MoveRight, so with both set MoveRight wins.
                    if (ChristmasTreeCount <= 0 && (computer.currentBlock.RightHelistationExisting || computer.currentBlock.BackwardHelistationExisting))
                    {
                        if (computer.currentBlock.RightHelistationExisting)
                            computer.State = PlayerState.MoveBackwards;
                        if (computer.currentBlock.BackwardHelistationExisting)
                            computer.State = PlayerState.MoveRight;
                    }
                    else
                        computer.State = tdirValAtJunction == 0 ? PlayerState.MoveRight : PlayerState.MoveBackwards;
                    player.EulerRotationsForPlayer();
                }
                else if (computer.currentBlock.junctionType == JunctionType.LeftForward)
                {
                    // A Left helistation gives MoveFront and a Front helistation gives Moveleft;
                    // with both set, Moveleft wins.
                    if (ChristmasTreeCount <= 0 && (computer.currentBlock.LeftHelistationExisting || computer.currentBlock.FrontHelistationExisting))
                    {
                        if (computer.currentBlock.LeftHelistationExisting)
                            computer.State = PlayerState.MoveFront;
                        if (computer.currentBlock.FrontHelistationExisting)
                            computer.State = PlayerState.Moveleft;
                    }
                    else
                        computer.State = tdirValAtJunction == 0 ? PlayerState.Moveleft : PlayerState.MoveFront;
                    player.EulerRotationsForPlayer();
                }
                else if (computer.currentBlock.junctionType == JunctionType.leftUp)
                {
                    // A Left helistation gives MoveUp and an Up helistation gives Moveleft; with
                    // both set, Moveleft wins.
                    if (ChristmasTreeCount <= 0 && (computer.currentBlock.LeftHelistationExisting || computer.currentBlock.UpHelistationExisting))
                    {
                        if (computer.currentBlock.LeftHelistationExisting)
                            computer.State = PlayerState.MoveUp;
                        if (computer.currentBlock.UpHelistationExisting)
                            computer.State = PlayerState.Moveleft;
                    }
                    else
                        computer.State = tdirValAtJunction == 0 ? PlayerState.Moveleft : PlayerState.MoveUp;
                    player.EulerRotationsForPlayer();
                }
            }
        }

        /// <summary>
        /// This function displays the direction at junction based on the type of the level.
        /// </summary>
        /// <param name="player"></param>
        void DisplayDirections(Player player)
        {
            // dirMsg is cleared and all six arrows are hidden on every call, and then the pair for
            // the junction type is shown. For a junction type not listed, no arrow is shown.
            dirMsg = string.Empty;
            moveFront.Visible = moveBackWards.Visible = moveDown.Visible = moveUp.Visible = moveLeft.Visible = moveRight.Visible = false;
            if (player.currentBlock.junctionType == JunctionType.LeftRight)
            {               
                MakeDirectionsVisible(moveLeft, moveRight, player, "Use Left or Right keys to move ");               
            }
            else if (player.currentBlock.junctionType == JunctionType.UpRight)
            {             
                MakeDirectionsVisible(moveUp, moveRight, player, "Use Up or Right keys to move");
            }
            else if (player.currentBlock.junctionType == JunctionType.LeftDown)
            {              
                MakeDirectionsVisible(moveLeft, moveDown, player, "Use Left or Down keys to move");
            }
            else if (player.currentBlock.junctionType == JunctionType.DownRight)
            {              
               MakeDirectionsVisible(moveDown, moveRight, player, "Use Down or Right keys to move");
            }            
            else if (player.currentBlock.junctionType == JunctionType.leftUp)
            {                
                MakeDirectionsVisible(moveLeft, moveUp, player, "Use Left or Up keys to move");
            }
            else if (player.currentBlock.junctionType == JunctionType.LeftForward)
            {
                MakeDirectionsVisible(moveLeft, moveFront, player, "Use Left or F keys to move");
            }
            else if (player.currentBlock.junctionType == JunctionType.LeftBackward)
            {
                MakeDirectionsVisible(moveLeft, moveBackWards, player, "Use Left or B keys to move");
            }
            else if (player.currentBlock.junctionType == JunctionType.BackwardRight)
            {
               MakeDirectionsVisible(moveBackWards, moveRight, player, "Use B or Right keys to move");

            }
            else if (player.currentBlock.junctionType == JunctionType.ForwardRight)
            {
                MakeDirectionsVisible(moveFront, moveRight, player, "Use F or Right keys to move");
            }
        }

        /// <summary>
        /// This function enable's the arrow to be displayed by position it in the respectives positions.
        /// </summary>
        /// <param name="firstDirection"></param>
        /// <param name="secondDirection"></param>
        /// <param name="player"></param>
        /// <param name="msg"></param>
        void MakeDirectionsVisible(GameObject firstDirection, GameObject secondDirection, Player player, string msg)
        {
            // Arrows appear only for a human-controlled side, so the computer without a second
            // player gets none. They are shown only when both were hidden, which DisplayDirections
            // ensures before calling, so their position is refreshed on each frame.
            if (currentPlayer == "Hero" || (currentPlayer == "Computer" && secondPlayerExists == true))
            {
                if ((firstDirection.Visible == false && secondDirection.Visible == false))
                {
                    firstDirection.Visible = secondDirection.Visible = true;
                    // Both arrows share one spot, 0.2 above the player and 1 unit further along Z.
                    tArrowDynamicPosition.X = player.Person.Position.X;
                    tArrowDynamicPosition.Y = player.Person.Position.Y + .2f;
                    tArrowDynamicPosition.Z = player.Person.Position.Z + 1;
                    if(firstDirection.Name == "MoveDown" || secondDirection.Name == "MoveDown")
                    firstDirection.Position = secondDirection.Position = tArrowDynamicPosition;
                    else
                        firstDirection.Position = secondDirection.Position = tArrowDynamicPosition;
                }
            }
        }

        /// <summary>
        /// This function makes the input from the keyboard to control based on the 
        /// key pressed and various events taking place when there are certain events.
        /// for example "isDialog" has been taken from dialog window display.
        /// 
        /// </summary>
        /// <param name="player"></param>
        /// <param name="playername"></param>
        void TakeInput(Player player, string playername)
        {
            // A roll starts on a Space release, a trigger release or, for the computer without a
            // second player, as soon as its turn message has reached WindowMessage.
            // JudgeBasedOnPlayerState calls this on every idle frame until one of these holds.
            if (keyboardDevice.WasKeyReleased(Keys.Space) ||
                Engine.TriggerState == TriggerStates.Release ||
                (playername == "Computer" && secondPlayerExists == false && dialogWindow == DialogWindow.WindowMessage))
            {
                // isDialog lets DialogWindowActivation close the hero's turn message. The
                // computer's message closes on its timer instead.
                if (currentPlayer == "Hero")
                    isDialog = true;
                // ResetPlayerPositions runs before the move, and clearing playersApart makes it
                // run only once.
                if (playersApart)
                {
                    ResetPlayerPositions();
                    playersApart = false;
                }
                // Without a junction, a ladder on the block sets the direction, checked in the
                // order up, down, front, backward. Otherwise blockDirection calls MoveLeft or
                // MoveRight, and any other direction calls neither.
                if (player.currentBlock.IsJunctionPointExisting == false)
                {
                    if (player.currentBlock.IsUpladderExisting == true)
                        player.State = PlayerState.MoveUp;
                    else if (player.currentBlock.IsDownladderExisting == true)
                        player.State = PlayerState.MoveDown;
                    else if (player.currentBlock.IsFrontladderExisting == true)
                        player.State = PlayerState.MoveFront;
                    else if (player.currentBlock.IsBackWardladderExisting == true)
                        player.State = PlayerState.MoveBackwards;
                    else
                    {
                        switch (player.currentBlock.blockDirection)
                        {
                            case BlockDirection.MoveLeft: player.MoveLeft(); break;
                            case BlockDirection.MoveRight: player.MoveRight(); break;
                        }
                    }
                    // steps comes from GetRandomValue. execute stays cleared until the next idle
                    // frame in JudgeBasedOnPlayerState sets it again.
                    player.steps = GetRandomValue();
                    execute = false;
                    playEffect.localPlayer = player;
                    playEffect.CoinRotationEffect(randomValParticlesObj, randomVal);
                    // On the hero's roll, the computer's IsComputerSpeedSelected is copied from
                    // isCompSpeedThrEngine. The particle burst is drawn at whichever side
                    // CurrentPlayer names.
                    if (CurrentPlayer == "Hero")
                    {
                        if (isCompSpeedThrEngine == false)
                        {
                            computer.IsComputerSpeedSelected = false;
                        }
                        else
                        {
                            computer.IsComputerSpeedSelected = true;
                        }
                        PlayEffects.ShowParticleEffect(randomValGenerationEffect, hero.Person.Position,
                                               randomValEffectTex, 1);
                    }
                    else if (CurrentPlayer == "Computer")
                        PlayEffects.ShowParticleEffect(randomValGenerationEffect, computer.Person.Position,
                                                       randomValEffectTex, 1);
                    gAudio.SoundName = "generatingNum";
                    gAudio.PlaySound();
                }
                else
                {
                        if (playersApart)
                        {
                            ResetPlayerPositions();
                            playersApart = false;
                        }
                        // At a junction the roll happens first and the state becomes IsAtJunction,
                        // so the direction is chosen afterwards with steps already set.
                        player.State = PlayerState.IsAtJunction;
                        player.steps = GetRandomValue();
                        execute = false;
                        playEffect.localPlayer = player;
                        playEffect.CoinRotationEffect(randomValParticlesObj, randomVal);
                        if (CurrentPlayer == "Hero")
                        {
                            if (isCompSpeedThrEngine == false)
                            {
                                computer.IsComputerSpeedSelected = false;
                            }
                            else
                            {
                                computer.IsComputerSpeedSelected = true;
                            }
                            PlayEffects.ShowParticleEffect(randomValGenerationEffect, hero.Person.Position,
                                                   randomValEffectTex, 1);
                        }
                        else if (CurrentPlayer == "Computer")
                            PlayEffects.ShowParticleEffect(randomValGenerationEffect, computer.Person.Position,
                                                           randomValEffectTex, 1);
                        gAudio.SoundName = "generatingNum";
                        gAudio.PlaySound();
                    }
                }
                // These lines run on every call, rolled or not. isDisplayRandomValForLevel2 is
                // cleared, and the random-value model position is kept 2 units above the player.
                isDisplayRandomValForLevel2 = false;
            trandomValGenModelDynamicPosition.X = player.Person.Position.X;
            trandomValGenModelDynamicPosition.Y = player.Person.Position.Y + 2f;
            trandomValGenModelDynamicPosition.Z = player.Person.Position.Z;
        }
    }
}
