/*
 * Builds scene components for a game screen from plain data objects registered ahead of time.
 * RegisterObject records each data object with the component type to build and the screens it
 * belongs to. InitializeObjects then walks the records for one screen, casts each data object to
 * the data class that matches its registered type, loads named assets under the "Content/" prefix
 * and constructs the component with the screen as parent. Movement, shadow and collision setups
 * find the objects they act on by name in the screen's component list, so those objects must
 * already exist when their entry is reached. GetObject offers the same name lookup to callers, and
 * all state here is static and shared by every screen.
 */
using System.Linq;
using Microsoft.Xna.Framework.Graphics;

namespace ValdaLor
{
    public static class YObjects
    {
        /// <summary>
        /// Keyed by the data object itself, so registering the same data object twice makes
        /// Dictionary.Add throw ArgumentException; the value says which component to build and for
        /// which screens.
        /// </summary>
        static System.Collections.Generic.Dictionary<object, ObjectInfo> dictData = new System.Collections.Generic.Dictionary<object, ObjectInfo>();

        /// <summary>
        /// Each of these fields holds the last data object of its kind that InitializeObjects
        /// handled; each is overwritten on every matching entry and keeps its value between calls.
        /// </summary>
        static GameObjectData gameObjectData;
        static BasicMovementData basicMovementdata;
        static AnimationGameObjectData animationGameObjectData;
        static TerrainData terrainData;
        static ParticleSystemData particleSystemData;
        static SkyBoxData skyBoxData;
        static BasicFreeMovementData basicFreeMovementData;
        static BasicSelfMovementData basicSelfMovementData;
        static Animation3DMovementData animation3DMovementData;
        static ShadowClassData shadowClassData;
        static BasicInPathMovementData basicInPathMovementData;
        static WaterClassData waterClassData;
        static DialogData dialogData;
        static HelpWindowData helpWindowData;
        static SoundData soundData;
        static PickingData pickingData;
        static DrawingSpritesData drawingSpritesData;
        static CameraScriptingData cameraScriptingData;


        /// <summary>
        /// componentType picks the branch in InitializeObjects, and that branch casts data to one
        /// data class, so the two must agree: a GameObjectData registered with typeof(Terrain)
        /// fails there with InvalidCastException.
        /// </summary>
        public static void RegisterObject(object data, System.Type componentType, params GameScreen[] parent)
        {
            ObjectInfo objInfo = new ObjectInfo();
            objInfo.Type = componentType;
            // With no screens passed the list is empty, so InitializeObjects never builds this
            // entry for any screen.
            objInfo.ParentScreens = parent.ToList();
            dictData.Add(data, objInfo);
        }

