using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ValdaLor;

namespace ValdaLorExample
{
    /// <summary>
    /// The shortest game on ValdaLor that builds its whole scene from the engine's data records:
    /// one record of each kind is registered with YObjects for the scene screen, and
    /// YObjects.InitializeObjects turns them into components. The camera flies a scripted path and
    /// circle, then moves on its own; Left/Right turn and W/S walk the hero (and the box); a click
    /// picks the object under the mouse.
    /// </summary>
    public class ExampleGame : Game
    {
        GraphicsDeviceManager graphics;

        #region < Fields Declaration >

        Camera camera;
        KeyboardDevice keyboardDevice;
        GamepadDevice gamepadDevice;
        FontManager fontMgr;
        SpriteFont exampleFont;

        // The one screen the whole scene is built on
        GameScreen sceneScreen;

        // The camera's scripted flight, and its own movement once the script is over
        CameraScriptingData cameraScripting;
        CameraSelfMovementData cameraSelfMovement;

        PickingData pickingData;
        Picking picking;
        object pickedObject;

        ParticleSystem smoke;
        GameObject crate;
        AnimationGameObject hero;
        HelpWindow helpWindow;

        const string helpText = "Left/Right turn, W/S walk the hero and the box. Click an object to pick it.";

        #endregion

        public ExampleGame()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            // As in the games: the gamer services come first, which also readies the animation
            // library's reader for the hero's skinned model.
            Components.Add(new Microsoft.Xna.Framework.GamerServices.GamerServicesComponent(this));
        }

        /// <summary>
        /// The engine, camera and input come first: the records read the background screen, and
        /// the camera records and the animated object look up the camera when they are made.
        /// </summary>
        protected override void LoadContent()
        {
            Engine.SetupEngine(graphics);
            camera = new Camera(new Vector3(32, 60, 140), new Vector3(32, 0, 0));
            Engine.Services.AddService(typeof(Camera), camera);

            keyboardDevice = new KeyboardDevice();
            Engine.Services.AddService(typeof(KeyboardDevice), keyboardDevice);
            gamepadDevice = new GamepadDevice(PlayerIndex.One);
            Engine.Services.AddService(typeof(GamepadDevice), gamepadDevice);
            Engine.GamePadDevice = gamepadDevice;

            fontMgr = new FontManager();
            exampleFont = Engine.Content.Load<SpriteFont>("Content/Fonts/ExampleFont");
            fontMgr.Add("ExampleFont", ref exampleFont);
            Engine.Services.AddService(typeof(FontManager), fontMgr);
            Engine.DrawingSpriteVisible = true;

            sceneScreen = new GameScreen("SceneScreen");
            RegisterScene();
            YObjects.InitializeObjects(sceneScreen);

            // The built components are found by their names.
            smoke = YObjects.GetObject<ParticleSystem>("Smoke", sceneScreen);
            crate = YObjects.GetObject<GameObject>("Crate", sceneScreen);
            helpWindow = YObjects.GetObject<HelpWindow>("Help", sceneScreen);
            helpWindow.TextXOffset = helpWindow.TextYOffset = 12;
            hero = YObjects.GetObject<AnimationGameObject>("Hero", sceneScreen);
            hero.MoveOnTerrain = true;
            hero.playAnimationInLoops("walk");

            picking = new Picking(pickingData.game, pickingData.parent);

            // Down the path to the circle, once around it, then up and down on its own.
            cameraScripting.AddScriptingTypes(SelfCameraMovementTypes.MoveInPath, SelfCameraMovementTypes.Circling);
            cameraScripting.AddParametersForMoveInPath(0.5f, new Vector3(32, 40, 100), new Vector3(32, 25, 60));
            cameraScripting.AddParametersForCircling(new Vector3(32, 25, 0), new Vector3(32, 25, 60), 0.01f, true, false);
            cameraScripting.SetScriptingActive();

            cameraSelfMovement.CameraSelfMovementType = SelfCameraMovementTypes.Oscillating;
            cameraSelfMovement.OscPosition1 = new Vector3(32, 25, 60);
            cameraSelfMovement.OscPosition2 = new Vector3(32, 40, 95);
            cameraSelfMovement.OscIncr = 0.1f;
            cameraSelfMovement.OscLimit = 300;
        }

