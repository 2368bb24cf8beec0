using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using ValdaLor;
using Microsoft.Xna.Framework.Design;
using System.Threading;
using System.IO;
using System.Linq.Expressions;

namespace MarioPartyGame
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Game
    {
        GraphicsDeviceManager graphics;

        #region < Fields Declaration >

        // Font Used In Game - Declaration
        Camera camera;
        KeyboardDevice keyboardDevice;
        FontManager fontMgr;
        SpriteFont font2, menuFont, dialogFont, messageFont, questionFont, wheelFont;

        // Level Used Declaration
        LevelManager levelManager;
        Level[] levels;

        // Level Start Screen Declaration
        DrawingScreen[] levelStartScreen;

        // Level End Screen Declaration
        DrawingScreen[] levelEndScreen;

        // Level Incomplete Screen Declaration
        DrawingScreen[] levelIncompleteScreen;

        // Levelmanager Drawing Screen Decalration -- Finally Shows All The Earned Trophy..
        DrawingScreen levelMgrStartScreen, levelMgrEndScreen;

        /// <summary>
        /// minPos and maxPos bound a region of 200 units along each axis, centred on the origin.
        /// </summary>
        Vector3 minPos = new Vector3(-100, -100, -100);
        Vector3 maxPos = new Vector3(100, 100, 100);
        /// <summary>
        /// This point lies outside the minPos to maxPos range on X and Y (-300 is below -100), so
        /// anything placed here sits outside that region.
        /// </summary>
        Vector3 outBoundry = new Vector3(-300, -300, 0);
        CameraState cameraState = CameraState.None;

        // Defining Both the Players as Objects..
        Player hero, Player1, Player2, computer;

        // For Displaying the Current Chance of the Current Player in the Level.
        string currentPlayer;

        // For Drawing Sprites..
        DrawingSprites drawSprite;

        public string CurrentPlayer
        {
            get { return currentPlayer; }
            set { currentPlayer = value; }
        }

        // Defining the Sequence of Values that has to be got for getting Trophys In Levels..
        List<int> lstOfScores = new List<int>(160){2,1,5,7,1,2,4,3,1,7,5,2,4,6,3,4,1,7,5,3,6,7,1,6,5,2,6,4,7,3,4,5,7,1,3,2,4,7,6,3,5,1,7,4,6,2,7,4,5,7,3,6,2,7,5,1,4,7,6,5,6,7,4,2,3,5,7,1,6,1,7,5,2,6,3,1,7,4,2,4,5,7,1,3,2,4,7,6,3,5,1,7,4,6,4,5,7,1,3,2,4,7,6,3,5,1,7,4,6,4,5,7,1,3,2,4,7,6,3,5,1,7,4,6,4,5,7,1,3,2,4,7,6,3,5,1,7,4,2,4,6,6,3,5,1,7,4,2,2,4,6,6,3,5,1,7,4,2,3,5};

        // Storing the Points for the Player to win the Trophy..
        List<Vector3> finalTrophyPos = new List<Vector3>();

        // Randomly Assigning the Position of Bonus Trophy..
        Block randomBlock;

        // Declaration of Screens In Game 
        Question questionInstnce;
        Results resultInstnce;
        GameScreen QuestionScreen;
        GameScreen ResultScreen;
        GameScreen WheelScreen;


        // Wheel Object Declaration..
        Wheel wheelInstance;

        // Hud Declaration
        GraphicsHUD heroHUD, monsterHUD, levelHUD;

        #region <Particles Declaration>

        // Declaration of Different Particles Used in Different Levels of the Game..

        // Intializing Various Particles....
        ParticleSystem surpriseParticlesObj;
        ParticleSystem numberParticleObj;
        ParticleSystem questionParticlesObj;
        ParticleSystem miniTrophyParticlesObj;
        ParticleSystem mainTrpohyRotParticlesObj;
        ParticleSystem mainTrophySpreadparitclesObj;
        ParticleSystem boonParticlesObj;
        ParticleSystem nonSurpriseParticlesObj;
        ParticleSystem basketParticlesObj;
        ParticleSystem randomValGenerationEffect;
        ParticleSystem randomValParticlesObj;
        ParticleSystem singleStarGlowParticlesObj;
        ParticleSystem levelEndParticles1;
        ParticleSystem levelEndParticles2;
        ParticleSystem smallTrphyParticles;
        ParticleSystem snowParticles;
        ParticleSystem giftBoxParticles;


        bool isScoreImg = false;
        int noOfTrophicsToWin = 0;
        int balloonWidth = 100;
        int balloonHeight = 100;
        int row;
        int column;
        int tempHeroXPos;
        int tempHeroYPos;
        int minimumScoreForTrophy;
        int randomVal;
        int randomValue;
        int counter;
        int typeOfSurprise;
        int typeOfSurprise1;
        int typeOfNonSurprise;
        int typeOfNonSurprise1;
        int typeOflevelTex;

        Vector2 tempHeroPos;

        string imgName;
        string XmlpathLevel1, XmlpathLevel2, XmlpathLevel3, XmlpathLevel4, XmlpathLevel5, XmlpathLevel6, XmlpathLevel7, XmlpathLevel8, XmlpathLevel9, XmlpathLevel10;
        string type;
        string dirMsg;

      
        #endregion

        // List for Surprise and Non Surprise Elements in the Level One.
        List<Texture2D> listOfNonSurpriseTexture = new List<Texture2D>();
        List<Texture2D> listOfSurpriseTexture = new List<Texture2D>();
        Texture2D showEffectTexture, singleStarGlowParticlesTex, levelEndParticleTex1, snowParticleTex, giftBoxParticleTex, smallTrphyParticleTex, levelEndParticleTex2;

        // Particle Textures..
        Texture2D randomValEffectTex, nonsurpriseParticlesTex, basketTexture, nonsurprisingParticlesTexture, gemTexture;
        Texture2D boonParticleTex;

        // Buffer..
        Texture2D Level2Texture, Level3Texture, Level4Texture, Level5Texture, TempTex1, TempTex2;
        Texture2D tempLevelTex;

        //Dialog Message
        Dialog dialogMsg;

        StringBuilder errorMessage = new StringBuilder();

        // Permanent List For Storing the Surprise and Non Surprise Elements in the Level One.
        List<Texture2D> permanentListOfNonSurpriseElements = new List<Texture2D>();
        List<Texture2D> permanentListOfSurpriseElements = new List<Texture2D>();

        #region <Flags Used In Game>

        // Various Flags Used In Game.....
        bool isRandomValueActivate = false;
        bool isRandomValueActivateForLevel2 = false;
        bool isDisplayRandomVal = false;
        bool isDisplayRandomValForLevel2 = false;
        bool isDisplayBrokenCoin = false;
        bool playeffect = false;
        bool changeState = false;
        bool takeOff = true;
        bool wait = false;
        bool isFinalTrophyAnimStarts = false;
        bool leadToMainTrophy = true;
        bool isBrokenEffect = false;
        /// <summary>
        /// These timing fields are static, so every Game1 instance shares one copy and they keep
        /// their values for the whole process.
        /// </summary>
        static bool timeFlagStart = false;
        static float startTime = 0;
        static float endTime = 0;

        // Initializing the Start Screen of the Help Window..
        HelpWindow localHelpWindow;

        // Initializing the Start Screen of the Help of the Small Trophy Window..
        HelpWindow localSmallTrophyHelpWindow;

        Vector3 bak_CameraPos;
        Vector3 bak_CameraLookAt;

        // List For Storing Errors in the XML File of Game Levels..
        List<string> ErrorListInXML = new List<string>();

        #endregion

        // Lists Declared for Storing Mutiple Instances..
        List<GameObject> lstSmallTrophies = new List<GameObject>();
        List<GameObject> lstBaskets = new List<GameObject>();
        List<GameObject> lstNonSurprisingElements = new List<GameObject>();

        Vector3 trophyOffset;
        Vector3 playerbak_Scale;
        Vector3 computerbak_Scale;
        /// <summary>
        /// Starts as an empty array, not null, so code that reads its Length or loops over it works
        /// before any scales are stored. It must be replaced with a larger array before any element
        /// is written.
        /// </summary>
        Vector3[] minTrphybak_Scale = new Vector3[0];
        Level currentLevel;

        int levelIndex = 0;
        int noOfRows;

        // Declaration to check whether the Level is Done..
        bool levelDone;
        bool takeInputAfterResultScreen;
        bool executeOnce = false;

        List<Block> smallTrophyBlocks = new List<Block>();
        List<Block> surprsingGifts = new List<Block>();
        List<Block> finalTrophyBlocks = new List<Block>();
        List<Block> basketBlocks = new List<Block>();
        List<Block> boonBlocks = new List<Block>();
        List<Block> nonSurprisingElementBlocks = new List<Block>();
        List<Block> randomboonTrophyPositions = new List<Block>();

        List<Texture2D> lstNonSurprisingElementTextures = new List<Texture2D>();
        List<Texture2D> listOfBackgroundTexutures = new List<Texture2D>();
        List<Texture2D> PermanentOfBackgroundTexutures = new List<Texture2D>();

        List<Texture2D> ballonTextures = new List<Texture2D>();

        int ballonIndex = 0;
        int noOfTextures = 20;
        Texture2D[] nonSurprisingElementTexture;
        /// <summary>
        /// Holds exactly two textures; only indices 0 and 1 are valid.
        /// </summary>
        Texture2D[] randomNonSurpriseTex = new Texture2D[2];

        // Playeffect Declaration..
        PlayEffects playEffect;

        #region< Constants >

        // Declaring Constants for Further Usage in the Game..
        int noOfLevels = 10;
        string[] levelName;

        /// <summary>
        /// The counts in this group are fixed sizes for loading and placing models. Code that loads
        /// or indexes that many items needs each count to match the content it refers to.
        /// </summary>
        int noOfBlockModels = 86;
        int noOfLadders = 4;
        int noOfSlids = 5;
        int noOfBridges = 8;
        int noOfHelistations = 8;

        /// <summary>
        /// Step sizes for moving the camera along each axis. With camXinc at 0, the camera never
        /// steps along X through this value.
        /// </summary>
        int camYinc = 2;
        int camZinc = 6;
        int camXinc = 0;

        List<GameObject> lstBlockModels = new List<GameObject>();

        #endregion

        #region < GameObjects Used In Game >

        // Object Declarations of Game Objects Used in the Game Such as MainCharacter, Computer
        GameObject heroModel, treeModel, computerModel, finalTrophy, treeStem, treeLeaves, treeStand, rocketModel, randomValBrokenModel,
            moveLeft, moveRight, moveUp, moveDown, moveFront, moveBackWards, Background, randomValGenModel, smallTrophtModel, nonsurprisingElementModel, basketModel;

        #endregion


        #region < Component Objects Declaration >

        BasicSelfMovement heroSelfMovement;

        #endregion

        #region<ModelPositions Initialization>

        List<Block> lstRandomTrophyPositions = new List<Block>();

        Vector3 heading = new Vector3();
        Vector3 tempVector = new Vector3();

        float cameraMovingSpeed = 0.1f;

        float particleIntervel;
        int particleIncrement = 5;

        bool isNonSurprising;
        bool matchNotFound = false;

        float totalSeconds;
        float noOfTimesToIncrease;
        float eachTimeScale;

        #endregion

        #region < Effect Withdrawal >

        // For Setting the sound which we give in the game..
        Sound gAudio;

        #region <Textures Declaration Used In Game>

        // Declaration of Some of the Textures Used In Game..
        Texture2D muteTexture;
        Texture2D unMuteTexture;
        Texture2D helicopterTex, aeroplaneTakeoffTex, aeroplaneLandingTex;
        Texture2D backGround;
        Texture2D menubackground;
        Texture2D questionTexture;
        Texture2D smallTrophyTexture;
        Texture2D heliStationTexture;
        Texture2D airbusLandingTex, randomValGenTex;
        Texture2D resultGiftedTex, resultGiftedTex1, resultGiftedTex2;
        #endregion

        // Declaration of Error Messages..
        DrawingScreen errorOnQuestionScreen;
        string[] displayingCurrentLevelName;
        /// <summary>
        /// Created when the field is initialized, so errorScreen is never null, even before any
        /// content has loaded.
        /// </summary>
        GameScreen errorScreen = new GameScreen("Error");

        #region <Drawing Positions Used In Game>

        // Positions of the Help Windows and the Audio Symbol..
        Vector2 tHelpWindowPosition = new Vector2(570, 400);
        /// <summary>
        /// These screen positions are absolute pixel coordinates and assume a fixed back-buffer
        /// size. For example, the audio symbol at X = 1200 is only visible if the screen is wider
        /// than 1200 pixels.
        /// </summary>
        Vector2 tSmallTrophyHelpWindowPosition = new Vector2(10, 260);
        Vector2 taudioSymbolPosition = new Vector2(1200, 10);
        Rectangle tscrorImgRectangle = new Rectangle();

        // Scales and Positions Used While Rendering..
        Vector3 tRenderTargetHeroScale = new Vector3(0.3f);
        Vector3 tRenderTargetSmallTrophyScale = new Vector3(1);
        Vector2 tHelpStringPosition = new Vector2(500, 20);
        Vector2 tLevelStringPosition = new Vector2(350, 20);
        /// <summary>
        /// Negative scale vectors used when rendering. -1 flips the drawn result on both axes, and
        /// -0.3 both flips it and shrinks it to 30 percent.
        /// </summary>
        Vector2 tRenderV1 = new Vector2(-1, -1);
        Vector2 tRenderV2 = new Vector2(-0.3f, -0.3f);
        Vector3 tRenderCamPos = Vector3.Zero;

        // Camera and Model Positions Updated Dynamically..
        Vector3 CameraCenter = Vector3.Zero;
        Vector3 CameraCenterLookat = Vector3.Zero;
        Vector3 tCameraUpdationPosition = Vector3.Zero;
        Vector3 tPlayerLadderPosition = Vector3.Zero;
        Vector3 trandomValGenModelDynamicPosition = Vector3.Zero;
        Vector3 tArrowDynamicPosition = Vector3.Zero;
        Vector3 tCameraDycPositionForEffect = Vector3.Zero;
        Vector3 tRocketModelDynamicPosition = Vector3.Zero;
        Vector3 tRocketModelEulerRotation = Vector3.Zero;
        Vector3 tplayEffectPosition = Vector3.Zero;

        #endregion

        // Declaring the Default State of Game
        GamePlayState gamePlayState;

        // Declaring the Previous State of the Game for Checking..
        GamePlayState PreviousGamePlayState;

        // Declaring the Difficult Levels in Terms of Speed..
        DifficultyLevel difficulty;

        #region <Changing States - Animation States For Objects Used In Game>

        // Declaring the State of NonSurpriseElement..
        NonSurpiseElementBlink nonSurpiseElementBlink = NonSurpiseElementBlink.BlingkOut;

        // Declaring the State of DialogWindow..
        DialogWindow dialogWindow = DialogWindow.None;

        // Declaring the State of Level End Title..
        LevelEndTitle levelEndTitle = LevelEndTitle.None;

        // Declaring the State of GiftBoxBlink..
        GiftboxBlink giftboxBlink = GiftboxBlink.BlinkOut;



        #endregion

        #region <Textures Used In Game>

        Texture2D dialogWindowTexture;

        Rectangle dialogWindowRectangle;

        Texture2D levelEndTex1;
        Texture2D levelEndTex2;
        Texture2D santhaClauseTex;

        #endregion

        #endregion

        #region < Game Pads >

        // Declaring the Game pad Devices For Both Xbox and its GamePads..
        GamepadDevice gamePadDevice1, gamePadDevice2, gamePadDevice3, gamePadDevice4;


        int x1 = 0;
        int y1 = 1;

        #endregion

        #endregion

        #region <Properties - Declaration>

        /// <summary>
        /// This property reads and writes a static field, so its value is shared across all
        /// instances and is not reset when a new Game1 is constructed.
        /// </summary>
        public static bool SecondPlayerExists
        {
            get { return Game1.secondPlayerExists; }
            set { Game1.secondPlayerExists = value; }
        }


        /// <summary>
        /// For getting and setting values for the user when he goes in game..
        /// </summary>
        GamePlayState GamePlayState
        {
            get { return gamePlayState; }
            set { gamePlayState = value; }
        }

        /// <summary>
        /// For Applying sound in the game..
        /// </summary>
        public Sound GAudio
        {
            get { return gAudio; }
            set { gAudio = value; }
        }
        #endregion

        // Fields Initialiation for Usage in the Game..
        Vector3 oldCameraPos;
        Vector3 oldCameraLookAt;
        bool pausedForConnectionLost = false;
        bool pausedForGuide = false;
        bool callOnce = false;
        GamePadState gamePadState;
        bool pauseKeyDown = false;
        Vector3 oldResultBackgroundPos;

        /// <summary>
        /// The two snow corners differ on X (-10 to 40) and Z (1 to 3) but share Y = 15, so any
        /// point taken between them stays at height 15.
        /// </summary>
        Vector3 minSnowPos = new Vector3(-10, 15, 1);
        Vector3 maxSnowPos = new Vector3(40, 15, 3);
        int snowpart = 0;

        // Declaring Level End Effect in the Each Level 
        int levelEndXpos1 = 0, levelEndYpos1 = 550, levelEndHeight1 = 120, LevelEndWidth1 = 500;
        int levelEndXpos2 = 1280, levelEndYpos2 = 550, levelEndHeight2 = 120, LevelEndWidth2 = 500;
        Rectangle levelEndRectangle1, levelEndRectangle2;
        int levelEndCounter;
        float levelEndOver = 0;

        bool isLevelEndEffectDraw=false;

        // Intializing the santaclaus Window
        int santhaclauseWidth = 0, santhaclauseHeight = 0;

        int particleCounter;
        int giftBoxparticleCounter;

        // Intializing the Positions and Movements of the Both player and Computer..
        Vector3 tempOffset = Vector3.Zero;
        Vector3 previousCamePos;
        Vector3 previousCamLookat;
        bool moveOutCamera = false;
        bool playersApart = false;
        bool execute = true;


        // Above the Boon texture, where the Semi Circle Effect has to draw-- Common Position connection for both the player and Computer..
        Vector3 playerUpdatedBoonPos = new Vector3(0, 1, 0);

        // Intializing the Booleans for controlling various particles animations in Random Value Generation..
        bool isStartJumping = false;
        bool isStartParticals = false;
        bool isEffectDone = false;
        bool isStart = false;

        // Giftblock Game Object
        GameObject giftBlock;

        // To get back to original position after particle effect..
        bool commonPositionFlag = false;
        PlayerState previousPlayerState;

        string threadMessage = String.Empty;

        bool threadFlag = false;
        bool flagThread = false;

        int msgCount = 0;
        /// <summary>
        /// dialogHeight is not given a value here, so it starts at 0 until it is assigned.
        /// </summary>
        int dialogXpos = 600, dialogYpos = 20, dialogWidth = 260, dialogHeight;
        float dialogTimeCount = 0;
        float dc;
        string dialogString = string.Empty;

        /// <summary>
        /// Static Flags for initialization of other objects in the game. Such as Players and Counters
        /// </summary>
        private static bool secondPlayerExists;
        private static int christmasTreeCount;


        int levelEndCount = 0;

        // For Enabling the Second Game Pad Device..
        bool loaded;

        // Initilaization of the Effect for the Boonss..
        Vector3 offSetParticles = new Vector3(0, 0.3f, 0);


        Thread loadingContentThread;

        /// <summary>
        /// Counters for teh Christmastrees and also Gifted Boxes..
        /// </summary>
        public static int ChristmasTreeCount
        {
            get { return Game1.christmasTreeCount; }
            set { Game1.christmasTreeCount = value; }
        }

        // Initilaization of the Santa Claus Model to Draw
        Vector2 santhaclause2Dpos;

        // Random Position Reinitialization
        Vector3 randomMinPos = new Vector3(-1, 0.1f, 0);
        Vector3 randomMaxPos = new Vector3(1, 2, 2);
        Matrix oldWorld;

        // Level End Message..
        bool isFinalSound = false;

        // Intializing the Rectangle Area of the Level End Effect..
        Rectangle rectangle;
        Vector2 textPos;

        Level level;

        // Intializing the Previous state of the Camera..
        GamePlayState cameraPreviousState;

        // Initilaization of the Game Matrixes..
        Matrix tempHeroMatrix, tempComputerMatrix;

        #region <Textures Declaration Used In Game>

        Texture2D colorMapTex, normalMapTex, branchColorMapTex, branchAlfaMapTex;

        GameObject skyBox;

        // HUD Intialization..
        FrameRateCounter frameRateCounter;

        // Intializing Textures..
        Effect singleLightEff;
        Effect multyLightsEff;
        Effect bumpEffect;
        Effect branchAlfaEffect;
        #endregion

        #region < Contructor Used In Game >

        /// <summary>
        /// Game1 Constructor - Initilaization of the states of the game..
        /// </summary>
        public Game1()
            : base()
        {
            // The GraphicsDeviceManager must be created in the constructor; the Game class looks
            // it up as a service when it sets up the graphics device, and a game without one has
            // no device to draw with.
            graphics = new GraphicsDeviceManager(this);
            // Content.Load paths are resolved relative to this folder, so asset names are given
            // without the "Content" prefix.
            Content.RootDirectory = "Content";
            
            // Adding the GamerServicesComponent in the constructor places it in Components before
            // Initialize runs, so base.Initialize starts it together with the other components;
            // the Guide and gamer services depend on it being running.
            Components.Add(new Microsoft.Xna.Framework.GamerServices.GamerServicesComponent(this));
            // The keyboard pad is plugged in here, before Initialize, where MonoGame opens the
            // connected controllers.
            Components.Add(new KeyboardGamePad(this));
        }

        #endregion

        #region < Initialize Used In Game >

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // The array is only allocated here, so every slot starts null; each of the ten Level
            // objects must be created and stored before any code indexes into levels or reads a
            // level's members, or it will throw a NullReferenceException.
            levels = new Level[noOfLevels];
            // The array has to exist before base.Initialize runs, because the base call
            // initializes the registered components and then calls LoadContent, and anything
            // reached from there that touches levels needs it to be allocated already.
            base.Initialize();

        }
        #endregion
    }
}
