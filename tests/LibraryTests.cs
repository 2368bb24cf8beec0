/*
 * Builds the engine's library objects the way its example does, then runs frames and checks the
 * result. That means objects registered by data type in YObjects, the camera's scripted and self
 * movements, and EventManager's events. Each test first runs one frame so the engine and its
 * services exist. YObjects.InitializeObjects turns the registered data into objects on the given
 * screen, and GetObject finds them by component name. Some tests read positions; others read drawn
 * pixels through PixelAt from GameSteps, or media and event state.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using ValdaLor;
using Xunit;
using static Tests.GameSteps;

namespace Tests
{
    /// <summary>
    /// Tests of the engine's library jobs that neither game reaches, used as the engine's example
    /// uses them: the objects of each kind, the water and the screen kinds built from data, the
    /// animated object walked by the keys, the scripted camera and the camera's own movement, and
    /// the event relay.
    /// </summary>
    public class LibraryTests
    {
        #region Built from data

        [Fact]
        public void YObjectsBuildsEachObjectKindFromItsData()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame()))
            {
                runner.Frames();
                // Every object in this test lives on this one screen and is looked up on it by
                // name.
                GameScreen level = new GameScreen("Level");
                // Entries are built in the order they are registered; movements name their
                // objects, the shadow its terrain.
                YObjects.RegisterObject(new GameObjectData { modelName = "Tests/cube", componentName = "Hero",
                    position = new Vector3(1, 2, 3), scale = new Vector3(2), boundingBoxSize = new Vector3(4) }, typeof(GameObject), level);
                // The Chaser has no scale or box size, so it gives the Hero's sphere radius
                // something to compare against.
                YObjects.RegisterObject(new GameObjectData { modelName = "Tests/cube", componentName = "Chaser",
                    position = new Vector3(10, 0, 10) }, typeof(GameObject), level);
                YObjects.RegisterObject(new GameObjectData { modelName = "Tests/cube", componentName = "Follower",
                    position = new Vector3(1, 2, -7) }, typeof(GameObject), level);
                // Its componentName, Ground, is the name that the shadow entry gives as
                // terrainName.
                YObjects.RegisterObject(new TerrainData { heightMapName = "Tests/heightmap", textureName = "Tests/red",
                    componentName = "Ground", heightScale = 5 }, typeof(Terrain), level);
                YObjects.RegisterObject(new SkyBoxData { modelName = "Tests/cube", effectName = "Tests/SkyBoxEffect",
                    textureCubeName = "cubemap", componentName = "Sky", size = 100 }, typeof(SkyBox), level);
                // Spin only turns the Hero, so the Hero's position stays the same.
                YObjects.RegisterObject(new BasicSelfMovementData { sceneObjectName = "Hero", componentName = "Spin",
                    rotationOn = true, rotation = new Vector3(0, 0.1f, 0) }, typeof(BasicSelfMovement), level);
                BasicMovementData walk = new BasicMovementData { sceneObjectName = "Hero", componentName = "Walk" };
                // Walk reports collisions with the Chaser only.
                walk.AddCollisionTargets("Chaser");
                YObjects.RegisterObject(walk, typeof(BasicMovement), level);
                YObjects.RegisterObject(new BasicFreeMovementData { sceneObjectName = "Chaser", targetObjectName = "Hero",
                    behaviourState = BehaviourState.Chase, componentName = "Chase", speed = 0.5f }, typeof(BasicFreeMovement), level);
                YObjects.RegisterObject(new BasicInPathMovementData { sceneObjectName = "Follower", targetObjectName = "Hero",
                    componentName = "Path" }, typeof(BasicInPathMovement), level);
                YObjects.RegisterObject(new ShadowClassData { terrainName = "Ground", componentName = "Shadows" }, typeof(ShadowClass), level);

                // Every registered entry is built here, in the order it was registered.
                YObjects.InitializeObjects(level);

                GameObject hero = YObjects.GetObject<GameObject>("Hero", level);
                Assert.Equal(new Vector3(1, 2, 3), hero.Position);
                // A box size of 4 spans 2 on each side of the position (1, 2, 3): X from -1 to 3,
                // Y from 0 to 4, Z from 1 to 5.
                Assert.Equal(new BoundingBox(new Vector3(-1, 0, 1), new Vector3(3, 4, 5)), hero.BoundingBox);
                // The Hero has scale 2 and the Chaser has none, so the Hero's sphere is expected
                // to be twice as large, to 3 places.
                Assert.Equal(2f, hero.BoundingSphere.Radius / YObjects.GetObject<GameObject>("Chaser", level).BoundingSphere.Radius, 3);
                Assert.Equal(100f, YObjects.GetObject<SkyBox>("Sky", level).Size);
                Assert.NotNull(YObjects.GetObject<BasicMovement>("Walk", level));
                Assert.NotNull(YObjects.GetObject<ShadowClass>("Shadows", level));
                GameObject chaser = YObjects.GetObject<GameObject>("Chaser", level);
                GameObject follower = YObjects.GetObject<GameObject>("Follower", level);
                float chaserDistance = Vector3.Distance(chaser.Position, hero.Position);
                float followerDistance = Vector3.Distance(follower.Position, hero.Position);

                runner.Frames(3);
                // Three frames leave the Hero where it was: Walk gets no keys and Spin only turns
                // it.
                Assert.Equal(new Vector3(1, 2, 3), hero.Position);
                // At speed 0.5 for three frames the Chaser could close 1.5. The test asks for more
                // than 1.
                Assert.True(Vector3.Distance(chaser.Position, hero.Position) < chaserDistance - 1);
                // The Follower is expected to close exactly 0.15 on the Hero over the three
                // frames, to 3 places.
                Assert.Equal(followerDistance - 0.15f, Vector3.Distance(follower.Position, hero.Position), 3);
            }
        }

        [Fact]
        public void YObjectsBuildsTheWaterAndTheScreenKindsFromTheirData()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame()))
            {
                runner.Frames();
                SpriteFont font = Engine.Content.Load<SpriteFont>("Content/Fonts/DialogFont");
                FontManager fonts = new FontManager();
                // The font is registered under DialogFont in a FontManager service before the
                // dialog and help window are built.
                fonts.Add("DialogFont", ref font);
                Engine.Services.AddService(typeof(FontManager), fonts);
                // Without this flag the Logo sprite would not be expected at the top left.
                Engine.DrawingSpriteVisible = true;
                // The water draws a sky box around itself; the camera looks at the water from inside it.
                Camera camera = Engine.Services.GetService<Camera>();
                camera.Position = new Vector3(8, 5, 6);
                camera.LookAt = new Vector3(8, 2, -4);
                GameScreen level = new GameScreen("Level");
                YObjects.RegisterObject(new WaterClassData { componentName = "Water", width = 16, length = 16, waterHeight = 2 },
                    typeof(WaterClass), level);
                YObjects.RegisterObject(new ParticleSystemData { settingName = "Shaders/SnowSettings", componentName = "Snow" },
                    typeof(ParticleSystem), level);
                YObjects.RegisterObject(new SoundData { backGroundSound = "BackgroundAudio/mpBackground2", componentName = "Music" },
                    typeof(Sound), level);
                YObjects.RegisterObject(new DialogData { backgroundTextureName = "Tests/red", message = "", componentName = "Message" },
                    typeof(Dialog), level);
                YObjects.RegisterObject(new HelpWindowData { windowTextureName = "Content/Tests/blue", font = font,
                    windowSize = new Rectangle(0, 100, 20, 20), windowText = "", displayHelpWindow = true, componentName = "Help" }, typeof(HelpWindow), level);
                YObjects.RegisterObject(new DrawingSpritesData { textureName = "Tests/red", componentName = "Logo" },
                    typeof(DrawingSprites), level);
                YObjects.InitializeObjects(level);

                // Building the Sound entry starts its background music at once.
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
                Assert.NotNull(YObjects.GetObject<ParticleSystem>("Snow", level));
                runner.Frames();
                // Runs an explicit draw of every component kind after the frame, so that PixelAt
                // reads a full frame.
                Engine.Draw(Engine.GameTime, ComponentOfType.All);
                // The water surface at its height shows its bump map; the dialog is centred, the
                // help window fills its rectangle and the sprite sits at the top left.
                Assert.Equal(Color.Blue, PixelAt(ValdaLorUtilities.Convert3DTo2D(new Vector3(4, 2, -4))));
                // The dialog's red background covers the centre of the viewport.
                Assert.Equal(Color.Red, PixelAt(new Vector2(Engine.GraphicsDevice.Viewport.Width / 2, Engine.GraphicsDevice.Viewport.Height / 2)));
                // The point (10, 110) lies inside the help window's rectangle, which spans X 0 to
                // 20 and Y 100 to 120.
                Assert.Equal(Color.Blue, PixelAt(new Vector2(10, 110)));
                Assert.Equal(Color.Red, PixelAt(Vector2.Zero));
                // Stops the music, so playback does not go on after this test.
                MediaPlayer.Stop();
            }
        }

        #endregion

        #region Animated object

        [Fact]
        public void AnimatedObjectBuiltFromDataWalksAndTurnsWithTheKeysAndStopsAtItsTarget()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame()))
            {
                runner.Frames();
                // The movement reads the pad as well as the keyboard.
                Engine.Services.AddService(typeof(GamepadDevice), new GamepadDevice(PlayerIndex.One));
                GameScreen level = new GameScreen("Level");
                // At Z = -3 with a box size of 1, the wall's box runs from -3.5 to -2.5 in Z.
                YObjects.RegisterObject(new GameObjectData { modelName = "Tests/cube", componentName = "Wall",
                    position = new Vector3(0, 0, -3), boundingBoxSize = Vector3.One }, typeof(GameObject), level);
                YObjects.RegisterObject(new AnimationGameObjectData { game = runner.Game, modelName = "Tests/animated",
                    effectFileName = "Tests/animatedEffect", componentName = "Hero" }, typeof(AnimationGameObject), level);
                Animation3DMovementData walk = new Animation3DMovementData { sceneObjectName = "Hero", componentName = "Walk" };
                walk.AddCollisionTargets("Wall");
                YObjects.RegisterObject(walk, typeof(Animation3DMovement), level);
                YObjects.InitializeObjects(level);
                AnimationGameObject hero = YObjects.GetObject<AnimationGameObject>("Hero", level);
                Animation3DMovement movement = YObjects.GetObject<Animation3DMovement>("Walk", level);

                // W steps forward (-Z) by Speed on each update, Left turns by RotationSpeed.
                TestKeyboard.Press(Keys.W);
                runner.Frames(5);
                // Five frames of W give five steps of Speed along -Z, to 4 places, and none along
                // X.
                Assert.Equal(-5 * movement.Speed, hero.Position.Z, 4);
                Assert.Equal(0f, hero.Position.X);
                TestKeyboard.Release(Keys.W);
                TestKeyboard.Press(Keys.Left);
                runner.Frames(4);
                // Four frames of Left add four RotationSpeed steps to the Euler rotation.
                Assert.Equal(4 * movement.RotationSpeed, hero.Euler_Rotation, 4);

                // The wall's box begins at Z = -2.5: the hero is held in front of it, stepped back
                // after each move into it.
                TestKeyboard.Release(Keys.Left);
                TestKeyboard.Press(Keys.W);
                runner.Frames(30);
                Assert.InRange(hero.Position.Z, -2.5f, -2f);
                GameObject wall = YObjects.GetObject<GameObject>("Wall", level);
                // The movement records the wall itself as the object it collided with.
                Assert.Same(wall, movement.CollidedTargetObject);

                // A wall that moves into the hero while it stands still leaves it where it is.
                TestKeyboard.Release(Keys.W);
                // Thirty frames without keys let the hero settle before the wall is moved.
                runner.Frames(30);
                Vector3 standing = hero.Position;
                // The wall is put exactly where the hero stands, so the two overlap.
                wall.Position = standing;
                runner.Frames(3);
                // Three frames later the hero still has not moved: a standing hero is not pushed.
                Assert.Equal(standing, hero.Position);
            }
        }

        #endregion

        #region Camera

        [Fact]
        public void ScriptedCameraFollowsItsPathThenCirclesOnceAndStops()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame()))
            {
                runner.Frames();
                Camera camera = Engine.Services.GetService<Camera>();
                // The camera starts at Z = 10. Its path leads to (0, 0, 5), then to (5, 0, 5).
                camera.Position = new Vector3(0, 0, 10);
                // The data record is the scripting itself; the game runs it each frame.
                CameraScriptingData script = new CameraScriptingData();
                script.AddScriptingTypes(SelfCameraMovementTypes.MoveInPath, SelfCameraMovementTypes.Circling);
                script.AddParametersForMoveInPath(1, new Vector3(0, 0, 5), new Vector3(5, 0, 5));
                // Circling around (5, 0, 0) from (5, 0, 5) gives a radius of 5, at 0.5 radians a
                // step.
                script.AddParametersForCircling(new Vector3(5, 0, 0), new Vector3(5, 0, 5), 0.5f, true, false);
                script.SetScriptingActive();

                // The path is walked one unit per frame, towards each point in turn.
                runner.Frames(2);
                script.UpdateCameraScripting();
                // Two frames at one unit each move Z from 10 to 8 towards (0, 0, 5).
                Assert.Equal(new Vector3(0, 0, 8), camera.Position);

                int circlingFrames = 0;
                // The loop stops at 100 frames, so a script that never ends fails the test instead
                // of hanging it.
                for (int frame = 0; frame < 100 && script.ScriptingActive; frame++)
                {
                    runner.Frames();
                    if (script.CurrentScriptingStructure.currentScriptingType == SelfCameraMovementTypes.Circling)
                    {
                        circlingFrames++;
                        // While circling, the camera stays at the radius of 5, the distance from
                        // (5, 0, 0) to (5, 0, 5).
                        Assert.Equal(5f, Vector3.Distance(camera.Position, new Vector3(5, 0, 0)), 3);
                    }
                    script.UpdateCameraScripting();
                }
                // Once around at half a radian per frame, then the script is over.
                Assert.False(script.ScriptingActive);
                // A full turn at 0.5 radians a frame takes 2π / 0.5 ≈ 12.6 frames, so 12 to 14
                // frames are allowed.
                Assert.InRange(circlingFrames, 12, 14);
                Vector3 end = camera.Position;
                runner.Frames(3);
                // Three more frames leave the camera where the script ended.
                Assert.Equal(end, camera.Position);
            }
        }

        [Fact]
        public void CameraSelfMovementMovesTheCameraOutToItsPositionAndOscillates()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame()))
            {
                runner.Frames();
                Camera camera = Engine.Services.GetService<Camera>();
                camera.Position = Vector3.Zero;
                CameraSelfMovementData selfMovement = new CameraSelfMovementData();
                selfMovement.CameraSelfMovementType = SelfCameraMovementTypes.Moveout;
                selfMovement.MoveOutPosition = new Vector3(0, 10, 0);
                selfMovement.MoveOutIncrement = 2;
                // Resets the move-out, so it starts from the camera's current position at the
                // origin.
                selfMovement.MoveOutReset();

                runner.Frames(2);
                // Two frames at an increment of 2 move Y from 0 to 4.
                Assert.Equal(new Vector3(0, 4, 0), camera.Position);
                runner.Frames(10);
                Assert.False(selfMovement.MoveOutActive);
                // After ten more frames the move-out is over, with the camera at Y = 8, not at the
                // target's 10.
                Assert.Equal(new Vector3(0, 8, 0), camera.Position);

                // Oscillating moves towards the second position, then back for as many updates.
                selfMovement.CameraSelfMovementType = SelfCameraMovementTypes.Oscillating;
                selfMovement.OscPosition1 = new Vector3(0, 8, 0);
                selfMovement.OscPosition2 = new Vector3(4, 8, 0);
                selfMovement.OscIncr = 1;
                selfMovement.OscLimit = 3;
                selfMovement.OscillatingOn = true;
                runner.Frames(3);
                // Three updates at 1 a step move X from 0 to 3, one short of the second position's
                // 4. OscLimit stops it there.
                Assert.Equal(new Vector3(3, 8, 0), camera.Position);
                runner.Frames(3);
                // The same three updates back return X to 0.
                Assert.Equal(new Vector3(0, 8, 0), camera.Position);

                // Circling starts at its point on the circle, here a quarter where X is below and Z
                // above the centre's.
                selfMovement.OscillatingOn = false;
                selfMovement.CameraSelfMovementType = SelfCameraMovementTypes.Circling;
                selfMovement.RotateAroundAxis = RotationAxis.AxisY;
                selfMovement.CirclingCenter = new Vector3(5, 0, 0);
                selfMovement.CirclingPoint = new Vector3(0, 0, 5);
                selfMovement.RotationIncrement = 0.1f;
                // Resets the circling, so it starts from CirclingPoint.
                selfMovement.CirclingReset();
                runner.Frames();
                // After one frame at 0.1 radians on a circle of radius 5, the arc is 0.5 long,
                // within 1 of the start point.
                Assert.InRange(Vector3.Distance(camera.Position, new Vector3(0, 0, 5)), 0f, 1f);
            }
        }

        #endregion

        #region Events

        [Fact]
        public void EventManagerRaisesEachEventToItsHandlersOnly()
        {
            List<string> raised = new List<string>();
            EventHandler signIn = (sender, e) => raised.Add("SignIn");
            EventHandler memoryOut = (sender, e) => raised.Add("MemoryOut");
            EventHandler guideOn = (sender, e) => raised.Add("GuideOn");
            EventManager.OnSignIn += signIn;
            EventManager.OnMemoryOut += memoryOut;
            EventManager.OnGuideOn += guideOn;
            try
            {
                // Events without handlers are raised to nobody.
                EventManager.SignOut();
                EventManager.MemorySelect();
                EventManager.ControllerSwitchedOff();
                EventManager.GuideOn();
                EventManager.SignIn();
                EventManager.MemoryOut();
                // Only the three subscribed events reached a handler, in the order they were
                // raised.
                Assert.Equal(new[] { "GuideOn", "SignIn", "MemoryOut" }, raised);
            }
            finally
            {
                // EventManager's events are static, so the handlers are removed even on failure
                // and do not leak into other tests.
                EventManager.OnSignIn -= signIn;
                EventManager.OnMemoryOut -= memoryOut;
                EventManager.OnGuideOn -= guideOn;
            }
            EventManager.SignIn();
            // With its handler removed, SignIn adds nothing, and the list keeps its three entries.
            Assert.Equal(3, raised.Count);
        }

        #endregion
    }
}