        /// <summary>
        /// One record of each kind for the scene screen. YObjects builds them in this order: the
        /// water first, as it clears the screen before it draws, the terrain before its shadow,
        /// and every object before the movements that find it by name.
        /// </summary>
        private void RegisterScene()
        {
            WaterClassData waterData = new WaterClassData();
            waterData.componentName = "Water";
            waterData.width = 64;
            waterData.length = 64;
            waterData.waterHeight = 2;
            YObjects.RegisterObject(waterData, typeof(WaterClass), sceneScreen);

            SkyBoxData skyBoxData = new SkyBoxData();
            skyBoxData.componentName = "SkyBox";
            skyBoxData.modelName = "SkyBoxModel";
            skyBoxData.effectName = "SkyBoxEffect";
            skyBoxData.textureCubeName = "cubemap";
            skyBoxData.size = 50;
            skyBoxData.position = new Vector3(32, 0, 0);
            YObjects.RegisterObject(skyBoxData, typeof(SkyBox), sceneScreen);

            TerrainData terrainData = new TerrainData();
            terrainData.componentName = "Terrain";
            terrainData.heightMapName = "Textures/heightmap";
            terrainData.textureName = "Textures/grass";
            terrainData.heightScale = 8;
            YObjects.RegisterObject(terrainData, typeof(Terrain), sceneScreen);

            ShadowClassData shadowData = new ShadowClassData();
            shadowData.componentName = "Shadow";
            shadowData.terrainName = "Terrain";
            YObjects.RegisterObject(shadowData, typeof(ShadowClass), sceneScreen);

            RegisterCube("Crate", new Vector3(32, 11, 32), 5);
            RegisterCube("Moon", new Vector3(44, 14, 32), 2);
            RegisterCube("Box", new Vector3(20, 7, 46), 3);
            RegisterCube("Wanderer", new Vector3(46, 6, 46), 3);

            // The crate spins, the moon circles it, the box walks with the keys, the wanderer roams.
            BasicSelfMovementData spinData = new BasicSelfMovementData();
            spinData.componentName = "CrateSpin";
            spinData.sceneObjectName = "Crate";
            spinData.selfMovementTypes = SelfMovementTypes.Rotation;
            spinData.rotationOn = true;
            spinData.rotation = new Vector3(0, 0.02f, 0);
            YObjects.RegisterObject(spinData, typeof(BasicSelfMovement), sceneScreen);

            BasicInPathMovementData orbitData = new BasicInPathMovementData();
            orbitData.componentName = "MoonOrbit";
            orbitData.sceneObjectName = "Moon";
            orbitData.targetObjectName = "Crate";
            orbitData.selfBIPMType = BasicInPathMovementTypes.Circular;
            YObjects.RegisterObject(orbitData, typeof(BasicInPathMovement), sceneScreen);

            BasicMovementData boxMovementData = new BasicMovementData();
            boxMovementData.componentName = "BoxMovement";
            boxMovementData.sceneObjectName = "Box";
            boxMovementData.AddCollisionTargets("Crate");
            YObjects.RegisterObject(boxMovementData, typeof(BasicMovement), sceneScreen);

            BasicFreeMovementData wanderData = new BasicFreeMovementData();
            wanderData.componentName = "Wandering";
            wanderData.sceneObjectName = "Wanderer";
            wanderData.speed = 0.1f;
            wanderData.turnSpeed = 0.05f;
            YObjects.RegisterObject(wanderData, typeof(BasicFreeMovement), sceneScreen);

            AnimationGameObjectData heroData = new AnimationGameObjectData();
            heroData.componentName = "Hero";
            heroData.game = this;
            heroData.modelName = "Models/hero";
            heroData.effectFileName = "Models/heroEffect";
            heroData.position = new Vector3(40, 0, 20);
            heroData.scale = new Vector3(3);
            heroData.minBoundary = new Vector3(0, -10, 0);
            heroData.maxBoundary = new Vector3(63, 30, 63);
            YObjects.RegisterObject(heroData, typeof(AnimationGameObject), sceneScreen);

            Animation3DMovementData heroMovementData = new Animation3DMovementData();
            heroMovementData.componentName = "HeroMovement";
            heroMovementData.sceneObjectName = "Hero";
            heroMovementData.AddCollisionTargets("Crate", "Box");
            YObjects.RegisterObject(heroMovementData, typeof(Animation3DMovement), sceneScreen);

            ParticleSystemData smokeData = new ParticleSystemData();
            smokeData.componentName = "Smoke";
            smokeData.settingName = "Particles/SmokeSettings";
            YObjects.RegisterObject(smokeData, typeof(ParticleSystem), sceneScreen);

            SoundData soundData = new SoundData();
            soundData.componentName = "Sound";
            soundData.backGroundSound = "BackgroundAudio/exampleBackground";
            soundData.playBackgroundInLoop = true;
            soundData.volume = 1;
            YObjects.RegisterObject(soundData, typeof(Sound), sceneScreen);

            DialogData welcomeData = new DialogData();
            welcomeData.componentName = "Welcome";
            welcomeData.backgroundTextureName = "Textures/dialog";
            welcomeData.message = "ValdaLor example";
            welcomeData.color = Color.White;
            welcomeData.textAlign = TextAlignment.Middle;
            welcomeData.howmanySeconds = 5;
            welcomeData.useTimeCounter = true;
            YObjects.RegisterObject(welcomeData, typeof(Dialog), sceneScreen);

            HelpWindowData helpData = new HelpWindowData();
            helpData.componentName = "Help";
            helpData.windowTextureName = "Content/Textures/help";
            helpData.font = exampleFont;
            helpData.windowPosition = new Vector2(20, 610);
            helpData.windowText = helpText;
            helpData.displayHelpWindow = true;
            YObjects.RegisterObject(helpData, typeof(HelpWindow), sceneScreen);

            DrawingSpritesData logoData = new DrawingSpritesData();
            logoData.componentName = "Logo";
            logoData.fontName = "ExampleFont";
            logoData.textureName = "Textures/logo";
            YObjects.RegisterObject(logoData, typeof(DrawingSprites), sceneScreen);

            // YObjects builds nothing for these three; the game drives them itself.
            pickingData = new PickingData();
            pickingData.componentName = "Picking";
            pickingData.game = this;
            pickingData.parent = sceneScreen;
            YObjects.RegisterObject(pickingData, typeof(Picking), sceneScreen);

            cameraScripting = new CameraScriptingData();
            YObjects.RegisterObject(cameraScripting, typeof(CameraScripting), sceneScreen);

            cameraSelfMovement = new CameraSelfMovementData();
            YObjects.RegisterObject(cameraSelfMovement, typeof(CameraSelfMovement), sceneScreen);
        }