        /// <summary>
        /// Builds, for the given screen only, every registered entry, branching on the exact
        /// registered component type; a type that matches no branch creates nothing. Entries are
        /// handled in dictData's enumeration order, and branches that look up other components by
        /// name find them only if those were created earlier in this walk or in an earlier call.
        /// </summary>
        public static void InitializeObjects(GameScreen parent)
        {
            // Every Content.Load in the branches below runs while this is true; it is cleared
            // again after the loop.
            Engine.Content.PreserveAssets = true;
            foreach (var item in dictData)
            {
                //skip the gamescreen that are not calling this function
                if (!item.Value.ParentScreens.Contains(parent))
                    continue;
                //Intialize Game Objects
                if (item.Value.Type == typeof(GameObject))
                {
                    // The key is cast to the data class for this branch; a mismatched registration
                    // throws InvalidCastException here.
                    gameObjectData = (GameObjectData)item.Key;
                    // Asset names in the data are relative; "Content/" is prepended for the load,
                    // and the same prefixed name is kept in ModelName below.
                    Microsoft.Xna.Framework.Graphics.Model model = Engine.Content.Load<Microsoft.Xna.Framework.Graphics.Model>("Content/" + gameObjectData.modelName);
                    // The new object is not stored in this method; later name lookups through
                    // parent.components expect it to be reachable from the parent passed here.
                    GameObject gameObject = new GameObject(ref model, gameObjectData.position, gameObjectData.boundingBoxType, parent);
                    gameObject.SetBoundaryPoints(gameObjectData.minBoundary, gameObjectData.maxBoundary);
                    gameObject.ComponentType = gameObjectData.type;
                    gameObject.Name = gameObjectData.componentName;
                    gameObject.Scale = gameObjectData.scale;
                    gameObject.EulerRotation = gameObjectData.eulerRotation;
                    gameObject.ModelName = "Content/" + gameObjectData.modelName;
                    // A zero vector means "not set", so the object keeps whatever bounding box
                    // size it already has.
                    if (gameObjectData.boundingBoxSize != Microsoft.Xna.Framework.Vector3.Zero)
                    {
                        gameObject.BoundingBoxSize = gameObjectData.boundingBoxSize;
                    }
                }
                //Intialize basic movementsList
                else if (item.Value.Type == typeof(BasicMovement))
                {
                    basicMovementdata = (BasicMovementData)item.Key;

                    // Matches only components whose exact runtime type is GameObject with this
                    // name; subclasses do not match, and when nothing matches the cast of null
                    // gives null, which is what BasicMovement receives.
                    GameObject sceneObject = (GameObject)parent.components.FirstOrDefault(
                                        c => c.GetType() == typeof(GameObject) &&
                                            ((GameObject)c).Name == basicMovementdata.sceneObjectName);

                    BasicMovement bm = new BasicMovement(sceneObject);
                    //add collision targets
                    if (basicMovementdata.collisionTargets.Count != 0)
                    {
                        int howmany = basicMovementdata.collisionTargets.Count;


                        // Each target name is looked up among all components of any type; a name
                        // with no match is skipped without error, so a misspelled target simply
                        // adds no collision.
                        for (int i = 0; i < howmany; i++)
                        {
                            object component = parent.components.FirstOrDefault(
                                c => c.Name == basicMovementdata.collisionTargets[i]);
                            if (component != null)
                            {
                                // GetType() equality means a subclass of GameObject or
                                // AnimationGameObject falls through to the exception below.
                                if (component.GetType() == typeof(GameObject))
                                {
                                    bm.AddCollisionTargets((GameObject)component);
                                }
                                else if (component.GetType() == typeof(AnimationGameObject))
                                {
                                    bm.AddCollisionTargets((AnimationGameObject)component);
                                }
                                else
                                {
                                    throw new System.Exception("The object " + basicMovementdata.collisionTargets[i] +
                                        " to be added as collisiontargetsshould be GameObject or AnimationGameObject");
                                }
                            }
                        }
                    }
                    // Name is set after the collision targets are added; nothing in this branch
                    // reads it earlier.
                    bm.Name = basicMovementdata.componentName;
                }
                //Intialize Terrains
                else if (item.Value.Type == typeof(Terrain))
                {
                    terrainData = (TerrainData)item.Key;
                    Terrain terrain = null;
                    // A non-zero heightScale is handed to the scaling constructor; 0 selects the
                    // constructor without a scale, e.g. heightScale 0 builds the terrain from the
                    // two textures and parent only.
                    if (terrainData.heightScale != 0)
                    {
                        terrain = new Terrain
                        (
                            Engine.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Content/" + terrainData.heightMapName),
                            Engine.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Content/" + terrainData.textureName),
                            terrainData.heightScale, parent
                        );

                    }
                    else
                    {
                        terrain = new Terrain
                         (
                            Engine.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Content/" + terrainData.heightMapName),
                            Engine.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Content/" + terrainData.textureName),
                            parent
                         );

                    }
                    terrain.Name = terrainData.componentName;
                }
                //Intialize Particle Systems
                else if (item.Value.Type == typeof(ParticleSystem))
                {
                    particleSystemData = (ParticleSystemData)item.Key;
                    // No asset is loaded here; settingName is passed to the ParticleSystem
                    // constructor unchanged.
                    ParticleSystem thisParticleSystem = new ParticleSystem(particleSystemData.settingName, parent);
                    thisParticleSystem.Name = particleSystemData.componentName;
                }
                //Intilaize skyboxes
                else if (item.Value.Type == typeof(SkyBox))
                {
                    skyBoxData = (SkyBoxData)item.Key;
                    // The model, effect and cube texture are all loaded before construction, each
                    // with the "Content/" prefix; Size is applied only after construction.
                    SkyBox skybox=new SkyBox
                        (
                            Engine.Content.Load<Model>("Content/" + skyBoxData.modelName),
                            Engine.Content.Load<Effect>("Content/" + skyBoxData.effectName),
                            Engine.Content.Load<TextureCube>("Content/" + skyBoxData.textureCubeName),
                            skyBoxData.position,parent
                        );
                    skybox.Name=skyBoxData.componentName;
                    skybox.Size = skyBoxData.size;
                }
                //Intiliaze animated gameobjects
                else if (item.Value.Type == typeof(AnimationGameObject))
                {
                    animationGameObjectData = (AnimationGameObjectData)item.Key;
                    Microsoft.Xna.Framework.Graphics.Model model = Engine.Content.Load<Microsoft.Xna.Framework.Graphics.Model>("Content/" + animationGameObjectData.modelName);
                    Microsoft.Xna.Framework.Graphics.Effect effect = Engine.Content.Load<Microsoft.Xna.Framework.Graphics.Effect>(
                        "Content/" + animationGameObjectData.effectFileName);
                    // The load above uses the prefixed path, while the constructor receives the
                    // unprefixed modelName, unlike the GameObject branch, which stores the
                    // prefixed one.
                    AnimationGameObject aGameObject = new AnimationGameObject(animationGameObjectData.game, ref model, ref effect, animationGameObjectData.position,
                        animationGameObjectData.modelName, animationGameObjectData.boundingBoxType, parent);
                    aGameObject.SetBoundaryPoints(animationGameObjectData.minBoundary, animationGameObjectData.maxBoundary);
                    aGameObject.Name = animationGameObjectData.componentName;
                    aGameObject.Euler_Rotation = animationGameObjectData.eulerRotation;
                    aGameObject.Scale = animationGameObjectData.scale;
                    //by default the animation is not visible
                    aGameObject.Anim_Animator.Visible = false;
                }
                //BasicFreeMovement
                else if (item.Value.Type == typeof(BasicFreeMovement))
                {
                    basicFreeMovementData = (BasicFreeMovementData)item.Key;

                    GameObject sceneObject = (GameObject)parent.components.FirstOrDefault(
                        c => c.GetType() == typeof(GameObject) &&
                            ((GameObject)c).Name == basicFreeMovementData.sceneObjectName);

                    GameObject targetObject = null;
                    BasicFreeMovement bFM;

                    // With no target name the lookup is skipped and targetObject stays null; a
                    // name that matches no GameObject also ends as null, and both cases reach the
                    // same constructor.
                    if (basicFreeMovementData.targetObjectName != null)
                    {
                        targetObject = (GameObject)parent.components.FirstOrDefault(
                        c => c.GetType() == typeof(GameObject) &&
                            ((GameObject)c).Name == basicFreeMovementData.targetObjectName);

                        bFM = new BasicFreeMovement(sceneObject, targetObject,
                            basicFreeMovementData.behaviourState, parent);
                    }
                    else
                    {
                        
                        bFM = new BasicFreeMovement(sceneObject, targetObject,
                            basicFreeMovementData.behaviourState, parent);
                    }

                    // Speed, turn speed and boundary behaviour are applied through SetParameters
                    // after construction rather than through the constructor.
                    bFM.SetParameters(basicFreeMovementData.speed, basicFreeMovementData.turnSpeed, basicFreeMovementData.boundaryConditionState);

                    bFM.Name = basicFreeMovementData.componentName;
                }
                //BasicSelfMovement
                else if (item.Value.Type == typeof(BasicSelfMovement))
                {
                    basicSelfMovementData = (BasicSelfMovementData)item.Key;

                    GameObject sceneObject = (GameObject)parent.components.FirstOrDefault(
                        c => c.GetType() == typeof(GameObject) &&
                            ((GameObject)c).Name == basicSelfMovementData.sceneObjectName);

                    // The constructor takes only the movement types; every other setting,
                    // including the on/off switches for each motion, is copied afterwards property
                    // by property.
                    BasicSelfMovement bSM = new BasicSelfMovement(sceneObject, basicSelfMovementData.selfMovementTypes,parent);
                    bSM.CirclingCenter = basicSelfMovementData.circlingCenter;
                    bSM.CirclingOn = basicSelfMovementData.circlingOn;
                    bSM.CirclingPoint = basicSelfMovementData.circlingPoint;
                    bSM.JumpingIntensity = basicSelfMovementData.jumpingIntensity;
                    bSM.JumpingOn = basicSelfMovementData.jumpingOn;
                    bSM.MoveOutIncrement = basicSelfMovementData.moveOutIncrement;
                    bSM.MoveOutPosition = basicSelfMovementData.moveOutPosition;
                    bSM.Name = basicSelfMovementData.componentName;                    
                    bSM.OscillatingOn = basicSelfMovementData.oscillatingOn;
                    bSM.OscIncr = basicSelfMovementData.oscillateIncrement;
                    bSM.OscLimit = basicSelfMovementData.oscillateLimit;
                    bSM.OscPosition1 = basicSelfMovementData.oscPosition1;
                    bSM.OscPosition2 = basicSelfMovementData.oscPosition2;                    
                    bSM.RotationOn = basicSelfMovementData.rotationOn;
                    bSM.WobbleIntensity = basicSelfMovementData.wobbleIntensity;
                    bSM.WobbleOn = basicSelfMovementData.wobbleOn;
                    bSM.Rotation = basicSelfMovementData.rotation;
                    bSM.Name = basicSelfMovementData.componentName;
                }
                else if (item.Value.Type == typeof(Animation3DMovement))
                {
                    animation3DMovementData = (Animation3DMovementData)item.Key;

                    // Only an exact AnimationGameObject with this name matches; this object must
                    // exist, because its parent field is read on the next line and a null here
                    // throws NullReferenceException.
                    AnimationGameObject sceneObject = (AnimationGameObject)parent.components.FirstOrDefault(
                        c => c.GetType() == typeof(AnimationGameObject) &&
                            ((AnimationGameObject)c).Name == animation3DMovementData.sceneObjectName);

                    // The parent passed on is the scene object's own parent field, not the screen
                    // argument of this call.
                    Animation3DMovement anim3DMovement = new Animation3DMovement(sceneObject, sceneObject.parent);
                    anim3DMovement.Name = animation3DMovementData.componentName;
                    //add collision targets
                    if (animation3DMovementData.collisionTargets.Count != 0)
                    {
                        int howmany = animation3DMovementData.collisionTargets.Count;


                        for (int i = 0; i < howmany; i++)
                        {
                            object component = parent.components.FirstOrDefault(
                                c => c.Name == animation3DMovementData.collisionTargets[i]);
                            if (component != null)
                            {
                                if (component.GetType() == typeof(GameObject))
                                {
                                    anim3DMovement.AddCollisionTargets((GameObject)component);
                                }
                                else if (component.GetType() == typeof(AnimationGameObject))
                                {
                                    anim3DMovement.AddCollisionTargets((AnimationGameObject)component);
                                }
                                else
                                {
                                    throw new System.Exception("The object " + animation3DMovementData.collisionTargets[i] +
                                        " to be added as collisiontargetsshould be GameObject or AnimationGameObject");
                                }
                            }
                        }
                    }
                }
                else if (item.Value.Type == typeof(ShadowClass))
                {
                    shadowClassData=(ShadowClassData)item.Key;

                    // The shadow is tied to a Terrain of this exact type and name; if none exists,
                    // reading terrain.parent below throws NullReferenceException.
                    Terrain terrain = (Terrain)parent.components.FirstOrDefault(
                         c => c.GetType() == typeof(Terrain) &&
                             ((Terrain)c).Name == shadowClassData.terrainName);

                    ShadowClass shadow = new ShadowClass(terrain, terrain.parent);
                    shadow.Name = shadowClassData.componentName;
                }
                else if (item.Value.Type == typeof(WaterClass))
                {
                    waterClassData = (WaterClassData)item.Key;

                    // Only the screen goes to the constructor; width, length, refraction and water
                    // height are set afterwards.
                    WaterClass water = new WaterClass(parent);
                    water.Width = waterClassData.width;
                    water.Length = waterClassData.length;
                    water.Refraction = waterClassData.refraction;
                    water.Name = waterClassData.componentName;
                    water.WaterHeight = waterClassData.waterHeight;
                }
                else if (item.Value.Type == typeof(BasicInPathMovement))
                {
                    basicInPathMovementData = (BasicInPathMovementData)item.Key;

                    GameObject sceneObject = (GameObject)parent.components.FirstOrDefault(
                        c => c.GetType() == typeof(GameObject) &&
                            ((GameObject)c).Name == basicInPathMovementData.sceneObjectName);

                    // Both ends of the path are looked up as exact GameObjects by name; either may
                    // come back null if its name is missing.
                    GameObject targetObject = (GameObject)parent.components.FirstOrDefault(
                        c => c.GetType() == typeof(GameObject) &&
                            ((GameObject)c).Name == basicInPathMovementData.targetObjectName);

                    // Unlike most branches, no screen is passed to this constructor.
                    BasicInPathMovement bIPMovement = new BasicInPathMovement(sceneObject, targetObject,
                        basicInPathMovementData.selfBIPMType);

                    bIPMovement.Name = basicInPathMovementData.componentName;
                }
                else if (item.Value.Type == typeof(Dialog))
                {
                    dialogData = (DialogData)item.Key;
                    // The background texture is loaded with the "Content/" prefix and passed by
                    // ref; text alignment, timer use and help display are set after construction.
                    Microsoft.Xna.Framework.Graphics.Texture2D backgroundTexture = Engine.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(
                        "Content/" + dialogData.backgroundTextureName);
                    Dialog d = new Dialog(dialogData.message, dialogData.color, ref backgroundTexture,
                        dialogData.textPosition, dialogData.howmanySeconds, parent);

                    d.TextAlign = dialogData.textAlign;
                    d.UseTimeCounter = dialogData.useTimeCounter;
                    d.ShowHelp = dialogData.showHelp;

                    d.Name = dialogData.componentName;

                }
                else if (item.Value.Type == typeof(HelpWindow))
                {
                    helpWindowData = (HelpWindowData)item.Key;
                    // The font comes straight from the data object rather than from Content.Load,
                    // and is copied into a local because the constructor takes it by ref;
                    // windowTextureName is passed without the "Content/" prefix.
                    Microsoft.Xna.Framework.Graphics.SpriteFont fontHelp = helpWindowData.font;
                    HelpWindow hWindow = new HelpWindow(helpWindowData.windowTextureName,
                        ref fontHelp, parent);

                        hWindow.DisplayHelpWindow = helpWindowData.displayHelpWindow;
                        hWindow.ExitCountDown = helpWindowData.exitCountDown;
                        hWindow.UseTimeCounter = helpWindowData.useTimeCounter;
                        hWindow.WindowPosition = helpWindowData.windowPosition;
                        hWindow.WindowSize = helpWindowData.windowSize;
                        hWindow.WindowText = helpWindowData.windowText;

                        hWindow.Name = helpWindowData.componentName;

                }
                else if(item.Value.Type == typeof(Sound))
                {
                    soundData = (SoundData)item.Key;
                    // All playback settings are copied before the optional background start below.
                    Sound sound = new Sound(soundData.XAPFile, parent);

                    sound.Apply3DSound = soundData.apply3DSound;
                    sound.BackGroundSound = soundData.backGroundSound;
                    sound.PlayBackgroundInLoop = soundData.playBackgroundInLoop;
                    sound.PlaySimultaneously = soundData.playSimultaneously;
                    sound.SoundName = soundData.soundName;
                    sound.Volume = soundData.volume;

                    sound.Name = soundData.componentName;

                    // A background sound starts playing during initialization as soon as a
                    // background name differs from string.Empty.
                    if (sound.BackGroundSound != string.Empty)
                    {
                        sound.Play(Music.Background);
                    }
                }
                else if (item.Value.Type == typeof(Picking))
                {
                    // Picking entries are skipped: nothing is built for them in this method.
                    continue;
                }
                else if (item.Value.Type == typeof(DrawingSprites))
                {
                    drawingSpritesData = (DrawingSpritesData)item.Key;

                    // The constructor requires a ref texture, so a null local is passed and the
                    // real texture is assigned afterwards: loaded from "Content/" plus textureName
                    // when that name is non-null, otherwise left null.
                    Texture2D noTexture = null;
                    DrawingSprites dSprites = new DrawingSprites(ref noTexture, parent);
                    dSprites.FontName = drawingSpritesData.fontName;
                    dSprites.Texture = drawingSpritesData.textureName != null ? Engine.Content.Load<Texture2D>("Content/" + drawingSpritesData.textureName) : null;
                    dSprites.Name = drawingSpritesData.componentName;
                }
                else if (item.Value.Type == typeof(CameraScripting))
                {
                    cameraScriptingData = (CameraScriptingData)item.Key;

                    CameraScripting cameraScripting = cameraScriptingData;
                }
            }
            



            // Cleared only when the loop finishes without an exception.
            Engine.Content.PreserveAssets = false;
        }

        /// <summary>
        /// retrieve the component with the given name from the gamescreen
        /// </summary>
        public static T GetObject<T>(string name, GameScreen parent)
        {
            // Searches all components of any type and returns the first with this name, so
            // duplicate names resolve to the earliest in the list. With no match, a reference type
            // T yields null while a value type T throws NullReferenceException on unboxing; a
            // match of the wrong type throws InvalidCastException.
            object ret = parent.components.FirstOrDefault(s => s.Name == name);
            return (T)ret;
        }
    }
}
