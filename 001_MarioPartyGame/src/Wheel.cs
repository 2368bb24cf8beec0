/*
 * Shows a points wheel on a zooming background, lets a player or the computer spin it, and reports
 * a signed gold result. Setting ShowWheel to true moves the camera, enters ZoomIn and resets the
 * wheel. Update then runs ZoomIn, Display, ZoomOut and Exit in that order. During Display,
 * HandleInput spins and slows the wheel and stores the segment value in score when it stops. Draw
 * enlarges the result text until its scale reaches 10, which makes Update leave Display. ZoomOut
 * restores the screen's components and the camera saved at construction. localPlayer and
 * WheelSetup must be set before the wheel is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValdaLor;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MarioPartyGame
{
   public class Wheel:Component
    {
       GameObject wheel;
       GameObject pointer;
       GameObject background;
       Vector3 minPos;
       Vector3 maxPos;
       float speed;
       float refSpeed;
       bool rotationOn = false;
       bool done = false;
       /// <summary>
       /// There are twenty segment values, indexed by currentIndex. Twenty steps of rotationUnit
       /// (0.314) add up to about 6.28 radians, one full turn.
       /// </summary>
       List<int> lstScores = new List<int>(20){-10,7,-8,9,2,
           8,-7,-2,6,-4,-3,4,6,-5,10,-4,-6,5,-9,3};
       int currentIndex;
       float rotationUnit = 0.314f;
       float rotation = 0;
       bool showWheel;
       Vector2 textPos;
       string text;
       Color color;
       SpriteFont font2;
       /// <summary>
       /// Advanced by Update, ZoomInBackground and ZoomOutBackground. Exit stays in place until
       /// ShowWheel is set to true again.
       /// </summary>
       internal WheelState state;
       public bool ShowWheel
       {
           get { return showWheel; }
           set 
           { 
               showWheel = value;
               // Setting the flag to false only stores it. True also starts the zoom sequence and
               // clears the previous spin.
               if(value)
               {
                   Engine.Services.GetService<Camera>().Position = new Vector3(0, 0, 2);
                   Engine.Services.GetService<Camera>().LookAt = Vector3.Zero;
                   state = WheelState.ZoomIn;
                   Reset();
               }
           }
       }
       /// <summary>
       /// When this is "Computer", the next HandleInput starts a random spin and clears it, so the
       /// automatic spin happens once.
       /// </summary>
       internal string currentPlayer = string.Empty;
       internal Player localPlayer;
       internal Vector3 oldCamPos;
       internal Vector3 oldCamLookAt;

       GameScreen currentLevelScreen;
       /// <summary>
       /// The signed value of the segment where the wheel stopped. It keeps the last result until
       /// the next spin ends.
       /// </summary>
       internal int score;
       int wheelScore;

       public Wheel(GameScreen Parent)
           :base(Parent)
       {
           // The background starts at zero scale, so it is not seen until ZoomIn grows it.
           minPos = new Vector3(-100f, -100f, -100f);
           maxPos = new Vector3(100f, 100f, 100f);
           speed = 0.02f;
           Model m = Engine.Content.Load<Model>("Content/christmas_pointswheel");
           wheel = new GameObject(ref m, Vector3.Zero,
               BoundingBoxTypes.None, parent);
           wheel.SetBoundaryPoints(minPos, maxPos);
           wheel.ComponentType = ComponentType.Player;
           wheel.Visible = false;

           Model m1 = Engine.Content.Load<Model>("Content/pointer");
           pointer = new GameObject(ref m1, new Vector3(0.0f, 0.49f, 0.2f),
               BoundingBoxTypes.Line, parent);
           pointer.SetBoundaryPoints(minPos, maxPos);
           pointer.ComponentType = ComponentType.Player;
           pointer.Scale = new Vector3(0.3f);
           pointer.EulerRotation = new Vector3(0.0f, 0.0f, 1.57f);
           pointer.Visible = false;

           font2 = Engine.Content.Load<SpriteFont>("Content/Fonts/MenuFont");

           Model m2 = Engine.Content.Load<Model>("Content/QuestionModels/bgmodel-1");
           background = new GameObject(ref m2, new Vector3(0f, 0f, -50f),
               BoundingBoxTypes.Line, parent);
           background.SetBoundaryPoints(minPos, maxPos);
           background.ComponentType = ComponentType.Player;
           background.IsDisposable = false;
           background.Scale = Vector3.Zero;
           Texture2D tex = Engine.Content.Load<Texture2D>("Content/wheel_page");
           background.ChangeTextureTo(tex);

           // The camera is captured here, at construction, not when the wheel is shown. ZoomOut
           // restores these values.
           oldCamPos = Engine.Services.GetService<Camera>().Position;
           oldCamLookAt = Engine.Services.GetService<Camera>().LookAt;
       }
       public void WheelSetup(GameScreen gs)
       {
           currentLevelScreen = gs;
       }
       void HandleInput()
        {
            // Input is taken only before a spin starts and until its result is shown. Holding the
            // control adds 0.0005 per frame while speed is below 0.05, and release adds up to 0.05
            // more at random and starts the spin.
            if (rotationOn == false && done == false)
            {
                if (currentPlayer == "Computer")
                { 
                    currentPlayer = string.Empty;
                    speed = speed + 0.02f * RandomVarClass.GetRandomFloat();
                    rotationOn = true; 
                }
               if (Engine.Services.GetService<KeyboardDevice>().IsKeyDown(Keys.Space) || Engine.GamePadDevice.IsButtonDown(Buttons.RightTrigger)
                   || Engine.GamePadDevice.IsButtonDown(Buttons.RightShoulder))
               {
                   if (speed < 0.05)
                   {
                       speed = speed + 0.0005f; 
                   }
               }
           
                if (Engine.Services.GetService<KeyboardDevice>().WasKeyReleased(Keys.Space) || Engine.GamePadDevice.WasButtonReleased(Buttons.RightTrigger)
                    || Engine.GamePadDevice.WasButtonReleased(Buttons.RightShoulder))
                {
                    speed = speed + 0.05f * RandomVarClass.GetRandomFloat();
                    rotationOn = true;
                }
            }
            
            // The wheel turns by speed radians each frame. The accumulated rotation is checked
            // against one segment width.
            if (rotationOn == true)
            {
                wheel.EulerRotation -= new Vector3(0f, 0, speed);
                rotation += speed;
                // When a segment is passed, the overshoot is added back, so each segment turns the
                // wheel by exactly rotationUnit and the pointer lines up with a segment. The
                // overshoot is dropped from the count.
                if (rotation >= rotationUnit)
                {
                    currentIndex++;
                    if (currentIndex > 19)
                    {
                        currentIndex = 0;
                    }
                    wheel.EulerRotation += new Vector3(0f, 0, rotation - rotationUnit);
                    rotation = 0f;
                }

                // Speed falls by 0.0001 per frame, so a spin starting at 0.03 lasts about 300
                // frames.
                speed -= 0.0001f;
                if (speed <= 0.0f)
                {
                    speed = 0.02f;
                    rotationOn = false;
                    score = lstScores[currentIndex];
                    text =  lstScores[currentIndex].ToString();
                    wheelScore = lstScores[currentIndex];
                    color = Color.Red; 
                    // Positive results show in green. Otherwise the text loses its first
                    // character, the minus sign, so -8 is shown as "8" next to the "You lost"
                    // message.
                    if (lstScores[currentIndex] > 0)
                    {
                        color = Color.Green; 
                         
                    }
                    else
                    {
                        text = text.Remove(0, 1);
                    }
                    done = true;
                }
            }
        }
       /// <summary>
       /// The Display state ends only through Draw, which raises scale while a result is shown.
       /// From 1, at 0.05 per draw, it takes about 180 draws to reach 10.
       /// </summary>
       public override void Update()
       {
           switch(state)
           {
               case WheelState.ZoomIn:
                   ZoomInBackground();
                   break;
               case WheelState.Display:
                   HandleInput();
                   if(scale>=10f)
                   {
                       scale = 1f;
                       done = false;
                       pointer.Visible = false; ;
                       wheel.Visible = false;
                       state = WheelState.ZoomOut;
                   }
                   break;
               case WheelState.ZoomOut:
                   ZoomOutBackground();
                   break;
               case WheelState.Exit:
                   break;
           }
       }
       void ZoomInBackground()
       {
           // Grows the background by 0.01 per frame while spinning it, then snaps it to a
           // non-uniform final scale and shows the wheel and pointer.
           if (background.Scale.X <= 0.6f)
            {
                background.Scale += new Vector3(0.01f, 0.01f, 0.01f);
                background.EulerRotation += new Vector3(0, 0, 0.05f);
            }
            else
            {
                background.Scale = new Vector3(0.6f, 0.42f, 0.28f);
                background.EulerRotation = Vector3.Zero;
                state = WheelState.Display;
                pointer.Visible = true; ;
                wheel.Visible = true;
            }
       }
       void ZoomOutBackground()
       {
           // Shrinks by 0.01 per frame until X falls below 0.2, starting from 0.6. Z starts at
           // 0.28 and would go negative, so Vector3.Max clamps it at zero.
           if (background.Scale.X >= 0.2f)
           {
               background.Scale = Vector3.Max(background.Scale - new Vector3(0.01f, 0.01f, 0.01f), Vector3.Zero);
               background.EulerRotation -= new Vector3(0, 0, 0.05f);
           }
           else
           {
               background.Scale = Vector3.Zero;
               background.EulerRotation = Vector3.Zero;
               state = WheelState.Exit;
               // Makes every component of the level screen visible again, except those whose names
               // contain "Move" or "RandomValBrokenModel". currentLevelScreen must have been set
               // through WheelSetup.
               for (int count = 0; count < currentLevelScreen.components.Count; count++)
               {
                   currentLevelScreen.components[count].Visible = true;
                   if ((currentLevelScreen.components[count].Name).Contains("Move") ||
                       (currentLevelScreen.components[count].Name).Contains("RandomValBrokenModel"))
                   {
                       currentLevelScreen.components[count].Visible = false;
                   }
               }
               // Hiding the parent stops Draw from rendering anything further.
               parent.Visible = false;
               Engine.Services.GetService<Camera>().Position = oldCamPos;
               Engine.Services.GetService<Camera>().LookAt = oldCamLookAt;
           }
       }
       float scale = 1;
       public void Draw()
       {
           // Draw must be called each frame during Display for the result text to grow and let
           // Update move on.
           if ( Visible && parent.Visible && Engine.StateOfGame == StateOfGame.OnGame)
           {
               if (done)
               {
                   scale += 0.05f;
                   Engine.SpriteBatch.DrawString(font2, text, textPos, color, 0,
                   Vector2.Zero, scale, SpriteEffects.None, 0);
               }

               if (done)
               {
                   if (wheelScore < 0)
                   {
                       Engine.SpriteBatch.DrawString(font2, "     Oops!     " + Environment.NewLine + 
                           "You lost " + text + " Golds" , pos, Color.White);
                   }
                   else
                   {
                       Engine.SpriteBatch.DrawString(font2, "     Great!    " + Environment.NewLine +
                          "You got " + text + " Golds", pos, Color.White);   
                   }
               }
               // localPlayer must be set before the Display state is reached, or this block
               // throws.
               if (state == WheelState.Display)
               {
                   // localPlayer must be set before the Display state is reached, or this line
                   // throws.
                   Engine.SpriteBatch.DrawString(font2, localPlayer.PlayerAvatar.Name, new Vector2(Engine.SafeArea.Center.X - 500, Engine.SafeArea.Top + 50), Color.White);
                   Engine.SpriteBatch.DrawString(font2, "Press & release RT to turn the wheel", new Vector2(Engine.SafeArea.Center.X - 400, Engine.SafeArea.Bottom - 40), Color.White);
               }
           }
       }
       void Reset()
       {
           wheel.EulerRotation = Vector3.Zero;
           currentIndex = 0;
           speed = 0.02f;
           rotation = 0.0f;
           // The result text is anchored at the pointer's projected screen position. The message
           // position is offset from the centre of the safe area.
           textPos = ValdaLorUtilities.Convert3DTo2D(pointer.Position);
           pos = new Vector2(Engine.SafeArea.Center.X + 150, Engine.SafeArea.Center.Y + 125);
       }
       Vector2 pos;
    }
}
