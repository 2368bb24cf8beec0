/*
 * Runs the turn logic on the JunkYard screen for one player at a time. BothPlayersCode picks one
 * branch by GamePlayState, and for the question and wheel branches also by player.State. The
 * branches cover normal movement, the question and wheel screens, Christmas-tree branch
 * collection, surprise coins, baskets, the boon flight and camera hand-off. The helper methods
 * each advance one of these states and, when they finish, restore GamePlayState from
 * PreviousGamePlayState and the player's state from a saved "before" state. Progress between calls
 * is kept in shared fields such as changeState, playeffect, isStart, isEffectDone, tempHeroMatrix
 * and ChristmasTreeCount, so each branch is written to be re-entered on repeated calls until a
 * CheckTimeCounter wait or a flag ends it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System;
using ValdaLor;
namespace ZenraNia
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Game
    {
        #region Methods

        /// <summary>
        /// Does nothing unless the JunkYard screen is visible and the engine reports InGame; after
        /// that exactly one branch of the else-if chain runs per call. The last WheelState branch
        /// can only be reached when player.State is not IsAtWheelState, because the earlier wheel
        /// branch catches WheelState when the player is at the wheel.
        /// </summary>
        void BothPlayersCode(Player player, Level level)
        {
            
                if (level[GameScreenNames.JunkYard].Visible)
                {
                    if (Engine.StateOfGame == StateOfGame.InGame)
                    {
                        // HeroState and ComputerState run the same body: the camera follows the
                        // passed player and the player is rotated before its state is judged.
                        if (GamePlayState == GamePlayState.HeroState)
                        {
                            CameraUpdation(player);
                            player.EulerRotationsForPlayer();
                            // SetPlayerPositions runs only when hero and computer stand on exactly
                            // the same Vector3, playersApart is false, execute is true and this
                            // player is not at a junction; it runs before JudgeBasedOnPlayerState
                            // so the judgment sees the adjusted positions.
                            if (hero.Person.Position == computer.Person.Position && !playersApart && execute && player.State != PlayerState.IsAtJunction)
                            {
                                SetPlayerPositions();
                            }
                            // Further handling of the player's movement is left to
                            // JudgeBasedOnPlayerState.
                            JudgeBasedOnPlayerState(player);

                        }
                        else if (GamePlayState == GamePlayState.ComputerState)
                        {
                            CameraUpdation(player);
                            player.EulerRotationsForPlayer();
                            if (hero.Person.Position == computer.Person.Position && !playersApart && execute && player.State != PlayerState.IsAtJunction)
                            {
                                SetPlayerPositions();
                            }
                            JudgeBasedOnPlayerState(player);
                        }

                        else if (player.State == PlayerState.IsAtQuestion && GamePlayState == GamePlayState.QuestionStartState)
                        {
                            // type is set to "Question" on every call in this state, even before
                            // the screen opens.
                            type = "Question";
                            // Until CheckTimeCounter(2f) reports that the wait is over,
                            // playEffectForPlayer runs on each call. After that the question
                            // screen is set up once, because showQuestion is true from then on.
                            if (CheckTimeCounter(2f))
                            {
                                if (questionInstnce.showQuestion == false)
                                {
                                    player.EulerRotationsForPlayer();
                                    questionInstnce.CurrPlayer = CurrentPlayer;
                                    questionInstnce.SecondPlayerExists = secondPlayerExists;
                                    gAudio.SoundName = "QuestionScreenTransation";
                                    gAudio.PlaySound();
                                    QuestionScreen.Visible = true;
                                    // The question screen is made visible but all of its
                                    // components are hidden here; this code never shows them again
                                    // itself.
                                    for (int i = 0; i < QuestionScreen.components.Count; i++)
                                    {
                                        QuestionScreen.components[i].Visible = false;
                                    }
                                    // Difficulty picks the question type by index: OneStar uses
                                    // entry 0, TwoStar entry 1, ThreeStar entry 2. Any other
                                    // difficulty leaves QuestionOfType as it was.
                                    if (difficulty == DifficultyLevel.OneStar)
                                    {
                                        questionInstnce.QuestionOfType = questionInstnce.ListOfQuestionType[0];
                                    }
                                    else if (difficulty == DifficultyLevel.TwoStar)
                                    {
                                        questionInstnce.QuestionOfType = questionInstnce.ListOfQuestionType[1];
                                    }
                                    else if (difficulty == DifficultyLevel.ThreeStar)
                                    {
                                        questionInstnce.QuestionOfType = questionInstnce.ListOfQuestionType[2];
                                    }

                                    questionInstnce.showQuestion = true;
                                    // Moving to QuestionState sends the next call into the
                                    // answer-handling branch below instead of back into this
                                    // setup.
                                    GamePlayState = GamePlayState.QuestionState;
                                    // Both avatars' world matrices are copied so they can be put
                                    // back when the question screen exits.
                                    tempHeroMatrix = hero.PlayerAvatar.world;
                                    tempComputerMatrix = computer.PlayerAvatar.world;
                                }
                            }
                            else
                            {
                                playEffectForPlayer(player);
                            }
                        }

                        else if (player.State == PlayerState.IsAtQuestion && GamePlayState == GamePlayState.QuestionState)
                        {
                            player.EulerRotationsForPlayer();
                            // The animation is set again on every call while the question is open.
                            // A correct pick with award "Excellent", "VeryGood" or "Good" plays
                            // Victory. A correct pick with any other award plays Lounge for a male
                            // body type and Pointing otherwise. A wrong pick plays Idle.
                            if (questionInstnce.isPickedCorrect)
                            {
                                if (questionInstnce.AwardString == "Excellent" || questionInstnce.AwardString == "VeryGood" || questionInstnce.AwardString == "Good")
                                {
                                    player.PlayerAvatar.CurrentAnimationType = AnimationType.Victory;
                                }
                                else
                                {
                                    if (player.PlayerAvatar.avatarDescription.BodyType == AvatarBodyType.Male)
                                    {
                                        player.PlayerAvatar.CurrentAnimationType = AnimationType.Lounge;
                                    }
                                    else
                                    {
                                        player.PlayerAvatar.CurrentAnimationType = AnimationType.Pointing;
                                    }
                                }
                            }
                            else
                            {
                                player.PlayerAvatar.CurrentAnimationType = AnimationType.Idle;
                            }
                            
                            // In the Ask phase every JunkYard component is hidden, then only the
                            // current player's avatar is shown again, so it is the only scene
                            // object drawn behind the question.
                            if (questionInstnce.State == Question.QuestionState.Ask)
                            {
                                for (int i = 0; i < level[GameScreenNames.JunkYard].components.Count; i++)
                                {
                                    level[GameScreenNames.JunkYard].components[i].Visible = false;
                                }
                                ((Component)player.PlayerAvatar).Visible = true;
                            }
                            // In the ZoomIn phase the scene is restored, except components whose
                            // Name contains "Move" or "RandomValBrokenModel", which stay hidden.
                            // Both avatars are then forced visible.
                            if (questionInstnce.State == Question.QuestionState.ZoomIn)
                            {
                                for (int i = 0; i < level[GameScreenNames.JunkYard].components.Count; i++)
                                {
                                    level[GameScreenNames.JunkYard].components[i].Visible = true;
                                    if (level[GameScreenNames.JunkYard].components[i].Name.Contains("Move") || level[GameScreenNames.JunkYard].components[i].Name.Contains("RandomValBrokenModel"))
                                    {
                                        level[GameScreenNames.JunkYard].components[i].Visible = false;
                                    }
                                }
                                ((Component)hero.PlayerAvatar).Visible = true;
                                ((Component)computer.PlayerAvatar).Visible = true;
                            }
                            // On Exit the question screen is closed and the turn resumes; this
                            // block repeats the same resume pattern as the wheel exit further
                            // down.
                            if (questionInstnce.State == Question.QuestionState.Exit)
                            {
                                player.PlayerAvatar.CurrentAnimationType = AnimationType.Idle;
                                // A non-zero player.steps means the turn continues. GamePlayState
                                // returns to HeroState or ComputerState by currentPlayer, and
                                // player.State returns to PreviousMovState. With zero steps the
                                // turn ends through ChangeCameraState instead.
                                if (player.steps != 0)
                                {
                                    player.EulerRotationsForPlayer();
                                }
                                questionInstnce.CurrPlayer = CurrentPlayer;
                                questionInstnce.SecondPlayerExists = secondPlayerExists;
                                QuestionScreen.Visible = false;
                                questionInstnce.showQuestion = false;
                                for (int i = 0; i < QuestionScreen.components.Count; i++)
                                {
                                    QuestionScreen.components[i].Visible = false;
                                }
                                // If currentPlayer is neither "Hero" nor "Computer", neither
                                // branch runs and GamePlayState is not changed here even though
                                // player.State is.
                                if (currentPlayer == "Hero" && player.steps != 0)
                                {
                                    GamePlayState = GamePlayState.HeroState;
                                    currentPlayer = "Hero";
                                    hero.PlayerAvatar.world = tempHeroMatrix;
                                }
                                else if (currentPlayer == "Computer" && player.steps != 0)
                                {
                                    GamePlayState = GamePlayState.ComputerState;
                                    currentPlayer = "Computer";
                                    computer.PlayerAvatar.world = tempComputerMatrix;
                                }
                                if (player.steps != 0)
                                {
                                    player.State = player.PreviousMovState;
                                }
                                else
                                {
                                    // The camera is placed above and behind the player and aimed
                                    // at it. For example, a player at (4, 0, 10) with camYinc 5
                                    // and camZinc 8 puts the camera at (4, 5, 18), looking at (4,
                                    // 0, 10).
                                    camera.Position = new Vector3(player.Person.Position.X, player.Person.Position.Y + camYinc, player.Person.Position.Z + camZinc);
                                    camera.LookAt = player.Person.Position;
                                    player.State = PlayerState.Idle;
                                    GamePlayState = GamePlayState.ChangeCameraState;
                                }

                                //assign the score after closing the question

                                player.QuestionAccuracy = questionInstnce.AwardString;
                                // The award string is copied onto the player before QuestionScore
                                // is called, so the score is computed from this question's result.
                                player.QuestionScore();
                                ((Component)hero.Person).Visible = false;
                                ((Component)computer.Person).Visible = false;
                                // Both saved matrices are restored for both avatars regardless of
                                // who answered, which also covers the single restore done in the
                                // state switch above.
                                hero.PlayerAvatar.world = tempHeroMatrix;
                                computer.PlayerAvatar.world = tempComputerMatrix;
                                
                            }
                        }
                        else if (player.State == PlayerState.IsAtWheelState && GamePlayState == GamePlayState.WheelStartState)
                        {
                            // The wheel start mirrors the question start: a CheckTimeCounter(2f)
                            // wait with the player effect, then a one-time setup guarded by
                            // ShowWheel. Here type is also set to "Question".
                            type = "Question";
                            if (CheckTimeCounter(2f))
                            {
                                if (wheelInstance.ShowWheel == false)
                                {
                                    wheelInstance.currentPlayer = CurrentPlayer;
                                    wheelInstance.localPlayer = player;
                                    WheelScreen.Visible = true;
                                    // Unlike the question screen, the wheel setup hides every
                                    // JunkYard component instead of the wheel screen's own
                                    // components.
                                    for (int i = 0; i < level[GameScreenNames.JunkYard].components.Count; i++)
                                    {
                                        level[GameScreenNames.JunkYard].components[i].Visible = false;
                                    }
                                    wheelInstance.ShowWheel = true;
                                    GamePlayState = GamePlayState.WheelState;
                                    // Avatar matrices are saved here in the same way as for
                                    // questions and are restored on wheel exit.
                                    tempHeroMatrix = hero.PlayerAvatar.world;
                                    tempComputerMatrix = computer.PlayerAvatar.world;
                                }
                            }
                            else
                            {
                                playEffectForPlayer(player);
                            }
                        }

                        else if (player.State == PlayerState.IsAtWheelState && GamePlayState == GamePlayState.WheelState)
                        {
                            // Nothing happens in WheelState until the wheel reports Exit; until
                            // then the wheel instance runs on its own.
                            if (wheelInstance.state == WheelState.Exit)
                            {
                                player.PlayerAvatar.CurrentAnimationType = AnimationType.Idle;
                                if (player.steps != 0)
                                {
                                    player.EulerRotationsForPlayer();
                                }
                                wheelInstance.currentPlayer = CurrentPlayer;
                                WheelScreen.Visible = false;
                                wheelInstance.ShowWheel = false;
                                // The wheel score is added to the coins and the total is clamped
                                // at zero. For example, 3 coins with a wheel score of -5 gives -2,
                                // which is stored as 0.
                                player.CoinCount = (player.CoinCount + wheelInstance.score);
                                if (player.CoinCount < 0)
                                {
                                    player.CoinCount = 0;
                                }
                                // The resume logic after the wheel matches the question exit: with
                                // steps left, play goes back to the mover's state; with none, the
                                // camera hand-off starts.
                                if (currentPlayer == "Hero" && player.steps != 0)
                                {
                                    GamePlayState = GamePlayState.HeroState;
                                    currentPlayer = "Hero";
                                    hero.PlayerAvatar.world = tempHeroMatrix;
                                }
                                else if (currentPlayer == "Computer" && player.steps != 0)
                                {
                                    GamePlayState = GamePlayState.ComputerState;
                                    currentPlayer = "Computer";
                                    computer.PlayerAvatar.world = tempComputerMatrix;
                                }
                                if (player.steps != 0)
                                {
                                    player.State = player.PreviousMovState;
                                }
                                else
                                {
                                    camera.Position = new Vector3(player.Person.Position.X, player.Person.Position.Y + camYinc, player.Person.Position.Z + camZinc);
                                    camera.LookAt = player.Person.Position;
                                    player.State = PlayerState.Idle;
                                    GamePlayState = GamePlayState.ChangeCameraState;
                                }
                                ((Component)hero.Person).Visible = false;
                                ((Component)computer.Person).Visible = false;
                                hero.PlayerAvatar.world = tempHeroMatrix;
                                computer.PlayerAvatar.world = tempComputerMatrix;
                            }
                        }
                        else if (GamePlayState == GamePlayState.Flying)
                        {
                            // The parachute routine alternates by level parity: even levelIndex
                            // uses ParachuteFly1 and odd uses ParachuteFly2, both starting from
                            // the player's current position.
                            if (levelIndex % 2 == 0)
                            {
                                ParachuteFly1(player.Person.Position);
                            }
                            else
                            {
                                ParachuteFly2(player.Person.Position);
                            }
                            // The score image is set 40 pixels left of and 110 pixels above
                            // tempHeroPos, with size balloonWidth by balloonHeight.
                            tscrorImgRectangle.X = (int)tempHeroPos.X - 40;
                            tscrorImgRectangle.Y = (int)tempHeroPos.Y - 110;
                            tscrorImgRectangle.Width = balloonWidth;
                            tscrorImgRectangle.Height = balloonHeight;
                        }
                        else if (GamePlayState == GamePlayState.AtMiniTrophy)
                        {
                            // The branch stays on the collecting path if coins meet the minimum,
                            // or if changeState or playeffect is set. The flags are needed because
                            // CheckForTheInputAtMiniTrophy deducts minimumScoreForTrophy, so on
                            // later calls CoinCount may fall below the minimum while the
                            // collection is still finishing.
                            if (player.CoinCount >= minimumScoreForTrophy || changeState || playeffect)
                            {
                                // The help text is shown only before the collection has been
                                // processed, while changeState is still false.
                                if ((currentPlayer == "Hero" || currentPlayer == "Computer") && !changeState)
                                {
                                    // This wording is for the hero or for a second human player.
                                    // With ChristmasTreeCount 4 the text says "Collect 3 more",
                                    // because this branch is being taken now. With a count of 1
                                    // the "No more" text is shown instead.
                                    if ((currentPlayer == "Hero") || (secondPlayerExists && currentPlayer == "Computer"))
                                    {
                                        if (ChristmasTreeCount > 0)
                                        {
                                            if (ChristmasTreeCount != 1)
                                            {

                                                localSmallTrophyHelpWindow.SetParameters("Collect " + (ChristmasTreeCount - 1)
                                                        + " more Xmas" + Environment.NewLine + "tree branches to" + Environment.NewLine + "build the tree", tSmallTrophyHelpWindowPosition, Color.White, Color.White);
                                            }
                                            else
                                            {
                                                localSmallTrophyHelpWindow.SetParameters("No more Xmas tree" + Environment.NewLine + "branches. Be the first" + Environment.NewLine + "to reach Xmas tree.", tSmallTrophyHelpWindowPosition, Color.White, Color.White);
                                            }
                                            if (localSmallTrophyHelpWindow.DisplayHelpWindow == false)
                                            {
                                                localSmallTrophyHelpWindow.DisplayHelpWindow = true;
                                            }
                                        }
                                    }
                                    else if (currentPlayer == "Computer" && !secondPlayerExists && !computer.IsComputerSpeedSelected)
                                    {
                                        if (ChristmasTreeCount > 0)
                                        {
                                            if (ChristmasTreeCount != 1)
                                            {
                                                // The remaining count is formatted with the
                                                // invariant culture before it is placed in the
                                                // message text.
                                                localSmallTrophyHelpWindow.SetParameters((ChristmasTreeCount - 1).ToString(System.Globalization.CultureInfo.InvariantCulture)
                                                         + " more Xmas tree branches" + Environment.NewLine + "to be collected.", tSmallTrophyHelpWindowPosition, Color.White, Color.White);
                                            }
                                            else
                                            {
                                                localSmallTrophyHelpWindow.SetParameters("No more Xmas tree" + Environment.NewLine + "branches. Be the first" + Environment.NewLine + "to reach Xmas tree.", tSmallTrophyHelpWindowPosition, Color.White, Color.White);
                                            }
                                            if (localSmallTrophyHelpWindow.DisplayHelpWindow == false)
                                            {
                                                localSmallTrophyHelpWindow.DisplayHelpWindow = true;
                                            }
                                        }
                                    }
                                }
                                // Called on every call in this branch, but the body inside runs
                                // only once per collection because it sets playeffect to true.
                                CheckForTheInputAtMiniTrophy(player);
                                // A speed-selected computer leaves as soon as changeState is set,
                                // without the CheckTimeCounter wait. It restores the saved player
                                // state and the previous game state, and clears both flags.
                                if (computer.IsComputerSpeedSelected && currentPlayer == "Computer")
                                {
                                    if (changeState == true)
                                    {
                                        player.State = player.PreStBeforeMinTrphState;
                                        GamePlayState = PreviousGamePlayState;
                                        changeState = false;
                                        playeffect = false;
                                    }
                                }
                                else if (CheckTimeCounter(2f))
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
                                else if (playeffect == true)
                                {
                                    if (currentPlayer == "Hero")
                                        playEffectForPlayer(hero);
                                    if (currentPlayer == "Computer")
                                        playEffectForPlayer(computer);
                                }
                            }
                            else
                            {
                                // Not enough coins and nothing collected: no coins are deducted.
                                // Humans, or a computer without speed selected, see a message
                                // naming the minimum for a 3-unit wait before their state is
                                // restored. A speed-selected computer is restored at once.
                                if (!computer.IsComputerSpeedSelected || currentPlayer == "Hero")
                                {
                                    localSmallTrophyHelpWindow.SetParameters("Sorry, You need (" + minimumScoreForTrophy.ToString() + ") Golds" + Environment.NewLine + " to collect this Xmas" + Environment.NewLine + "tree branch.", tSmallTrophyHelpWindowPosition, Color.White, Color.White);
                                    if (localSmallTrophyHelpWindow.DisplayHelpWindow == false)
                                    {
                                        localSmallTrophyHelpWindow.DisplayHelpWindow = true;
                                    }

                                    if (CheckTimeCounter(3f))
                                    {
                                        localSmallTrophyHelpWindow.DisplayHelpWindow = false;
                                        player.State = player.PreStBeforeMinTrphState;
                                        GamePlayState = PreviousGamePlayState;
                                    }
                                }
                                else
                                {
                                    player.State = player.PreStBeforeMinTrphState;
                                    GamePlayState = PreviousGamePlayState;
                                }
                            }
                        }

                        else if (GamePlayState == GamePlayState.PlayEffect)
                        {
                            // After the CheckTimeCounter(2f) wait, the mover gets bonus coins from
                            // RandomVarClass.GetRandomInt(1, 10), stored in surpriseCount and
                            // added to CoinCount. PreviousGamePlayState is then set to that
                            // mover's turn state before being restored, so play always returns to
                            // normal movement.
                            if (CheckTimeCounter(2f))
                            {
                                if (currentPlayer == "Hero")
                                {
                                    PreviousGamePlayState = GamePlayState.HeroState;
                                    hero.surpriseCount = RandomVarClass.GetRandomInt(1, 10);
                                    hero.CoinCount = hero.CoinCount + hero.surpriseCount;
                                }
                                else if (currentPlayer == "Computer")
                                {
                                    PreviousGamePlayState = GamePlayState.ComputerState;
                                    computer.surpriseCount = RandomVarClass.GetRandomInt(1, 10);
                                    computer.CoinCount = computer.CoinCount + computer.surpriseCount;
                                }
                                // The player's state is restored from whichever pause caused the
                                // effect: the mini-trophy or the gift. Any other state is left
                                // unchanged.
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
                            {
                                // Before the wait ends, the effect is requested only on calls
                                // where CheckingForStars(player) returns true.
                                if (CheckingForStars(player))
                                {
                                    if (currentPlayer == "Hero")
                                    {

                                        playEffectForPlayer(hero);
                                    }
                                    if (currentPlayer == "Computer")
                                    {
                                        playEffectForPlayer(computer);
                                    }
                                }
                            }

                        }
                        else if (GamePlayState == GamePlayState.AtFinalTrophy)
                        {
                            // A ChristmasTreeCount of zero means every branch has been collected,
                            // so reaching the final trophy wins. The message names the winner by
                            // currentPlayer.
                            if (ChristmasTreeCount == 0)
                            {
                                if (currentPlayer == "Hero")
                                {
                                    localSmallTrophyHelpWindow.SetParameters("Great! you got" + Environment.NewLine + "Xmas tree." + Environment.NewLine + "Merry Christmas!", tSmallTrophyHelpWindowPosition, Color.White, Color.White);
                                }
                                else if (currentPlayer == "Computer")
                                {
                                    localSmallTrophyHelpWindow.SetParameters("Great! McFishy got" + Environment.NewLine + "Xmas tree." + Environment.NewLine + "Merry Christmas!", tSmallTrophyHelpWindowPosition, Color.White, Color.White);
                                }


                                if (localSmallTrophyHelpWindow.DisplayHelpWindow == false)
                                {
                                    localSmallTrophyHelpWindow.DisplayHelpWindow = true;
                                }

                                CameraUpdation(player);
                                // After the 3-unit wait the winner gets finalTrophy 1, one extra
                                // crown and 50 coins. The result screen is then initialized with
                                // both players, and isFinalTrophyAnimStarts and levelDone are
                                // raised; GamePlayState itself is not changed here.
                                if (CheckTimeCounter(3f))
                                {
                                    player.finalTrophy = 1;
                                    player.totalCrowns = player.totalCrowns + 1;
                                    player.CoinCount = player.CoinCount + 50;
                                    localSmallTrophyHelpWindow.DisplayHelpWindow = false;
                                    resultInstnce.IntializeResult(hero, computer);
                                    isFinalTrophyAnimStarts = true;
                                    levelDone = true;
                                }

                            }
                            else
                            {
                                // The tree is not complete. A human player, or a computer without
                                // speed selected, is shown a refusal for a 3-unit wait and then
                                // restored to PreStBeforMainTrphState. A speed-selected computer
                                // is restored at once.
                                if (!computer.IsComputerSpeedSelected || CurrentPlayer == "Hero")
                                {
                                    if (ChristmasTreeCount > 0)
                                    {
                                        localSmallTrophyHelpWindow.SetParameters("Sorry, the tree is not ready." + Environment.NewLine + "Collect all the Xmas tree" + Environment.NewLine + "branches first.", tSmallTrophyHelpWindowPosition, Color.White, Color.White);
                                        if (localSmallTrophyHelpWindow.DisplayHelpWindow == false)
                                        {
                                            localSmallTrophyHelpWindow.DisplayHelpWindow = true;
                                        }
                                    }
                                    if (CheckTimeCounter(3f))
                                    {
                                        localSmallTrophyHelpWindow.DisplayHelpWindow = false;
                                        player.State = player.PreStBeforMainTrphState;
                                        GamePlayState = PreviousGamePlayState;
                                    }
                                }
                                else
                                {
                                    player.State = player.PreStBeforMainTrphState;
                                    GamePlayState = PreviousGamePlayState;
                                }
                            }

                        }
                        else if (GamePlayState == GamePlayState.AtBasket)
                        {

                            // PhoneCall is assigned only when it is not already the current
                            // animation, then the basket sequence advances by one step.
                            if (!(player.PlayerAvatar.CurrentAnimationType == AnimationType.PhoneCall))
                            {
                                player.PlayerAvatar.CurrentAnimationType = AnimationType.PhoneCall;
                            }
                            PlayBasketEffect(player);
                        }
                        else if (GamePlayState == GamePlayState.AtNonSurprisingElementState)
                        {
                            // isNonSurprising is cleared right after the call, so the check inside
                            // playNonSurprisingElementEffect passes again next time. The particle
                            // effect is therefore requested on each call in this state while the
                            // block still reports the element.
                            playNonSurprisingElementEffect(player);
                            isNonSurprising = false;
                        }
                        else if (GamePlayState == GamePlayState.AtPlayBoon)
                        {
                            // Rotation on heroSelfMovement is switched on for the length of the
                            // boon effect; PlayBoonEffect switches it off when it moves the
                            // player.
                            heroSelfMovement.RotationOn = true;
                            PlayBoonEffect();

                        }
                        else if (GamePlayState == GamePlayState.ChangeCameraState)
                        {

                            // The camera hand-off moves by the other player's object: when the
                            // computer is current it uses the hero, and otherwise the computer.
                            if (currentPlayer == "Computer")
                            {
                                MoveCameraAccordingToObjects(hero);
                            }
                            else
                            {
                                MoveCameraAccordingToObjects(computer);
                            }

                        }
                        else if (GamePlayState == GamePlayState.WheelState)
                        {

                            // WheelState without the player at the wheel just falls back to the
                            // previous game state.
                            GamePlayState = PreviousGamePlayState;
                        }
                    }
                }
            
        }
        /// <summary>
        /// Boon sequence: particles rise around the current player while a help message shows, then
        /// after a 3-unit wait the player is moved onto the first final-trophy block. GamePlayState
        /// switches to AtFinalTrophy, so the next call runs that branch.
        /// </summary>
        void PlayBoonEffect()
        {
            // particleIntervel counts calls, and particles are emitted only when it is even, after
            // which it resets to 0. Tracing from 0: the first call makes 1 (nothing), the second
            // makes 2 (emit, reset), so emission happens on every second call.
            particleIntervel++;
            // With no second player the hero is always the one who gets the boon; with two players
            // CurrentPlayer chooses between hero and computer.
            if (!secondPlayerExists)
            {
                if (particleIntervel % 2 == 0)
                {
                    particleIntervel = 0;
                    // Particles appear at the player's position offset by playerUpdatedBoonPos,
                    // with 5 particles per emission.
                    PlayEffects.ShowParticleEffect(boonParticlesObj, hero.Person.Position + playerUpdatedBoonPos,boonParticleTex, 5);
                }
            }
            else
            {
                if (CurrentPlayer == "Hero")
                {
                    if (particleIntervel % 2 == 0)
                    {
                        particleIntervel = 0;
                        PlayEffects.ShowParticleEffect(boonParticlesObj, hero.Person.Position + playerUpdatedBoonPos, boonParticleTex, 5);
                    }
                }
                else if (CurrentPlayer == "Computer")
                {
                    if (particleIntervel % 2 == 0)
                    {
                        particleIntervel = 0;
                        PlayEffects.ShowParticleEffect(boonParticlesObj, computer.Person.Position + playerUpdatedBoonPos,boonParticleTex, 5);
                    }
                }
            }

            // The message and its green and red colours are set on every call; the window is only
            // switched on if it is not already showing.
            localSmallTrophyHelpWindow.SetParameters("Wow, You are lucky." + Environment.NewLine + "Fly to the Xmas tree", tSmallTrophyHelpWindowPosition, Color.Green, Color.Red);
            if (localSmallTrophyHelpWindow.DisplayHelpWindow == false)
                localSmallTrophyHelpWindow.DisplayHelpWindow = true;
            if (CheckTimeCounter(3f))
            {
                localSmallTrophyHelpWindow.DisplayHelpWindow = false;
                heroSelfMovement.RotationOn = false;
                // Single player always moves the hero; with two players the CurrentPlayer is
                // moved.
                if (!secondPlayerExists)
                {
                    hero.Person.Position = finalTrophyBlocks[0].position;
                    hero.Person.EulerRotation = Vector3.Zero;
                    // EulerRotation was just zeroed, so the rotation is exactly Pi about Y: the
                    // avatar is turned half a circle about its own origin, then translated to the
                    // block. In XNA's row-vector order the rotation is applied before the
                    // translation.
                    hero.PlayerAvatar.world = Matrix.CreateRotationY((MathHelper.Pi + hero.Person.EulerRotation.Y)) * Matrix.CreateTranslation(hero.Person.Position);
                    hero.PlayerAvatar.CurrentAnimationType = AnimationType.Talking;
                }
                else
                {
                    if (CurrentPlayer == "Hero")
                    {
                        hero.Person.Position = finalTrophyBlocks[0].position;
                        hero.Person.EulerRotation = Vector3.Zero;
                        hero.PlayerAvatar.world = Matrix.CreateRotationY((MathHelper.Pi + hero.Person.EulerRotation.Y)) * Matrix.CreateTranslation(hero.Person.Position);
                        hero.PlayerAvatar.CurrentAnimationType = AnimationType.Talking;
                    }

                    else if (CurrentPlayer == "Computer")
                    {
                        computer.Person.Position = finalTrophyBlocks[0].position;
                        computer.Person.EulerRotation = Vector3.Zero;
                        computer.PlayerAvatar.world = Matrix.CreateRotationY((MathHelper.Pi + computer.Person.EulerRotation.Y)) * Matrix.CreateTranslation(computer.Person.Position);
                        computer.PlayerAvatar.CurrentAnimationType = AnimationType.Talking;
                    }
                }
                GamePlayState = GamePlayState.AtFinalTrophy;
            }
        }

        /// <summary>
        /// Shows the non-surprising element's particles, then after a CheckTimeCounter(2f) wait
        /// awards random coins and restores the saved states. The particles are only emitted while
        /// isNonSurprising is false and the current block still has the element.
        /// </summary>
        void playNonSurprisingElementEffect(Player player)
        {
            if (!isNonSurprising && player.currentBlock.IsNonSurprisingElementPresent)
            {
                // The effect position is raised 1 unit on Y and pushed 0.5 on Z from the player,
                // then nonSurpriseParticlesOffset is added. For example, a player at (2, 0, 3)
                // gives (2, 1, 3.5) plus that offset, with one particle.
                tplayEffectPosition.X = player.Person.Position.X;
                tplayEffectPosition.Y = player.Person.Position.Y + 1f;
                tplayEffectPosition.Z = player.Person.Position.Z + 0.5f;
                PlayEffects.ShowParticleEffect(nonSurpriseParticlesObj, tplayEffectPosition + nonSurpriseParticlesOffset, nonsurprisingParticlesTexture, 1);
                isNonSurprising = true;
            }
            if (CheckTimeCounter(2f))
            {
                // The bonus comes from RandomVarClass.GetRandomInt(1, 10), and the player returns
                // to PreStBeforeNonSurprisingElementState.
                player.CoinCount = player.CoinCount + RandomVarClass.GetRandomInt(1, 10);
                GamePlayState = PreviousGamePlayState;
                player.State = player.PreStBeforeNonSurprisingElementState;
            }
        }

        /// <summary>
        /// Runs the basket sequence in phases carried across calls by flags. isStart does the
        /// one-time setup. isStartJumping repeats BasketEffect until it returns false.
        /// isStartParticals emits particles once. isEffectDone pays out and resets everything. The
        /// particle and payout phases run in the same call, because isEffectDone is set just before
        /// it is checked.
        /// </summary>
        void PlayBasketEffect(Player player)
        {

            // The start position is the player raised 0.5 on Y and is handed to playEffect once;
            // isStart stays true until the payout resets it for the next basket.
            if (!isStart)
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
                    // The basket must sit exactly 2 units above the player on Y, compared with
                    // exact Vector3 equality. If several match, the last one wins; if none match,
                    // giftBlock keeps whatever it held before.
                    if (lstBaskets[i].Position == new Vector3(player.Person.Position.X, player.Person.Position.Y + 2f, player.Person.Position.Z))
                    {
                        giftBlock = null;
                        giftBlock = lstBaskets[i];
                    }
                }

                // BasketEffect returns true while the jump is still running. On the call where it
                // returns false, the "GettingSomthing1" sound plays and the particle phase is
                // armed.
                isStartJumping = playEffect.BasketEffect(player, giftBlock);
                if (!isStartJumping)
                {
                    gAudio.SoundName = "GettingSomthing1";
                    gAudio.PlaySound();
                    isStartParticals = true;
                }

            }

            if (isStartParticals)
            {
                playEffect.giftboxMovement.WobbleOn = true;
                // Thirty particles are emitted 1.7 units above the block, but only if the block
                // still reports a basket; the wobble flag is set either way.
                if (!isStartJumping && player.currentBlock.IsBasketPresent)
                {
                    tplayEffectPosition.X = player.currentBlock.position.X;
                    tplayEffectPosition.Y = player.currentBlock.position.Y + 1.7f;
                    tplayEffectPosition.Z = player.currentBlock.position.Z;
                    PlayEffects.ShowParticleEffect(basketParticlesObj, tplayEffectPosition, basketTexture, 30);
                }
                isEffectDone = true;
                isStartParticals = false;
            }

            if (isEffectDone)
            {
                // The payout adds random coins and clears the gift initialization flag. It zeroes
                // the basket's rotation, stops the wobble, restores both states and resets the
                // flags, so the next basket starts from isStart false.
                player.CoinCount = player.CoinCount + RandomVarClass.GetRandomInt(1, 10);
                playEffect.isGiftInitialize = false;
                giftBlock.EulerRotation = new Vector3(0);
                playEffect.giftboxMovement.WobbleOn = false;
                GamePlayState = PreviousGamePlayState;
                player.State = player.PreStBeforeBasketState;
                isEffectDone = false;
                isStart = false;
                player.PlayerAvatar.CurrentAnimationType = AnimationType.Idle;
            }

        }

        /// <summary>
        /// Processes one mini-trophy collection; the whole body is skipped while playeffect is set,
        /// so repeated calls in the AtMiniTrophy branch act only once. BothPlayersCode clears
        /// playeffect and changeState when it leaves that state.
        /// </summary>
        void CheckForTheInputAtMiniTrophy(Player player)
        {
            if (!playeffect)
            {

                // Tree pieces are only updated while branches remain. Coins are still deducted and
                // MiniTrophyCount still rises when ChristmasTreeCount is already zero.
                if (ChristmasTreeCount != 0)
                {
                    for (int i = 0; i < lstSmallTrophies.Count; i++)
                    {
                        // The trophy model sits at the block position offset by (0, 1, -0.5), and
                        // an exact match is required. The matching trophy is parked at outBoundry
                        // rather than removed from lstSmallTrophies.
                        if (((player.currentBlock.position) + new Vector3(0, 1.0f, -0.5f)) == lstSmallTrophies[i].Position)
                        {
                            lstSmallTrophies[i].Position = outBoundry;
                            // Every tree part grows by eachTimeScale on all three axes per branch.
                            // For example, a Scale of (1, 1, 1) with eachTimeScale 0.2 becomes
                            // (1.2, 1.2, 1.2).
                            treeStand.Scale = treeStand.Scale + new Vector3(eachTimeScale);
                            treeStem.Scale = treeStem.Scale + new Vector3(eachTimeScale);
                            treeLeaves.Scale = treeLeaves.Scale + new Vector3(eachTimeScale);
                        }
                    }

                    player.currentBlock.IsTrophyPresent = false;
                    player.NoOfChristmasTreeCount = player.NoOfChristmasTreeCount + 1;

                    // The shared count drops by one and is copied onto the player as
                    // TotalChristmasParts. For example, 3 becomes 2, and the final trophy accepts
                    // a player only at 0.
                    ChristmasTreeCount = ChristmasTreeCount - 1;
                    player.TotalChristmasParts = ChristmasTreeCount;
                }
                // The cost is deducted with no lower clamp. For example, 25 coins with a minimum
                // of 10 leaves 15; BothPlayersCode only reaches here with enough coins or with a
                // collection already underway.
                player.CoinCount = player.CoinCount - minimumScoreForTrophy;

                player.MiniTrophyCount = player.MiniTrophyCount + 1;
                type = "Trophy";
                // Setting both flags keeps the AtMiniTrophy branch on its collecting path and
                // blocks this method from running again until they are cleared.
                playeffect = changeState = true;
            }
        }
        #endregion Methods
    }
}
