/*
 * Builds the game's whole starting state in one pass when the framework asks for content. It sets
 * up the engine, camera, keyboard and font services, then creates the levels and their start, end
 * and retry screens, wires the menu screens into a navigation graph, and loads textures, shader
 * effects, 3D objects, particle systems, HUDs, players and gamepads into fields of the Game1
 * partial class. Order matters: the engine is set up before Engine.Content or Engine.Services is
 * used, levels exist before objects are parented to levelManager[0][1], and each effect is loaded
 * before the models that switch to it. The question-file checks near the end decide whether
 * GamePlayState becomes Start or stays XmlErrorState.
 */
using System;
using System.Linq;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using ValdaLor;
using System.Xml.Linq;

namespace MarioPartyGame
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// XNA calls this override once, after Initialize and before the first Update, so
        /// everything here is built a single time and kept for the life of the game.
        /// </summary>
        protected override void LoadContent()
        {
            //one time init of app settings
            Engine.SetupEngine(graphics);
            // Camera and look-at point share X = 20, so the view runs straight down the -Z axis
            // and tilts down 9 units over a depth of 30 (from Y 12 to Y 3, Z 28 to -2). Both
            // vectors are also kept in fields, apart from the Camera instance.
            oldCameraPos = new Vector3(20, 12, 28);
            oldCameraLookAt = new Vector3(20, 3, -2);
            camera = new Camera(oldCameraPos, oldCameraLookAt);
            // Registered by type so other components can fetch the same camera from
            // Engine.Services rather than holding a reference passed in.
            Engine.Services.AddService(typeof(Camera), camera);

            keyboardDevice = new KeyboardDevice();
            Engine.Services.AddService(typeof(KeyboardDevice), keyboardDevice);

            fontMgr = new FontManager();
            // Three fonts are loaded here, but only DialogFont and MenuFont are registered with
            // the manager below. messageFont stays a direct field and is used later only by the
            // small-trophy help window.
            dialogFont =
            Engine.Content.Load<SpriteFont>("Content/Fonts/DialogFont");
            menuFont =
            Engine.Content.Load<SpriteFont>("Content/Fonts/MenuFont");
            messageFont =
            Engine.Content.Load<SpriteFont>("Content/Fonts/MessageFont");
            fontMgr.Add("DialogFont", ref dialogFont);
            fontMgr.Add("MenuFont", ref menuFont);
            Engine.Services.AddService(typeof(FontManager), fontMgr);
            // After registration the menu and dialog fields are reassigned from the manager, so
            // later code draws with whatever the manager returns under those names. font2 takes
            // the manager's unnamed default.
            font2 = fontMgr.GetFont();
            menuFont = fontMgr.GetFont("MenuFont");
            dialogFont = fontMgr.GetFont("DialogFont");

            Engine.DrawingSpriteVisible = true;

            // backGround is passed by ref to every level and level-manager screen and is also the
            // backdrop of the HowToPlay menu pages.
            backGround = Engine.Content.Load<Texture2D>("Content/Textures/background");
            Texture2D pattern0 = Engine.Content.Load<Texture2D>("Content/Textures/background");
            menubackground = Engine.Content.Load<Texture2D>("Content/Textures/background_menu");


            // Menu Screen for Level Manager
            levelManager = new LevelManager(this);
            // A global integer "score" starting at 0 is registered before any level is built, so
            // level code can read it from the pool from the first frame.
            GlobalVariablePool.Add<int>("score", 0);

            // Level setup
            levelName = new string[noOfLevels];

            // Creates noOfLevels levels and registers each with the level manager in index order.
            // The levels array itself is not allocated here and must already hold at least
            // noOfLevels slots. With noOfLevels = 3 the internal names are "Level-0", "Level-1",
            // "Level-2" and the level numbers passed in are 1, 2, 3.
            for (int i = 0; i < noOfLevels; i++)
            {
                levelName[i] = "Level-" + i;
                levels[i] = new Level(levelName[i], i + 1, outBoundry);
                levelManager.AddLevel(levels[i]);
            }


            // Provisional; currentLevel is set again from levelIndex near the end of this method.
            currentLevel = levels[0];

            // Start-Screen for Level Manager
            levelMgrStartScreen = new DrawingScreen(ref backGround, ref menuFont, levelManager.StartScreen);
            levelMgrStartScreen.AddHeading("Merry, Inc.");
            levelMgrStartScreen.AddText("Welcome to Merry, Inc. McFishy Corp wants" +
                                    System.Environment.NewLine + "to takeover it. You need to earn enough" +
                                    System.Environment.NewLine + "gold coins to buy Xmas tree branches and " +
                                     System.Environment.NewLine + "build the Xmas tree. Invest your dollars" +
                                      System.Environment.NewLine + "and own major stake in Merry, Inc.");
            levelMgrStartScreen.BodyColor = Color.White;
            levelMgrStartScreen.HeadingColor = Color.Black;
            // SelectionEnabled is set on every DrawingScreen built here, so each one waits for
            // player input before moving on.
            levelMgrStartScreen.SelectionEnabled = true;

            // End-Screen for Level Manager
            levelMgrEndScreen = new DrawingScreen(ref backGround, ref menuFont, levelManager.EndScreen);
            levelMgrEndScreen.AddHeading("Merry, Inc.");
            levelMgrEndScreen.AddText("Congratulations, you saved Merry, Inc.");
            levelMgrEndScreen.BodyColor = Color.Black;
            levelMgrEndScreen.HeadingColor = Color.Black;
            levelMgrEndScreen.SelectionEnabled = true;

            // Initialize Level Screens
            levelStartScreen = new DrawingScreen[noOfLevels];
            levelEndScreen = new DrawingScreen[noOfLevels];
            levelIncompleteScreen = new DrawingScreen[noOfLevels];

            displayingCurrentLevelName = new string[noOfLevels];

            // Each level's indexer returns one of its screens. Here screen 0 gets the level's
            // start screen, 2 its end screen and 3 its retry screen, while screen 1 is the one
            // every 3D object, particle system and HUD below is parented to.
            for (int i = 0; i < noOfLevels; i++)
            {
                // Level-Start-Screen
                levelStartScreen[i] = new DrawingScreen(ref backGround, ref menuFont, levels[i][0]);
                // Headings count from 1 for the player: i = 0 gives "Level 1", i = 2 gives "Level
                // 3".
                levelStartScreen[i].AddHeading("Level "+(i+1), menuFont);
                levelStartScreen[i].AddText("Compete with McFishy Corp. representative" +
                                    System.Environment.NewLine + "and win the ownership of Merry, Inc. You " +
                                    System.Environment.NewLine + "need to collect five tree branches and build" +
                                     System.Environment.NewLine + "the tree. Be the first to reach Xmas tree to" +
                                      System.Environment.NewLine + "get bonus.");
                levelStartScreen[i].BodyColor = Color.White;
                levelStartScreen[i].HeadingColor = Color.Black;
                levelStartScreen[i].SelectionEnabled = true;

                // Level-End-Screen
                levelEndScreen[i] = new DrawingScreen(ref backGround,
                             ref menuFont, levels[i][2]);
                levelEndScreen[i].AddHeading("CONGRATULATIONS !!!");
                levelEndScreen[i].AddText("Finishied the Level"+(i+1)+"Successfully");
                levelEndScreen[i].BodyColor = Color.Black;
                levelEndScreen[i].HeadingColor = Color.Black;
                levelEndScreen[i].SelectionEnabled = true;

                // Level-Incomplete-Screen
                levelIncompleteScreen[i] = new DrawingScreen(ref backGround,
                             ref menuFont, levels[i][3]);
                // The retry screen gets only a heading and a footer; its body and heading colors
                // keep the DrawingScreen defaults. For i = 0 the heading reads "Sorry!!! Try Again
                // for level 1".
                levelIncompleteScreen[i].AddHeading("Sorry!!! Try Again for level "+(i+1));
                levelIncompleteScreen[i].AddFooter("Press Space to retry");
                levelIncompleteScreen[i].SelectionEnabled = true;

                // Display names count from 1 ("Level-1") while the internal names built above
                // count from 0 ("Level-0"), so the two arrays differ by one for the same index.
                displayingCurrentLevelName[i] = "Level-" + (i + 1);
            }

            // one time init of menu system
            Texture2D controllerHelpTex = Engine.Content.Load<Texture2D>("Content/Buttons/ControllerHelp");
            Texture2D startPageTex = Engine.Content.Load<Texture2D>("Content/Textures/StartPage");
            // The menu system is created on the level manager first; the AddMenuScreen calls below
            // depend on it existing.
            levelManager.AddMenuSystem(ref backGround);
            // The order of these twelve AddMenuScreen calls fixes the MenuScreens indices used
            // below: 0 Main Menu, 1 PlayGame, 2 Options, 3 Credits, 4 HowToPlay, 5 controller
            // help, 6 untitled (used as the pause screen), 7 Settings, 8 start page, 9 second
            // HowToPlay, 10 "Merry, Inc.", 11 third HowToPlay. Inserting or reordering a call
            // shifts every index that follows.
            levelManager.MenuSystem.AddMenuScreen(ref menuFont,
             "Main Menu", true, true, "Select", menubackground, false);
            levelManager.MenuSystem.AddMenuScreen(ref menuFont,
             "PlayGame", true, true, "Select", menubackground, false);

            levelManager.MenuSystem.AddMenuScreen(ref menuFont,
             "Options", true, true, "Continue", menubackground, false);
            levelManager.MenuSystem.AddMenuScreen(ref menuFont,
             "Credits", false, true, "Continue", menubackground, true);
            levelManager.MenuSystem.AddMenuScreen(ref menuFont,
             "HowToPlay", true, true, "Next", backGround, true);
            levelManager.MenuSystem.AddMenuScreen(ref menuFont,
             "", false, true, "Continue", controllerHelpTex, true);
            levelManager.MenuSystem.AddMenuScreen(ref menuFont,
             "", true, false, "Continue", menubackground, false);
            levelManager.MenuSystem.AddMenuScreen(ref menuFont,
             "Settings", false, true, "Continue", menubackground, false);
            levelManager.MenuSystem.AddMenuScreen(ref menuFont,
             "", false, false, "", startPageTex, false);
            levelManager.MenuSystem.AddMenuScreen(ref menuFont,
             "HowToPlay", true, true, "Next", backGround, true);
            levelManager.MenuSystem.AddMenuScreen(ref menuFont,
             "Merry, Inc.", false, false, "", menubackground, true);
            levelManager.MenuSystem.AddMenuScreen(ref menuFont,
             "HowToPlay", false, true, "", backGround, true);

            // Credits page (index 3). Lines are joined with Environment.NewLine and indented with
            // leading spaces because the body is one string with no layout of its own.
            levelManager.MenuSystem.MenuScreens[3].BodyText =
                  "Designed by:"+System.Environment.NewLine+                     
                  "             Alex Rowan" + System.Environment.NewLine +
                  "Developed by:" + System.Environment.NewLine +
                  "             Sam Tilden" + System.Environment.NewLine +
                  "             Chris Marlow" + System.Environment.NewLine +
                  "             Pat Keller" + System.Environment.NewLine +
                  "Artwork by:" + System.Environment.NewLine +
                  "             Jordan Vale";


            // Each HowToPlay page (4, 9, 11) is drawn at 0.8 scale in white so the longer body
            // text fits.
            levelManager.MenuSystem.MenuScreens[4].ScaleFont = 0.8f;
            levelManager.MenuSystem.MenuScreens[4].BaseColor = Color.White;
            levelManager.MenuSystem.MenuScreens[4].BodyText =
                                    "Merry, Inc. is a fun-filled platformer game" +
                                     System.Environment.NewLine +
                                    "which tests general knowledge with strategic" +
                                     System.Environment.NewLine +
                                    "thinking. McFishy Corp is trying to takeover" +
                                     System.Environment.NewLine +
                                    "Merry, Inc. You need to get it back." +
                                     System.Environment.NewLine +
                                      System.Environment.NewLine +
                                    "You are competing against the representative" +
                                      System.Environment.NewLine +
                                    "of McFishy Corp for the ownership. As the" +
                                      System.Environment.NewLine +
                                    "game progresses gold coins will be awarded.";
            // Chains the How To Play pages: 4 leads to 9, and 9 (below) leads to 11. No NextScreen
            // is set for 11 here.
            levelManager.MenuSystem.MenuScreens[4].NextScreen =
                                     levelManager.MenuSystem.MenuScreens[9];

            levelManager.MenuSystem.MenuScreens[9].ScaleFont = 0.8f;
            levelManager.MenuSystem.MenuScreens[9].BaseColor = Color.White;
            levelManager.MenuSystem.MenuScreens[9].BodyText =
                                    "Use gold coins to buy Xmas tree branches. When" +
                                     System.Environment.NewLine +
                                    "you buy the tree branches, the Xmas tree grows." +
                                     System.Environment.NewLine +
                                    "Once the tree is ready to be picked, be the first" +
                                     System.Environment.NewLine +
                                    "to reach the tree to get bonus." +
                                     System.Environment.NewLine +
                                      System.Environment.NewLine +
                                    "Once the level is finished, total money decides" +
                                      System.Environment.NewLine +
                                    "the ownership of the  Merry, Inc.";
            levelManager.MenuSystem.MenuScreens[9].NextScreen =
                                     levelManager.MenuSystem.MenuScreens[11];

            levelManager.MenuSystem.MenuScreens[11].ScaleFont = 0.8f;
            levelManager.MenuSystem.MenuScreens[11].BaseColor = Color.White;
            levelManager.MenuSystem.MenuScreens[11].BodyText =
                                            "Don't be discouraged even when you lose one" +
                                             System.Environment.NewLine +
                                            "level. You can compete and take the ownership" +
                                             System.Environment.NewLine +
                                            "in subsequent levels." +
                                             System.Environment.NewLine +
                                              System.Environment.NewLine +
                                            "Medium & Hard levels have little tougher" +
                                              System.Environment.NewLine +
                                            "questions and more gold coins are required to " +
                                             System.Environment.NewLine +
                                            "buy the Xmas tree branches. Have Merry!";
            // Screen 10, which is also made the menu's StartScreen below, hands over to the main
            // menu.
            levelManager.MenuSystem.MenuScreens[10].NextScreen =
                                levelManager.MenuSystem.MenuScreens[0];


            MenuScreen mainMenu = levelManager.MenuSystem.MenuScreens[0];
            // Main menu items open screens 1, 2 and 3 directly by reference, so these targets must
            // already exist, as they do after the calls above.
            mainMenu.AddMenuItem("Play Game", levelManager.MenuSystem.MenuScreens[1]);
            mainMenu.AddMenuItem("Options", levelManager.MenuSystem.MenuScreens[2]);
            mainMenu.AddMenuItem("Credits", levelManager.MenuSystem.MenuScreens[3]);

            MenuScreen newload = levelManager.MenuSystem.MenuScreens[1];
            // These two items have no target screen; they carry a MenuState and a StateOfGame
            // instead, so selecting them changes state rather than opening another menu page.
            newload.AddMenuItem("New Game", null, MenuState.SelectLevel,
                                StateOfGame.paused);
            newload.AddMenuItem("Load Game", null, MenuState.LevelScreen,
                                StateOfGame.paused);

            MenuScreen optscreen = levelManager.MenuSystem.MenuScreens[2];
            optscreen.AddMenuItem("How To Play?", levelManager.MenuSystem.MenuScreens[4]);
            optscreen.AddMenuItem("Controls", levelManager.MenuSystem.MenuScreens[5]);
            optscreen.AddMenuItem("Settings", levelManager.MenuSystem.MenuScreens[7]);


            // hook up pause menu
            MenuScreen pausescreen = levelManager.MenuSystem.MenuScreens[6];
            // Pause screen (index 6). Resume switches the menu off and the game back to running;
            // Options opens screen 2 with a forward transition; Back To Menu names screen 6 itself
            // as target and closes the menu while putting the game into the start-screen state.
            pausescreen.AddMenuItem("Resume", null, MenuState.Off,
                StateOfGame.runningGame);
            pausescreen.AddMenuItem("Options", levelManager.MenuSystem.MenuScreens[2],
                MenuState.TransitForward, StateOfGame.runningGame);
            pausescreen.AddMenuItem("Back To Menu", levelManager.MenuSystem.MenuScreens[6],
                                                MenuState.CloseMenu, StateOfGame.startScreen);

            // hook up sound setting
            MenuScreen settingScreen = levelManager.MenuSystem.MenuScreens[7];
            // Every settings item targets screen 7 itself, so choosing one keeps the player on the
            // settings page. The MenuState on each tells which setting the item controls.
            settingScreen.AddMenuItem("BackGround Music", levelManager.MenuSystem.MenuScreens[7]
                        , MenuState.BackGroundMusic);
            settingScreen.AddMenuItem("BackGround Volume", levelManager.MenuSystem.MenuScreens[7]
                        , MenuState.BackGroundVolume);
            settingScreen.AddMenuItem("AudioEffect Sound:", levelManager.MenuSystem.MenuScreens[7]
                        , MenuState.AudioEffectSound);
            settingScreen.AddMenuItem("AudioEffect Volume:", levelManager.MenuSystem.MenuScreens[7]
                        , MenuState.AudioEffectVolume);
            settingScreen.AddMenuItem("Hint Messaging:", levelManager.MenuSystem.MenuScreens[7]
                        , MenuState.HintMessaging);

            // itemList indices 0 to 4 follow the order of the five AddMenuItem calls above: music,
            // music volume, effect sound, effect volume, hints. Each item gets a combo list of
            // values, again pointing back to screen 7.
            settingScreen.itemList[0].AddComboItems();
            settingScreen.itemList[0].ComboItem.AddMenuItem("< On >", levelManager.MenuSystem.MenuScreens[7]);
            settingScreen.itemList[0].ComboItem.AddMenuItem("< Off >", levelManager.MenuSystem.MenuScreens[7]);
            settingScreen.itemList[1].AddComboItems();
            // The two volume items get a single "<||||>" entry instead of an on/off pair.
            settingScreen.itemList[1].ComboItem.AddMenuItem("<||||>", levelManager.MenuSystem.MenuScreens[7]);
            settingScreen.itemList[2].AddComboItems();
            settingScreen.itemList[2].ComboItem.AddMenuItem("< On >", levelManager.MenuSystem.MenuScreens[7]);
            settingScreen.itemList[2].ComboItem.AddMenuItem("< Off >", levelManager.MenuSystem.MenuScreens[7]);
            settingScreen.itemList[3].AddComboItems();
            settingScreen.itemList[3].ComboItem.AddMenuItem("<||||>", levelManager.MenuSystem.MenuScreens[7]);
            settingScreen.itemList[4].AddComboItems();
            // For Hint Messaging the pair is listed Off then On, the reverse of the music and
            // effect-sound items, so the first combo entry here is "< Off >".
            settingScreen.itemList[4].ComboItem.AddMenuItem("< Off >", levelManager.MenuSystem.MenuScreens[7]);
            settingScreen.itemList[4].ComboItem.AddMenuItem("< On >", levelManager.MenuSystem.MenuScreens[7]);

            // hook up "state machine", tell us where to begin
            levelManager.MenuSystem.ActiveScreen = levelManager.MenuSystem.MenuScreens[8];
            levelManager.MenuSystem.ActiveScreen.WakeUp();
            // Screen 6 is the one shown on pause and screen 10 the one treated as the start
            // screen.
            levelManager.MenuSystem.PauseScreen = levelManager.MenuSystem.MenuScreens[6];
            levelManager.MenuSystem.StartScreen = levelManager.MenuSystem.MenuScreens[10];
            levelManager.MenuSystem.SelectionSound = "selection";

            // Full-viewport rectangle from origin (0, 0); for an 800 by 480 viewport it is 0, 0,
            // 800, 480. It is computed again with the same values further down.
            rectangle = new Rectangle(0, 0, Engine.GraphicsDevice.Viewport.Width, Engine.GraphicsDevice.Viewport.Height);

            boonParticleTex = Engine.Content.Load<Texture2D>("Content/Textures/boonEffectTex1");

            // Five background patterns go into the permanent list; a working copy of it is made
            // below.
            PermanentOfBackgroundTexutures.Add(Engine.Content.Load<Texture2D>("Content/Models/pattern14"));
            PermanentOfBackgroundTexutures.Add(Engine.Content.Load<Texture2D>("Content/Models/pattern15"));
            PermanentOfBackgroundTexutures.Add(Engine.Content.Load<Texture2D>("Content/Models/pattern16"));
            PermanentOfBackgroundTexutures.Add(Engine.Content.Load<Texture2D>("Content/Models/pattern24"));
            PermanentOfBackgroundTexutures.Add(Engine.Content.Load<Texture2D>("Content/Models/pattern25"));
          
            listOfNonSurpriseTexture.Add(Engine.Content.Load<Texture2D>("Content/Textures/question")); 
            listOfNonSurpriseTexture.Add(Engine.Content.Load<Texture2D>("Content/Textures/leaf_128"));
            // Twenty surprise textures with repeats: candy fills 9 slots, bells, orn1 and socks 3
            // each, spl ball 2. Any code picking an entry by index from this list therefore gets
            // candy most often.
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/bells"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/candy"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/orn1"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/socks"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/spl ball"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/bells"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/candy"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/orn1"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/socks"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/spl ball"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/bells"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/candy"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/orn1"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/socks"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/candy"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/candy"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/candy"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/candy"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/candy"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/candy"));
            // ToList creates new lists, so the working lists can be shuffled or emptied during
            // play while the permanent lists keep their full contents for the next round.
            lstNonSurprisingElementTextures = permanentListOfNonSurpriseElements.ToList();
            listOfSurpriseTexture = permanentListOfSurpriseElements.ToList();
            listOfBackgroundTexutures = PermanentOfBackgroundTexutures.ToList();
            
            // Five balloon textures, kept in load order.
            ballonTextures.Add(Engine.Content.Load<Texture2D>("Content/Textures/ballon3"));
            ballonTextures.Add(Engine.Content.Load<Texture2D>("Content/Textures/ballon4"));
            ballonTextures.Add(Engine.Content.Load<Texture2D>("Content/Textures/ballon5"));
            ballonTextures.Add(Engine.Content.Load<Texture2D>("Content/Textures/ballon6"));
            ballonTextures.Add(Engine.Content.Load<Texture2D>("Content/Textures/ballon7"));
           
            randomValGenTex  = Engine.Content.Load<Texture2D>("Content/Textures/min_star");
            resultGiftedTex = Engine.Content.Load<Texture2D>("Content/Textures/star");
            resultGiftedTex1 = Engine.Content.Load<Texture2D>("Content/Textures/reddiamond");
            resultGiftedTex2 = Engine.Content.Load<Texture2D>("Content/Textures/medal 150");

            

            dialogWindowTexture = Engine.Content.Load<Texture2D>("Content/Textures/DialogWindow1");
            // Built from the dialog position and size fields as they stand at this point in the
            // method.
            dialogWindowRectangle = new Rectangle(dialogXpos, dialogYpos, dialogWidth, dialogHeight);


            levelEndTex1 = Engine.Content.Load<Texture2D>("Content/LevelEndEffectTextures/Jringle");
            levelEndTex2 = Engine.Content.Load<Texture2D>("Content/LevelEndEffectTextures/Jringle");
            santhaClauseTex = Engine.Content.Load<Texture2D>("Content/LevelEndEffectTextures/santhaclause");
            
            //For SinglePointLight
            singleLightEff = Engine.Content.Load<Effect>("Content/Shaders/effect_SingleLight");
            // Single point light at (0, 2, 0) with full power and 20% ambient. Blocks, slides,
            // bridges, baskets and other models switch to this effect below, so it is set up
            // before them.
            singleLightEff.Parameters["xLightPos"].SetValue(new Vector3(0, 2, 0));
            singleLightEff.Parameters["xLightPower"].SetValue(1f);
            singleLightEff.Parameters["xAmbient"].SetValue(0.2f);
            
            //For Multy Points Light
            multyLightsEff = Engine.Content.Load<Effect>("Content/Shaders/MultiLights");
            // Only the ambient level is set on the multi-light effect here; no light positions are
            // given in this method.
            multyLightsEff.Parameters["xAmbient"].SetValue(0.2f);
 
            colorMapTex = Engine.Content.Load<Texture2D>("Content/Models/TreeModel/pine_color");
            normalMapTex = Engine.Content.Load<Texture2D>("Content/Models/TreeModel/pine_alpha");
            // The inverse of the camera's world matrix is taken once, at load time, and handed to
            // both shader effects below; later camera changes do not reach these parameters unless
            // they are set again.
            Matrix Inverse = Matrix.Invert(camera.World);
            //For Projecting Shadows
            bumpEffect = Engine.Content.Load<Effect>("Content/Shaders/Shader");
            // Pine shader setup: light direction (0.5, 0.5, 0.5), 20% ambient, with the pine color
            // map as Texture and the pine alpha map as AlphaMap. The tree stem, leaves and stand
            // switch to this effect later.
            bumpEffect.Parameters["xLightDir"].SetValue(new Vector3(0.5f, 0.5f, 0.5f));
            bumpEffect.Parameters["InverseWorld"].SetValue(Inverse);
            bumpEffect.Parameters["AmbientIntensity"].SetValue(0.2f);
            bumpEffect.Parameters["Texture"].SetValue(colorMapTex);
            bumpEffect.Parameters["AlphaMap"].SetValue(normalMapTex);
            branchColorMapTex = Engine.Content.Load<Texture2D>("Content/Models/TreeModel/branch_colormap");
            branchAlfaMapTex = Engine.Content.Load<Texture2D>("Content/Models/TreeModel/branch_alfa");

            branchAlfaEffect = Engine.Content.Load<Effect>("Content/Shaders/Shader");
            // Branch setup uses a light from (0, 1, 1) and a much higher ambient of 0.8, with the
            // branch color and alpha maps. The small tree-branch trophies switch to it.
            branchAlfaEffect.Parameters["xLightDir"].SetValue(new Vector3(0, 1, 1));
            branchAlfaEffect.Parameters["AmbientIntensity"].SetValue(.8f);
            branchAlfaEffect.Parameters["InverseWorld"].SetValue(Inverse);
            branchAlfaEffect.Parameters["Texture"].SetValue(branchColorMapTex);
            branchAlfaEffect.Parameters["AlphaMap"].SetValue(branchAlfaMapTex);
   

            // Creates noOfBlockModels block objects named BlockModel0 onward. Each starts at
            // outBoundry with box bounds limited to minPos..maxPos, is lit by the single light, is
            // not disposable and is parented to level 0's screen 1, then goes into
            // DrawingBlocks.GameObjBlocks.
            for (int i = 0; i < noOfBlockModels; i++)
            {
            Model blockModel = Engine.Content.Load<Model>("Content/Models/cube");
            GameObject blockObject = new GameObject(ref blockModel, outBoundry, BoundingBoxTypes.box, levelManager[0][1]);
            blockObject.SetBoundaryPoints(minPos, maxPos);
            blockObject.ComponentType = ComponentType.nonLiving;
            blockObject.ChangeEffectTo(singleLightEff, true);
            blockObject.Name = "BlockModel" + i;
            blockObject.IsDisposable = false;
            DrawingBlocks.GameObjBlocks.Add(blockObject);            
            }

            // Each pass adds one station and one transit board, so Helistations and TransitBoard
            // both end up with noOfHelistations entries. Transit boards are scaled 3 times in
            // every axis.
            for (int i = 0; i < noOfHelistations; i++)
            {
                Model stationModel = Engine.Content.Load<Model>("Content/Models/stationModel");
                GameObject stationObject = new GameObject(ref stationModel, outBoundry, BoundingBoxTypes.box, levelManager[0][1]);
                stationObject.SetBoundaryPoints(minPos, maxPos);
                stationObject.ComponentType = ComponentType.nonLiving;
                stationObject.Name = "BlockModel" + i;
                stationObject.IsDisposable = false;
                DrawingBlocks.Helistations.Add(stationObject);

                Model transitModel = Engine.Content.Load<Model>("Content/Models/transit_board");
                GameObject transitObject = new GameObject(ref transitModel, outBoundry, BoundingBoxTypes.box, levelManager[0][1]);
                transitObject.SetBoundaryPoints(minPos, maxPos);
                transitObject.ComponentType = ComponentType.nonLiving;
                transitObject.Scale = new Vector3(3);
                transitObject.Name = "Transit" + i;
                transitObject.IsDisposable = false;
                DrawingBlocks.TransitBoard.Add(transitObject);
            }

            // Each pass builds two objects from the ladder model: one goes to Ladders with its
            // default effect, the other goes to Slides with the single-light effect. Both lists
            // end up with noOfLadders entries.
            for (int i = 0; i < noOfLadders; i++)
            {
                Model ladderModel = Engine.Content.Load<Model>("Content/Models/laddermodel");
                GameObject ladderObject = new GameObject(ref ladderModel, outBoundry, BoundingBoxTypes.box, levelManager[0][1]);
                ladderObject.SetBoundaryPoints(minPos, maxPos);
                ladderObject.ComponentType = ComponentType.nonLiving;
                ladderObject.Name = "LadderModel" + i;
                ladderObject.IsDisposable = false;
                DrawingBlocks.Ladders.Add(ladderObject);

                ladderModel = Engine.Content.Load<Model>("Content/Models/laddermodel");
                ladderObject = new GameObject(ref ladderModel, outBoundry, BoundingBoxTypes.box, levelManager[0][1]);
                ladderObject.SetBoundaryPoints(minPos, maxPos);
                ladderObject.ComponentType = ComponentType.nonLiving;
                ladderObject.Scale = new Vector3(1, 1f, 1);
                ladderObject.Name = "SlideModel" + i;
                ladderObject.ChangeEffectTo(singleLightEff, true);
                ladderObject.IsDisposable = false;
                DrawingBlocks.Slides.Add(ladderObject);
            }

            // Bridges use the single-light effect and are added to DrawingBlocks.Bridges, one per
            // pass.
            for (int i = 0; i < noOfBridges; i++)
            {
                Model bridgeModel = Engine.Content.Load<Model>("Content/Models/bridgemodel");
                GameObject bridgeObject = new GameObject(ref bridgeModel, outBoundry, BoundingBoxTypes.box, levelManager[0][1]);
                bridgeObject.SetBoundaryPoints(minPos, maxPos);
                bridgeObject.ComponentType = ComponentType.nonLiving;
                bridgeObject.ChangeEffectTo(singleLightEff, true);
                bridgeObject.Name = "SlideModel" + i;
                bridgeObject.IsDisposable = false;
                DrawingBlocks.Bridges.Add(bridgeObject);
            }

            // Hero and computer use the same model at one fifth scale and differ only in Name
            // here; both must exist before the Player objects are created near the end.
            Model heroGameObjModel = Engine.Content.Load<Model>("Content/Models/memboo");
            heroModel = new GameObject(ref heroGameObjModel, outBoundry, BoundingBoxTypes.box, levelManager[0][1]);
            heroModel.SetBoundaryPoints(minPos, maxPos);
            heroModel.ComponentType = ComponentType.nonLiving;
            heroModel.Name = "Hero";
            heroModel.Scale = new Vector3(.2f);
            heroModel.IsDisposable = false;

            Model computerGObjModel = Engine.Content.Load<Model>("Content/Models/memboo");
            computerModel = new GameObject(ref computerGObjModel, outBoundry, BoundingBoxTypes.box, levelManager[0][1]);
            computerModel.SetBoundaryPoints(minPos, maxPos);
            computerModel.ComponentType = ComponentType.nonLiving;
            computerModel.Name = "Computer";
            computerModel.Scale = new Vector3(.2f);
            computerModel.IsDisposable = false;

            // Forward self-movement for the hero. A rotation step of 0.1 about Y is stored, but
            // RotationOn is false, so rotation stays off until turned on.
            heroSelfMovement = new BasicSelfMovement(heroModel,
                  SelfMovementTypes.Forward);
            heroSelfMovement.Name = "HeroSelfMovement";
            heroSelfMovement.Rotation = new Vector3(0, 0.1f, 0);
            heroSelfMovement.RotationOn = false;
            heroSelfMovement.IsDisposable = false;
            heroSelfMovement.AssignParent(levelManager[0][1]);

            // Ten pairs: a gift box at half scale and a tree branch at full scale lit by the
            // branch effect. All twenty go into lstBaskets and lstSmallTrophies; the basketModel
            // and smallTrophtModel fields end up pointing at the last pair (index 9).
            for (int i = 0; i < 10; i++)
            {
                Model basketGObjModel = Engine.Content.Load<Model>("Content/Models/giftboxRound");
                basketModel = new GameObject(ref basketGObjModel, outBoundry,
                 BoundingBoxTypes.box, levelManager[0][1]);
                basketModel.Name = "Basket" + i;
                basketModel.Scale = new Vector3(.5f);
                basketModel.SetBoundaryPoints(minPos, maxPos);               
                basketModel.ComponentType = ComponentType.nonLiving;
                basketModel.ChangeEffectTo(singleLightEff, true);
                basketModel.IsDisposable = false;
                lstBaskets.Add(basketModel);

                Model smallTrophtObjModel = Engine.Content.Load<Model>("Content/Models/TreeModel/tree_branch");
                smallTrophtModel = new GameObject(ref smallTrophtObjModel, outBoundry,
                 BoundingBoxTypes.box, levelManager[0][1]);
                smallTrophtModel.Name = "SmallTrophtModel" + i;
                smallTrophtModel.Scale = new Vector3(1f);
                smallTrophtModel.SetBoundaryPoints(minPos, maxPos);
                smallTrophtModel.ChangeEffectTo(branchAlfaEffect, false);
                smallTrophtModel.ComponentType = ComponentType.nonLiving;
                smallTrophtModel.IsDisposable = false;
                lstSmallTrophies.Add(smallTrophtModel);
            }

            // Six asset names are built from the index, nonsurprisingmodel0 to
            // nonsurprisingmodel5, so the content folder must hold all six. Each is shown at 0.7
            // scale under the single light.
            for (int i = 0; i < 6; i++)
            {
                Model nonsurprisingElementmodel = Engine.Content.Load<Model>("Content/NonSurprisingModels/nonsurprisingmodel" + i);
                nonsurprisingElementModel = new GameObject(ref nonsurprisingElementmodel, outBoundry, BoundingBoxTypes.box, levelManager[0][1]);
                nonsurprisingElementModel.Name = "NonsurprisingElementModel" + i;
                nonsurprisingElementModel.SetBoundaryPoints(minPos, maxPos);
                nonsurprisingElementModel.ComponentType = ComponentType.nonLiving;
                nonsurprisingElementModel.ChangeEffectTo(singleLightEff, true);
                nonsurprisingElementModel.Scale = new Vector3(.7f);
                nonsurprisingElementModel.IsDisposable = false;
                lstNonSurprisingElements.Add(nonsurprisingElementModel);
            }            
            Model rocketObjModel = Engine.Content.Load<Model>("Content/Models/rocket_model");
            // Unlike every other object here, the rocket is parented to levelManager[9][1], screen
            // 1 of the tenth level, so at least ten levels must exist. It starts hidden.
            rocketModel = new GameObject(ref rocketObjModel, outBoundry, BoundingBoxTypes.box, levelManager[9][1]);
            rocketModel.Name = "RocketModel";
            rocketModel.SetBoundaryPoints(minPos, maxPos);
            rocketModel.ComponentType = ComponentType.nonLiving;
            rocketModel.IsDisposable = false;
            rocketModel.Visible = false;

         

            // Six arrow objects share one arrow asset and differ only in EulerRotation, given in
            // radians where 1.57 is about a quarter turn and 3.14 about a half turn. Left and
            // right differ by a half turn about Y; up and down differ in the sign of the Z quarter
            // turn; front and back are quarter turns about Y in opposite directions.
            Model arrowObjectModel = Engine.Content.Load<Model>("Content/Models/arrow");
            moveLeft = new GameObject(ref arrowObjectModel, outBoundry, BoundingBoxTypes.box, levelManager[0][1]);
            moveLeft.SetBoundaryPoints(minPos, maxPos);
            moveLeft.ComponentType = ComponentType.nonLiving;
            moveLeft.EulerRotation = new Vector3(1.57f, 3.14f, 0);
            moveLeft.Name = "MoveLeft";
            moveLeft.IsDisposable = false;

            arrowObjectModel = Engine.Content.Load<Model>("Content/Models/arrow");
            moveRight = new GameObject(ref arrowObjectModel, outBoundry, BoundingBoxTypes.box, levelManager[0][1]);
            moveRight.SetBoundaryPoints(minPos, maxPos);
            moveRight.ComponentType = ComponentType.nonLiving;
            moveRight.EulerRotation = new Vector3(1.57f, 0, 0);
            moveRight.Name = "MoveRight";
            moveRight.IsDisposable = false;

            arrowObjectModel = Engine.Content.Load<Model>("Content/Models/arrow");
            moveUp = new GameObject(ref arrowObjectModel, outBoundry, BoundingBoxTypes.box, levelManager[0][1]);
            moveUp.SetBoundaryPoints(minPos, maxPos);
            moveUp.ComponentType = ComponentType.nonLiving;
            moveUp.EulerRotation = new Vector3(0, -1.57f, 1.57f);
            moveUp.Name = "MoveUp";
            moveUp.IsDisposable = false;

            arrowObjectModel = Engine.Content.Load<Model>("Content/Models/arrow");
            moveDown = new GameObject(ref arrowObjectModel, outBoundry, BoundingBoxTypes.box, levelManager[0][1]);
            moveDown.SetBoundaryPoints(minPos, maxPos);
            moveDown.ComponentType = ComponentType.nonLiving;
            moveDown.EulerRotation = new Vector3(0, -1.57f, -1.57f);
            moveDown.Name = "MoveDown";
            moveDown.IsDisposable = false;

            arrowObjectModel = Engine.Content.Load<Model>("Content/Models/arrow");
            moveFront = new GameObject(ref arrowObjectModel, outBoundry, BoundingBoxTypes.box, levelManager[0][1]);
            moveFront.SetBoundaryPoints(minPos, maxPos);
            moveFront.ComponentType = ComponentType.nonLiving;
            moveFront.EulerRotation = new Vector3(0, 1.57f, 0);
            moveFront.Name = "MoveFront";
            moveFront.IsDisposable = false;

            arrowObjectModel = Engine.Content.Load<Model>("Content/Models/arrow");
            moveBackWards = new GameObject(ref arrowObjectModel, outBoundry, BoundingBoxTypes.box, levelManager[0][1]);
            moveBackWards.SetBoundaryPoints(minPos, maxPos);
            moveBackWards.ComponentType = ComponentType.nonLiving;
            moveBackWards.EulerRotation = new Vector3(0, -1.57f, 0);
            moveBackWards.Name = "MoveBackWards";
            moveBackWards.IsDisposable = false;

            // All six arrows are hidden together by a chained assignment; they start off
            // invisible.
            moveDown.Visible = moveUp.Visible = moveLeft.Visible = moveRight.Visible =
                moveFront.Visible = moveBackWards.Visible = false;

            //Setting up gameaudio
            gAudio = new Sound("marioPartyAudio", levelManager[0][1]);
            gAudio.Name = "MairoPartyAudio";
            gAudio.BackGroundSound = "BackgroundAudio/mpBackground2";
            gAudio.PlayBackgroundInLoop = true;
            gAudio.PlaySimultaneously = true;
            gAudio.IsDisposable = false;
            Engine.GameSound = gAudio;
 

            // create drawing sprite
            drawSprite = new DrawingSprites();
            drawSprite.Name = "DrawSprite";
            drawSprite.FontName = "Font1";
            drawSprite.parent = levels[0][1];
            //Creating a Question
            questionFont =   Engine.Content.Load<SpriteFont>("Content/Fonts/QuestionFont");
            // The question screen is built and handed to the Question instance, then hidden so it
            // only shows once made visible again.
            QuestionScreen = new GameScreen("Question");
            questionInstnce = new Question(this, "QuestionModels/bgmodel-1",
                                   "QuestionModels/q_plain","QuestionModels/plain-1",questionFont,QuestionScreen);
            QuestionScreen.Visible = false; 
            
           //Creating a Wheel
            wheelFont = Engine.Content.Load<SpriteFont>("Content/Fonts/QuestionFont");
            // The wheel gets its own screen, also hidden at start.
            WheelScreen = new GameScreen("Wheel");
            wheelInstance = new Wheel(WheelScreen);
            WheelScreen.Visible = false;

            //If required xml doc is not found it will redirect it to default XML file.
            if (!File.Exists(XmlpathLevel1))
            {
                // Each of the ten per-level question paths falls back to
                // Content/XML/GKQuestions.xml under the title location when its file does not
                // exist, so a missing level file still yields questions.
                XmlpathLevel1 = Path.Combine(StorageContainer.TitleLocation, "Content", "XML", "GKQuestions.xml");

            }
            if (!File.Exists(XmlpathLevel2))
            {
                XmlpathLevel2 = Path.Combine(StorageContainer.TitleLocation, "Content", "XML", "GKQuestions.xml");
            }
            if (!File.Exists(XmlpathLevel3))
            {
                XmlpathLevel3 = Path.Combine(StorageContainer.TitleLocation, "Content", "XML", "GKQuestions.xml");
            }
            if (!File.Exists(XmlpathLevel4))
            {
                XmlpathLevel4 = Path.Combine(StorageContainer.TitleLocation, "Content", "XML", "GKQuestions.xml");
            }
            if (!File.Exists(XmlpathLevel5))
            {
                XmlpathLevel5 = Path.Combine(StorageContainer.TitleLocation, "Content", "XML", "GKQuestions.xml");
            }
            if (!File.Exists(XmlpathLevel6))
            {
                XmlpathLevel6 = Path.Combine(StorageContainer.TitleLocation, "Content", "XML", "GKQuestions.xml");
            }
            if (!File.Exists(XmlpathLevel7))
            {
                XmlpathLevel7 = Path.Combine(StorageContainer.TitleLocation, "Content", "XML", "GKQuestions.xml");
            }
            if (!File.Exists(XmlpathLevel8))
            {
                XmlpathLevel8 = Path.Combine(StorageContainer.TitleLocation, "Content", "XML", "GKQuestions.xml");
            }
            // Level 9's path is set to a fixed location just before its check, so whatever it held
            // before is replaced; if that file is absent, the shared fallback is used.
            XmlpathLevel9 = "C:\\XML\\Moon.xml";
            if (!File.Exists(XmlpathLevel9))
            {
                XmlpathLevel9 = Path.Combine(StorageContainer.TitleLocation, "Content", "XML", "GKQuestions.xml");
            }
            // Level 10 is the only path that is checked for valid content. A missing file takes
            // the fallback without validation; an existing file that fails CheckForValidXML puts
            // the game into XmlErrorState.
            if (!File.Exists(XmlpathLevel10))
            {
                XmlpathLevel10 = Path.Combine(StorageContainer.TitleLocation, "Content", "XML", "GKQuestions.xml");
            }
            else
            {
                if (!CheckForValidXML(XmlpathLevel10))
                {
                    GamePlayState = GamePlayState.XmlErrorState;
                }

            }
            
            // Start is set only if the question-file checks passed. Otherwise XmlErrorState from
            // above stays in place.
            if (GamePlayState != GamePlayState.XmlErrorState)
                this.GamePlayState = GamePlayState.Start;

            //local help window
            localHelpWindow = new HelpWindow("Content/Textures/frame5", ref menuFont, levelManager[0][1]);
            localHelpWindow.Name = "HelpWindow";
            localHelpWindow.WindowPosition = new Vector2(50, 70);
            localHelpWindow.WindowSize = new Rectangle(500, 350, 580, 350);
            localHelpWindow.SetParameters("   WELCOME\n************\n" +
                                                "This is a dual player game.\n" +
                                                "One is You another one is computer\n" +
                                                "Press Space to turn star.\n Get 6 trophies first and get Final trophy to \n complete the level\n" +
                                                "\nPress H again to escape from the\nHelp window.\n Press F1 to Enable/Disable the Sounds"
                                                , tHelpWindowPosition, Color.White, Color.White);
       
            localHelpWindow.IsDisposable = false;

            //local SmallTrophy HelpWindow
            localSmallTrophyHelpWindow = new HelpWindow("Content/Textures/messagebox", ref messageFont, levelManager[0][1]);
            localSmallTrophyHelpWindow.Name = "SmallTrophyHelpWindow";
            localSmallTrophyHelpWindow.TextYOffset = 45;
            localSmallTrophyHelpWindow.TextXOffset = 200;
            localSmallTrophyHelpWindow.WindowSize = new Rectangle(Engine.SafeArea.X, Engine.SafeArea.Bottom - 200, 750, 250);
            localSmallTrophyHelpWindow.IsDisposable = false;
            localSmallTrophyHelpWindow.Dynamic = true;
            localSmallTrophyHelpWindow.Speed = 15f;

            Model backgroundGObjModel = Engine.Content.Load<Model>("Content/Models/backgroundModel");
            // Unlike the other objects, the background model is placed at a fixed point (20, 3,
            // -9). It shares the camera's X and lies beyond the look-at point at Z -2, so it sits
            // centered behind the scene.
            Background = new GameObject(ref backgroundGObjModel, new Vector3(20, 3, -9), BoundingBoxTypes.box, levelManager[0][1]);
            Background.SetBoundaryPoints(minPos, maxPos);
            Background.ComponentType = ComponentType.nonLiving;
            Background.Name = "BackgroundModel";
            Background.IsDisposable = false;


            //Tree Components
            Model treeStemModel = Engine.Content.Load<Model>("Content/Models/TreeModel/stem");
            // Stem, leaves and stand all start at scale 0, so they have no visible size until
            // their Scale is raised. All three use the pine shader set up above.
            treeStem = new GameObject(ref treeStemModel, outBoundry, BoundingBoxTypes.box, levelManager[0][1]);
            treeStem.SetBoundaryPoints(minPos, maxPos);
            treeStem.ComponentType = ComponentType.nonLiving;
            treeStem.ChangeEffectTo(bumpEffect, false);
            treeStem.Scale = new Vector3(0);
            treeStem.Name = "TreeStem";
            treeStem.IsDisposable = false;

            Model leavesModel = Engine.Content.Load<Model>("Content/Models/TreeModel/leaves");
            treeLeaves = new GameObject(ref leavesModel, outBoundry, BoundingBoxTypes.box, levelManager[0][1]);
            treeLeaves.SetBoundaryPoints(minPos, maxPos);
            treeLeaves.ComponentType = ComponentType.nonLiving;
            treeLeaves.ChangeEffectTo(bumpEffect, false);
            treeLeaves.Scale = new Vector3(0);
            treeLeaves.Name = "TreeLeaves";
            treeLeaves.IsDisposable = false;

            Model standModel = Engine.Content.Load<Model>("Content/Models/TreeModel/standModel");
            treeStand = new GameObject(ref standModel, outBoundry, BoundingBoxTypes.box, levelManager[0][1]);
            treeStand.SetBoundaryPoints(minPos, maxPos);
            treeStand.ComponentType = ComponentType.nonLiving;
            treeStand.ChangeEffectTo(bumpEffect, false);
            treeStand.Scale = new Vector3(0);
            treeStand.Name = "TreeStand";
            treeStand.IsDisposable = false;

            //Particle Effect Settings
            surpriseParticlesObj = new ParticleSystem("Shaders/WaterFallSettings1", levelManager[0][1]);
            surpriseParticlesObj.IsDisposable = false;
            questionParticlesObj = new ParticleSystem("Shaders/WaterFallSettings1", levelManager[0][1]);
            questionParticlesObj.IsDisposable = false;
            miniTrophyParticlesObj = new ParticleSystem("Shaders/WaterFallSettings1", levelManager[0][1]);
            miniTrophyParticlesObj.IsDisposable = false;

            mainTrpohyRotParticlesObj = new ParticleSystem("Shaders/PirateSettings", levelManager[0][1]);
            mainTrpohyRotParticlesObj.IsDisposable = false;
            mainTrophySpreadparitclesObj = new ParticleSystem("Shaders/TreasureSettings", levelManager[0][1]);
            mainTrophySpreadparitclesObj.IsDisposable = false;

            boonParticlesObj = new ParticleSystem("Shaders/DarkMatterForBoon", levelManager[0][1]);
            boonParticlesObj.IsDisposable = false;

            nonSurpriseParticlesObj = new ParticleSystem("Shaders/DarkMatterSettingsForNonSrpE", levelManager[0][1]);
            nonSurpriseParticlesObj.IsDisposable = false;
            nonsurprisingParticlesTexture = Engine.Content.Load<Texture2D>("Content/Shaders/starRing");

            basketParticlesObj = new ParticleSystem("Shaders/DarkMatterSettings", levelManager[0][1]);
            basketParticlesObj.IsDisposable = false;
            basketTexture  = Engine.Content.Load<Texture2D>("Content/Textures/giftBoxpartTex");


            randomValParticlesObj = new ParticleSystem("Shaders/RandomNumSettings", levelManager[0][1]);
            randomValParticlesObj.IsDisposable = false;

            randomValGenerationEffect = new ParticleSystem("Shaders/RandomValGentrationEffect", levelManager[0][1]);
            randomValGenerationEffect.IsDisposable = false;
            randomValEffectTex =  Engine.Content.Load<Texture2D>("Content/Shaders/fog");


            singleStarGlowParticlesObj = new ParticleSystem("Shaders/SingleStarGlowSettings", levelManager[0][1]);
            singleStarGlowParticlesObj.IsDisposable = false;
            singleStarGlowParticlesTex = Engine.Content.Load<Texture2D>("Content/Shaders/glowStar");
            nonsurpriseParticlesTex = Engine.Content.Load<Texture2D>("Content/Shaders/glowStar");
            

            levelEndParticles1 = new ParticleSystem("Shaders/LevelEndSettings1", levelManager[0][1]);
            levelEndParticles1.IsDisposable = false;
            levelEndParticleTex1 = Engine.Content.Load<Texture2D>("Content/Shaders/levelEndTex1");
            

            levelEndParticles2 = new ParticleSystem("Shaders/LevelEndSettings2", levelManager[0][1]);
            levelEndParticles2.IsDisposable = false;
            levelEndParticleTex2 = Engine.Content.Load<Texture2D>("Content/Shaders/star_effects");

            smallTrphyParticles = new ParticleSystem("Shaders/SmallTrophySettings", levelManager[0][1]);
            smallTrphyParticles.IsDisposable = false;
            smallTrphyParticleTex = Engine.Content.Load<Texture2D>("Content/Shaders/glowlight_2");

            giftBoxParticles = new ParticleSystem("Shaders/GiftboxParticlesSettings", levelManager[0][1]);
            giftBoxParticles.IsDisposable = false;
            giftBoxParticleTex =  Engine.Content.Load<Texture2D>("Content/Shaders/giftBoxPartTex");

            // QuadRenderer is initialized with this game instance before the result screen and
            // HUDs are set up.
            QuadRenderer.Initialize(this);

            //Creating Score Screen
            ResultScreen = new GameScreen("ScoreScreen");
            ResultScreen.Visible = false;
            resultInstnce = new Results(ResultScreen,menuFont);

            //=============CREATING THE GAPHICHUD SETTINGS===============//
            heroHUD = new GraphicsHUD(5);
            heroHUD.parent = levelManager[0][1];
            heroHUD.ParentTexture = Engine.Content.Load<Texture2D>("Content/Textures/mt_512_128_1");
            heroHUD.Font = Engine.Content.Load<SpriteFont>("Content/Fonts/GhudFont1");
            heroHUD.SizeOfTexture = new Rectangle(Engine.SafeArea.X, Engine.SafeArea.Top + 40, 180, 180);
            heroHUD.FontColor = Color.AliceBlue;
            heroHUD.IsDisposable = false;
            Texture2D goldCoinImage = Engine.Content.Load<Texture2D>("Content/Textures/GHUDTex/goldcoin");
            Texture2D trophyImage =  Engine.Content.Load<Texture2D>("Content/Textures/GHUDTex/treepart");
            Texture2D crownImage =  Engine.Content.Load<Texture2D>("Content/Textures/GHUDTex/dollar");
            Texture2D shareImage =  Engine.Content.Load<Texture2D>("Content/Textures/GHUDTex/percentage");
            heroHUD.AddEntry("GcHero", ref goldCoinImage, " ");
            heroHUD.AddEntry("TrophyHero", ref trophyImage, " ");
            heroHUD.AddEntry("crownHero", ref crownImage, " ");
            heroHUD.AddEntry("Share", ref shareImage, " ");
            

            

            // Entries are looked up by the exact keys given to AddEntry, so renaming a key there
            // means renaming it here too. Coins blink gold and tree parts blink green.
            heroHUD.Entries["GcHero"].blinkColor = Color.Gold;
            heroHUD.Entries["TrophyHero"].blinkColor = Color.Green;

            // Computer HUD mirrors the hero HUD, 150 pixels in from the safe area's right edge,
            // and reuses the same four textures. It has its own "Share" key, separate from the
            // hero HUD's.
            monsterHUD = new GraphicsHUD(5);
            monsterHUD.parent = levelManager[0][1];
            monsterHUD.ParentTexture =  Engine.Content.Load<Texture2D>("Content/Textures/mt_512_128_1");
            monsterHUD.Font = Engine.Content.Load<SpriteFont>("Content/Fonts/GhudFont1");
            monsterHUD.SizeOfTexture = new Rectangle(Engine.SafeArea.Right - 150, Engine.SafeArea.Top + 40, 180, 180);
            monsterHUD.FontColor = Color.AliceBlue;
            monsterHUD.IsDisposable = false;

            monsterHUD.AddEntry("McMonster", ref  goldCoinImage, " ");
            monsterHUD.AddEntry("TrophyMonster", ref trophyImage, " ");
            monsterHUD.AddEntry("crownMonster", ref crownImage, " ");
            monsterHUD.AddEntry("Share", ref shareImage, " ");

           
            monsterHUD.Entries["McMonster"].blinkColor = Color.Gold;
            monsterHUD.Entries["TrophyMonster"].blinkColor = Color.Green;
            frameRateCounter = new FrameRateCounter(levelManager[0][1]);
            // Replaces the provisional currentLevel set earlier with the level at levelIndex.
            currentLevel = levels[levelIndex];
            playEffect = new PlayEffects();
            executeOnce = true;

            // Both players wrap the models created above and are parented to level 0's screen 1.
            // Coin and mini-trophy change events are hooked to handlers on this class, so HUD
            // updates follow from the events rather than from polling.
            hero = new Player(heroModel, 0, 5, levelManager[0][1]);
            hero.CoinChanged += new EventHandler(hero_CoinChanged);
            hero.MiniTrophyChanged += new EventHandler(hero_MiniTrophyChanged);
            computer = new Player(computerModel, 0, 4, levelManager[0][1]);
            computer.CoinChanged += new EventHandler(computer_CoinChanged);
            computer.MiniTrophyChanged += new EventHandler(computer_MiniTrophyChanged);
            rectangle = new Rectangle(0, 0, Engine.GraphicsDevice.Viewport.Width, Engine.GraphicsDevice.Viewport.Height);
            // A quarter of the viewport across and down. For example, 800 by 480 gives (200, 120).
            textPos = new Vector2(Engine.GraphicsDevice.Viewport.Width / 4, Engine.GraphicsDevice.Viewport.Height / 4);
            // The dialog anchor is 125 pixels left of and 30 below the safe-area center; with a
            // center of (400, 240) it comes out at (275, 270).
            dialogXpos = Engine.SafeArea.Center.X - 125;
            dialogYpos = Engine.SafeArea.Center.Y + 30;

            // Four gamepad devices are created, but only player one is handed to the engine as its
            // gamepad.
            gamePadDevice1 = new GamepadDevice(PlayerIndex.One);
            Engine.GamePadDevice = gamePadDevice1;
            gamePadDevice2 = new GamepadDevice(PlayerIndex.Two);
            gamePadDevice3 = new GamepadDevice(PlayerIndex.Three);
            gamePadDevice4 = new GamepadDevice(PlayerIndex.Four);

            // Each player gets its own avatar object, parented like everything else to level 0's
            // screen 1.
            hero.PlayerAvatar = new CustomAvatar(true, levelManager[0][1]);
            computer.PlayerAvatar = new CustomAvatar(true, levelManager[0][1]);
            
            // Rotation is applied before translation (XNA multiplies row vectors left to right):
            // the avatar is turned a half turn plus the person's own yaw, then moved to the
            // person's position. With yaw 0 at (x, y, z) it faces the opposite way to the model's
            // default direction and stands at (x, y, z).
            hero.PlayerAvatar.world = Matrix.CreateRotationY(MathHelper.Pi +
                                     hero.Person.EulerRotation.Y)
                                     * Matrix.CreateTranslation(hero.Person.Position);

            computer.PlayerAvatar.world = Matrix.CreateRotationY(MathHelper.Pi +
                                                    computer.Person.EulerRotation.Y)
                                                    * Matrix.CreateTranslation(computer.Person.Position);
            resultInstnce.snowParticles.AssignParent(Engine.BackgroundScreen);
        }
    }
}