        /// <summary>
        /// A placeholder cube, scaled, with a pick box as big as it is.
        /// </summary>
        private void RegisterCube(string name, Vector3 position, float scale)
        {
            GameObjectData cubeData = new GameObjectData();
            cubeData.componentName = name;
            cubeData.modelName = "Models/cube";
            cubeData.position = position;
            cubeData.scale = new Vector3(scale);
            cubeData.boundingBoxSize = new Vector3(scale);
            cubeData.minBoundary = new Vector3(0, 0, 0);
            cubeData.maxBoundary = new Vector3(63, 30, 63);
            YObjects.RegisterObject(cubeData, typeof(GameObject), sceneScreen);
        }

        protected override void Update(GameTime gameTime)
        {
            Engine.Update(gameTime);
            if (Engine.TriggerState == TriggerStates.EscReleased)
            {
                Exit();
            }

            cameraScripting.UpdateCameraScripting();
            cameraSelfMovement.OscillatingOn = !cameraScripting.ScriptingActive;

            smoke.AddParticle(crate.Position + new Vector3(0, 3, 0), Vector3.Zero);

            // The pick is kept until the next click.
            object picked = picking.GetSelectedObject();
            if (picked != pickedObject)
            {
                pickedObject = picked;
                helpWindow.WindowText = helpText + "\nPicked: " + (picked == null ? "nothing" : ((Component)picked).Name);
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// The engine draws the screens; the hero's animator (one of the game's components) and
        /// the particles draw after it, with depth testing on again behind the engine's sprites.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            Engine.Draw(gameTime, ComponentOfType.All);

            GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            GraphicsDevice.BlendState = BlendState.Opaque;
            GraphicsDevice.RasterizerState = RasterizerState.CullNone;
            base.Draw(gameTime);
            smoke.Draw();
        }
    }
}
