/*
 * Renders one frame. It draws the 3D scene and components first, then board particle effects and
 * the player avatars posed for the question, result and wheel screens. One sprite batch then holds
 * the score image, screen overlays, dialog window, HUD text, menus and loading spinner. While
 * threadFlag is set for loading, the scene is swapped for the loading overlay. After the batch
 * ends, snow particles are drawn and render states are reset for the next frame's 3D pass. The
 * enums hold direction, camera, wheel, blink and dialog window states.
 */
#region Using Directives
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.GamerServices;
using ValdaLor;
using System;
#endregion
namespace ZenraNia
{
    #region Enums
    
    /// <summary>
    /// Has the same members in the same order as BlockDirection, with MoveBack in place of
    /// MoveBackward, so casting a value between the two enums keeps its meaning.
    /// </summary>
    enum Direction
    {
        MoveNone ,
        MoveRight ,
        MoveUp ,
        MoveLeft ,
        MoveDown ,
        MoveFront ,
        MoveBack    
    }

    enum CameraState
    { 
        None,
        ZoomOut,
        ZoomIn,
        Stop
    }

    /// <summary>
    /// Draw poses the current player's avatar only while the wheel is in Display.
    /// </summary>
    public enum WheelState
    {
        None,
        ZoomIn,
        ZoomOut,
        Display,
        Exit
    }
    enum GiftboxBlink
    { 
        None,
        BlingIn,
        BlinkOut
    }

    enum NonSurpiseElementBlink
    { 
        None,
        BlinkIn,
        BlingkOut
    }

    enum DialogWindow
    {
        None,
        WindowRotation,
        WindowMessage,
        WindowVanish
    }

    #endregion 
   
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        private static float unitOfScale = 0.1f;

        /// <summary>
        /// Order matters: 3D meshes and components first, then particles and avatars, then all 2D
        /// in one batch, then snow, then a render state reset.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            // While threadFlag is set, mesh and particle drawing is skipped and only the loading
            // overlay further down appears.
            if (!threadFlag)
                Engine.Draw(gameTime, ValdaLor.ComponentOfType.Mesh);    
            
            base.Draw(gameTime);

