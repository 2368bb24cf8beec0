using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace ValdaLor
{
    /// <summary>
    /// The engine's shared state: device, content, services, input triggers and the list of
    /// screens whose components it updates and draws every frame.
    /// </summary>
    public static class Engine
    {
        #region Fields

        private static List<GameScreen> gameScreens = new List<GameScreen>();
        private static GameScreen backgroundScreen = new GameScreen("BackgroundScreen");
        private static GameServiceContainer services;
        private static EngineContentManager content;
        private static GraphicsDevice graphicsDevice;
        private static SpriteBatch spriteBatch;
        private static GameTime gameTime;
        private static KeyboardState lastKeyboardState;
        private static KeyboardState currentKeyboardState;
        private static TriggerStates triggerState = TriggerStates.None;

        #endregion Fields

        #region Accessors

        /// <summary>
        /// Every GameScreen adds itself here when it is constructed; the engine updates and draws
        /// the visible ones in this order.
        /// </summary>
        public static List<GameScreen> GameScreens
        {
            get { return gameScreens; }
        }

        /// <summary>
        /// The engine's own screen: always visible, first in the list, and the parent of every
        /// component built without one.
        /// </summary>
        public static GameScreen BackgroundScreen
        {
            get { return backgroundScreen; }
        }

        public static GameScreen DefaultScreen
        {
            get { return backgroundScreen; }
        }

        public static GameServiceContainer Services
        {
            get { return services; }
        }

        public static EngineContentManager Content
        {
            get { return content; }
        }

        public static GraphicsDevice GraphicsDevice
        {
            get { return graphicsDevice; }
        }

        /// <summary>
        /// One batch shared by the engine and the games; Draw leaves it ended.
        /// </summary>
        public static SpriteBatch SpriteBatch
        {
            get { return spriteBatch; }
        }

        /// <summary>
        /// The time passed to the last Update; null before the first one.
        /// </summary>
        public static GameTime GameTime
        {
            get { return gameTime; }
        }

        public static Rectangle SafeArea
        {
            get { return graphicsDevice.Viewport.TitleSafeArea; }
        }

        public static StateOfGame StateOfGame { get; set; }

        /// <summary>
        /// The game's Sound component, shared with the menus.
        /// </summary>
        public static Sound GameSound { get; set; }

        public static GamepadDevice GamePadDevice { get; set; }

        public static GamepadDevice Player1 { get; set; }

        public static GamepadDevice Player2 { get; set; }

        public static bool IsMultiPlayerOn { get; set; }

        public static bool IsPaused { get; set; }

        public static bool LockGamePaddevice { get; set; }

        public static bool DrawingSpriteVisible { get; set; }

        /// <summary>
        /// The key or button released (or arrow pressed) in this frame; None when nothing
        /// happened. Menus may overwrite it for the rest of the frame.
        /// </summary>
        public static TriggerStates TriggerState
        {
            get { return triggerState; }
            set { triggerState = value; }
        }

        /// <summary>
        /// On until a menu consumes this frame's trigger; Update sets it On again.
        /// </summary>
        public static TriggerJob TriggerJob { get; set; }

        public static float TurnSpeed { get; set; }

        public static float Vibration { get; set; }

        public static bool VibrationOn { get; set; }

        public static bool HintEnabled { get; set; }

        public static bool InvertY { get; set; }

        #endregion Accessors

        /// <summary>
        /// Takes the game's device and builds the services, the content manager and the shared
        /// sprite batch. Call it first in LoadContent.
        /// </summary>
        public static void SetupEngine(GraphicsDeviceManager graphics)
        {
            graphicsDevice = graphics.GraphicsDevice;
            services = new GameServiceContainer();
            services.AddService(typeof(IGraphicsDeviceService), graphics);
            content = new EngineContentManager(services);
            spriteBatch = new SpriteBatch(graphicsDevice);
            gameTime = null;
            triggerState = TriggerStates.None;
            TriggerJob = TriggerJob.On;
            currentKeyboardState = Keyboard.GetState();
            lastKeyboardState = currentKeyboardState;
        }

        /// <summary>
        /// Stores the time, turns this frame's input into TriggerState and updates the components
        /// of every visible screen once.
        /// </summary>
        public static void Update(GameTime time)
        {
            gameTime = time;
            TriggerJob = TriggerJob.On;
            UpdateTriggerState();

            HashSet<Component> updated = new HashSet<Component>();
            for (int i = 0; i < gameScreens.Count; i++)
            {
                GameScreen screen = gameScreens[i];
                if (!screen.Visible)
                {
                    continue;
                }
                // Indexes, not an enumerator: components may add screens and components while
                // they update.
                for (int j = 0; j < screen.components.Count; j++)
                {
                    Component component = screen.components[j];
                    if (updated.Add(component))
                    {
                        component.Update();
                    }
                }
            }
        }

        /// <summary>
        /// Clears the back buffer and draws the visible components of the visible screens: the 3D
        /// ones (I3DComponent) first, then the rest inside one Begin/End of the shared batch.
        /// Mesh names the 3D layer; the 2D layer is drawn with it too, as the menus and pages
        /// have no other draw call.
        /// </summary>
        public static void Draw(GameTime time, ComponentOfType what)
        {
            graphicsDevice.Clear(Color.Black);
            graphicsDevice.BlendState = BlendState.Opaque;
            graphicsDevice.DepthStencilState = DepthStencilState.Default;
            List<Component> sprites = new List<Component>();
            HashSet<Component> drawn = new HashSet<Component>();
            for (int i = 0; i < gameScreens.Count; i++)
            {
                GameScreen screen = gameScreens[i];
                if (!screen.Visible)
                {
                    continue;
                }
                for (int j = 0; j < screen.components.Count; j++)
                {
                    Component component = screen.components[j];
                    if (!component.Visible || !drawn.Add(component))
                    {
                        continue;
                    }
                    if (component is I3DComponent)
                    {
                        component.Draw();
                    }
                    else
                    {
                        sprites.Add(component);
                    }
                }
            }
            spriteBatch.Begin();
            for (int i = 0; i < sprites.Count; i++)
            {
                sprites[i].Draw();
            }
            spriteBatch.End();
        }

        /// <summary>
        /// Releases win over presses; a pad's A, B/Back and Start count as Enter, Esc and Start.
        /// </summary>
        private static void UpdateTriggerState()
        {
            lastKeyboardState = currentKeyboardState;
            currentKeyboardState = Keyboard.GetState();
            GamepadDevice pad = GamePadDevice;

            if (KeyReleased(Keys.Enter) || ButtonReleased(pad, Buttons.A))
                triggerState = TriggerStates.EnterReleased;
            else if (KeyReleased(Keys.Escape) || ButtonReleased(pad, Buttons.B) || ButtonReleased(pad, Buttons.Back))
                triggerState = TriggerStates.EscReleased;
            else if (ButtonReleased(pad, Buttons.Start))
                triggerState = TriggerStates.StartReleased;
            else if (KeyReleased(Keys.Space))
                triggerState = TriggerStates.SpaceReleased;
            else if (KeyReleased(Keys.Up) || ButtonReleased(pad, Buttons.DPadUp) || ButtonReleased(pad, Buttons.LeftThumbstickUp))
                triggerState = TriggerStates.UpReleased;
            else if (KeyReleased(Keys.Down) || ButtonReleased(pad, Buttons.DPadDown) || ButtonReleased(pad, Buttons.LeftThumbstickDown))
                triggerState = TriggerStates.DownReleased;
            else if (KeyReleased(Keys.Left) || ButtonReleased(pad, Buttons.DPadLeft) || ButtonReleased(pad, Buttons.LeftThumbstickLeft))
                triggerState = TriggerStates.LeftReleased;
            else if (KeyReleased(Keys.Right) || ButtonReleased(pad, Buttons.DPadRight) || ButtonReleased(pad, Buttons.LeftThumbstickRight))
                triggerState = TriggerStates.RightReleased;
            else if (KeyReleased(Keys.F10))
                triggerState = TriggerStates.F10Released;
            else if (KeyPressed(Keys.Up))
                triggerState = TriggerStates.UpPressed;
            else if (KeyPressed(Keys.Down))
                triggerState = TriggerStates.DownPressed;
            else if (KeyPressed(Keys.Left))
                triggerState = TriggerStates.LeftPressed;
            else if (KeyPressed(Keys.Right))
                triggerState = TriggerStates.RightPressed;
            else if (KeyPressed(Keys.W))
                triggerState = TriggerStates.WPressed;
            else if (KeyPressed(Keys.A))
                triggerState = TriggerStates.APressed;
            else if (KeyPressed(Keys.S))
                triggerState = TriggerStates.SPressed;
            else if (KeyPressed(Keys.D))
                triggerState = TriggerStates.DPressed;
            else
                triggerState = TriggerStates.None;
        }

        private static bool KeyReleased(Keys key)
        {
            return lastKeyboardState.IsKeyDown(key) && currentKeyboardState.IsKeyUp(key);
        }

        private static bool KeyPressed(Keys key)
        {
            return lastKeyboardState.IsKeyUp(key) && currentKeyboardState.IsKeyDown(key);
        }

        private static bool ButtonReleased(GamepadDevice pad, Buttons button)
        {
            return pad != null && pad.WasButtonReleased(button);
        }
    }
}
