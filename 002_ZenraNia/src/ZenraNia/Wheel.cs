/*
 * Shows a 20-segment points wheel over a zoomed-in background and turns the result of a spin into
 * a score. Update drives a state machine: ZoomIn grows the background, Display takes spin input
 * and lets the wheel slow down, ZoomOut shrinks the background, and Exit does nothing. Setting
 * ShowWheel to true moves the camera and starts the cycle. Draw grows the result text, and Update
 * waits for that text to reach its full size before zooming out, so Draw must be called every
 * frame. Before the zoom-out ends, WheelSetup must have been called, because ZoomOutBackground
 * walks that screen's components.
 */
#region Using Directives
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using ValdaLor;
using System.Collections.Generic;
#endregion

namespace ZenraNia
{
    /// <summary>
    /// Use the wheel to get or lose points.
    /// </summary>
    public class Wheel : Component
    {
        #region Variable Declaration
        private GameObject wheel;
        private GameObject pointer;
        private GameObject background;
        private Vector3 minPos = new Vector3(-100, -100, -100);
        private Vector3 maxPos = new Vector3(100, 100, 100);
        /// <summary>
        /// Spin speed in radians per frame. It drops back to 0.02 after each spin and in Reset.
        /// </summary>
        private float speed = 0.02f;
        private float refSpeed;
        /// <summary>
        /// Angle of one segment. 20 × 0.314 = 6.28 rad, about one full turn.
        /// </summary>
        private float rotationUnit = 0.314f;
        public bool rotationOn = false;
        public bool done = false;
        internal string currentPlayer = string.Empty;
        /// <summary>
        /// Points for each segment, indexed by currentIndex. No entry is zero, so every result
        /// counts as either a gain or a loss.
        /// </summary>
        public static List<int> lstScores = new List<int>(20)
        {
            -10,7,-8,9,2,8,-7,-2,6,-4,-3,4,6,-5,10,-4,-6,5,-9,3
        };
        internal int score; // Score for the player	
        int currentIndex = 0;
        float rotation = 0;
        Vector2 textPos;
        string text = string.Empty;
        Color color;
        SpriteFont font2;
        /// <summary>
        /// Size of the result text. Draw adds 0.05 per frame, and at 10 Update ends the display,
        /// which takes about 180 frames from 1.
        /// </summary>
        float scale = 1;
        internal WheelState state;
        bool showWheel;
        internal Player localPlayer;
        internal Vector3 oldCamPos;
        internal Vector3 oldCamLookAt;
        #endregion
        #region Properties
        public bool ShowWheel
        {
            get { return showWheel; }
            set
            {
                // Setting false only stores the flag. The camera is not restored here but at the
                // end of ZoomOutBackground.
                showWheel = value;
                if (value)
                {
                    // Places the camera straight in front of the wheel at the origin.
                    Engine.Services.GetService<Camera>().Position = new Vector3(0, 0, 2);					
                    Engine.Services.GetService<Camera>().LookAt = Vector3.Zero;
                    state = WheelState.ZoomIn;
                    Reset();
                }
            }
        }
        GameScreen currentLevelScreen = null;
        int wheelScore;
        Vector2 pos;

        /// <summary>
        /// Defaut Constructor for wheel
        /// </summary>
        /// <param name="Parent">GameScreen</param>
        public Wheel(GameScreen Parent)
            : base(Parent)
        {
            // Each object starts hidden. The background starts at zero scale and appears only as
            // ZoomInBackground grows it.
            Model m = Engine.Content.Load<Model>("Content/Wheel/christmas_pointswheel");

            wheel = new GameObject(ref m,Vector3.Zero, BoundingBoxTypes.Inherit, parent);
            wheel.SetBoundaryPoints(minPos, maxPos);
            wheel.ComponentType = ComponentType.MonoToy;
            wheel.Visible = false;

            m = Engine.Content.Load<Model>("Content/Wheel/pointer");

            pointer = new GameObject(ref m, new Vector3(0f, 0.49f, 0.2f), BoundingBoxTypes.Both, parent);
            pointer.SetBoundaryPoints(minPos, maxPos);
            pointer.ComponentType = ComponentType.MonoToy;
            pointer.Scale = new Vector3(0.3f);
            // Turns the pointer about a quarter turn, 1.57 rad, around Z.
            pointer.EulerRotation = new Vector3(0, 0, 1.57f);
            pointer.Visible = false;

            font2 = Engine.Content.Load<SpriteFont>("Content/Fonts/MenuFont");
            // Load the model
            m = Engine.Content.Load<Model>("Content/QuestionModels/bgmodel-1");

            background = new GameObject(ref m, new Vector3(0, 0, -50f), BoundingBoxTypes.Both, parent);
            background.SetBoundaryPoints(minPos, maxPos);
            background.ComponentType = ComponentType.MonoToy;
            background.IsDisposable = false;
            background.Scale = Vector3.Zero;

            Texture2D t = Engine.Content.Load<Texture2D>("Content/Wheel/wheel_page");
            background.ChangeTextureTo(t);

            // The camera is saved once, here. ZoomOutBackground restores this pose, not the one in
            // use when ShowWheel was set.
            oldCamPos = Engine.Services.GetService<Camera>().Position;

            oldCamLookAt = Engine.Services.GetService<Camera>().LookAt;
        }
        #endregion

        
        /// <summary>
        /// This method use to set the current GameScreen in main game
        /// </summary>
        /// <param name="gs">GameScreen</param>
        public void WheelSetup(GameScreen gs)
        {
            currentLevelScreen = gs;
        }

