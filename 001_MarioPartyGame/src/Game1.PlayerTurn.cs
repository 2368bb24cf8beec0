/*
 * Runs one player's turn each frame while the board level is visible and the game is in play.
 * BothPlayersCode switches on the shared GamePlayState. From the hero and computer turn states it
 * calls JudgeBasedOnPlayerState, which reads the player's PlayerState and moves GamePlayState into
 * an event state such as question, wheel, mini trophy, gift, basket, station or final trophy. Each
 * event state runs over several frames, usually waiting on CheckTimeCounter. It ends by restoring
 * the player's saved PlayerState and the saved PreviousGamePlayState, or by passing the camera on
 * through ChangeCameraState. Shared fields such as tempHeroMatrix, tempComputerMatrix,
 * changeState, playeffect and the isStart flags carry progress from frame to frame.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using ValdaLor;

namespace MarioPartyGame
{
    public partial class Game1 : Game
    {
        /// <summary>
        /// Takes the player whose turn is being run, but also reads and writes the hero and
        /// computer fields directly, so both avatars can change whichever player is passed. Nothing
        /// happens unless level[1] is visible and the engine is in Play.
        /// </summary>
        private void BothPlayersCode(Player player, Level level)
        {
            if (level[1].Visible == true)
            {
                if (Engine.StateOfGame == StateOfGame.Play)
                {
                    if (GamePlayState == GamePlayState.HeroState)
                    {
                        CameraUpdation(player);
                        // When both players stand on the same position, SetPlayerPositions is
                        // called, but only after the Idle case has set execute and while
                        // playersApart is false. It is skipped at a junction, where the player is
                        // waiting for direction input.
                        if (hero.Person.Position == computer.Person.Position)
                            if (playersApart == false)
                                if (execute)
                                    if (player.State != PlayerState.IsAtJunction)
                                    {
                                        SetPlayerPositions();
                                    }

                        // JudgeBasedOnPlayerState runs on every frame of the turn and may replace
                        // GamePlayState, so the next frame can enter one of the event branches
                        // below.
                        JudgeBasedOnPlayerState(player);
                    }

                    else if (GamePlayState == GamePlayState.ComputerState)
                    {
                        // Does the same work as the hero branch; only the GamePlayState that
                        // selects it differs.
                        CameraUpdation(player);
                        if (hero.Person.Position == computer.Person.Position)
                            if (playersApart == false)
                                if (execute)
                                    if (player.State != PlayerState.IsAtJunction)
                                    {
                                        SetPlayerPositions();
                                    }
                        
                        JudgeBasedOnPlayerState(player);
                    }

                    else
                    {
                        // Loop index shared by the component visibility loops in the branches
                        // below.
                        int i;
                        // Question start: the question screen is set up only once
                        // CheckTimeCounter(2.0f) returns true. Until then the player's effect
                        // keeps playing every frame.
                        if (player.State == PlayerState.IsAtQuestion && GamePlayState == GamePlayState.QuestionStartState)
                        {

                            type = "Question";
                            if (CheckTimeCounter(2.0f))
                            {
                                // The showQuestion check makes the setup run once, because it is
                                // set true in the same block that moves the state to
                                // QuestionState.
                                if (questionInstnce.showQuestion == false)
                                {
                                    player.EulerRotationsForPlayer();
                                    questionInstnce.CurrPlayer = CurrentPlayer;
                                    questionInstnce.SecondPlayerExists = secondPlayerExists;                                     
                                    gAudio.SoundName = "QuestionScreenTransation";
                                    gAudio.PlaySound();
                                    QuestionScreen.Visible = true;

                                    // Every question screen component starts hidden here.
                                    for (i = 0; i < QuestionScreen.components.Count; i++)
                                        QuestionScreen.components[i].Visible = false;

                                    // Difficulty selects the question type by index: Easy uses
                                    // entry 0, Intermediate 1 and Hard 2. Any other difficulty
                                    // leaves QuestionOfType as it was.
                                    if (difficulty == DifficultyLevel.Easy)
                                        questionInstnce.QuestionOfType = questionInstnce.ListOfQuestionType[0];

                                    else if (difficulty == DifficultyLevel.Intermediate)
                                        questionInstnce.QuestionOfType = questionInstnce.ListOfQuestionType[1];

                                    else if (difficulty == DifficultyLevel.Hard)
                                        questionInstnce.QuestionOfType = questionInstnce.ListOfQuestionType[2];

                                    questionInstnce.showQuestion = true;

                                    GamePlayState = GamePlayState.QuestionState;
                                    // Both avatars' world matrices are saved here and written back
                                    // to both avatars when the question exits.
                                    tempHeroMatrix = hero.PlayerAvatar.world;
                                    tempComputerMatrix = computer.PlayerAvatar.world;

                                }
                            }
                            else
                                playEffectForPlayer(player);
                        }

                        else if (player.State == PlayerState.IsAtQuestion && GamePlayState == GamePlayState.QuestionState)
                        {
                            // The player's avatar dances on every frame that the question is open.
                            player.PlayerAvatar.CurrentAnimationType = AnimationType.Dance;
                            // While the question is being asked, every board component is hidden
                            // and only this player's avatar stays visible.
                            if (questionInstnce.State == Question.QuestionState.Ask)
                            {
                                for (i = 0; i < level[1].components.Count; i++)
                                    level[1].components[i].Visible = false;

                                player.PlayerAvatar.Visible = true;
                            }
                            // On zoom-in the board is shown again, except components whose names
                            // contain "Move" or "RandomValBrokenModel". Both avatars are made
                            // visible.
                            if (questionInstnce.State == Question.QuestionState.ZoomIn)
                            {
                                for (i = 0; i < level[1].components.Count; i++)
                                {
                                    level[1].components[i].Visible = true;
                                    if (level[1].components[i].Name.Contains("Move") || level[1].components[i].Name.Contains("RandomValBrokenModel"))
                                        level[1].components[i].Visible = false;
                                }

                                hero.PlayerAvatar.Visible = true;
                                computer.PlayerAvatar.Visible = true;
                            }

                            // On exit the question screen closes. With steps left, the state
                            // returns to the acting player's turn state and the player resumes its
                            // PreviousMovState. With zero steps, the camera is reset and the state
                            // becomes ChangeCameraState.
                            if (questionInstnce.State == Question.QuestionState.Exit)
                            {
                                questionInstnce.CurrPlayer = CurrentPlayer;
                                questionInstnce.SecondPlayerExists = secondPlayerExists;
                                QuestionScreen.Visible = false;
                                questionInstnce.showQuestion = false;
                                for (i = 0; i < QuestionScreen.components.Count; i++)
                                    QuestionScreen.components[i].Visible = false;
                                // At most one of these two checks can succeed, because the first
                                // fires only when currentPlayer is already "Hero" and leaves it
                                // unchanged.
                                if (currentPlayer == "Hero")
                                    if (player.steps != 0)
                                    {
                                        GamePlayState = GamePlayState.HeroState;
                                        currentPlayer = "Hero";

                                        hero.PlayerAvatar.world = tempHeroMatrix;
                                    }
                                if (currentPlayer == "Computer")
                                    if (player.steps != 0)
                                    {
                                        GamePlayState = GamePlayState.ComputerState;
                                        currentPlayer = "Computer";

                                        computer.PlayerAvatar.world = tempComputerMatrix;
                                    }
                                if (player.steps != 0)
                                    player.State = player.PreviousMovState;
                                else
                                {
                                    // The camera is placed above and behind the player, offset by
                                    // camYinc in Y and camZinc in Z. For example, a player at (4,
                                    // 0, 2) with camYinc 5 and camZinc 8 gives a camera at (4, 5,
                                    // 10) looking at the player.
                                    camera.Position = new Vector3(player.Person.Position.X, player.Person.Position.Y + camYinc, player.Person.Position.Z + camZinc);
                                    camera.LookAt = player.Person.Position;
                                    player.State = PlayerState.Idle;
                                    GamePlayState = GamePlayState.ChangeCameraState;
                                }


                                // The result from AwardString is stored on the player before
                                // QuestionScore is called, so the scoring uses this question's
                                // result.
                                player.QuestionAccuracy = questionInstnce.AwardString;
                                player.QuestionScore();


                                // Both Person objects are hidden and both avatar matrices are
                                // restored, whichever player answered.
                                hero.Person.Visible = false;
                                computer.Person.Visible = false;
                       

                                hero.PlayerAvatar.world = tempHeroMatrix;
                                
                                computer.PlayerAvatar.world = tempComputerMatrix;
                            }
                        }
                        //Loading Wheel Here
                        else if (player.State == PlayerState.IsAtWheelState && GamePlayState == GamePlayState.WheelStartState)
                        {
                            // Mirrors the question start, including setting type to "Question":
                            // after the same two-second wait the wheel screen opens once, guarded
                            // by ShowWheel.
                            type = "Question";
                            if (CheckTimeCounter(2.0f))
                            {
                                if (wheelInstance.ShowWheel == false)
                                {
                                    wheelInstance.currentPlayer = CurrentPlayer;
                                    // The wheel is given the Player object itself as well as the
                                    // CurrentPlayer value.
                                    wheelInstance.localPlayer = player;

                                    WheelScreen.Visible = true;

                                    for (i = 0; i < level[1].components.Count; i++)
                                        level[1].components[i].Visible = false;

                                    wheelInstance.ShowWheel = true;
                                    GamePlayState = GamePlayState.WheelState;
                                    tempHeroMatrix = hero.PlayerAvatar.world;
                                    tempComputerMatrix = computer.PlayerAvatar.world;
                                }
                            }
                            else
                                playEffectForPlayer(player);
                        }

                        else if (player.State == PlayerState.IsAtWheelState && GamePlayState == GamePlayState.WheelState)
                        {
                            // Exiting the wheel closes the wheel screen and adds the wheel score
                            // to the player's coins. The turn then resumes or hands over exactly
                            // as after a question.
                            if (wheelInstance.state == WheelState.Exit)
                            {
                                player.State = player.prevPlayerState;
                                player.EulerRotationsForPlayer();
                                wheelInstance.currentPlayer = CurrentPlayer;
                               
                                WheelScreen.Visible = false;
                                wheelInstance.ShowWheel = false;

                                player.CoinCount += wheelInstance.score;

                                // The wheel score can lower the total, which is then clamped at
                                // zero. For example, 5 coins and a score of -8 give -3, which
                                // becomes 0.
                                if (player.CoinCount < 0)
                                {
                                    player.CoinCount = 0;
                                }

                                if (currentPlayer == "Hero")
                                    if (player.steps != 0)
                                    {
                                        GamePlayState = GamePlayState.HeroState;
                                        currentPlayer = "Hero";

                                        hero.PlayerAvatar.world = tempHeroMatrix;
                                    }
                                if (currentPlayer == "Computer")
                                    if (player.steps != 0)
                                    {
                                        GamePlayState = GamePlayState.ComputerState;
                                        currentPlayer = "Computer";

                                        computer.PlayerAvatar.world = tempComputerMatrix;
                                    }
                                if (player.steps != 0)
                                    player.State = player.PreviousMovState;
                                else
                                {
                                    camera.Position = new Vector3(player.Person.Position.X, player.Person.Position.Y + camYinc, player.Person.Position.Z + camZinc);
                                    camera.LookAt = player.Person.Position;
                                    player.State = PlayerState.Idle;
                                    GamePlayState = GamePlayState.ChangeCameraState;
                                }


                                hero.Person.Visible = false;
                                computer.Person.Visible = false;

                                hero.PlayerAvatar.world = tempHeroMatrix;

                                computer.PlayerAvatar.world = tempComputerMatrix;
                            }
                        }

                        //When Hero Flies After getting Reward
                        else if (GamePlayState == GamePlayState.Flying)
                        {
                            // The parachute flight depends on the level: an even levelIndex uses
                            // ParachuteFly1 and an odd one uses ParachuteFly2. Both start from the
                            // player's current position.
                            if (levelIndex % 2 == 0)
                                ParachuteFly1(player.Person.Position);
                            else
                                ParachuteFly2(player.Person.Position);

                            // The score image follows the 2D screen position that was stored when
                            // the player left the station, offset by (-40, -110) pixels, with a
                            // size of balloonWidth by balloonHeight.
                            tscrorImgRectangle.X = (int)tempHeroPos.X - 40;
                            tscrorImgRectangle.Y = (int)tempHeroPos.Y - 110;
                            tscrorImgRectangle.Width = balloonWidth;
                            tscrorImgRectangle.Height = balloonHeight;
                        }
                        else if (GamePlayState == GamePlayState.AtMiniTrophy)
                        {
                            // This branch runs while the player can afford a branch (CoinCount at
                            // least minimumScoreForTrophy), or while changeState or playeffect
                            // show that a collection is already under way. Those flags keep it
                            // here after the coins have been deducted.
                            if (player.CoinCount >= minimumScoreForTrophy || changeState == true || playeffect == true)
                            {
                                // The help text is set only on the first frame of a collection,
                                // before CheckForTheInputAtMiniTrophy sets changeState. So the
                                // count shown excludes the branch being taken now: with
                                // ChristmasTreeCount at 3, the message asks for 2 more.
                                if ((currentPlayer == "Hero" || currentPlayer == "Computer") && changeState == false)
                                {
                                    // The hero, or a second human player in the computer slot,
                                    // gets the "Collect ... more" wording. A computer opponent in
                                    // a one-player game gets the wording in the next branch.
                                    if (currentPlayer == "Hero" || (secondPlayerExists==true&&currentPlayer == "Computer"))
                                    {
                                        if (ChristmasTreeCount > 0)
                                        {
                                            if (ChristmasTreeCount != 1)
                                                localSmallTrophyHelpWindow.SetParameters("Collect " + (ChristmasTreeCount - 1) + " more Xmas" + Environment.NewLine + "tree branches to" + Environment.NewLine + "build the tree", tSmallTrophyHelpWindowPosition, Color.White, Color.White);
                                            else
                                                localSmallTrophyHelpWindow.SetParameters("No more Xmas tree" + Environment.NewLine + "branches. Be the first" + Environment.NewLine + "to reach Xmas tree.", tSmallTrophyHelpWindowPosition, Color.White, Color.White);
                                        if (localSmallTrophyHelpWindow.DisplayHelpWindow == false)
                                            localSmallTrophyHelpWindow.DisplayHelpWindow = true;
                                        }
                                    }
                                    else if (currentPlayer == "Computer" && secondPlayerExists==false)
                                    {
                                        if (ChristmasTreeCount > 0)
                                        {
                                            if (ChristmasTreeCount != 1)
                                                localSmallTrophyHelpWindow.SetParameters((ChristmasTreeCount - 1) + " more Xmas tree branches" + Environment.NewLine + "to be collected.", tSmallTrophyHelpWindowPosition, Color.White, Color.White);
                                            else
                                                localSmallTrophyHelpWindow.SetParameters("No more Xmas tree" + Environment.NewLine + "branches. Be the first" + Environment.NewLine + "to reach Xmas tree.", tSmallTrophyHelpWindowPosition, Color.White, Color.White);
                                        if (localSmallTrophyHelpWindow.DisplayHelpWindow == false)
                                            localSmallTrophyHelpWindow.DisplayHelpWindow = true;
                                        }
                                    }
                                }

                                // Collects the branch and deducts the coins. Its playeffect guard
                                // turns later calls during the same visit into no-ops.
                                CheckForTheInputAtMiniTrophy(player);

                                // After two seconds the help window closes and the player's state
                                // from before the trophy is restored, along with the saved
                                // GamePlayState. Both flags are cleared for the next visit. Until
                                // then the collection effect plays for the acting player.
                                if (CheckTimeCounter(2.0f))
                                {
                                    if (changeState == true)
                                    {
                                        localSmallTrophyHelpWindow.DisplayHelpWindow = false;
                                        player.State = player.PreStBeforeMinTrphState;
                                        GamePlayState = PreviousGamePlayState;
                                        changeState = false;
                                        playeffect = false;
                                    }
                                }
                                else
                                    if (playeffect == true)
                                    {
                                        if (currentPlayer == "Hero")
                                            playEffectForPlayer(hero);

                                        if (currentPlayer == "Computer")
                                            playEffectForPlayer(computer);
                                    }
                            }
                            else
                            {
                                // Without enough coins, a refusal naming the required amount is
                                // shown for five seconds. The player then returns to its previous
                                // states with its coins unchanged.
                                localSmallTrophyHelpWindow.SetParameters("Sorry, You need (" + minimumScoreForTrophy.ToString() + ") Golds"+ Environment.NewLine + " to collect this Xmas"+ Environment.NewLine + "tree branch.", tSmallTrophyHelpWindowPosition, Color.White, Color.White);
                                if (localSmallTrophyHelpWindow.DisplayHelpWindow == false)
                                    localSmallTrophyHelpWindow.DisplayHelpWindow = true;

                                if (CheckTimeCounter(5.0f))
                                {
                                    localSmallTrophyHelpWindow.DisplayHelpWindow = false;
                                    player.State = player.PreStBeforeMinTrphState;
                                    GamePlayState = PreviousGamePlayState;
                                }
                            }
                        }

                        else if (GamePlayState == GamePlayState.PlayEffect)
                        {
                            // Ends gift and mini trophy effects after two seconds. The acting
                            // player receives GetRandomInt(1, 10) surprise coins, and
                            // PreviousGamePlayState is set here to that player's turn state
                            // because the gift case does not save it.
                            if (CheckTimeCounter(2.0f))
                            {

                                if (currentPlayer == "Hero")
                                {
                                    PreviousGamePlayState = GamePlayState.HeroState;
                                    hero.surpriseCount = RandomVarClass.GetRandomInt(1, 10);
                                    hero.CoinCount += hero.surpriseCount;
                                }
                                else if (currentPlayer == "Computer")
                                {
                                    PreviousGamePlayState = GamePlayState.ComputerState;
                                    computer.surpriseCount = RandomVarClass.GetRandomInt(1, 10);
                                    computer.CoinCount += computer.surpriseCount;
                                }

                                // Only the mini trophy and gift states are restored here; any
                                // other player state is left as it is.
                                if (player.State == PlayerState.IsAtMiniTrophy)
                                {
                                    player.State = player.PreStBeforeMinTrphState;
                                }
                                else if (player.State == PlayerState.IsAtGift)
                                {
                                    player.State = player.PreStBeforeGiftState;
                                }

                                GamePlayState = PreviousGamePlayState;
                            }
                            else
                                if (CheckingForStars(player))
                                {
                                    // The effect plays only on frames where CheckingForStars
                                    // returns true for the player.
                                    if (currentPlayer == "Hero")
                                        playEffectForPlayer(hero);

                                    if (currentPlayer == "Computer")
                                        playEffectForPlayer(computer);
                                }
                        }

                        else if (GamePlayState == GamePlayState.AtFinalTrophy)
                        {
                            // With every branch collected, a greeting shows for five seconds while
                            // the camera follows the player. Then the final trophy and a crown are
                            // recorded, the result screen is initialised with both players, and
                            // levelDone is set.
                            if (ChristmasTreeCount == 0)
                            {
                                localSmallTrophyHelpWindow.SetParameters("You got the Xmas tree." + Environment.NewLine + "Merry Christmas!", tSmallTrophyHelpWindowPosition, Color.White, Color.White);
                                if (localSmallTrophyHelpWindow.DisplayHelpWindow == false)
                                    localSmallTrophyHelpWindow.DisplayHelpWindow = true;

                                CameraUpdation(player);

                                if (CheckTimeCounter(5.0f))
                                {
                                    player.finalTrophy = 1;
                                    player.totalCrowns++;
                                    localSmallTrophyHelpWindow.DisplayHelpWindow = false;
                                    resultInstnce.IntializeResult(hero, computer);
                                    isFinalTrophyAnimStarts = true;
                                    levelDone = true;
                                }
                            }
                            else
                            {
                                    if (ChristmasTreeCount > 0)
                                    {
                                        localSmallTrophyHelpWindow.SetParameters("Sorry, the tree is not ready." + Environment.NewLine + "Collect all the Xmas tree" + Environment.NewLine + "branches first.",  tSmallTrophyHelpWindowPosition, Color.White, Color.White);
                                        if (localSmallTrophyHelpWindow.DisplayHelpWindow == false)
                                            localSmallTrophyHelpWindow.DisplayHelpWindow = true;
                                    }

                                // After five seconds the refusal closes and the player returns to
                                // its state from before the final trophy.
                                if (CheckTimeCounter(5.0f))
                                {
                                    localSmallTrophyHelpWindow.DisplayHelpWindow = false;
                                    player.State = player.PreStBeforMainTrphState;
                                    GamePlayState = PreviousGamePlayState;
                                }
                            }
                        }

                        else if (GamePlayState == GamePlayState.AtBasket)
                        {
                            // The kick animation is set only when it is not already active, so it
                            // is not restarted on every frame.
                            if (player.PlayerAvatar.CurrentAnimationType != AnimationType.Kick)
                                player.PlayerAvatar.CurrentAnimationType = AnimationType.Kick;

                            PlayBasketEffect(player);
                        }

                        else if (GamePlayState == GamePlayState.AtNonSurprisingElementState)
                        {
                            // Called each frame; the effect routine itself leaves this state once
                            // its two-second wait ends.
                            playNonSurprisingElementEffect(player);

                            isNonSurprising = false;  // To play particle effect again at same position.
                        }

                        else if (GamePlayState == GamePlayState.AtPlayBoon)
                        {
                            // Rotation is switched on for the boon sequence, and PlayBoonEffect
                            // switches it off again when its five seconds are up.
                            heroSelfMovement.RotationOn = true;
                            PlayBoonEffect();
                        }

                        else if (GamePlayState == GamePlayState.ChangeCameraState)
                        {
                            // The camera moves to the player not named by currentPlayer: the hero
                            // when it is "Computer", otherwise the computer.
                            if (currentPlayer == "Computer")
                                MoveCameraAccordingToObjects(hero);
                            else
                                MoveCameraAccordingToObjects(computer);
                        }

                        else if (GamePlayState == GamePlayState.WheelState)
                        {
                            // Reached when GamePlayState is WheelState but the player is not in
                            // IsAtWheelState; the game returns straight to the saved state.
                            this.GamePlayState = PreviousGamePlayState;
                        }
                    }
                }
            }
        }
        //Play Boon Effect
        private void PlayBoonEffect()
        {
            // Shows the boon particles above the acting player on every frame until the
            // five-second wait ends. In a one-player game the hero is always the one shown.
            particleIntervel = 0;

            if (secondPlayerExists == false)
                PlayEffects.ShowParticleEffect(boonParticlesObj, hero.Person.Position + playerUpdatedBoonPos, boonParticleTex, 5);
            else
            {
                if (CurrentPlayer == "Hero")
                    PlayEffects.ShowParticleEffect(boonParticlesObj, hero.Person.Position + playerUpdatedBoonPos, boonParticleTex, 5);
                else if (CurrentPlayer == "Computer")
                    PlayEffects.ShowParticleEffect(boonParticlesObj, computer.Person.Position + playerUpdatedBoonPos, boonParticleTex, 5);
            }

            localSmallTrophyHelpWindow.SetParameters("Wow, You are lucky." + Environment.NewLine + "Fly to the Xmas tree", tSmallTrophyHelpWindowPosition, Color.Green, Color.Red);

            if (localSmallTrophyHelpWindow.DisplayHelpWindow == false)
                localSmallTrophyHelpWindow.DisplayHelpWindow = true;

            // When the wait ends, the acting player is moved onto the tree stand, turned and set
            // to dance. The state becomes AtFinalTrophy, so the next frame checks whether the tree
            // is complete.
            if (CheckTimeCounter(5.0f))
            {
                localSmallTrophyHelpWindow.DisplayHelpWindow = false;
                heroSelfMovement.RotationOn = false;
                if (secondPlayerExists == false)
                {
                    hero.Person.Position = treeStand.Position;
                    // The rotation is applied before the translation, so the avatar turns about
                    // its own origin by half a turn plus its yaw, and is then placed at the stand.
                    hero.PlayerAvatar.world = Matrix.CreateRotationY(MathHelper.Pi + hero.Person.EulerRotation.Y) *
                                                                      Matrix.CreateTranslation(hero.Person.Position);
                    hero.PlayerAvatar.CurrentAnimationType = AnimationType.Dance;
                }
                else
                {
                    if (CurrentPlayer == "Hero")
                    {
                        hero.Person.Position = treeStand.Position;
                        hero.PlayerAvatar.world = Matrix.CreateRotationY(MathHelper.Pi + hero.Person.EulerRotation.Y) *
                                                                        Matrix.CreateTranslation(hero.Person.Position);
                        hero.PlayerAvatar.CurrentAnimationType = AnimationType.Dance;

                    }
                    else if (CurrentPlayer == "Computer")
                    {
                        computer.Person.Position = treeStand.Position;
                        computer.PlayerAvatar.world = Matrix.CreateRotationY(MathHelper.Pi + computer.Person.EulerRotation.Y) *
                                                                                Matrix.CreateTranslation(computer.Person.Position);
                        computer.PlayerAvatar.CurrentAnimationType = AnimationType.Dance;

                    }
                    
                }

                GamePlayState = GamePlayState.AtFinalTrophy;
            }
        }
        //Non Suprising Element Effect
        private void playNonSurprisingElementEffect(Player player)
        {
            // While isNonSurprising is set, the particle effect is not started again. It is
            // started only when the current block has a non-surprising element.
            if (!isNonSurprising)
                if (player.currentBlock.IsNonSurprisingElementPresent)
                {
                    // The particles appear 1 unit above the player and 0.5 units toward +Z.
                    tplayEffectPosition.X = player.Person.Position.X;
                    tplayEffectPosition.Y = player.Person.Position.Y + 1.0f;
                    tplayEffectPosition.Z = player.Person.Position.Z + 0.5f;
                    PlayEffects.ShowParticleEffect(nonSurpriseParticlesObj, tplayEffectPosition,nonsurprisingParticlesTexture, 1);
                    isNonSurprising = true;
                }

            // After two seconds the player gains GetRandomInt(1, 10) coins, and both the game
            // state and the player's state are restored from their saved values.
            if (CheckTimeCounter(2.0f))
            {
                player.CoinCount += RandomVarClass.GetRandomInt(1, 10);
                GamePlayState = PreviousGamePlayState;
                player.State = player.PreStBeforeNonSurprisingElementState;
            }
        }
        //Surprising Box Effect
        private void PlayBasketEffect(Player player)
        {
            // On the first call of a basket visit, records the effect start point half a unit
            // above the player and starts the jump phase. isStart stops this block from running
            // again until the visit ends.
            if (isStart == false)
            {
                tplayEffectPosition.X = player.Person.Position.X;
                tplayEffectPosition.Y = player.Person.Position.Y + 0.5f;
                tplayEffectPosition.Z = player.Person.Position.Z;
                playEffect.PresentPlayerPosition = tplayEffectPosition;
                isStartJumping = true;
                isStart = true;
            }

            if (isStartJumping)
            {                
                for (int i = 0; i < lstBaskets.Count; i++)
                {
                    // The player's basket is the one exactly 2 units above the player's position.
                    // The match uses exact Vector3 equality, and if several baskets match, the
                    // last one wins.
                    if (lstBaskets[i].Position == new Vector3(player.Person.Position.X, player.Person.Position.Y + 2, player.Person.Position.Z))
                    {
                        giftBlock = null;
                        giftBlock = lstBaskets[i];
                    }
                }

                // BasketEffect returns true while the jump is still running, so this phase repeats
                // frame by frame until it returns false.
                isStartJumping = playEffect.BasketEffect(player, giftBlock);

                // When the jump ends, the pickup sound plays and the particle phase starts on the
                // same frame.
                if (isStartJumping == false)
                {
                    gAudio.SoundName = "GettingSomthing1";
                    gAudio.PlaySound();

                    isStartParticals = true;
                }
            }
            // Particles burst 1.7 units above the current block when it holds a basket.
            // isEffectDone is then set at once, so the payout below runs on the same frame the
            // jump finishes.
            if (isStartParticals)
            {
                if (!isStartJumping)
                {
                    if (player.currentBlock.IsBasketPresent)
                    {
                        tplayEffectPosition.X = player.currentBlock.position.X;
                        tplayEffectPosition.Y = player.currentBlock.position.Y + 1.7f;
                        tplayEffectPosition.Z = player.currentBlock.position.Z;
                        PlayEffects.ShowParticleEffect(basketParticlesObj, tplayEffectPosition, basketTexture, 30);
                    }
                }
                isEffectDone = true;
                isStartParticals = false;
            }
            // The payout adds GetRandomInt(1, 10) coins, resets the gift initialisation and the
            // basket's rotation, and restores both saved states. It also clears the flags for the
            // next basket and stops the animation.
            if (isEffectDone == true)
            {
                player.CoinCount += RandomVarClass.GetRandomInt(1, 10);
                playEffect.isGiftInitialize = false;
                giftBlock.EulerRotation = new Vector3(0);
                GamePlayState = PreviousGamePlayState;
                player.State = player.PreStBeforeBasketState;
                isEffectDone = false;
                isStart = false;
                player.PlayerAvatar.CurrentAnimationType = AnimationType.Stop;
            }
        }

        //Checks Whether any Star is Adjacent to Player
        private void CheckForTheInputAtMiniTrophy(Player player)
        {
            // The body runs once per mini trophy visit: it ends by setting playeffect, which the
            // caller clears after its two-second wait.
            if (playeffect == false)
            {
                // While branches remain, every small trophy sitting 1 unit above the current block
                // and 0.5 units toward -Z is moved to outBoundry. Each match grows the tree stand,
                // stem and leaves by eachTimeScale on all three axes.
                if (ChristmasTreeCount != 0)
                {
                    for (int i = 0; i < lstSmallTrophies.Count; i++)
                        if (player.currentBlock.position + new Vector3(0, 1, -0.5f) == lstSmallTrophies[i].Position)
                        {
                            lstSmallTrophies[i].Position = outBoundry;
                            treeStand.Scale = treeStand.Scale + new Vector3(eachTimeScale);
                            treeStem.Scale = treeStem.Scale + new Vector3(eachTimeScale);
                            treeLeaves.Scale = treeLeaves.Scale + new Vector3(eachTimeScale);
                        }
                    // Per visit, one branch is credited to the player and removed from the level
                    // count, whether or not a trophy object matched the position.
                    player.currentBlock.IsTrophyPresent = false;

                    player.NoOfChristmasTreeCount += 1;   //Player Score
                    ChristmasTreeCount--;
                    player.TotalChristmasParts = christmasTreeCount;
                }

                // The cost is deducted on every visit that reaches this point, including when no
                // branches remain, and CoinCount is not clamped here.
                player.CoinCount -= minimumScoreForTrophy;
                player.MiniTrophyCount += 1;
                type = "Trophy";               
                // Setting both flags keeps the caller in its collection path until its timer
                // completes.
                playeffect = changeState = true;
            }
        }

        /// <summary>
        /// Turns the player's PlayerState into the next GamePlayState. When called from
        /// BothPlayersCode, GamePlayState is still HeroState or ComputerState, and the event cases
        /// save that value in PreviousGamePlayState for the return.
        /// </summary>
        private void JudgeBasedOnPlayerState(Player player)
        {
            switch (player.State)
            {
                case PlayerState.Idle:
                    // The animation is stopped on the avatar chosen by currentPlayer, not on the
                    // player argument; the cases below follow the same pattern.
                    if (currentPlayer == "Hero")
                    {
                        hero.PlayerAvatar.CurrentAnimationType = AnimationType.Stop;
                    }
                    else
                    {
                        computer.PlayerAvatar.CurrentAnimationType = AnimationType.Stop;
                    }

                    // The rotation dialog is requested unless a message dialog is showing.
                    if (dialogWindow != DialogWindow.WindowMessage)
                        dialogWindow = DialogWindow.WindowRotation;

                    // Setting execute allows the overlap check in BothPlayersCode to run once the
                    // player has been idle.
                    execute = true;
                    TakeInput(player, currentPlayer);

                    break;
                case PlayerState.IsAtJunction:
                    // At a junction the directions are drawn and input is read every frame until
                    // TakeInputAtJunction changes the state.
                    DisplayDirections(player);
                    if (currentPlayer == "Hero")
                    {
                        hero.PlayerAvatar.CurrentAnimationType = AnimationType.Stop;
                    }
                    else
                    {
                        computer.PlayerAvatar.CurrentAnimationType = AnimationType.Stop;
                    }

                    TakeInputAtJunction(player, currentPlayer);

                    break;
                case PlayerState.IsAtQuestion:
                    if (currentPlayer == "Hero")
                    {
                        hero.PlayerAvatar.CurrentAnimationType = AnimationType.Stop;
                    }
                    else
                    {
                        computer.PlayerAvatar.CurrentAnimationType = AnimationType.Stop;
                    }
                    // The question case does not save PreviousGamePlayState; the question exit
                    // picks the turn state from currentPlayer instead.
                    GamePlayState = GamePlayState.QuestionStartState;
                    gAudio.SoundName = "GettingSomthing";
                    gAudio.PlaySound();
                    break;
                // msgCount stops growing at 3: from 0 it goes 1, 2, 3 and then stays there.
                case PlayerState.IsAtStation:
                    gAudio.SoundName = "BallonMovenent";
                    gAudio.PlaySound();
                    //Used to move help doc message positions
                    if (msgCount <= 2)
                        msgCount++;

                    // The player's 3D position is converted to screen coordinates and kept in
                    // tempHeroPos, which the Flying branch uses to place the score image. The
                    // player is then hidden for the flight.
                    GetRandomBlock(player);
                    isScoreImg = true;
                    tempHeroPos = ValdaLorUtilities.Convert3DTo2D(player.Person.Position);
                    player.Person.Visible = false;
                    player.PlayerAvatar.Visible = false;
                    GamePlayState = GamePlayState.Flying;
                    break;
                case PlayerState.IsAtMiniTrophy:
                    if (currentPlayer == "Hero")
                    {
                        hero.PlayerAvatar.CurrentAnimationType = AnimationType.Stop;
                    }
                    else
                    {
                        computer.PlayerAvatar.CurrentAnimationType = AnimationType.Stop;
                    }
                    PreviousGamePlayState = GamePlayState;
                    GamePlayState = GamePlayState.AtMiniTrophy;

                    // The pickup sound plays only when the player can afford a branch; otherwise
                    // the AtMiniTrophy branch shows the refusal without it.
                    if (player.CoinCount >= minimumScoreForTrophy)
                    {
                        gAudio.SoundName = "GettingSomthing2";
                        gAudio.PlaySound();
                    }
                    break;
                case PlayerState.IsAtFinalTrophy:
                    if (currentPlayer == "Hero")
                    {
                        hero.PlayerAvatar.CurrentAnimationType = AnimationType.Stop;
                    }
                    else
                    {
                        computer.PlayerAvatar.CurrentAnimationType = AnimationType.Stop;
                    }
                    PreviousGamePlayState = GamePlayState;
                    GamePlayState = GamePlayState.AtFinalTrophy;

                    break;
                case PlayerState.IsAtGift:
                    if (currentPlayer == "Hero")
                    {
                        hero.PlayerAvatar.CurrentAnimationType = AnimationType.Stop;
                    }
                    else
                    {
                        computer.PlayerAvatar.CurrentAnimationType = AnimationType.Stop;
                    }
                    gAudio.SoundName = "GettingSomthing";
                    gAudio.PlaySound();
                    // Goes straight to PlayEffect without saving PreviousGamePlayState; that
                    // branch sets it when the effect ends.
                    GamePlayState = GamePlayState.PlayEffect;
                    break;
                // No animation change here, because the AtBasket branch switches to the kick
                // animation itself.
                case PlayerState.IsAtBasket:
                    PreviousGamePlayState = GamePlayState;
                    GamePlayState = GamePlayState.AtBasket;
                    break;
                case PlayerState.IsAtNonSurprisingElement:
                    if (currentPlayer == "Hero")
                    {
                        hero.PlayerAvatar.CurrentAnimationType = AnimationType.Stop;
                    }
                    else
                    {
                        computer.PlayerAvatar.CurrentAnimationType = AnimationType.Stop;
                    }
                    PreviousGamePlayState = GamePlayState;
                    GamePlayState = GamePlayState.AtNonSurprisingElementState;
                    gAudio.SoundName = "GettingSomthing";
                    gAudio.PlaySound();
                    break;
                case PlayerState.IsAtWheelState:
                    if (currentPlayer == "Hero")
                    {
                        hero.PlayerAvatar.CurrentAnimationType = AnimationType.Stop;
                    }
                    else
                    {
                        computer.PlayerAvatar.CurrentAnimationType = AnimationType.Stop;
                    }
                    PreviousGamePlayState = GamePlayState;
                    GamePlayState = GamePlayState.WheelStartState;
                    break;
                // Any other state advances the player through UpdatePlayer, and the camera
                // follows.
                default:
                    player.UpdatePlayer();
                    CameraUpdation(player);

                    // If the update has left the player Idle, the camera is reset above and behind
                    // the player and control passes to ChangeCameraState, the same hand-over as
                    // when no steps remain after a question.
                    if (player.State == PlayerState.Idle)
                    {
                        camera.Position = new Vector3(player.Person.Position.X, player.Person.Position.Y + camYinc, player.Person.Position.Z + camZinc);
                        camera.LookAt = player.Person.Position;
                        player.State = PlayerState.Idle;
                        GamePlayState = GamePlayState.ChangeCameraState;
                    }
                    break;
            }
        }
    }
}
