using System;
using Microsoft.Xna.Framework;
using ValdaLor;

namespace Tests
{
    /// <summary>
    /// The smallest game on the engine, started the way both games start: Engine.SetupEngine,
    /// Camera and KeyboardDevice services and pad 1 in LoadContent, every frame handed to
    /// Engine.Update and Engine.Draw, then the game's own sprite batch pass.
    /// </summary>
    public class EngineGame : Game
    {
        public GraphicsDeviceManager graphics;
        public KeyboardDevice keyboardDevice;
        public ComponentOfType drawWhat = ComponentOfType.All;

        public EngineGame()
        {
            graphics = new GraphicsDeviceManager(this);
        }

        protected override void LoadContent()
        {
            Engine.SetupEngine(graphics);
            Camera camera = new Camera(new Vector3(0, 0, 10), Vector3.Zero);
            Engine.Services.AddService(typeof(Camera), camera);
            keyboardDevice = new KeyboardDevice();
            Engine.Services.AddService(typeof(KeyboardDevice), keyboardDevice);
            Engine.GamePadDevice = new GamepadDevice(PlayerIndex.One);
        }

        protected override void Update(GameTime gameTime)
        {
            Engine.Update(gameTime);
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            Engine.Draw(gameTime, drawWhat);
            base.Draw(gameTime);
            Engine.SpriteBatch.Begin();
            Engine.SpriteBatch.End();
        }
    }
}
