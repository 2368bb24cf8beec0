/*
 * Gathers static helpers for an XNA game: array reshaping, bounding-box transformation,
 * depth-stencil format selection, collision tests between game objects, frustum visibility checks,
 * terrain line-of-sight sampling and world-to-screen projection. The CheckCollisionTest overloads
 * first reject objects by their Visible and Alive flags. They then fill locals with the bounding
 * volumes that match each object's BoundingBoxTypes value, compare them pair by pair, and return
 * CollisionType.Target at the first intersection or None otherwise; the TestCollision overloads
 * turn that result into a bool. The CollidesWith family instead compares the bounding sphere of
 * every model mesh after moving it by the object's rotation, scale and position. The frustum and
 * projection helpers fetch the Camera from Engine.Services on each call, and the frustum helpers
 * also store it in the static camera field, the one piece of shared state.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ValdaLor;
using ValdaLor.Utilities;

namespace ValdaLor
{
    /// <summary>
    /// Every member is static; the screen and frustum helpers need a Camera service registered in
    /// Engine.Services, and Convert3DTo2D also reads Engine.GraphicsDevice.
    /// </summary>
    public static class ValdaLorUtilities
    {
        /// <summary>
        /// Each frustum check writes this field before reading it, so it holds the last Camera
        /// fetched from Engine.Services; no other method reads it.
        /// </summary>
        private static Camera camera;

        /// <summary>
        /// 1次元配列から2次元配列へ
        /// </summary>
        public static T[,] Reshape1Dto2D<T>(T[] vertices, int width, int height)
        {
            // Reads the flat array in row order with x running fastest, so element i lands at x =
            // i % width and y = i / width. With width 3 and height 2, vertices[4] goes to [1, 1].
            // The result is indexed [x, y], so its first dimension is the width.
            T[,] vertices2D = new T[width, height];
            // vertexCount walks the input once. vertices must hold at least width * height items
            // or the read throws IndexOutOfRangeException, and any items past that count are never
            // read.
            int vertexCount = 0;
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                    vertices2D[x, y] = vertices[vertexCount++];
            }
            return vertices2D;
        }

        /// <summary>
        /// All eight corners are transformed, and the result is the box around them.
        /// </summary>
        public static BoundingBox TransformBoundingBox(BoundingBox origBox, Matrix matrix)
        {
            // In XNA, GetCorners returns a new eight-element array, so transforming it in place
            // through the ref overload leaves origBox unchanged.
            Vector3[] corners = origBox.GetCorners();
            Vector3.Transform(corners, ref matrix, corners);
            // The box is rebuilt axis-aligned around the moved corners, so a rotation can only
            // make it larger: a cube 2 units wide turned 45 degrees about Y comes back about 2.83
            // units wide in X and Z.
            return BoundingBox.CreateFromPoints(corners);
        }

        /// <summary>
        /// Probes depth-stencil formats for a hardware device on the default adapter, using the
        /// current display format both as the adapter format and as the render-target format.
        /// </summary>
        public static DepthFormat SelectStencilMode()
        {
            /* Adapterチェック　*/
            GraphicsAdapter adapter = GraphicsAdapter.DefaultAdapter;
            //Our graphics device defaults
            SurfaceFormat format = adapter.CurrentDisplayMode.Format;
            // The checks run in the listed order and stop at the first match, from 24-bit depth
            // with 8-bit stencil down to 15-bit depth with 1-bit stencil. A later format is chosen
            // only when every earlier one failed, and when none matches the method throws
            // InvalidOperationException instead of returning a format without stencil.
            if (adapter.CheckDepthStencilMatch(DeviceType.Hardware, format, format, DepthFormat.Depth24Stencil8))
                return DepthFormat.Depth24Stencil8;
            else if (adapter.CheckDepthStencilMatch(DeviceType.Hardware, format, format, DepthFormat.Depth24Stencil8Single))
                return DepthFormat.Depth24Stencil8Single;
            else if (adapter.CheckDepthStencilMatch(DeviceType.Hardware, format, format, DepthFormat.Depth24Stencil4))
                return DepthFormat.Depth24Stencil4;
            else if (adapter.CheckDepthStencilMatch(DeviceType.Hardware, format, format, DepthFormat.Depth15Stencil1))
                return DepthFormat.Depth15Stencil1;
            else
                throw new InvalidOperationException("Could Not Find Stencil Buffer for Default Adapter");
        }
        /// <summary>
        /// Tests a pair of GameObjects by their declared bounding kinds and returns Target at the
        /// first overlap it finds, or None otherwise.
        /// </summary>
        public static CollisionType CheckCollisionTest(GameObject sourceObject, GameObject targetObject)
        {
            // Each local keeps its struct default, an empty box or a zero-radius sphere at the
            // origin, unless the matching switch case below fills it.
            BoundingBox sourceStaticSimpleBox = new BoundingBox();
            BoundingBox[] sourceStaticComplexBoxes = new BoundingBox[30];
            BoundingBox targetStaticSimpleBox = new BoundingBox();
            BoundingBox[] targetComplexBoxes = new BoundingBox[30];
            BoundingSphere sourceSphere = new BoundingSphere();
            BoundingSphere targetSphere = new BoundingSphere();

            // All four flags must be true. If any one is false, the method skips straight to None.
            if (sourceObject.Visible && targetObject.Visible && sourceObject.Alive && targetObject.Alive)
            {

                // チェック対象の境界情報を取得
                switch (sourceObject.Type)
                {
                    // MovingBox shares sourceStaticSimpleBox with StaticSimpleBox but reads the
                    // BoundingBox property instead of calling GetStaticSimpleBoundingBox, so the
                    // later branches can treat the two kinds alike.
                    case BoundingBoxTypes.StaticSimpleBox:
                        sourceStaticSimpleBox = sourceObject.GetStaticSimpleBoundingBox();
                        break;
                    case BoundingBoxTypes.StaticComplexBox:
                        sourceStaticComplexBoxes = sourceObject.GetStaticComplexBoundingBoxes();
                        break;
                    case BoundingBoxTypes.MovingSphere:
                        sourceSphere = sourceObject.BoundingSphere;
                        break;
                    case BoundingBoxTypes.MovingBox:
                        sourceStaticSimpleBox = sourceObject.BoundingBox;
                        break;
                    // An unlisted source type leaves a degenerate box at the origin and a null box
                    // list. None of the comparison blocks below matches such a source type, so the
                    // method ends at None.
                    default:
                        sourceStaticSimpleBox = new BoundingBox(Vector3.Zero, Vector3.Zero);
                        sourceStaticComplexBoxes = null;
                        break;
                }
                switch (targetObject.Type)
                {
                    case BoundingBoxTypes.StaticSimpleBox:
                        targetStaticSimpleBox = targetObject.GetStaticSimpleBoundingBox();
                        break;
                    case BoundingBoxTypes.StaticComplexBox:
                        targetComplexBoxes = targetObject.GetStaticComplexBoundingBoxes();
                        break;
                    case BoundingBoxTypes.MovingSphere:
                        targetSphere = targetObject.BoundingSphere;
                        break;
                    case BoundingBoxTypes.MovingBox:
                        targetStaticSimpleBox = targetObject.BoundingBox;
                        break;
                    // An unlisted target type is caught by the final else of each source block,
                    // which tests against targetSphere, still at its default zero-radius value at
                    // the origin.
                    default:
                        targetStaticSimpleBox = new BoundingBox(Vector3.Zero, Vector3.Zero);
                        targetComplexBoxes = null;
                        break;
                }

                // The source blocks below are separate if statements rather than else-ifs, but a
                // source has one Type, so at most one block runs, and inside it the target type
                // selects a single test.
                int cnt1, cnt2, max;
                if (sourceObject.Type == BoundingBoxTypes.StaticSimpleBox)
                {
                    if (targetObject.Type == BoundingBoxTypes.StaticSimpleBox)
                    {
                        if (sourceStaticSimpleBox.Intersects(targetStaticSimpleBox))
                        {
                            return CollisionType.Target;
                        }
                    }
                    else if (targetObject.Type == BoundingBoxTypes.StaticComplexBox)
                    {
                        // The box list comes straight from GetStaticComplexBoundingBoxes, so a
                        // null result would throw here on Length; an empty list tests nothing and
                        // falls through to None.
                        max = targetComplexBoxes.Length;
                        for (cnt1 = 0; cnt1 < max; cnt1++)
                        {
                            if (targetComplexBoxes[cnt1].Intersects(sourceStaticSimpleBox))
                            {
                                return CollisionType.Target;
                            }
                        }
                    }
                    else if (targetObject.Type == BoundingBoxTypes.MovingBox)
                    {
                        if (sourceStaticSimpleBox.Intersects(targetStaticSimpleBox))
                        {
                            return CollisionType.Target;
                        }
                    }
                    else
                    {
                        // This else covers a MovingSphere target and also any unlisted target
                        // type.
                        if (sourceStaticSimpleBox.Intersects(targetSphere))
                        {
                            return CollisionType.Target;
                        }
                    }
                }

                if (sourceObject.Type == BoundingBoxTypes.MovingSphere)
                {
                    if (targetObject.Type == BoundingBoxTypes.StaticSimpleBox)
                    {
                        if (sourceSphere.Intersects(targetStaticSimpleBox))
                        {
                            return CollisionType.Target;
                        }
                    }
                    else if (targetObject.Type == BoundingBoxTypes.StaticComplexBox)
                    {
                        max = targetComplexBoxes.Length;
                        for (cnt1 = 0; cnt1 < max; cnt1++)
                        {
                            if (targetComplexBoxes[cnt1].Intersects(sourceSphere))
                            {
                                return CollisionType.Target;
                            }
                        }
                    }
                    else if (targetObject.Type == BoundingBoxTypes.MovingBox)
                    {
                        // A MovingBox target's box is stored in targetStaticSimpleBox, so the
                        // sphere is tested against the same local as for a StaticSimpleBox target.
                        if (sourceSphere.Intersects(targetStaticSimpleBox))
                        {
                            return CollisionType.Target;
                        }
                    }
                    else
                    {
                        if (sourceSphere.Intersects(targetSphere))
                        {
                            return CollisionType.Target;
                        }
                    }
                }

                // A MovingBox source is handled exactly like a StaticSimpleBox source, because
                // both put their box into sourceStaticSimpleBox.
                if (sourceObject.Type == BoundingBoxTypes.MovingBox)
                {
                    if (targetObject.Type == BoundingBoxTypes.StaticSimpleBox)
                    {
                        if (sourceStaticSimpleBox.Intersects(targetStaticSimpleBox))
                        {
                            return CollisionType.Target;
                        }
                    }
                    else if (targetObject.Type == BoundingBoxTypes.StaticComplexBox)
                    {
                        max = targetComplexBoxes.Length;
                        for (cnt1 = 0; cnt1 < max; cnt1++)
                        {
                            if (targetComplexBoxes[cnt1].Intersects(sourceStaticSimpleBox))
                            {
                                return CollisionType.Target;
                            }
                        }
                    }
                    else if (targetObject.Type == BoundingBoxTypes.MovingBox)
                    {
                        if (sourceStaticSimpleBox.Intersects(targetStaticSimpleBox))
                        {
                            return CollisionType.Target;
                        }
                    }
                    else
                    {
                        if (sourceStaticSimpleBox.Intersects(targetSphere))
                        {
                            return CollisionType.Target;
                        }
                    }
                }

                if (sourceObject.Type == BoundingBoxTypes.StaticComplexBox)
                {
                    if (targetObject.Type == BoundingBoxTypes.StaticComplexBox)
                    {
                        // Every source box is tried against every target box, so 3 source boxes
                        // and 4 target boxes take up to 12 tests; the first overlap returns at
                        // once.
                        max = sourceStaticComplexBoxes.Length;
                        for (cnt1 = 0; cnt1 < max; cnt1++)
                        {
                            int max2 = targetComplexBoxes.Length;
                            for (cnt2 = 0; cnt2 < max2; cnt2++)
                            {
                                if (sourceStaticComplexBoxes[cnt1].Intersects(targetComplexBoxes[cnt2]))
                                {
                                    return CollisionType.Target;
                                }
                            }
                        }
                    }
                    else if (targetObject.Type == BoundingBoxTypes.StaticSimpleBox)
                    {
                        max = sourceStaticComplexBoxes.Length;
                        for (cnt1 = 0; cnt1 < max; cnt1++)
                        {
                            if (sourceStaticComplexBoxes[cnt1].Intersects(targetStaticSimpleBox))
                            {
                                return CollisionType.Target;
                            }
                        }
                    }
                    else if (targetObject.Type == BoundingBoxTypes.MovingBox)
                    {
                        // A MovingBox target is tested through the same simple-box local as a
                        // StaticSimpleBox target.
                        max = sourceStaticComplexBoxes.Length;
                        for (cnt1 = 0; cnt1 < max; cnt1++)
                        {
                            if (sourceStaticComplexBoxes[cnt1].Intersects(targetStaticSimpleBox))
                            {
                                return CollisionType.Target;
                            }
                        }
                    }
                    else
                    {
                        // This final else tests each source box against targetSphere, which holds
                        // a real sphere only when the target is a MovingSphere.
                        max = sourceStaticComplexBoxes.Length;
                        for (cnt1 = 0; cnt1 < max; cnt1++)
                        {
                            if (sourceStaticComplexBoxes[cnt1].Intersects(targetSphere))
                            {
                                return CollisionType.Target;
                            }
                        }
                    }
                }
            }
            // Reached when a gate flag was false, no branch matched, or no tested pair overlapped.
            // This method returns no CollisionType other than Target and None.
            return CollisionType.None;
        }
        /// <summary>
        /// Compares a GameObject source with an AnimationGameObject target. Only a MovingSphere
        /// target is tested; every other target type returns None.
        /// </summary>
        public static CollisionType CheckCollisionTest(GameObject sourceObject, AnimationGameObject targetObject)
        {
            #region variable declarations
            BoundingBox sourceStaticSimpleBox = new BoundingBox();
            BoundingBox[] sourceStaticComplexBoxes = new BoundingBox[30];
            BoundingBox targetObjectBoundingBox = new BoundingBox();
            BoundingBox[] targetStaticComplexBoxes = new BoundingBox[30];
            BoundingSphere sourceSphere = new BoundingSphere();
            #endregion

            // チェックの判定はSourceObject、対象にTargetObjectが入っていることが条件
            if ((sourceObject.Visible == true) && (targetObject.Visible == true) && (sourceObject.Alive == true))
            {
                switch (sourceObject.Type)
                {
                    case BoundingBoxTypes.StaticSimpleBox:
                        sourceStaticSimpleBox = sourceObject.GetStaticSimpleBoundingBox();
                        break;
                    case BoundingBoxTypes.StaticComplexBox:
                        sourceStaticComplexBoxes = sourceObject.GetStaticComplexBoundingBoxes();
                        break;
                    case BoundingBoxTypes.MovingSphere:
                        sourceSphere = sourceObject.BoundingSphere;
                        break;
                    case BoundingBoxTypes.MovingBox:
                        sourceStaticSimpleBox = sourceObject.BoundingBox;
                        break;
                    default:
                        sourceStaticSimpleBox = new BoundingBox(Vector3.Zero, Vector3.Zero);
                        sourceStaticComplexBoxes = null;
                        break;
                }

                switch (targetObject.Type)
                {
                    // Even for a MovingSphere target, the value compared is the box from its
                    // BoundingBox property; this overload never reads a target sphere.
                    case BoundingBoxTypes.MovingSphere:
                        targetObjectBoundingBox = targetObject.BoundingBox;
                        break;
                    // Any other target type is never compared, because the block below runs only
                    // for MovingSphere.
                    default:
                        targetObjectBoundingBox = new BoundingBox(Vector3.Zero, Vector3.Zero);
                        targetStaticComplexBoxes = null;
                        break;
                }

                int cnt1, max;
                
                if (targetObject.Type == BoundingBoxTypes.MovingSphere)
                {
                    if (sourceObject.Type == BoundingBoxTypes.StaticSimpleBox)
                    {
                        if (sourceStaticSimpleBox.Intersects(targetObjectBoundingBox))
                        {
                            return CollisionType.Target;
                        }
                    }
                    else if (sourceObject.Type == BoundingBoxTypes.StaticComplexBox)
                    {
                        // As in the GameObject overload, a null box list would throw on Length.
                        max = sourceStaticComplexBoxes.Length;
                        for (cnt1 = 0; cnt1 < max; cnt1++)
                        {
                            if (sourceStaticComplexBoxes[cnt1].Intersects(targetObjectBoundingBox))
                            {
                                return CollisionType.Target;
                            }
                        }
                    }
                    else
                    {
                        // This branch takes every source that is neither static kind. sourceSphere
                        // holds the object's sphere only for a MovingSphere source and keeps its
                        // default zero-radius value at the origin for a MovingBox or unlisted
                        // source.
                        if (sourceSphere.Intersects(targetObjectBoundingBox))
                        {
                            return CollisionType.Target;
                        }
                    }
                }
            }
            return CollisionType.None;
        }
        /// <summary>
        /// Compares an AnimationGameObject source with a GameObject target. This is the only
        /// collision overload that checks its arguments for null, returning None when either is
        /// null.
        /// </summary>
        public static CollisionType CheckCollisionTest(AnimationGameObject sourceObject, GameObject targetObject)
        {

            #region variable declarations
            BoundingBox sourceBoundingBox = new BoundingBox();
            BoundingBox targetStaticSimpleBox = new BoundingBox();
            BoundingBox[] targetStaticComplexBoxes = new BoundingBox[30];
            BoundingSphere sourceSphere = new BoundingSphere();
            BoundingSphere targetSphere = new BoundingSphere();
            #endregion

            // チェックの判定はSourceObject、対象にTargetObjectが入っていることが条件
            if (sourceObject != null && targetObject != null && (sourceObject.Visible && targetObject.Visible && targetObject.Alive))
            {
                #region 対象のSourceObject情報を得る
                int cnt1, max;

                switch (sourceObject.Type)
                {
                    case BoundingBoxTypes.MovingSphere:
                        // On AnimationGameObject, BoundingSphere is called as a method, while
                        // BoundingBox is read as a property.
                        sourceSphere = sourceObject.BoundingSphere();
                        break;
                    case BoundingBoxTypes.MovingBox:
                        sourceBoundingBox = sourceObject.BoundingBox;
                        break;
                    // Any other source type is left with an empty box at the origin.
                    default:
                        sourceBoundingBox = new BoundingBox(Vector3.Zero, Vector3.Zero);
                        break;
                }

                switch (targetObject.Type)
                {
                    case BoundingBoxTypes.MovingSphere:
                        targetSphere = targetObject.BoundingSphere;
                        break;
                    case BoundingBoxTypes.StaticSimpleBox:
                        targetStaticSimpleBox = targetObject.GetStaticSimpleBoundingBox();
                        break;
                    case BoundingBoxTypes.StaticComplexBox:
                        targetStaticComplexBoxes = targetObject.GetStaticComplexBoundingBoxes();
                        break;
                    case BoundingBoxTypes.MovingBox:
                        targetStaticSimpleBox = targetObject.BoundingBox;
                        break;
                    // An unlisted target type reaches the final else of the source block and is
                    // tested against targetSphere at its default value.
                    default:
                        targetStaticSimpleBox = new BoundingBox(Vector3.Zero, Vector3.Zero);
                        targetStaticComplexBoxes = null;
                        break;
                }
                #endregion

                // Only MovingSphere and MovingBox sources are compared. Any other animated source
                // type falls through to None. A MovingBox target's box is kept with the simple
                // boxes.
                if (sourceObject.Type == BoundingBoxTypes.MovingSphere)
                {
                    if (targetObject.Type == BoundingBoxTypes.StaticSimpleBox || targetObject.Type == BoundingBoxTypes.MovingBox)
                    {
                        if (sourceSphere.Intersects(targetStaticSimpleBox))
                        {
                            return CollisionType.Target;
                        }
                    }
                    else if (targetObject.Type == BoundingBoxTypes.StaticComplexBox)
                    {
                        // The null checks in the gate cover the two objects, not this list, which
                        // is read without a check.
                        max = targetStaticComplexBoxes.Length;
                        for (cnt1 = 0; cnt1 < max; cnt1++)
                        {
                            if (targetStaticComplexBoxes[cnt1].Intersects(sourceSphere))
                            {
                                return CollisionType.Target;
                            }
                        }
                    }
                    else
                    {
                        // This else takes a MovingSphere target or any unlisted target type.
                        if (sourceSphere.Intersects(targetSphere))
                        {
                            return CollisionType.Target;
                        }
                    }
                }

                // A MovingBox source keeps separate StaticSimpleBox and MovingBox branches, but
                // both test the same two locals.
                if (sourceObject.Type == BoundingBoxTypes.MovingBox)
                {
                    if (targetObject.Type == BoundingBoxTypes.StaticSimpleBox)
                    {
                        if (sourceBoundingBox.Intersects(targetStaticSimpleBox))
                        {
                            return CollisionType.Target;
                        }
                    }
                    else if (targetObject.Type == BoundingBoxTypes.StaticComplexBox)
                    {
                        max = targetStaticComplexBoxes.Length;
                        for (cnt1 = 0; cnt1 < max; cnt1++)
                        {
                            if (targetStaticComplexBoxes[cnt1].Intersects(sourceBoundingBox))
                            {
                                return CollisionType.Target;
                            }
                        }
                    }
                    else if (targetObject.Type == BoundingBoxTypes.MovingBox)
                    {
                        if (sourceBoundingBox.Intersects(targetStaticSimpleBox))
                        {
                            return CollisionType.Target;
                        }
                    }
                    else
                    {
                        if (sourceBoundingBox.Intersects(targetSphere))
                        {
                            return CollisionType.Target;
                        }
                    }
                }
            }
            return CollisionType.None;
        }
        /// <summary>
        /// Compares two AnimationGameObjects. A test runs only when both are MovingSphere, and even
        /// then it is their axis-aligned BoundingBox properties, not spheres, that must overlap.
        /// </summary>
        public static CollisionType CheckCollisionTest(AnimationGameObject sourceObject, AnimationGameObject targetObject)
        {
            #region variable declarations
            BoundingBox sourceBoundingBox = new BoundingBox();
            BoundingBox targetBoundingBox = new BoundingBox();
            #endregion

            #region moving sphere

            // チェックの判定はSourceObject、対象にTargetObjectが入っていることが条件
            if ((sourceObject.Visible == true) && (targetObject.Visible == true))
            {
                if (sourceObject.Type == BoundingBoxTypes.MovingSphere)
                {
                    if (targetObject.Type == BoundingBoxTypes.MovingSphere)
                    {
                        // The boxes are read only inside the matching branch, so the defaults
                        // declared above are replaced before any test uses them.
                        sourceBoundingBox = sourceObject.BoundingBox;
                        targetBoundingBox = targetObject.BoundingBox;

                        if (sourceBoundingBox.Intersects(targetBoundingBox))
                        {
                            return CollisionType.Target;
                        }
                    }
                }
            }
            #endregion

            return CollisionType.None;
        }
        /// <summary>
        /// Gives the same result as calling Intersects directly, with no visibility or Alive check.
        /// </summary>
        public static bool TestCollisionBoundingBoxes(BoundingBox sourceBox, BoundingBox targetBox)
        {
            if (sourceBox.Intersects(targetBox))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The compiler picks the CheckCollisionTest overload from the compile-time types of the
        /// arguments, so the GameObject pair keeps its Visible and Alive gate, and any result other
        /// than None becomes true.
        /// </summary>
        public static bool TestCollision(GameObject sourceObject, GameObject targetObject)
        {
            if (CheckCollisionTest(sourceObject, targetObject) == CollisionType.None)
                return false;
            return true;
        }
        /// <summary>
        /// Dispatches to the overload that returns None for null arguments, so a null object gives
        /// false here.
        /// </summary>
        public static bool TestCollision(AnimationGameObject sourceObject, GameObject targetObject)
        {
            if (CheckCollisionTest(sourceObject, targetObject) == CollisionType.None)
                return false;
            return true;
        }
        /// <summary>
        /// Through the AnimationGameObject pair, this is true only when both objects are visible
        /// MovingSphere objects whose boxes overlap.
        /// </summary>
        public static bool TestCollision(AnimationGameObject sourceObject, AnimationGameObject targetObject)
        {
            if (CheckCollisionTest(sourceObject, targetObject) == CollisionType.None)
                return false;
            return true;
        }
        /// <summary>
        /// Returns false only when the box and the frustum are fully apart. A box that is inside
        /// the frustum or crosses it counts as visible, so partly visible boxes are drawn.
        /// </summary>
        public static bool CheckBeforeDrawAnyBoundingBox(BoundingBox localBoundingBox)
        {
            // The camera is looked up again on every call, so a replaced Camera service takes
            // effect at once; the result is also stored in the shared camera field.
            camera = Engine.Services.GetService<Camera>();
            // The frustum is built from view times projection with no world matrix, so its planes
            // are in world space and the box must already be in world coordinates.
            BoundingFrustum bFrustum = new BoundingFrustum(camera.ViewMatrix * camera.ProjectionMatrix);

            ContainmentType ct = bFrustum.Contains(localBoundingBox);
            if (ct != ContainmentType.Disjoint)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Runs the same test as the box version, for a sphere: a sphere inside the frustum or
        /// crossing it both count as visible.
        /// </summary>
        public static bool CheckBeforeDrawAnyBoundingSphere(BoundingSphere localBoundingSphere)
        {
            // Overwrites the shared camera field in the same way the box version does.
            camera = Engine.Services.GetService<Camera>();
            BoundingFrustum bFrustum = new BoundingFrustum(camera.ViewMatrix * camera.ProjectionMatrix);

            ContainmentType ct = bFrustum.Contains(localBoundingSphere);
            if (ct != ContainmentType.Disjoint)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Walks the straight path between the two points in steps of one hundredth of their
        /// distance. It reports a clear line unless the terrain at some sample is higher than the
        /// ground under one of the endpoints; the points' own heights are never compared with the
        /// terrain.
        /// </summary>
        public static bool CheckLineOfSight(Vector3 pos1, Vector3 pos2)
        {
            // distance is the full 3D distance with Y included, so the step is distance / 100: for
            // points 200 units apart, the loop samples every 2 units.
            float distance = Vector3.Distance(pos1, pos2);

            // These are the ground heights under each endpoint, read from TerrainInfo at the
            // endpoint's X and Z.
            float distanceFromTerrain1 = ValdaLor.Utilities.TerrainInfo.GetHeightAt(pos1.X, pos1.Z);
            float distanceFromTerrain2 = ValdaLor.Utilities.TerrainInfo.GetHeightAt(pos2.X, pos2.Z);

            // distanceTraveled starts at 0 and runs up to distance, so the first sample is taken
            // at the start of the line and about 101 samples are checked.
            for (float distanceTraveled = 0; distanceTraveled <= distance; distanceTraveled += (distance / 100.0f))
            {
                // Being higher than either endpoint's ground is the same as being higher than the
                // lower of the two: with ground heights 5 and 8, a sample over terrain of height 6
                // already blocks the line.
                Vector3 currentPos = MathUtil.NewPositionOnLine(pos1, pos2, distanceTraveled);

                // The line is blocked as soon as any sample's terrain height rises above the terrain
                // height under either endpoint.
                if (ValdaLor.Utilities.TerrainInfo.GetHeightAt(currentPos.X, currentPos.Z) > distanceFromTerrain1 ||
                    ValdaLor.Utilities.TerrainInfo.GetHeightAt(currentPos.X, currentPos.Z) > distanceFromTerrain2)
                    return false;
            }
            // Reached only when no sample rose above the lower endpoint's ground.
            return true;
        }
        /// <summary>
        /// Slides the camera along positive X by whole units, from 0 to 50, and returns the first
        /// position from which CheckLineOfSight reaches the look-at point; Y and Z are never
        /// changed.
        /// </summary>
        public static Vector3 GetSafeLineOfSightPosition(Vector3 cameraPos, Vector3 cameraLookAt)
        {
            Vector3 safePos = cameraPos;

            // i = 0 tests cameraPos itself, so a view that is already clear returns it unchanged.
            // If offsets 0 to 2 are blocked and 3 is clear, the result has X equal to cameraPos.X
            // + 3. Up to 51 line checks of about 101 samples each can run.
            for (float i = 0; i <= 50; i++)
            {
                safePos.X = cameraPos.X + i;
                if (CheckLineOfSight(safePos, cameraLookAt))
                {
                    return safePos;
                }
            }

            // When none of the 51 positions has a clear line, the original position is returned,
            // so a caller gets the same value whether offset 0 was clear or nothing was.
            return cameraPos;
        }

        // Collision for GameObjects
        // --------------------------------------
        // GameObject // GameObject
        // --------------------------------------
        public static bool CollidesWith(GameObject g1, GameObject g2)
        {
            #region declarations
            // Each mesh of g1 is paired with each mesh of g2, so models with 3 and 2 meshes take
            // up to 6 sphere tests; a model with no meshes gives false.
            int mesh1Num = g1.Model.Meshes.Count;
            int mesh2Num = g2.Model.Meshes.Count;

            #endregion

            for (int cnt1 = 0; cnt1 < mesh1Num; cnt1++)
            {
                for (int cnt2 = 0; cnt2 < mesh2Num; cnt2++)
                {
                    BoundingSphere sphere1 = g1.Model.Meshes[cnt1].BoundingSphere;
                    // XNA multiplies row vectors, so the leftmost matrix acts first: the sphere is
                    // turned about X, then Y, then Z, then scaled, then moved to Position.
                    // BoundingSphere is a struct, and Transform returns a new sphere, so the
                    // mesh's stored sphere is not altered.
                    sphere1 = sphere1.Transform(Matrix.CreateRotationX(g1.EulerRotation.X) * Matrix.CreateRotationY(g1.EulerRotation.Y) * Matrix.CreateRotationZ(g1.EulerRotation.Z)
                        * Matrix.CreateScale(g1.Scale) * Matrix.CreateTranslation(g1.Position));

                    // g2's sphere gets the same rotation, scale and translation order from its own
                    // fields, and the first overlapping pair returns true.
                    if (sphere1.Intersects(g2.Model.Meshes[cnt2].BoundingSphere.Transform(Matrix.CreateRotationX(g2.EulerRotation.X) * Matrix.CreateRotationY(g2.EulerRotation.Y) * Matrix.CreateRotationZ(g2.EulerRotation.Z)
                        * Matrix.CreateScale(g2.Scale) * Matrix.CreateTranslation(g2.Position))))
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Runs the same pairwise mesh-sphere test with an AnimationGameObject as the second
        /// object. Only Model, EulerRotation, Scale and Position are read from either object.
        /// </summary>
        public static bool CollidesWith(GameObject g1, AnimationGameObject g2)
        {
            int mesh1Num = g1.Model.Meshes.Count;
            int mesh2Num = g2.Model.Meshes.Count;

            for (int cnt1 = 0; cnt1 < mesh1Num; cnt1++)
            {
                for (int cnt2 = 0; cnt2 < mesh2Num; cnt2++)
                {
                    BoundingSphere sphere1 = g1.Model.Meshes[cnt1].BoundingSphere;
                    sphere1 = sphere1.Transform(Matrix.CreateRotationX(g1.EulerRotation.X) * Matrix.CreateRotationY(g1.EulerRotation.Y) * Matrix.CreateRotationZ(g1.EulerRotation.Z)
                        * Matrix.CreateScale(g1.Scale) * Matrix.CreateTranslation(g1.Position));

                    if (sphere1.Intersects(g2.Model.Meshes[cnt2].BoundingSphere.Transform(Matrix.CreateRotationX(g2.EulerRotation.X) * Matrix.CreateRotationY(g2.EulerRotation.Y) * Matrix.CreateRotationZ(g2.EulerRotation.Z)
                        * Matrix.CreateScale(g2.Scale) * Matrix.CreateTranslation(g2.Position))))
                        return true;
                }
            }
            return false;
        }
        // --------------------------------------
        // AnimationGameObject // AnimationGameObject
        // --------------------------------------
        public static bool CollidesWith(AnimationGameObject g1, AnimationGameObject g2)
        {
            // Identical to the GameObject pair except that both objects are AnimationGameObjects;
            // no CollidesWith overload checks Visible or Alive.
            int mesh1Num = g1.Model.Meshes.Count;
            int mesh2Num = g2.Model.Meshes.Count;

            for (int cnt1 = 0; cnt1 < mesh1Num; cnt1++)
            {
                for (int cnt2 = 0; cnt2 < mesh2Num; cnt2++)
                {
                    BoundingSphere sphere1 = g1.Model.Meshes[cnt1].BoundingSphere;
                    sphere1 = sphere1.Transform(Matrix.CreateRotationX(g1.EulerRotation.X) * Matrix.CreateRotationY(g1.EulerRotation.Y) * Matrix.CreateRotationZ(g1.EulerRotation.Z)
                        * Matrix.CreateScale(g1.Scale) * Matrix.CreateTranslation(g1.Position));

                    if (sphere1.Intersects(g2.Model.Meshes[cnt2].BoundingSphere.Transform(Matrix.CreateRotationX(g2.EulerRotation.X) * Matrix.CreateRotationY(g2.EulerRotation.Y) * Matrix.CreateRotationZ(g2.EulerRotation.Z)
                        * Matrix.CreateScale(g2.Scale) * Matrix.CreateTranslation(g2.Position))))
                        return true;
                }
            }
            return false;
        }

        // --------------------------------------
        // Collision for Meshes (GameObjects)
        // --------------------------------------
        public static bool CollidesWithMesh(GameObject g1, GameObject g2, int meshNo)
        {
            // Tests only mesh meshNo of g2 against every mesh of g1. meshNo must be a valid index
            // into g2's meshes, or the lookup throws before any test runs.
            int mesh1Num = g1.Model.Meshes.Count;
            int mesh2Num = g2.Model.Meshes.Count;
            // The target mesh is fetched once outside the loop, but its sphere is transformed
            // again on each pass.
            ModelMesh targetMesh = g2.Model.Meshes[meshNo];

            for (int cnt1 = 0; cnt1 < mesh1Num; cnt1++)
            {
                BoundingSphere sphere1 = g1.Model.Meshes[cnt1].BoundingSphere;      // 変換前のバウンディングスフィア
                sphere1 = sphere1.Transform(Matrix.CreateRotationX(g1.EulerRotation.X) * Matrix.CreateRotationY(g1.EulerRotation.Y) * Matrix.CreateRotationZ(g1.EulerRotation.Z)
                    * Matrix.CreateScale(g1.Scale) * Matrix.CreateTranslation(g1.Position));

                // The spheres of g1's meshes are tried in order, and the first one that overlaps
                // the chosen g2 mesh returns true.
                if (sphere1.Intersects(targetMesh.BoundingSphere.Transform(Matrix.CreateRotationX(g2.EulerRotation.X) * Matrix.CreateRotationY(g2.EulerRotation.Y) * Matrix.CreateRotationZ(g2.EulerRotation.Z)
                    * Matrix.CreateScale(g2.Scale) * Matrix.CreateTranslation(g2.Position))))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Runs the same single-mesh test with an AnimationGameObject target, using the same
        /// rotation, scale and translation order.
        /// </summary>
        public static bool CollidesWithMesh(GameObject g1, AnimationGameObject g2, int meshNo)
        {
            int mesh1Num = g1.Model.Meshes.Count;
            int mesh2Num = g2.Model.Meshes.Count;
            ModelMesh targetMesh = g2.Model.Meshes[meshNo];

            for (int cnt1 = 0; cnt1 < mesh1Num; cnt1++)
            {
                BoundingSphere sphere1 = g1.Model.Meshes[cnt1].BoundingSphere;      // 変換前のバウンディングスフィア
                sphere1 = sphere1.Transform(Matrix.CreateRotationX(g1.EulerRotation.X) * Matrix.CreateRotationY(g1.EulerRotation.Y) * Matrix.CreateRotationZ(g1.EulerRotation.Z)
                    * Matrix.CreateScale(g1.Scale) * Matrix.CreateTranslation(g1.Position));

                if (sphere1.Intersects(targetMesh.BoundingSphere.Transform(Matrix.CreateRotationX(g2.EulerRotation.X) * Matrix.CreateRotationY(g2.EulerRotation.Y) * Matrix.CreateRotationZ(g2.EulerRotation.Z)
                    * Matrix.CreateScale(g2.Scale) * Matrix.CreateTranslation(g2.Position))))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Utility method to map 3D position into screen space into 2D position
        /// </summary>
        /// <param name="vector3D">original 3D vector</param>
        /// <returns>mapped 2D vector</returns>
        public static Vector2 Convert3DTo2D(Vector3 vector3D)
        {
            // Maps a world-space point to viewport pixels. No world matrix is applied, so the
            // input must already be in world coordinates.
            Vector2 vector2D = new Vector2();

            // P = (x, y, z, 1) * WVP
            Vector4 result = Vector4.Transform(vector3D, Engine.Services.GetService<Camera>().ViewMatrix *
                Engine.Services.GetService<Camera>().ProjectionMatrix);
            // A W of exactly zero would make the divisions below infinite or NaN, so it is
            // replaced by 0.000001 and the point maps to very large coordinates instead.
            if (result.W == 0) result.W = 0.000001f;
            // Dividing by W gives normalized device coordinates, in which -1 to 1 in X and Y spans
            // the viewport.
            Vector3 normalized = new Vector3(result.X / result.W, result.Y / result.W, result.Z / result.W);

            // X = (x/w * width/2) + width/2
            vector2D.X = normalized.X * (Engine.GraphicsDevice.Viewport.Width / 2f) + Engine.GraphicsDevice.Viewport.Width / 2f;
            // Y = (-y/w * height/2) + height/2
            vector2D.Y = -normalized.Y * (Engine.GraphicsDevice.Viewport.Height / 2f) + Engine.GraphicsDevice.Viewport.Height / 2f;

            // With an 800 by 600 viewport, normalized (0.5, 0.5) gives X = 0.5 * 400 + 400 = 600
            // and Y = -0.5 * 300 + 300 = 150; Y is negated because screen rows grow downward.
            return vector2D;
        }

        /// <summary>
        /// 当たり判定のCheck関数のうち、BoundingBoxの始点としてVector3値を引数に渡すことので来るパターンの関数を用意する
        /// ゲームオブジェクト、ローカルの左上を含めたコンピューターオブジェクトなど、ビルボードの位置を動的に変更したい
        /// 場合などに使用します。
        /// </summary>
        public static CollisionType CheckCollisionTestWithVectors(Vector3 sourcePosition, BoundingBoxTypes sourceType, GameObject targetObject)
        {
            #region variable declarations
            // Builds the source volume from a bare position instead of an object, then runs the
            // same per-type comparisons as the GameObject pair. Only the target is gated, on its
            // Visible and Alive flags.
            BoundingBox sourceObjectBoundingBox = new BoundingBox();
            BoundingBox[] sourceStaticComplexBoxes = new BoundingBox[30];
            BoundingBox targetStaticSimpleBox = new BoundingBox();
            BoundingBox[] targetComplexBoxes = new BoundingBox[30];
            BoundingSphere sourceSphere = new BoundingSphere();
            BoundingSphere targetSphere = new BoundingSphere();
            #endregion

            if ((targetObject.Visible == true) && (targetObject.Alive == true))
            {
                #region チェック対象の境界情報を取得
                // All four listed types build the cube, the one-box list and the sphere together,
                // so sourceType only decides which of them the code below compares.
                switch (sourceType)
                {
                    case BoundingBoxTypes.StaticSimpleBox:
                    case BoundingBoxTypes.StaticComplexBox:
                    case BoundingBoxTypes.MovingBox:
                    case BoundingBoxTypes.MovingSphere:
                        // The source becomes a cube 4 units on each side centered on the position
                        // (the only box of a complex source), or the sphere of radius 2 there. For
                        // (10, 0, 5), min is (8, -2, 3) and max is (12, 2, 7).
                        sourceObjectBoundingBox = new BoundingBox(sourcePosition - new Vector3(2.0f, 2.0f, 2.0f), sourcePosition + new Vector3(2.0f, 2.0f, 2.0f));
                        sourceStaticComplexBoxes = new BoundingBox[] { sourceObjectBoundingBox };
                        sourceSphere = new BoundingSphere(sourcePosition, 2.0f);
                        break;
                    // An unlisted sourceType matches none of the comparison blocks below and
                    // returns None.
                    default:
                        sourceObjectBoundingBox = new BoundingBox(Vector3.Zero, Vector3.Zero);
                        sourceStaticComplexBoxes = null;
                        break;
                }
                // Target volumes are gathered exactly as in the GameObject pair.
                switch (targetObject.Type)
                {
                    case BoundingBoxTypes.StaticSimpleBox:
                        targetStaticSimpleBox = targetObject.GetStaticSimpleBoundingBox();
                        break;
                    case BoundingBoxTypes.StaticComplexBox:
                        targetComplexBoxes = targetObject.GetStaticComplexBoundingBoxes();
                        break;
                    case BoundingBoxTypes.MovingSphere:
                        targetSphere = targetObject.BoundingSphere;
                        break;
                    case BoundingBoxTypes.MovingBox:
                        targetStaticSimpleBox = targetObject.BoundingBox;
                        break;
                    default:
                        targetStaticSimpleBox = new BoundingBox(Vector3.Zero, Vector3.Zero);
                        targetComplexBoxes = null;
                        break;
                }
                #endregion

                #region チェック対象ごとにチェック関数を呼び出す
                int cnt1, cnt2, max;
                // A StaticSimpleBox source compares the 4-unit cube against every target kind.
                if (sourceType == BoundingBoxTypes.StaticSimpleBox)
                {
                    if (targetObject.Type == BoundingBoxTypes.StaticSimpleBox)
                    {
                        if (sourceObjectBoundingBox.Intersects(targetStaticSimpleBox))
                        {
                            return CollisionType.Target;
                        }
                    }
                    else if (targetObject.Type == BoundingBoxTypes.StaticComplexBox)
                    {
                        max = targetComplexBoxes.Length;
                        for (cnt1 = 0; cnt1 < max; cnt1++)
                        {
                            if (targetComplexBoxes[cnt1].Intersects(sourceObjectBoundingBox))
                            {
                                return CollisionType.Target;
                            }
                        }
                    }
                    else if (targetObject.Type == BoundingBoxTypes.MovingBox)
                    {
                        if (sourceObjectBoundingBox.Intersects(targetStaticSimpleBox))
                        {
                            return CollisionType.Target;
                        }
                    }
                    else
                    {
                        if (sourceObjectBoundingBox.Intersects(targetSphere))
                        {
                            return CollisionType.Target;
                        }
                    }
                }

                // A MovingSphere source compares the radius-2 sphere against static boxes and
                // target spheres, but uses the 4-unit cube against a MovingBox target.
                if (sourceType == BoundingBoxTypes.MovingSphere)
                {
                    if (targetObject.Type == BoundingBoxTypes.StaticSimpleBox)
                    {
                        if (sourceSphere.Intersects(targetStaticSimpleBox))
                        {
                            return CollisionType.Target;
                        }
                    }
                    else if (targetObject.Type == BoundingBoxTypes.StaticComplexBox)
                    {
                        max = targetComplexBoxes.Length;
                        for (cnt1 = 0; cnt1 < max; cnt1++)
                        {
                            if (targetComplexBoxes[cnt1].Intersects(sourceSphere))
                            {
                                return CollisionType.Target;
                            }
                        }
                    }
                    else if (targetObject.Type == BoundingBoxTypes.MovingBox)
                    {
                        // Here the cube, not the sphere, meets the MovingBox target. A target box
                        // whose nearest point is offset (1.9, 1.9, 1.9) from sourcePosition
                        // overlaps the cube, even though that point lies about 3.3 units from the
                        // sphere's center.
                        if (sourceObjectBoundingBox.Intersects(targetStaticSimpleBox))
                        {
                            return CollisionType.Target;
                        }
                    }
                    else
                    {
                        if (sourceSphere.Intersects(targetSphere))
                        {
                            return CollisionType.Target;
                        }
                    }
                }

                // A MovingBox source behaves exactly like a StaticSimpleBox source, because both
                // use sourceObjectBoundingBox.
                if (sourceType == BoundingBoxTypes.MovingBox)
                {
                    if (targetObject.Type == BoundingBoxTypes.StaticSimpleBox)
                    {
                        if (sourceObjectBoundingBox.Intersects(targetStaticSimpleBox))
                        {
                            return CollisionType.Target;
                        }
                    }
                    else if (targetObject.Type == BoundingBoxTypes.StaticComplexBox)
                    {
                        max = targetComplexBoxes.Length;
                        for (cnt1 = 0; cnt1 < max; cnt1++)
                        {
                            if (targetComplexBoxes[cnt1].Intersects(sourceObjectBoundingBox))
                            {
                                return CollisionType.Target;
                            }
                        }
                    }
                    else if (targetObject.Type == BoundingBoxTypes.MovingBox)
                    {
                        if (sourceObjectBoundingBox.Intersects(targetStaticSimpleBox))
                        {
                            return CollisionType.Target;
                        }
                    }
                    else
                    {
                        if (sourceObjectBoundingBox.Intersects(targetSphere))
                        {
                            return CollisionType.Target;
                        }
                    }
                }

                // For a StaticComplexBox source, sourceStaticComplexBoxes holds the one box built
                // above.
                if (sourceType == BoundingBoxTypes.StaticComplexBox)
                {
                    if (targetObject.Type == BoundingBoxTypes.StaticComplexBox)
                    {
                        // With a single source box, the outer loop runs once and the inner loop
                        // tries each target box in turn.
                        max = sourceStaticComplexBoxes.Length;
                        for (cnt1 = 0; cnt1 < max; cnt1++)
                        {
                            int max2 = targetComplexBoxes.Length;
                            for (cnt2 = 0; cnt2 < max2; cnt2++)
                            {
                                if (sourceStaticComplexBoxes[cnt1].Intersects(targetComplexBoxes[cnt2]))
                                {
                                    return CollisionType.Target;
                                }
                            }
                        }
                    }
                    else if (targetObject.Type == BoundingBoxTypes.StaticSimpleBox)
                    {
                        max = sourceStaticComplexBoxes.Length;
                        for (cnt1 = 0; cnt1 < max; cnt1++)
                        {
                            if (sourceStaticComplexBoxes[cnt1].Intersects(targetStaticSimpleBox))
                            {
                                return CollisionType.Target;
                            }
                        }
                    }
                    else if (targetObject.Type == BoundingBoxTypes.MovingBox)
                    {
                        max = sourceStaticComplexBoxes.Length;
                        for (cnt1 = 0; cnt1 < max; cnt1++)
                        {
                            if (sourceStaticComplexBoxes[cnt1].Intersects(targetStaticSimpleBox))
                            {
                                return CollisionType.Target;
                            }
                        }
                    }
                    else
                    {
                        // This else tests the cube against targetSphere, which keeps its default
                        // zero-radius value unless the target is a MovingSphere.
                        max = sourceStaticComplexBoxes.Length;
                        for (cnt1 = 0; cnt1 < max; cnt1++)
                        {
                            if (sourceStaticComplexBoxes[cnt1].Intersects(targetSphere))
                            {
                                return CollisionType.Target;
                            }
                        }
                    }
                }

                #endregion
            }
            // Reached when the target was hidden or not alive, sourceType was unlisted, or no
            // tested pair overlapped.
            return CollisionType.None;
        }
    }
}