        /// <summary>
        ///  Use to Remove the wheel
        /// </summary>
        public void RemoveWheel()
        {
            wheel.Visible = false;
            pointer.Visible = false;
        }

        /// <summary>
        /// Do all the input collecttion here
        /// </summary>
        private void HandleInput()
        {
            // Input is read only before a spin starts and while no result is showing.
            if (!rotationOn && !done)
            {
                // A computer player spins at once with a random speed boost. The name is cleared
                // so the automatic spin does not trigger again.
                if (currentPlayer == "Computer")
                {
                    currentPlayer = string.Empty;
                    speed += 0.02f * (RandomVarClass.GetRandomFloat());
                    rotationOn = true;
                }
                if (Engine.Services.GetService<KeyboardDevice>().IsKeyDown(Keys.Space)
                    || Engine.GamePadDevice.IsButtonDown(Buttons.RightTrigger) || 
                    Engine.GamePadDevice.IsButtonDown(Buttons.RightShoulder))
                {
                    // Holding the button adds 0.0005 per frame until speed reaches 0.05, so a
                    // longer hold gives a faster spin.
                    if (speed < 0.05)
                    {
                        speed += 0.0005f;
                    }
                }

                if (Engine.Services.GetService<KeyboardDevice>().WasKeyReleased(Keys.Space) ||
                    Engine.GamePadDevice.WasButtonReleased(Buttons.RightTrigger) ||
                    Engine.GamePadDevice.WasButtonReleased(Buttons.RightShoulder))
                {
                    speed += 0.05f * RandomVarClass.GetRandomFloat();
                    rotationOn = true;
                }
            }
            if (rotationOn)
            {
                // Turns the wheel clockwise around Z by the current speed, and rotation keeps
                // count of the angle since the last segment boundary.
                wheel.EulerRotation -= new Vector3(0, 0, speed);

                rotation += speed;

                if (rotation >= rotationUnit)
                {
                    currentIndex++;
                    if (currentIndex > 19)
                    {
                        currentIndex = 0;
                    }
                    // Gives back the overshoot past the boundary, so the wheel has moved exactly
                    // one segment. For example, rotation 0.32 nets -0.314 and the extra 0.006 is
                    // dropped.
                    wheel.EulerRotation += new Vector3(0, 0, rotation - rotationUnit);
                    rotation = 0;
                }
                // The wheel slows by 0.0001 per frame, so a starting speed of 0.02 stops after
                // about 200 frames.
                speed -= 0.0001f;
                if (speed <= 0)
                {
                    speed = 0.02f;
                    rotationOn = false;
                    score = lstScores[currentIndex];
                    text = lstScores[currentIndex].ToString();
                    wheelScore = lstScores[currentIndex];
                    color = Color.Red;
                    if (lstScores[currentIndex] > 0)
                    {
                        color = Color.Green;
                    }
                    else
                    {
                        // Drops the leading minus sign, so "-8" becomes "8". The loss is shown by
                        // the red color and the "You lost" message instead.
                        text = text.Remove(0, 1);
                    }
                    done = true;
                }
            }
        }
        /// <summary>
        /// Update all the items here.
        /// </summary>
        public override void Update()
        {
            // Nothing runs unless both this component and its parent are visible and the game is
            // in the playing state.
            if (Visible && parent.Visible && Engine.StateOfGame == StateOfGame.GamePlaying)
            {
                switch (state)
                {
                    case WheelState.ZoomIn:
                        ZoomInBackground();
                        break;
                    case WheelState.Display:
                        HandleInput();
                        // Waits for Draw to grow the result text to size 10. Then it clears done
                        // and hides the wheel so the next display starts clean.
                        if (scale >= 10)
                        {
                            scale = 1;
                            done = false;
                            pointer.Visible = false;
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
        }

        private void ZoomInBackground()
        {
            // Grows the background by 0.01 per frame while spinning it, about 61 frames from zero.
            // It then snaps to its final non-uniform scale and reveals the wheel.
            if (background.Scale.X <= 0.6f)
            {
                background.Scale += new Vector3(0.01f,0.01f,0.010f);
                background.EulerRotation += new Vector3(0f, 0f, 0.05f);
            }
            else
            {
                background.Scale = new Vector3(0.6f, 0.42f, 0.28f);
                background.EulerRotation = Vector3.Zero;
                state = WheelState.Display;
                pointer.Visible = true;
                wheel.Visible = true;
            }
        }
        private void ZoomOutBackground()
        {
            if (background.Scale.X >= 0.2f)
            {
                // The clamp keeps the background scale from going below zero. It shrinks from 0.6
                // to under 0.2 in about 41 frames.
                background.Scale = Vector3.Max(background.Scale - new Vector3(0.01f, 0.01f, 0.010f), Vector3.Zero);
                background.EulerRotation -= new Vector3(0f, 0f, 0.05f);
            }
            else
            {
                background.Scale = Vector3.Zero;
                background.EulerRotation = Vector3.Zero;
                state = WheelState.Exit;
                // Shows every component of the level screen again, except those whose names
                // contain "Move" or "RandomValBrokenModel". currentLevelScreen must have been set
                // by WheelSetup before this point.
                for (int i = 0; i < currentLevelScreen.components.Count; i++)
                {
                    currentLevelScreen.components[i].Visible = true;
                    if (currentLevelScreen.components[i].Name.Contains("Move") 
                        || currentLevelScreen.components[i].Name.Contains("RandomValBrokenModel"))
                    {
                        currentLevelScreen.components[i].Visible = false;
                    }
                }
                parent.Visible = false;
                Engine.Services.GetService<Camera>().Position = oldCamPos;
                Engine.Services.GetService<Camera>().LookAt = oldCamLookAt;
            }
        }
        /// <summary>
        /// Draws the wheel
        /// </summary>
        public void Draw()
        {
            if (Visible && parent.Visible && Engine.StateOfGame == StateOfGame.GamePlaying)
            {
                // The result text grows by 0.05 on each draw from the pointer's screen position.
                // This growth is what Update waits on.
                if (done)
                {
                    scale += 0.05f;
                    Engine.SpriteBatch.DrawString(font2, text, textPos, color, 0,Vector2.Zero,scale , SpriteEffects.None, 0);
                }
                
                if (done)
                {
                    if (wheelScore >= 0)
                    {
                        Engine.SpriteBatch.DrawString(font2, "     Great!    "+Environment.NewLine+"You got "+text+" Golds",
                                            pos, Color.White);
                    }
                    else
                    {
                        Engine.SpriteBatch.DrawString(font2, "     Oops!     " + Environment.NewLine + "You lost " + text + " Golds",
                                               pos, Color.White);

                    }
                }
                if (state == WheelState.Display)
                {
                    // localPlayer must be set before the wheel reaches Display, or this line
                    // throws.
                    Engine.SpriteBatch.DrawString(
                    font2,
                    localPlayer.PlayerAvatar.Name,
                     new Vector2(Engine.SafeArea.Center.X - 500,
                         Engine.SafeArea.Top + 50),
                    Color.White);

                    Engine.SpriteBatch.DrawString(
                     font2,
                     "Press & release RT/RB to turn the wheel",
                      new Vector2(Engine.SafeArea.Center.X - 400,
                          Engine.SafeArea.Bottom - 40),
                     Color.White);
                    
                }
            }
        }
        /// <summary>
        /// Reset all the variables
        /// </summary>
        private void Reset()
        {
            // Does not clear done or scale. Those are cleared when the Display state ends.
            wheel.EulerRotation = Vector3.Zero;
            currentIndex = 0;
            speed = 0.02f;
            rotation = 0;
            // Projects the pointer's world position to screen space, so the result text starts at
            // the pointer. This runs after the camera moves in ShowWheel.
            textPos = ValdaLorUtilities.Convert3DTo2D(pointer.Position);
            pos = new Vector2(Engine.SafeArea.Center.X + 150, Engine.SafeArea.Center.Y + 125);
            background.Scale = Vector3.Zero;
            background.EulerRotation = Vector3.Zero;
        }

    }
}
