using System.Collections.Generic;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using ValdaLor;
using System.Threading;

//this is the main game engine file. 
namespace ZenraNia
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {



        #region Declarations
        
        GraphicsDeviceManager graphics;
        Camera camera;
        #region Properties for setting CurrentPlayer
        private string currentPlayer;
        /// <summary>
        /// A plain pass-through property with no validation, so null or an empty name is stored as
        /// given.
        /// </summary>
        public string CurrentPlayer
        {
            get { return currentPlayer; }
            set { currentPlayer = value; }
        }
        #endregion
        KeyboardDevice keyboardDevice;
        FontManager fontMgr;
        
        private SpriteFont font2;       //part fonts of the strings
        private SpriteFont menuFont;    //main menu Font
        private SpriteFont dialogFont;  //for script messages througout the game
        private SpriteFont messageFont;
        private SpriteFont questionFont;
        private SpriteFont wheelFont;   //index font on wheel
        LevelManager levelManager;

        //levels
        Level[] levels;
        /// <summary>
        /// Index into levels, which Initialize sizes to noOfLevels, so valid values run from 0 to
        /// noOfLevels - 1 (0 to 6 with the default of 7).
        /// </summary>
        private int levelIndex=0;
        //drawing screens for levels
        private DrawingScreen[] levelStartScreen;
        private DrawingScreen[] levelEndScreen;
        private DrawingScreen[] levelIncompleteScreen;
        
        //for displaying single screen for Levels start and end
        private DrawingScreen levelMgrStartScreen; 
        private DrawingScreen levelMgrEndScreen;
        
        //move according to the player
        Vector3 minPos = new Vector3(-100, -100, -100), maxPos = new Vector3(100, 100, 100), outBoundry = new Vector3(-300, -300, 0);

        /// <summary>
        /// Starts as None, so the camera does no state-driven movement until something assigns a
        /// state.
        /// </summary>
        CameraState cameraState = CameraState.None;

        Player hero, Player1, Player2;
        Player computer;
        DrawingSprites drawSprite;
        /// <summary>
        /// Read as a trophy type per survival score; only values 1 to 7 appear, so a new entry
        /// outside that range would be a type nothing else in this list produces.
        /// </summary>
        List<int> lstOfScores = new List<int>      //at what survival scores, what trophy types should win.
        {
            2, 1, 5, 7, 1, 2, 4, 3, 1, 7,
            5, 2, 4, 6, 3, 4, 1, 7, 5, 3,
            6, 7, 1, 6, 5, 2, 6, 4, 7, 3,
            4, 5, 7, 1, 3, 2, 4, 7, 6, 3,
            5, 1, 7, 4, 6, 2, 7, 4, 5, 7,
            3, 6, 2, 7, 5, 1, 4, 7, 6, 5,
            6, 7, 4, 2, 3, 5, 7, 1, 6, 1,
            7, 5, 2, 6, 3, 1, 7, 4, 2, 4,
            5, 7, 1, 3, 2, 4, 7, 6, 3, 5,
            1, 7, 4, 6, 4, 5, 7, 1, 3, 2,
            4, 7, 6, 3, 5, 1, 7, 4, 6, 4,
            5, 7, 1, 3, 2, 4, 7, 6, 3, 5,
            1, 7, 4, 6, 4, 5, 7, 1, 3, 2,
            4, 7, 6, 3, 5, 1, 7, 4, 2, 4,
            6, 6, 3, 5, 1, 7, 4, 2, 2, 4,
            6, 6, 3, 5, 1, 7, 4, 2, 3, 5
        };
        private int noOfTrophicsToWin = 0;
        //to store the mainway trophy positions
        List<Vector3> finalTrophyPos = new List<Vector3>();
        //to store the random position in single player mode
        private Block randomBlock;

        Question questionInstnce;
        Results resultInstnce;
        //screens declaration
        private GameScreen QuestionScreen;
        private GameScreen ResultScreen;
        private GameScreen WheelScreen;
        private Wheel wheelInstance;

        GraphicsHUD heroHUD, monsterHUD;
        GraphicsHUD levelHUD;
        
        //particle declirations
        ParticleSystem surpriseParticlesObj;
        ParticleSystem numberParticleObj;
        ParticleSystem questionParticlesObj, miniTrophyParticlesObj, mainTrpohyRotParticlesObj, mainTrophySpreadparitclesObj, boonParticlesObj, nonSurpriseParticlesObj, basketParticlesObj, randomValGenerationEffect, randomValParticlesObj, singleStarGlowParticlesObj, levelEndParticles1, levelEndParticles2, smallTrphyParticles, snowParticles, giftBoxParticles,treeNumberParticleObj,assiningCoinParticles;

        private bool isScoreImg = false;
        private int balloonWidth = 100, balloonHeight = 100, row, column;
        
        private int  tempHeroXPos, tempHeroYPos; 
        private Vector2 tempHeroPos;
        //minimum score to reach to the trophy position
        private int minimumScoreForTrophy;
        private int randomVal, randomValue, counter, typeOfSurprise, typeOfSurprise1, typeOfNonSurprise, typeOfNonSurprise1, typeOflevelTex;
        private string imgName;
        //assign all the xml paths
        private string XmlpathLevel1, XmlpathLevel2, XmlpathLevel3, XmlpathLevel4, XmlpathLevel5, XmlpathLevel6, XmlpathLevel7, XmlpathLevel8, XmlpathLevel9, XmlpathLevel10;
        private string type = null, dirMsg;

        private Texture2D showEffectTexture, singleStarGlowParticlesTex, levelEndParticleTex1, snowParticleTex, assiningCoinParticlesTex, giftBoxParticleTex,smallTrphyParticleTex,levelEndParticleTex2,randomValEffectTex;
        private Texture2D nonsurpriseParticlesTex;
        
        private Texture2D basketTexture;
        private Texture2D nonsurprisingParticlesTexture;
        private Texture2D gemTexture;
        private Texture2D questionTexture;
        private Texture2D smallTrophyTexture;
        private Texture2D heliStationTexture;
        Dialog dialogMsg;


        List<Texture2D> listOfNonSurpriseTexture = new List<Texture2D>();
         List<Texture2D> listOfSurpriseTexture = new List<Texture2D>();
         //backup of camera position and render target cmera position.
         private Vector3 bak_CameraPos, bak_CameraLookAt, trophyOffset;

         private StringBuilder errorMessage = new StringBuilder();
        private List<Texture2D>  permanentListOfNonSurpriseElements = new List<Texture2D>();
        private List<Texture2D>  permanentListOfSurpriseElements = new List<Texture2D>();

        private List<string> ErrorListInXML = new List<string>();

        private bool isRandomValueActivate,isRandomValueActivateForLevel2;
        private bool isDisplayRandomVal,isDisplayRandomValForLevel2;
        private bool isDisplayBrokenCoin,isBrokenEffect;

        private bool playeffect = false;

        //boolean values to handle the boon
        private bool changeState = false;
        private bool takeOff = true;
        private bool wait = false;



        private bool isFinalTrophyAnimStarts = false, leadToMainTrophy = true;

        //to fast generate trophies creation with shift + F5 keys
        static bool timeFlagStart = false;
        static float startTime = 0f;
        static float endTime = 0f;




        //if game pause then the below two help windows will be drawn.
        HelpWindow localHelpWindow, localSmallTrophyHelpWindow;

        List<GameObject> lstSmallTrophies = new List<GameObject>();

        //to store the baskets
        List<GameObject> lstBaskets = new List<GameObject>();
        List<GameObject> lstNonSurprisingElements = new List<GameObject>();
        
        //backup scales declarations
        private Vector3 playerbak_Scale, computerbak_Scale;
        /// <summary>
        /// Starts as an empty array rather than null, so loops over it run zero times before it is
        /// filled.
        /// </summary>
        private Vector3[] minTrphybak_Scale = new Vector3[0];


        #region member variables for dynamic intialization of level names for localization

        /// <summary>
        /// Must be set before Initialize runs, because Initialize sizes the levels array from it;
        /// changing it later does not resize that array.
        /// </summary>
        private int noOfLevels = 7;
        private string[] levelName;
        #endregion
        //levels textures decalration
        /*Primary Courses Section Textures*/
        private Texture2D Level2Texture;//Candles Level1
        private Texture2D Level3Texture;//Candles Level2
        private Texture2D Level4Texture;//Candles Level3
        private Texture2D Level5Texture;//Candles Level4

        //non surpring boon/s textures
        private int noOfTextures = 20;
         //non persmanent texture for non surprising elements
        private Texture2D TempTex1, TempTex2;

        private Texture2D boonParticleTex;
        private Texture2D tempLevelTex;
        
        /*End Primary Courses Section Textures*/
        private int noOfBlockModels = 86;



        //backgrounf texture
        List<Texture2D> listOfBackgroundTexutures = new List<Texture2D>();
        List<Texture2D> PermanentOfBackgroundTexutures = new List<Texture2D>();
        List<Texture2D> ballonTextures = new List<Texture2D>();
        //counter for changing the background texture dynamically
        private int ballonIndex = 0;

        //store the non surprising element textures
        private Texture2D[] nonSurprisingElementTexture;
        //random textures for ransom boon place
        private Texture2D[] randomNonSurpriseTex = new Texture2D[2];

        //store the blocks in boon collision detection
        List<Block> smallTrophyBlocks = new List<Block>();
        List<Block> surprsingGifts = new List<Block>();
        List<Block> finalTrophyBlocks = new List<Block>();
        List<Block> basketBlocks = new List<Block>();
        List<Block> boonBlocks = new List<Block>();
        List<Block> nonSurprisingElementBlocks = new List<Block>();
        List<Block> randomboonTrophyPositions = new List<Block>();

        List<Texture2D> lstNonSurprisingElementTextures = new List<Texture2D>();

        



        //current level declaration
        Level currentLevel;
        private int noOfRows;
        private bool levelDone;
        private bool takeInputAfterResultScreen;
        private bool executeOnce = false;


        //store the level data in these level members
        private int noOfLadders = 4;
        private int noOfSlids = 5;
        private int noOfBridges = 8;
        private int noOfHelistations = 8;

        PlayEffects playEffect;

        //store all the gameobjects here so set this is not global value to filling this list again and again
        //so set the static texture values globally to use this list throughtout the game
        private float camYinc = 2.5f;
        private float camZinc = 5.5f;
        private float camXinc;
        List<GameObject> lstBlockModels = new List<GameObject>();
        private GameObject heroModel;
        private GameObject treeModel;
        private GameObject computerModel;
        private GameObject finalTrophy;
        private GameObject treeStem;
        private GameObject treeLeaves;
        private GameObject treeStand;
        private GameObject randomValBrokenModel;
        //camera move objects
        private GameObject moveLeft, moveRight, moveUp, moveDown, moveFront, moveBackWards, Background,randomValGenModel;
        private GameObject smallTrophtModel;
        private GameObject nonsurprisingElementModel;
        private GameObject basketModel;
        private string[] displayingCurrentLevelName;
        //player self controlled movement class
        private BasicSelfMovement heroSelfMovement;
        List<Block> lstRandomTrophyPositions = new List<Block>();
        GamePlayState gamePlayState, PreviousGamePlayState;
        //Game level decleration
        DifficultyLevel difficulty;

        //for blinking nonsurprising element
        NonSurpiseElementBlink nonSurpiseElementBlink = NonSurpiseElementBlink.BlingkOut;

        //for blining the dialog msg
        DialogWindow dialogWindow = DialogWindow.None;
        //for blinig the end level title
        LevelEndTitle levelEndTitle = LevelEndTitle.None;
        GiftboxBlink giftboxBlink = GiftboxBlink.BlinkOut;

        //members for rendertarget snap
        private Vector3 heading, tempVector;
        float cameraMovingSpeed = 0.1f;
        /// <summary>
        /// Measured in seconds if it is compared against elapsed game time, which this file does
        /// not show.
        /// </summary>
        float particleIntervel = 2.0f;
        int particleIncrement = 5;
        bool isNonSurprising = false;

        
        private bool matchNotFound = false;
        float totalSeconds, noOfTimesToIncrease, eachTimeScale;

        #region Audio, screens and render settings
        // Member varable to play & stop the Xylophone
        Sound gAudio;
        Texture2D muteTexture, unMuteTexture;
        Texture2D helicopterTex, aeroplaneTakeoffTex, aeroplaneLandingTex,airbusLandingTex;
        Texture2D backGround, menubackground,randomValGenTex,resultGiftedTex,resultGiftedTex1,resultGiftedTex2;


        /// <summary>
        /// Created at field initialization, so an error screen exists even before any content is
        /// loaded.
        /// </summary>
        GameScreen errorScreen = new GameScreen("Error");
        DrawingScreen errorOnQuestionScreen;
        Texture2D loadingTex;

        Texture2D levelEndTex1;
        Texture2D levelEndTex2;
        Texture2D santhaClauseTex;

        Vector2 tHelpWindowPosition = new Vector2(570, 400);
        Vector2 tSmallTrophyHelpWindowPosition = new Vector2(10, 260);
        Vector2 taudioSymbolPosition = new Vector2(1200, 10);
        Rectangle tscrorImgRectangle = new Rectangle();
        Vector3 tRenderTargetHeroScale = new Vector3(0.3f);
        Vector3 tRenderTargetSmallTrophyScale = new Vector3(1f);
        Vector2 tHelpStringPosition = new Vector2(500, 20), tLevelStringPosition = new Vector2(350, 20);
        Vector2 tRenderV1 = new Vector2(-1, -1), tRenderV2 = new Vector2(-0.3f, -0.3f);
        Vector3 tRenderCamPos = Vector3.Zero;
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

        FrameRateCounter frameRateCounter;

        //HLSL effects
        Effect singleLightEff;
        Effect multyLightsEff;
        Effect bumpEffect, branchAlfaEffect;

        //HLSL textures
        Texture2D colorMapTex, normalMapTex, branchColorMapTex, branchAlfaMapTex;

        GameObject skyBox;

        Texture2D dialogWindowTexture;

        Rectangle dialogWindowRectangle;

        #endregion

        GamepadDevice gamePadDevice1, gamePadDevice2, gamePadDevice3, gamePadDevice4;
        #endregion

        //flag to make sure all bounding box positions are moved to common position
        private bool commonPositionFlag = false;

        //member to indicate previous player state
        private PlayerState previousPlayerState;
        /// <summary>
        /// Static, so the value is shared by every Game1 instance and outlives any one game, and
        /// must be reset explicitly between games.
        /// </summary>
        private static bool secondPlayerExists;
        /// <summary>
        /// Static like secondPlayerExists, so the count is not cleared when a new Game1 is created.
        /// </summary>
        private static int christmasTreeCount;

        /// <summary>
        /// Private wrapper over gamePlayState; PreviousGamePlayState is kept separately and is not
        /// updated when this is set.
        /// </summary>
        private GamePlayState GamePlayState
        {
            get { return gamePlayState; }
            set { gamePlayState = value; }
        }

        /// <summary>
        /// Exposed as static so code without a Game1 reference can read or set whether a second
        /// player is in the game.
        /// </summary>
        public static bool SecondPlayerExists
        {
            get { return secondPlayerExists; }
            set { secondPlayerExists = value; }
        }

        #region for loading game objects while the screen is drawn
        //member for loading content that is runngin on a seperate thread
        private bool loaded = false;
        /// <summary>
        /// The loading thread writes flags such as loaded, threadFlag and threadMessage that the
        /// game loop reads; those fields are plain, not volatile or locked, so any new shared field
        /// needs the same care over visibility between threads.
        /// </summary>
        private Thread loadingContentThread;
        private string threadMessage = string.Empty;
        private bool threadFlag = false;
        private bool flagThread = false;

        Level level;
        Rectangle rectangle;
        Vector2 textPos;


        private GamePlayState cameraPreviousState;
        Texture2D treeParticleEffectTex;
        Vector3 oldCameraPos = new Vector3();
        Vector3 oldCameraLookAt = new Vector3();

        /// <summary>
        /// Gives other classes access to the shared Sound instance so every part of the game plays
        /// audio through the same object.
        /// </summary>
        public ValdaLor.Sound GAudio
        {
            get { return gAudio; }
            set { gAudio = value; }
        }
        #endregion

        public static int ChristmasTreeCount
        {
            get { return christmasTreeCount; }
            set { christmasTreeCount = value; }
        }


        Vector3 coinParticleOffset = new Vector3(0, 2, 0);

        private bool pausedForConnectionLost;
        private bool pausedForGuide;

        #region Declarations for new requirement
        bool callOnce;
        GamePadState gamePadState;
        #endregion

        private bool pauseKeyDown;

        Vector3 oldResultBackgroundPos = new Vector3();

        /// <summary>
        /// minSnowPos and maxSnowPos bound the area where snow particles spawn; both share a Y of
        /// 15, so every flake starts at the same height.
        /// </summary>
        Vector3 minSnowPos = new Vector3(-10, 15, 1);
        Vector3 maxSnowPos = new Vector3(40, 15, 3);

       
        
        int snowpart;

        private bool pauseCalled;
        private bool gameHasControl;
        private bool isCompSpeedThrEngine;


        private int levelEndXpos1 = 0;
        private int levelEndYpos1 = 550;
        private int levelEndHeight1 = 120;
        private int  LevelEndWidth1 = 500;

        /// <summary>
        /// The second level-end banner starts at X 1280, just off the right edge of a 1280-wide
        /// screen, and the first starts at X 0, so each can slide into view from its own side.
        /// </summary>
        private int levelEndXpos2 = 1280;
        private int levelEndYpos2 = 550;
        private int levelEndHeight2 = 120;
        private int  LevelEndWidth2 = 500;

        Rectangle levelEndRectangle1;
        Rectangle levelEndRectangle2;
        int levelEndCounter=0;
        float levelEndOver = 0;
        private bool isLevelEndEffectDraw = false;


        int santhaclauseWidth = 0;
        int santhaclauseHeight = 0;



        private int particleCounter=0;
        private int giftBoxparticleCounter = 0;

        private Vector3 tempOffset = Vector3.Zero;

        private Vector3 previousCamePos;
        private Vector3 previousCamLookat;
        private bool moveOutCamera = false;
        private bool playersApart = false;
        private bool execute = true;

        Vector3 playerUpdatedBoonPos = new Vector3(0, 1f, 0);
        Vector3 nonSurpriseParticlesOffset = new Vector3(0, 0.5f, 0);

        //intialization element for dynamic increasing of size of hero gameobject
        
        bool isStartJumping = false;
        bool isStartParticals = false;
        bool isEffectDone = false;
        bool isStart = false;


        GameObject giftBlock;

        //variable to scroll down the message on the sample dialog
        int msgCount;
        int dialogXpos = 600, dialogYpos = 20, dialogWidth = 260, dialogHeight;
        float dialogTimeCount = 0;
        float dc = 0;
        string dialogString = string.Empty;

        bool isDialog = false;

        //offset to move the particle relative to the hero position
        Vector3 offSetParticles = new Vector3(0, 0.3f, 0f);

        Matrix oldWorld;

        Vector2 santhaclause2Dpos;


        /// <summary>
        /// randomMinPos and randomMaxPos bound the random offsets used for the random-value effect;
        /// each min component must stay at or below its max.
        /// </summary>
        Vector3 randomMinPos = new Vector3(-1, 0.1f, 0);
        Vector3 randomMaxPos = new Vector3(1, 2, 2);

        int levelEndCount = 0;

        bool isFinalSound;
        Vector3 finalTrophyOffset = new Vector3(0, 1, 1);

        private Matrix tempHeroMatrix, tempComputerMatrix;


        /// <summary>
        /// Accumulated angle; if it is meant to be in radians, values grow without limit unless
        /// they are wrapped elsewhere.
        /// </summary>
        float rotationAngle = 0.0f;

        Vector2 loadingTexOffset = new Vector2(600, 40);
        /// <summary>
        /// Creating the GraphicsDeviceManager here in the constructor is required by XNA, because
        /// the graphics device has to be set up before Initialize and LoadContent run.
        /// </summary>
        public Game1()
            : base()
        {
            graphics = new GraphicsDeviceManager(this);
            // Every Content.Load path in the game is relative to this folder, so renaming it
            // breaks all asset loading.
            Content.RootDirectory = "Content";

            #region To run the game with gamer services
            // Gamer Services has to be registered as a component before base.Initialize, otherwise
            // Guide and gamer-profile calls fail at run time.
            Components.Add(new GamerServicesComponent(this));
            #endregion

            // The keyboard pad is plugged in here, before Initialize, where MonoGame opens the
            // connected controllers.
            Components.Add(new KeyboardGamePad(this));
        }

        /// <summary>
        /// Sizes the levels array before base.Initialize, because base.Initialize calls
        /// LoadContent, which may fill the array.
        /// </summary>
        protected override void Initialize()
        {
            //instantiate the array size - that is on how many of levels the game will have
            levels = new Level[noOfLevels];



            // This call triggers LoadContent, so anything LoadContent relies on must already be
            // set up above it.
            base.Initialize();
        }
    }
}
