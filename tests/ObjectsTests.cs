/*
 * Checks ValdaLor scene objects in a bare EngineGame under a GameRunner. Each fact runs one frame
 * so the engine is up, makes a GameScreen and places cubes loaded from the test content, then
 * checks drawing, collision, picking, self movement or terrain height. DrawFrame renders a full
 * engine frame off screen, and PixelAt projects a scene point to read the pixel under it, so the
 * drawing facts compare colours at the centres of objects. Collision and picking facts call
 * ValdaLorUtilities and Picking directly on the cubes. Movement facts step frames and read
 * EulerRotation.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using ValdaLor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests of the engine's scene objects as the games build them: GameObjects on a board screen
    /// loading Content/Tests/cube (a unit cube, tests/Content), their self movements, and the
    /// terrain heights.
    /// </summary>
    public class ObjectsTests
    {
        private static GameObject Cube(Vector3 position, GameScreen screen, BoundingBoxTypes type = BoundingBoxTypes.box)
        {
            // Every cube loads the same asset path, and the sharing fact relies on the cubes made
            // here having the same Model instance.
            Model model = Engine.Content.Load<Model>("Content/Tests/cube");
            return new GameObject(ref model, position, type, screen);
        }

        /// <summary>
        /// Draws one engine frame into a render target and returns its pixels.
        /// </summary>
        private static Color[] DrawFrame()
        {
            GraphicsDevice device = Engine.GraphicsDevice;
            // The target matches the viewport, so PixelAt can index it with the viewport's width.
            // A 24-bit depth buffer lets cubes in front hide those behind them.
            RenderTarget2D target = new RenderTarget2D(device, device.Viewport.Width, device.Viewport.Height, false,
                SurfaceFormat.Color, DepthFormat.Depth24);
            device.SetRenderTarget(target);
            // A fresh GameTime is passed, and every kind of component is drawn.
            Engine.Draw(new GameTime(), ComponentOfType.All);
            // The back buffer is restored before the target's pixels are read back.
            device.SetRenderTarget(null);
            Color[] pixels = new Color[target.Width * target.Height];
            target.GetData(pixels);
            // The pixels have already been copied into the array, so the target can be released
            // before they are returned.
            target.Dispose();
            return pixels;
        }

        /// <summary>
        /// The drawn pixel where a point of the scene lands on the screen.
        /// </summary>
        private static Color PixelAt(Color[] pixels, Vector3 point)
        {
            Vector2 screen = ValdaLorUtilities.Convert3DTo2D(point);
            // The array is row-major, so the index is y times the width plus x, with both
            // coordinates truncated. On an 800-wide viewport, the point (400.7, 300.2) reads index
            // 300 * 800 + 400 = 240400.
            return pixels[(int)screen.Y * Engine.GraphicsDevice.Viewport.Width + (int)screen.X];
        }

        #region Drawing

        [Fact]
        public void ObjectsSharingAModelDrawWithTheirOwnTextures()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame()))
            {
                runner.Frames();
                GameScreen board = new GameScreen("Board");
                // The camera at (0, 0, 10) looks at the origin.
                GameObject left = Cube(new Vector3(-1.5f, 0, 0), board);
                GameObject right = Cube(new Vector3(1.5f, 0, 0), board);
                GameObject plain = Cube(new Vector3(0, 2, 0), board);
                GameObject hidden = Cube(Vector3.Zero, board);
                // Both cubes share one Model, so the red and blue checks show that each texture is
                // held by its object, not by the model.
                Assert.Same(left.Model, right.Model);
                left.ChangeTextureTo(Engine.Content.Load<Texture2D>("Content/Tests/red"));
                right.ChangeTextureTo(Engine.Content.Load<Texture2D>("Content/Tests/blue"));
                hidden.Visible = false;

                Color[] pixels = DrawFrame();
                Assert.Equal(new Color(255, 0, 0), PixelAt(pixels, left.Position));
                Assert.Equal(new Color(0, 0, 255), PixelAt(pixels, right.Position));
                // The model's own texture is white.
                Assert.Equal(Color.White, PixelAt(pixels, plain.Position));
                // An invisible cube leaves the pixel at its centre black.
                Assert.Equal(Color.Black, PixelAt(pixels, hidden.Position));
            }
        }

        [Fact]
        public void AnEffectChangeKeepsTheObjectsTextureOnlyWhenAsked()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame()))
            {
                runner.Frames();
                GameScreen board = new GameScreen("Board");
                Texture2D red = Engine.Content.Load<Texture2D>("Content/Tests/red");
                Texture2D blue = Engine.Content.Load<Texture2D>("Content/Tests/blue");
                Effect singleLight = Engine.Content.Load<Effect>("Content/Tests/effect_SingleLight");
                // As each level's blocks: the score texture, then the lit effect that keeps it.
                GameObject block = Cube(new Vector3(-1.5f, 0, 0), board);
                block.ChangeTextureTo(red);
                singleLight.Parameters["Texture"].SetValue(blue);
                // Passing true keeps the red texture the block already had, even though the effect
                // carries blue.
                block.ChangeEffectTo(singleLight, true);
                // As the tree's: the effect brings the texture the game gave it when changed.
                GameObject branch = Cube(new Vector3(1.5f, 0, 0), board);
                branch.ChangeEffectTo(singleLight, false);
                // Setting red on the shared effect after the change reaches neither cube. The
                // branch still draws blue, the texture the effect held when it was applied.
                singleLight.Parameters["Texture"].SetValue(red);

                Color[] pixels = DrawFrame();
                Assert.Equal(new Color(255, 0, 0), PixelAt(pixels, block.Position));
                Assert.Equal(new Color(0, 0, 255), PixelAt(pixels, branch.Position));
            }
        }

        #endregion

        #region Bounds and picking

        [Fact]
        public void CollisionsFollowThePositionAndScaleOfTheObjects()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame()))
            {
                runner.Frames();
                GameScreen board = new GameScreen("Board");
                // Moving boxes are BoundingBoxSize wide around Position.
                GameObject box = Cube(Vector3.Zero, board, BoundingBoxTypes.MovingBox);
                GameObject other = Cube(new Vector3(3, 0, 0), board, BoundingBoxTypes.MovingBox);
                // With widths of 1, two boxes overlap once their centres are less than 1 apart: 3
                // apart gives None, and after the move 3 - 2.2 = 0.8 apart gives Target.
                box.BoundingBoxSize = other.BoundingBoxSize = Vector3.One;
                Assert.Equal(CollisionType.None, ValdaLorUtilities.CheckCollisionTest(box, other));
                other.Position -= new Vector3(2.2f, 0, 0);
                Assert.Equal(CollisionType.Target, ValdaLorUtilities.CheckCollisionTest(box, other));
                other.Visible = false;
                // An invisible object takes part in no collision, even while it still overlaps.
                Assert.Equal(CollisionType.None, ValdaLorUtilities.CheckCollisionTest(box, other));

                // Spheres and static boxes are the model's bounds at its position and scale: the
                // unit cube's sphere has a radius of about 0.87.
                GameObject ball = Cube(new Vector3(0, 5, 0), board, BoundingBoxTypes.MovingSphere);
                GameObject block = Cube(new Vector3(2.5f, 5, 0), board, BoundingBoxTypes.StaticSimpleBox);
                Assert.Equal(CollisionType.None, ValdaLorUtilities.CheckCollisionTest(ball, block));
                // Scaling either object enlarges its bounds, so scaling the ball, or instead the
                // block, turns the miss into a hit.
                ball.Scale = new Vector3(2);
                Assert.Equal(CollisionType.Target, ValdaLorUtilities.CheckCollisionTest(ball, block));
                ball.Scale = Vector3.One;
                block.Scale = new Vector3(3);
                Assert.Equal(CollisionType.Target, ValdaLorUtilities.CheckCollisionTest(ball, block));

                // A position stands for a box 4 units wide around it, for a source of any kind.
                Assert.Equal(CollisionType.Target, ValdaLorUtilities.CheckCollisionTestWithVectors(new Vector3(2.5f, 2, 0), BoundingBoxTypes.StaticComplexBox, block));
                Assert.Equal(CollisionType.None, ValdaLorUtilities.CheckCollisionTestWithVectors(new Vector3(2.5f, -5, 0), BoundingBoxTypes.StaticComplexBox, block));
            }
        }

        [Fact]
        public void PickingPicksTheObjectUnderTheScreenPoint()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame()))
            {
                runner.Frames();
                GameScreen question = new GameScreen("Question");
                GameObject first = Cube(new Vector3(-2, 1, 0), question, BoundingBoxTypes.Circle);
                GameObject second = Cube(new Vector3(2, -1, 0), question, BoundingBoxTypes.Circle);
                // Circle bounds with a size of one are used, so each click at a projected centre
                // falls within only that cube.
                first.BoundingBoxSize = second.BoundingBoxSize = Vector3.One;
                Picking picking = new Picking(runner.Game, question);

                Assert.Same(second, picking.PickObject(Click(ValdaLorUtilities.Convert3DTo2D(second.Position)), ButtonState.Pressed));
                Assert.Same(first, picking.PickObject(Click(ValdaLorUtilities.Convert3DTo2D(first.Position)), ButtonState.Pressed));
                // A click at the origin's projection falls between the two cubes and picks
                // nothing.
                Assert.Null(picking.PickObject(Click(ValdaLorUtilities.Convert3DTo2D(Vector3.Zero)), ButtonState.Pressed));
            }
        }

        private static MouseState Click(Vector2 point)
        {
            // The left button is pressed at the point, the wheel is at 0, and every other button
            // is released.
            return new MouseState((int)point.X, (int)point.Y, 0, ButtonState.Pressed, ButtonState.Released,
                ButtonState.Released, ButtonState.Released, ButtonState.Released);
        }

        #endregion

        #region Self movement

        [Fact]
        public void SelfMovementTurnsItsObjectEachUpdateOnlyWhileRotationIsOn()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame()))
            {
                runner.Frames();
                GameScreen board = new GameScreen("Board");
                GameObject hero = Cube(new Vector3(1, 2, 3), board);
                // As the hero's: no screen given, so it is updated even while the hero's screen
                // is hidden.
                BasicSelfMovement spin = new BasicSelfMovement(hero, SelfMovementTypes.Forward);
                // The movement is updated although the board it would draw on is hidden.
                board.Visible = false;
                spin.Rotation = new Vector3(0, 0.1f, 0);
                spin.RotationOn = false;
                runner.Frames(2);
                Assert.Equal(Vector3.Zero, hero.EulerRotation);

                spin.RotationOn = true;
                runner.Frames(3);
                // Three updates of 0.1 each add up to 0.3 about Y, compared to four decimal
                // places.
                Assert.Equal(0.3f, hero.EulerRotation.Y, 4);

                spin.RotationOn = false;
                runner.Frames(2);
                Assert.Equal(0.3f, hero.EulerRotation.Y, 4);
                // A Forward movement with only rotation on leaves the position unchanged.
                Assert.Equal(new Vector3(1, 2, 3), hero.Position);
            }
        }

        [Fact]
        public void SelfMovementWobblesWhileWobbleIsOnAndThenLeavesTheObject()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame()))
            {
                runner.Frames();
                GameScreen board = new GameScreen("Board");
                GameObject gift = Cube(Vector3.Zero, board);
                BasicSelfMovement wobble = new BasicSelfMovement(gift, SelfMovementTypes.Jump);
                wobble.WobbleIntensity = 0.3f;
                wobble.WobbleOn = true;
                runner.Frames();
                float first = gift.EulerRotation.Z;
                runner.Frames();
                // The first frame with wobble on already tilts Z away from zero, and the next
                // frame changes it again.
                Assert.NotEqual(0, first);
                Assert.NotEqual(first, gift.EulerRotation.Z);
                // The tilt stays within the intensity of 0.3 either way.
                Assert.InRange(Math.Abs(gift.EulerRotation.Z), 0, 0.3f);

                wobble.WobbleOn = false;
                Vector3 stopped = gift.EulerRotation;
                runner.Frames(2);
                // Turning wobble off freezes the rotation where it stood.
                Assert.Equal(stopped, gift.EulerRotation);
            }
        }

        #endregion

        #region Terrain

        [Fact]
        public void TerrainInfoGivesTheHeightOfTheTerrainBuilt()
        {
            using (GameRunner runner = new GameRunner(() => new EngineGame()))
            {
                runner.Frames();
                GameScreen board = new GameScreen("Board");
                // 3 by 3 pixels whose red value is 0, 51 and 102 in columns x = 0, 1 and 2.
                Texture2D heightMap = Engine.Content.Load<Texture2D>("Content/Tests/heightmap");
                // The same texture serves as both maps, and the 5 scales heights: red 51 gives 51
                // / 255 * 5 = 1, and red 102 gives 2.
                new Terrain(heightMap, heightMap, 5, board);

                Assert.Equal(1f, ValdaLor.Utilities.TerrainInfo.GetHeightAt(1, 1), 4);
                // Halfway between the columns at x = 1 and x = 2 the height is interpolated to
                // 1.5.
                Assert.Equal(1.5f, ValdaLor.Utilities.TerrainInfo.GetHeightAt(1.5f, 0.5f), 4);
                // A point off the terrain's edge reads a height of 0.
                Assert.Equal(0f, ValdaLor.Utilities.TerrainInfo.GetHeightAt(-5, 1));
                // Along the row of equal heights, nothing blocks the line of sight.
                Assert.True(ValdaLorUtilities.CheckLineOfSight(new Vector3(1, 0, 0), new Vector3(1, 0, 1.5f)));
                runner.Frames();
            }
        }

        #endregion
    }
}