            // Particles draw only on the visible board with no question, result or wheel screen
            // over it, and only once randomValParticlesObj exists.
            if ((!threadFlag) && (randomValParticlesObj != null ) && (currentLevel[1].Visible) && (!QuestionScreen.Visible) && (!ResultScreen.Visible) && (!WheelScreen.Visible))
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
                treeNumberParticleObj.Draw();
                assiningCoinParticles.Draw();
                
            }
            // During a question screen, the current player's avatar is drawn large, turned to face
            // the camera (a half turn about Y), at the right of the screen; the result screen
            // below draws both avatars instead.
            if (Engine.StateOfGame == StateOfGame.PlayingGame && QuestionScreen.Visible && !ResultScreen.Visible)
            {
                // The player is picked by string, so a currentPlayer other than "Hero" or
                // "Computer" draws no avatar.
                if (currentPlayer == "Hero")
                {

                    // XNA multiplies row vectors, so the avatar is turned first, then scaled by 8,
                    // then moved; the translation is not scaled, which puts the model origin at
                    // (20, -5, 0).
                    hero.PlayerAvatar.world = Matrix.CreateRotationY(MathHelper.Pi) *
                           Matrix.CreateScale(8.0f) * Matrix.CreateTranslation(new Vector3(20, -5.0f, 0));
                    hero.PlayerAvatar.Draw();
                }
                else if (currentPlayer == "Computer")
                {

                    computer.PlayerAvatar.world = Matrix.CreateRotationY(MathHelper.Pi) *
                           Matrix.CreateScale(8.0f) * Matrix.CreateTranslation(new Vector3(20, -5.0f, 0));
                    computer.PlayerAvatar.Draw();
                }
            }

            // The result screen forces both avatars visible and chooses their animations before
            // drawing them.
            if (Engine.StateOfGame == StateOfGame.PlayingGame && ResultScreen.Visible)
            {
                hero.PlayerAvatar.Visible = true;
                                
                // The higher award percentage gets VictoryIdle and the lower DefeatedIdle; for
                // example 60 against 40 makes the hero win. Equal percentages give both players
                // VictoryIdle.
                if (resultInstnce.p1AwardsPer>resultInstnce.p2AwardsPer)
                {
                    hero.PlayerAvatar.CurrentAnimationType = ValdaLor.AnimationType.VictoryIdle;
                    computer.PlayerAvatar.CurrentAnimationType = ValdaLor.AnimationType.DefeatedIdle;
                }
                else if(resultInstnce.p1AwardsPer<resultInstnce.p2AwardsPer)
                {
                    hero.PlayerAvatar.CurrentAnimationType = ValdaLor.AnimationType.DefeatedIdle;
                    computer.PlayerAvatar.CurrentAnimationType = ValdaLor.AnimationType.VictoryIdle;
                }
                else
                {
                    hero.PlayerAvatar.CurrentAnimationType = ValdaLor.AnimationType.VictoryIdle;
                    computer.PlayerAvatar.CurrentAnimationType = ValdaLor.AnimationType.VictoryIdle;
                }
                // The two avatars sit at x = -10 and x = +10, turned 0.75 radians to either side
                // of the half turn, so they mirror each other about x = 0.
                hero.PlayerAvatar.world = Matrix.CreateRotationY(MathHelper.Pi + 0.75f) *
                       Matrix.CreateScale(8.0f) * Matrix.CreateTranslation(new Vector3(-10, -11.5f, 0));
                hero.PlayerAvatar.Draw();
                computer.PlayerAvatar.Visible = true;
                computer.PlayerAvatar.world = Matrix.CreateRotationY(MathHelper.Pi - 0.75f) *
                        Matrix.CreateScale(8.0f) * Matrix.CreateTranslation(new Vector3(10, -11.5f, 0));
                

                computer.PlayerAvatar.Draw();
                
                
            }

            // SaveStateMode.None leaves the device states the batch sets in place after End, which
            // is why the states are reset at the end of Draw.
            Engine.SpriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Immediate, SaveStateMode.None);

            // The score image is hidden in the CompleteView play state.
            if (Engine.StateOfGame == StateOfGame.PlayingGame && isScoreImg && GamePlayState != global::ZenraNia.GamePlayState.CompleteView )
            {
                // The score image sits 150 pixels left of and 200 pixels above the hero's screen
                // position; balloonWidth and balloonHeight give its size.
                tscrorImgRectangle.X = (int)tempHeroPos.X - 150;
                tscrorImgRectangle.Y = (int)tempHeroPos.Y - 200;
                tscrorImgRectangle.Width = balloonWidth;
                tscrorImgRectangle.Height = balloonHeight;
                Engine.SpriteBatch.Draw(showEffectTexture, tscrorImgRectangle, Color.Wheat);
                
            }
            // Question, result and wheel screens draw inside the same batch in this order, so a
            // later screen covers an earlier one.
            if (questionInstnce != null && Engine.StateOfGame == StateOfGame.PlayingGame)
            {
                questionInstnce.DrawQ();
            }

            if (resultInstnce != null && Engine.StateOfGame == StateOfGame.PlayingGame)
            {
                resultInstnce.DrawResult();
            }

           

            if (wheelInstance != null && Engine.StateOfGame == StateOfGame.PlayingGame)
            {
                wheelInstance.Draw();              
            }
            // While the wheel shows its result, the current player's avatar is drawn small (scale
            // 0.5) near the screen centre.
            if (Engine.StateOfGame == StateOfGame.PlayingGame && WheelScreen.Visible && (wheelInstance.state == WheelState.Display))
            {                
                if (currentPlayer == "Hero")
                {

                    hero.PlayerAvatar.Visible = true;
                    if (wheelInstance.done)
                    {
                        // A score of 0 or below counts as a loss. Male body types play
                        // TallDefeated and others play Defeated. Before the wheel is done, the
                        // avatar plays Dance.
                        if (wheelInstance.score > 0)
                        {
                            hero.PlayerAvatar.CurrentAnimationType = ValdaLor.AnimationType.VictoryIdle;
                        }
                        else
                        {
                            if (hero.PlayerAvatar.avatarDescription.BodyType == AvatarBodyType.Male )
                            {
                                hero.PlayerAvatar.CurrentAnimationType = ValdaLor.AnimationType.TallDefeated;
                            }
                            else
                            {
                                hero.PlayerAvatar.CurrentAnimationType = ValdaLor.AnimationType.Defeated;
                            }
                        }
                    }
                    else
                    {
                        hero.PlayerAvatar.CurrentAnimationType = ValdaLor.AnimationType.Dance;
                    }

                    hero.PlayerAvatar.world = Matrix.CreateRotationY(MathHelper.Pi - 0.75f) *
                           Matrix.CreateScale(0.5f) * Matrix.CreateTranslation(new Vector3(0.75f, -0.3f, 0));
                    hero.PlayerAvatar.Draw();
                }
                else if (currentPlayer == "Computer")
                {

                    computer.PlayerAvatar.Visible = true;
                    if (wheelInstance.done)
                    {
                        if (wheelInstance.score > 0)
                        {
                            computer.PlayerAvatar.CurrentAnimationType = ValdaLor.AnimationType.VictoryIdle;
                        }
                        else
                        {
                            if (computer.PlayerAvatar.avatarDescription.BodyType == AvatarBodyType.Male )
                            {
                                computer.PlayerAvatar.CurrentAnimationType = ValdaLor.AnimationType.TallDefeated;
                            }
                            else
                            {
                                computer.PlayerAvatar.CurrentAnimationType = ValdaLor.AnimationType.Defeated;
                            }
                            
                        }
                    }
                    else
                    {
                        computer.PlayerAvatar.CurrentAnimationType = ValdaLor.AnimationType.Dance;
                    }

                    computer.PlayerAvatar.world = Matrix.CreateRotationY(MathHelper.Pi - 0.75f) *
                           Matrix.CreateScale(0.5f) * Matrix.CreateTranslation(new Vector3(0.75f, -0.3f, 0));
                    computer.PlayerAvatar.Draw();
                }
            }

            // The dialog window is drawn on the board only while no question, result or wheel
            // screen covers it.
            if ( currentLevel[1].Visible && (!QuestionScreen.Visible && !ResultScreen.Visible && !WheelScreen.Visible))           
            {

                // All four DialogWindow values draw the window texture. Only WindowMessage adds
                // dialogString, placed 30 pixels right and 20 pixels down from the window's
                // corner.
                if (dialogWindow == DialogWindow.WindowRotation || dialogWindow == DialogWindow.WindowMessage)
                {
                    Engine.SpriteBatch.Draw(dialogWindowTexture, new Rectangle(dialogXpos, dialogYpos, dialogWidth, dialogHeight), Color.Wheat);
                }

                if (dialogWindow == DialogWindow.WindowMessage)
                {
                    Engine.SpriteBatch.DrawString(messageFont, dialogString, new Vector2(dialogXpos + 30, dialogYpos + 20), Color.White);
                }
               else if (dialogWindow == DialogWindow.WindowVanish || dialogWindow == DialogWindow.None)
                {
                    Engine.SpriteBatch.Draw(dialogWindowTexture, new Rectangle(dialogXpos, dialogYpos, dialogWidth, dialogHeight), Color.Wheat);
                }

            }

            // Each avatar's name is drawn 50 pixels above its HUD position, and the level index is
            // drawn 20 pixels above the bottom of the safe area.
            if (currentLevel[1].Visible && (!QuestionScreen.Visible && !ResultScreen.Visible && !WheelScreen.Visible))
            {
                Engine.SpriteBatch.DrawString(font2, hero.PlayerAvatar.Name, new Vector2(heroHUD.SizeOfTexture.X, (heroHUD.SizeOfTexture.Y-50)), Color.White);
                Engine.SpriteBatch.DrawString(font2, computer.PlayerAvatar.Name, new Vector2(monsterHUD.SizeOfTexture.X, (monsterHUD.SizeOfTexture.Y-50)), Color.White);


                Engine.SpriteBatch.DrawString(font2, "Level:  " + currentLevel.Index.ToString(), new Vector2(monsterHUD.SizeOfTexture.X, (Engine.SafeArea.Bottom - 20)), Color.White);
            }
            
            // The level manager's overlay appears while an exit is being confirmed, while a load
            // prompt is open, or while a save with profile data is chosen.
            if (LevelManager.confirmExit || levelManager.MenuSystem.MenuState == MenuState.AskForLoad || (LevelManager.saveDecision == SaveDecision.Yes && LevelManager.saveProfileData == SaveProfileData.Yes))
            {
                levelManager.Draw();
            }

            // The spinner turns rotationAngle × 0.01 radians about (128, 128) at 0.3 scale.
            // Because the angle rises by 5 each drawn frame, 20 frames give 100, which is one
            // radian.
            if (threadFlag)
            {
                Engine.SpriteBatch.Draw(backGround, rectangle, Color.White);
                Engine.SpriteBatch.DrawString(menuFont, threadMessage, textPos, Color.White);
                Engine.SpriteBatch.Draw(loadingTex, textPos + loadingTexOffset, null,Color.WhiteSmoke, rotationAngle*0.01f, new Vector2(128, 128), 0.3f , SpriteEffects.None, 0);
                rotationAngle += 5;
            }

            Engine.SpriteBatch.End();

            // Snow is drawn after the batch ends, only during play past the Start state, when not
            // paused and once Engine.GameTime is set.
            if (!threadFlag && levelManager.LevelManagerState == LevelManagerState.PlayGame && gamePlayState != GamePlayState.Start && Engine.GameTime != null && Engine.StateOfGame != StateOfGame.Pause)  
            {
                resultInstnce.snowParticles.Draw();
            }

            // These states are restored so that the next frame's 3D meshes draw with depth testing
            // on and with blending, alpha testing and point sprites off, whatever the sprite batch
            // and particles left behind.
            Engine.GraphicsDevice.RenderState.PointSpriteEnable = false;
            Engine.GraphicsDevice.RenderState.DepthBufferWriteEnable = true;
            Engine.GraphicsDevice.RenderState.DepthBufferEnable = true;
            Engine.GraphicsDevice.RenderState.AlphaBlendEnable = false;
            Engine.GraphicsDevice.RenderState.AlphaTestEnable = false;
            Engine.GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;
            
        }
    }
}
