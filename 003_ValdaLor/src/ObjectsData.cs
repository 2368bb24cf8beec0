using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;


namespace ValdaLor
{
    /// <summary>
    /// Use this object class when you have to create Game Object components of any type using ValdaLor.
    /// </summary>
    public class GameObjectData
    {
        public string modelName;
        public string componentName;

        public ComponentType type;
        /// <summary>
        /// position starts at the origin; eulerRotation and boundingBoxSize default to zero.
        /// </summary>
        public Vector3
            position = new Vector3(0),
            eulerRotation, boundingBoxSize;
        public BoundingBoxTypes boundingBoxType = BoundingBoxTypes.MovingBox;
        /// <summary>
        /// This initializer runs per instance, so parent is whatever Engine.BackgroundScreen is
        /// when the record is constructed. The same holds for every parent field in this file.
        /// </summary>
        public GameScreen parent = Engine.BackgroundScreen;

        //Mandatectory only if you need to set custom bounding box or use bounding box of type Trigger
        public Vector3 minBoundary = new Vector3(-200, -100, -200),
                       maxBoundary = new Vector3(200, 100, 200),
                       scale = Vector3.One;

        public GameObjectData()
        {
        }
    }

    /// <summary>
    /// Use this class when you have to create animation game object components of any type using ValdaLor.
    /// </summary>
    public class AnimationGameObjectData
    {
        public string modelName;
        public Game game;
        public string effectFileName;
        public ComponentType type;
        public string componentName;        

        /// <summary>
        /// A single angle here, unlike the Vector3 in GameObjectData.
        /// </summary>
        public float eulerRotation;
        public Vector3
            position = new Vector3(0);
        public BoundingBoxTypes boundingBoxType = BoundingBoxTypes.MovingBox;
        public GameScreen parent = Engine.BackgroundScreen;
        //Mandatectory only if you need to set custom bounding box or use bounding box of type Trigger
        public Vector3 minBoundary = new Vector3(-200, -100, -200),
                      maxBoundary = new Vector3(200, 100, 200),
                      scale = Vector3.One;

        public AnimationGameObjectData()
        {
        }
    }

    /// <summary>
    /// Use this class to set basic movement components.
    /// </summary>
    public class BasicMovementData
    {
        public string sceneObjectName;
        /// <summary>
        /// Filled only through AddCollisionTargets.
        /// </summary>
        internal List<string> collisionTargets = new List<string>();
        public string componentName;
        public GameScreen parent = Engine.BackgroundScreen;

        /// <summary>
        /// Appends names in the order given. Duplicates are kept, calling with no arguments adds
        /// nothing, and an explicit null array throws at Length.
        /// </summary>
        public void AddCollisionTargets(params string[] objectName)
        {
            for (int i = 0; i < objectName.Length; i++)
            {
                collisionTargets.Add(objectName[i]);
            }
        }

        public BasicMovementData()
        {
        }
    }

    /// <summary>
    /// Use this class set all terrain component settings.
    /// </summary>
    public class TerrainData
    {
        public string heightMapName;
        public string textureName;
        public string componentName;
        public GameScreen parent = Engine.BackgroundScreen;

        /// <summary>
        /// Defaults to 0 unless set.
        /// </summary>
        public int heightScale;
        
        public TerrainData()
        {
        }
    }

    /// <summary>
    /// Use this class to store particle system data. Never forget to load settings in Initialize.
    /// </summary>
    public class ParticleSystemData
    {
        public string settingName;
        public string componentName;
        public GameScreen parent = Engine.BackgroundScreen;

        public ParticleSystemData()
        {
        }
    }

    /// <summary>
    /// Use this class to store skybox data.
    /// </summary>
    public class SkyBoxData
    {
        public string modelName;
        public string effectName;
        public string textureCubeName;
        public string componentName;

        /// <summary>
        /// Defaults to 512 unless set.
        /// </summary>
        public float size = 512;
        public Vector3
            position = new Vector3(0);
        public GameScreen parent = Engine.BackgroundScreen;

        public SkyBoxData()
        {
        }
    }

    /// <summary>
    /// Use this class to setup basic free movement components.
    /// </summary>
    public class BasicFreeMovementData
    {
        public string sceneObjectName;
        public string targetObjectName;
        public BehaviourState behaviourState;
        public BoundaryConditionState boundaryConditionState;
        public string componentName;
        public GameScreen parent = Engine.BackgroundScreen;
        /// <summary>
        /// Defaults are speed 1.0 and turnSpeed 0.5.
        /// </summary>
        public float speed = 1.0f, turnSpeed = 0.5f;

        public BasicFreeMovementData()
        {
        }
    }
}
