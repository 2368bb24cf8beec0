/*
 * Builds every asset and object the game needs before play starts, all in this one LoadContent
 * override. It first prepares the engine and registers the camera, keyboard and font manager as
 * services. It then creates the level manager, its levels and the start, end and retry screens for
 * each level, and a menu system whose screens are reached by index. After that it loads textures,
 * shaders, models, sounds and particle systems, most of them non-disposable and parented to the
 * entry indexed [0][1] of the levels or the level manager. Many later steps read fields set
 * earlier, so the order of the steps matters.
 */
using System;
using System.IO;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Media;
using ValdaLor;
using Microsoft.Xna.Framework.GamerServices;

namespace ZenraNia
{
	public partial class Game1 : Game
	{
		
		protected override void LoadContent()
		{
			// Called first, with the graphics field, because every later step goes through
			// Engine.Content, Engine.Services, Engine.GraphicsDevice or Engine.SafeArea.
			Engine.SetupEngine(graphics);
            // The camera starts at the same x as the point it looks at, 9 units higher (12 against
            // 3) and 30 units further along z (28 against -2), so it looks down and forward at the
            // scene. Both vectors are kept in fields as well as handed to the Camera.
            oldCameraPos = new Vector3(20.0f, 12.0f, 28.0f);
            
            oldCameraLookAt = new Vector3(20.0f, 3.0f, -2.0f);

            // The camera has to exist here because its World matrix is inverted further down and
            // passed to both tree shaders.
            camera = new Camera(oldCameraPos, oldCameraLookAt);
            // Stored in Engine.Services under its own type, so other components can look up this
            // one Camera instance by the type key.
            Engine.Services.AddService(typeof(Camera), camera);

            keyboardDevice = new KeyboardDevice();
            // The keyboard device is shared through the service container in the same way, keyed
            // by KeyboardDevice.
            Engine.Services.AddService(typeof(KeyboardDevice), keyboardDevice);

            fontMgr = new FontManager();
            // Three sprite fonts are loaded, but only DialogFont and MenuFont are registered with
            // the font manager below. messageFont stays in its field and is later handed to the
            // small trophy help window.
            dialogFont = Engine.Content.Load<SpriteFont>("Content/Fonts/DialogFont");
            menuFont = Engine.Content.Load<SpriteFont>("Content/Fonts/MenuFont");
            messageFont = Engine.Content.Load<SpriteFont>("Content/Fonts/MessageFont");
            // Each font is registered under the same name that is used just below to fetch it
            // back. The field is passed by ref.
            fontMgr.Add("DialogFont", ref dialogFont);
            fontMgr.Add("MenuFont", ref menuFont);
            Engine.Services.AddService(typeof(FontManager), fontMgr);
            // GetFont with no name returns whatever the manager treats as its default, which goes
            // into font2. menuFont and dialogFont are then reassigned from the manager by name, so
            // later code uses the manager's copies.
            font2 = fontMgr.GetFont();
            menuFont = fontMgr.GetFont("MenuFont");
            dialogFont = fontMgr.GetFont("DialogFont");

            Engine.DrawingSpriteVisible = true;

            // backGround is passed by ref to every DrawingScreen below and to the menu system, so
            // it has to be loaded before any of them is built.
            backGround = Engine.Content.Load<Texture2D>("Content/Textures/background");

            Texture2D TextureForLevelManager = Engine.Content.Load<Texture2D>("Content/Textures/background");
            // menubackground is the texture for most of the menu screens added further down.
            menubackground = Engine.Content.Load<Texture2D>("Content/Textures/background_menu");


            // The level manager receives the game itself. Levels, their screens and the menu
            // system are all attached to it in the steps that follow.
            levelManager = new LevelManager(this);


            // Puts an integer named "score", starting at 0, into the global variable pool, where
            // other code can read or change it by that key.
            GlobalVariablePool.Add<int>("score", 0);

            // Only levelName is allocated here. levels is indexed up to noOfLevels - 1 in the
            // loop, so it must already hold at least noOfLevels slots.
            levelName = new string[noOfLevels];
            
            // The name uses the zero-based index while the number passed to Level is one-based:
            // for i = 2 the level is named "Level-2" and gets the number 3. Levels are added to
            // the manager in index order.
            for (int i = 0; i < noOfLevels; i++)
            {
                levelName[i] = "Level-" + i;
                levels[i] = new Level(levelName[i], i + 1, outBoundry);
                levelManager.AddLevel(levels[i]);
            }

            // Starts on the first level. Near the end of the method it is reassigned from
            // levelIndex.
            currentLevel = levels[0];

            // The manager-wide start screen uses the shared background and menuFont and is
            // attached to levelManager.StartScreen. The end screen below is attached to
            // levelManager.EndScreen in the same way.
            levelMgrStartScreen = new DrawingScreen(ref backGround, ref menuFont, levelManager.StartScreen);
            levelMgrStartScreen.AddHeading("Merry, Inc.");
            levelMgrStartScreen.AddText("Welcome to Merry, Inc. McFishy Corp wants" + Environment.NewLine + "to takeover it. You need to earn enough" + Environment.NewLine + "gold coins to buy Xmas tree branches and " + Environment.NewLine + "build the Xmas tree. Invest your dollars" + Environment.NewLine + "and own major stake in Merry, Inc.");
            
            // White body text under a black heading. SelectionEnabled is switched on for every
            // screen built in this section.
            levelMgrStartScreen.BodyColor = Color.White;
            levelMgrStartScreen.HeadingColor = Color.Black;
            levelMgrStartScreen.SelectionEnabled = true;

            levelMgrEndScreen = new DrawingScreen(ref backGround, ref menuFont, levelManager.EndScreen);
            levelMgrEndScreen.AddHeading("Merry, Inc.");           
            levelMgrEndScreen.AddText("Great! Play again.");

            levelMgrEndScreen.BodyColor = Color.Black;
            levelMgrEndScreen.HeadingColor = Color.Black;
            levelMgrEndScreen.SelectionEnabled = true;

            // The error screen for questions is built with the shared background and font, but no
            // heading or text is added to it here. It is attached to errorScreen.
            errorOnQuestionScreen = new DrawingScreen(ref backGround, ref menuFont, errorScreen);

            // Four arrays with one slot per level, all filled by the loop below.
            levelStartScreen = new DrawingScreen[noOfLevels];
            levelEndScreen = new DrawingScreen[noOfLevels];
            levelIncompleteScreen = new DrawingScreen[noOfLevels];
            displayingCurrentLevelName = new String[noOfLevels];
            
            for (int i = 0; i < noOfLevels; i++)
            {
                // For each level, the start screen is attached to entry 0 of that level, the end
                // screen to entry 2 and the retry screen to entry 3. The game objects and effects
                // later in the method use entry 1 of level 0.
                levelStartScreen[i] = new DrawingScreen(ref backGround, ref menuFont, levels[i][0]);
                // The heading is one-based, "Level 1" for i = 0. This overload also receives
                // menuFont explicitly.
                levelStartScreen[i].AddHeading("Level " + (i + 1), menuFont);
                
                // Body text exists only for indices 0 to 6. A level at index 7 or above would get
                // a heading and no body text. Indices 2 and 5 share the same wording.
                if (i == 0)
                {
                    levelStartScreen[i].AddText("Compete with McFishy Corp. representative" + Environment.NewLine + "and win the ownership of Merry, Inc. You " +
                        Environment.NewLine + "need to collect all the tree branches and " + Environment.NewLine + "build the tree. Be the first to reach " + Environment.NewLine + "Xmas tree to get bonus.");
                }
               
                else if (i == 1)
                {
                    levelStartScreen[i].AddText("Give tough competition to McFishy Corp." +            
                        Environment.NewLine + "Collect more gold and win the major stake" +
                        Environment.NewLine +  "in Merry, Inc.");
                }
                else if (i == 2)
                {
                    levelStartScreen[i].AddText("Be clever with answers and win the major" +
                        Environment.NewLine + "stake in Merry, Inc. Beat McFishy " + Environment.NewLine + "representative.");
                }
               
                else if (i == 3)
                {
                    levelStartScreen[i].AddText("Beat McFishy representative and win major" + Environment.NewLine + "stake in Merry, Inc.");
                }
                else if (i == 4)
                {                    
                    levelStartScreen[i].AddText("Win more gold, collect more tree branches" +
                        Environment.NewLine + "and be the first to reach Xmas tree." + Environment.NewLine + "Own major stake in Merry, Inc.");
                }
                else if (i == 5)
                {
                    levelStartScreen[i].AddText("Be clever with answers and win the major" +
                        Environment.NewLine + "stake in Merry, Inc. Beat McFishy " + Environment.NewLine + "representative.");
                }
                else if (i == 6)
                {
                    levelStartScreen[i].AddText("Winning is everything. Get more gold and" + Environment.NewLine + "own the major stake in Merry,Inc");
                }

                // Shared styling for every start screen, applied after whichever text branch ran.
                levelStartScreen[i].BodyColor = Color.White;
                levelStartScreen[i].HeadingColor = Color.Black;
                levelStartScreen[i].SelectionEnabled = true;

                // The end screen goes to entry 2 of the level, and its message shows the one-based
                // number i + 1.
                levelEndScreen[i] = new DrawingScreen(ref backGround, ref menuFont, levels[i][2]);
                levelEndScreen[i].AddHeading("CONGRATULATIONS !!!");                
                levelEndScreen[i].AddText("Finishied the Level" + (i + 1) + "Successfully");
                
                levelEndScreen[i].BodyColor = Color.Black;
                levelEndScreen[i].HeadingColor = Color.Black;
                levelEndScreen[i].SelectionEnabled = true;

                // The retry screen gets a heading and a footer prompting Space, but no body text
                // and no color settings here.
                levelIncompleteScreen[i] = new DrawingScreen(ref backGround, ref menuFont, levels[i][3]);
                levelIncompleteScreen[i].AddHeading("Sorry!!! Try Again for level " + (i + 1));
                levelIncompleteScreen[i].AddFooter("Press Space to retry");
                levelIncompleteScreen[i].SelectionEnabled = true;

                // These names are one-based ("Level-1" for i = 0), whereas levelName above is
                // zero-based ("Level-0"). For the same index the two arrays therefore differ by
                // one.
                displayingCurrentLevelName[i] = "Level-" + (i + 1);
            }

            
            //*****MenuSystem*****
            Texture2D ControlsBackGround = Engine.Content.Load<Texture2D>("Content/Buttons/ControllerHelp");
            // This local texture for the start page is used only by menu screen 8.
            Texture2D ZenraNia = Engine.Content.Load<Texture2D>("Content/Textures/StartPage");

            // The menu system has to be created on the manager before AddMenuScreen can be called.
            // It receives the shared background by ref.
            levelManager.AddMenuSystem(ref backGround);
            //Adding Screens to the Manu
            levelManager.MenuSystem.AddMenuScreen(ref menuFont, "Main Menu", true, true, "Select", menubackground, false);//0
            levelManager.MenuSystem.AddMenuScreen(ref menuFont, "PlayGame", true, true, "Select", menubackground, false);//1            
            levelManager.MenuSystem.AddMenuScreen(ref menuFont, "Options", true, true, "Continue",menubackground,false);//2
            levelManager.MenuSystem.AddMenuScreen(ref menuFont, "Credits", false, true, "Continue", menubackground, true);//3            
            // Screens 4, 9 and 11 all carry the HowToPlay title. NextScreen links below chain them
            // into a three-page sequence, 4 to 9 to 11.
            levelManager.MenuSystem.AddMenuScreen(ref menuFont, "HowToPlay", true, true, "Next", backGround, true);//4
            levelManager.MenuSystem.AddMenuScreen(ref menuFont, "", false, true, "Continue", ControlsBackGround, true);//5
            levelManager.MenuSystem.AddMenuScreen(ref menuFont, "", true, false, "Continue", menubackground, false);//6
            levelManager.MenuSystem.AddMenuScreen(ref menuFont, "Settings", false, true, "Continue", menubackground, false);//7
            // Screen 8 has no title, no button text and uses the start-page texture. It becomes
            // the first active screen below.
            levelManager.MenuSystem.AddMenuScreen(ref menuFont, "", false, false, "", ZenraNia, false);//8
            levelManager.MenuSystem.AddMenuScreen(ref menuFont, "HowToPlay", true, true, "Next", backGround, true);//9
            // Screen 10 is stored as the menu system's StartScreen below, and its NextScreen
            // points to the main menu.
            levelManager.MenuSystem.AddMenuScreen(ref menuFont, "Merry, Inc.", false, false, "", menubackground, true);//10
            levelManager.MenuSystem.AddMenuScreen(ref menuFont, "HowToPlay", false, true, "", backGround, true);//11
                       

            // The credits body uses line breaks, with leading spaces before each name to indent it
            // under its role.
            levelManager.MenuSystem.MenuScreens[3].BodyText = "Designed by:" + Environment.NewLine + "             Alex Rowan" + Environment.NewLine + "Developed by:" + Environment.NewLine + "             Casey Holt" +
                Environment.NewLine + "             Jordan & Morgan" + Environment.NewLine + "             Drew Ellison" + Environment.NewLine + "Artwork by:" + Environment.NewLine + "             Taylor Quinn";
           
            // Each how-to page draws at 0.8 of the font size, with white as its base color.
            levelManager.MenuSystem.MenuScreens[4].ScaleFont = .8f;
            levelManager.MenuSystem.MenuScreens[4].BaseColor = Color.White;
            levelManager.MenuSystem.MenuScreens[4].BodyText = "Merry, Inc. is a fun-filled platformer game" + Environment.NewLine + "which tests general knowledge with strategic" + 
                Environment.NewLine + "thinking. McFishy Corp is trying to takeover" + Environment.NewLine + "Merry, Inc. You need to get it back." + Environment.NewLine + Environment.NewLine + "You are competing against the representative" + Environment.NewLine + "of McFishy Corp for the ownership.";
            // Clicking Next on page 4 moves to page 9, and page 9 moves to page 11. Page 11 gets
            // no NextScreen here.
            levelManager.MenuSystem.MenuScreens[4].NextScreen = levelManager.MenuSystem.MenuScreens[9];

            levelManager.MenuSystem.MenuScreens[9].ScaleFont = .8f;
            levelManager.MenuSystem.MenuScreens[9].BaseColor = Color.White;
            levelManager.MenuSystem.MenuScreens[9].BodyText = "As the game progresses gold coins will be" + Environment.NewLine + "awarded. Use gold coins to buy Xmas tree" + Environment.NewLine + "branches. When you buy the tree branches," + Environment.NewLine + "the Xmas tree grows." + Environment.NewLine + Environment.NewLine +
                "Once the tree is ready to be picked, be " + Environment.NewLine + "the first to reach the tree to get bonus.";
            levelManager.MenuSystem.MenuScreens[9].NextScreen = levelManager.MenuSystem.MenuScreens[11];
            
            levelManager.MenuSystem.MenuScreens[11].ScaleFont = .8f;
            levelManager.MenuSystem.MenuScreens[11].BaseColor = Color.White;
            levelManager.MenuSystem.MenuScreens[11].BodyText = "Once the level is finished, total money " + Environment.NewLine +"decides the ownership of the Merry, Inc." + Environment.NewLine + Environment.NewLine + "Don't be discouraged even when you lose one" + Environment.NewLine + "level. You can compete and take the ownership" + Environment.NewLine + "in subsequent levels. Enjoy 7 levels of " + Environment.NewLine +"original gameplay. Have Merry!";
            // Screen 10's NextScreen is screen 0, so from the start screen the flow continues to
            // the main menu.
            levelManager.MenuSystem.MenuScreens[10].NextScreen = levelManager.MenuSystem.MenuScreens[0];

            //Adding Menu Items to the Menu Screens
            levelManager.MenuSystem.MenuScreens[0].AddMenuItem("Play Game", levelManager.MenuSystem.MenuScreens[1]);
            // Main menu items point straight at the screen objects, not at indices, so screens 1
            // to 3 must already exist when these lines run.
            levelManager.MenuSystem.MenuScreens[0].AddMenuItem("Options", levelManager.MenuSystem.MenuScreens[2]);
            levelManager.MenuSystem.MenuScreens[0].AddMenuItem("Credits", levelManager.MenuSystem.MenuScreens[3]);
            
            //Pla game
            levelManager.MenuSystem.MenuScreens[1].AddMenuItem("New Game", null, MenuState.StartNew, StateOfGame.PlayMode);
            
            //Options
            levelManager.MenuSystem.MenuScreens[2].AddMenuItem("How To Play?", levelManager.MenuSystem.MenuScreens[4]);           
            // The Options screen leads to the how-to sequence (4), the controls picture (5) and
            // the settings screen (7).
            levelManager.MenuSystem.MenuScreens[2].AddMenuItem("Controls", levelManager.MenuSystem.MenuScreens[5]);
            levelManager.MenuSystem.MenuScreens[2].AddMenuItem("Settings", levelManager.MenuSystem.MenuScreens[7]);
            
            //pause game
            levelManager.MenuSystem.MenuScreens[6].AddMenuItem("Resume", null, MenuState.ResumeState, StateOfGame.HelpMode);
            levelManager.MenuSystem.MenuScreens[6].AddMenuItem("Options", levelManager.MenuSystem.MenuScreens[2], MenuState.Help, StateOfGame.HelpMode);
            levelManager.MenuSystem.MenuScreens[6].AddMenuItem("Back To Menu", levelManager.MenuSystem.MenuScreens[6], MenuState.Quit,StateOfGame.MenuMode);
            
            //Setting
            levelManager.MenuSystem.MenuScreens[7].AddMenuItem("BackGround Music", levelManager.MenuSystem.MenuScreens[7], MenuState.BackGroundMusicToggle);
            levelManager.MenuSystem.MenuScreens[7].AddMenuItem("BackGround Volume", levelManager.MenuSystem.MenuScreens[7], MenuState.BackGroundVolumeChange);
            levelManager.MenuSystem.MenuScreens[7].AddMenuItem("AudioEffect Sound:", levelManager.MenuSystem.MenuScreens[7], MenuState.AudioEffectSoundToggle);
            levelManager.MenuSystem.MenuScreens[7].AddMenuItem("AudioEffect Volume:", levelManager.MenuSystem.MenuScreens[7], MenuState.AudioEffectVolumeIncrease);
            levelManager.MenuSystem.MenuScreens[7].AddMenuItem("SpeedUp CPU Turn:", levelManager.MenuSystem.MenuScreens[7], MenuState.Help);

            // itemList positions 0 to 4 follow the order of the five AddMenuItem calls above.
            // AddComboItems is called on each item before its ComboItem is used to add choices.
            levelManager.MenuSystem.MenuScreens[7].itemList[0].AddComboItems();
            levelManager.MenuSystem.MenuScreens[7].itemList[0].ComboItem.AddMenuItem("< On >", levelManager.MenuSystem.MenuScreens[7]);
            levelManager.MenuSystem.MenuScreens[7].itemList[0].ComboItem.AddMenuItem("< Off >", levelManager.MenuSystem.MenuScreens[7]);
            levelManager.MenuSystem.MenuScreens[7].itemList[1].AddComboItems();
            // The two volume items (1 and 3) get a single "<||||>" entry, while the toggles get
            // two. The speed-up item at index 4 lists Off before On, the reverse of the two sound
            // toggles.
            levelManager.MenuSystem.MenuScreens[7].itemList[1].ComboItem.AddMenuItem("<||||>", levelManager.MenuSystem.MenuScreens[7]);

            levelManager.MenuSystem.MenuScreens[7].itemList[2].AddComboItems();
            levelManager.MenuSystem.MenuScreens[7].itemList[2].ComboItem.AddMenuItem("< On >", levelManager.MenuSystem.MenuScreens[7]);
            levelManager.MenuSystem.MenuScreens[7].itemList[2].ComboItem.AddMenuItem("< Off >", levelManager.MenuSystem.MenuScreens[7]);
            levelManager.MenuSystem.MenuScreens[7].itemList[3].AddComboItems();
            levelManager.MenuSystem.MenuScreens[7].itemList[3].ComboItem.AddMenuItem("<||||>", levelManager.MenuSystem.MenuScreens[7]);
            levelManager.MenuSystem.MenuScreens[7].itemList[4].AddComboItems();
            levelManager.MenuSystem.MenuScreens[7].itemList[4].ComboItem.AddMenuItem("< Off >", levelManager.MenuSystem.MenuScreens[7]);
            levelManager.MenuSystem.MenuScreens[7].itemList[4].ComboItem.AddMenuItem("< On >", levelManager.MenuSystem.MenuScreens[7]);
            
            // The start-page screen 8 becomes the active screen and is woken immediately, so it is
            // the first menu screen in use.
            levelManager.MenuSystem.ActiveScreen = levelManager.MenuSystem.MenuScreens[8];
            levelManager.MenuSystem.ActiveScreen.WakeUp();
            //pause screen
            levelManager.MenuSystem.PauseScreen = levelManager.MenuSystem.MenuScreens[6];
            levelManager.MenuSystem.StartScreen = levelManager.MenuSystem.MenuScreens[10];

            // The selection sound is given by its asset name as a string.
            levelManager.MenuSystem.SelectionSound = "selection";
            

            // Covers the whole viewport from the origin, for example 0, 0, 1280, 720 on a 1280 by
            // 720 viewport. The same value is assigned again near the end of the method.
            rectangle = new Rectangle(0, 0, Engine.GraphicsDevice.Viewport.Width, Engine.GraphicsDevice.Viewport.Height);
            
            // Particles
            boonParticleTex = Engine.Content.Load<Texture2D>("Content/Textures/boonEffectTex1");

            // Seven background pattern textures go into the permanent list. pattern15 and
            // pattern16 are loaded twice, so each appears twice in the list.
            PermanentOfBackgroundTexutures.Add(Engine.Content.Load<Texture2D>("Content/Models/pattern14"));
            PermanentOfBackgroundTexutures.Add(Engine.Content.Load<Texture2D>("Content/Models/pattern15"));
            PermanentOfBackgroundTexutures.Add(Engine.Content.Load<Texture2D>("Content/Models/pattern16"));
            PermanentOfBackgroundTexutures.Add(Engine.Content.Load<Texture2D>("Content/Models/pattern24"));
            PermanentOfBackgroundTexutures.Add(Engine.Content.Load<Texture2D>("Content/Models/pattern25"));
            PermanentOfBackgroundTexutures.Add(Engine.Content.Load<Texture2D>("Content/Models/pattern15"));
            PermanentOfBackgroundTexutures.Add(Engine.Content.Load<Texture2D>("Content/Models/pattern16"));
           




            // Two textures in the non-surprise list: the question mark first, the leaf second.
            listOfNonSurpriseTexture.Add(Engine.Content.Load<Texture2D>("Content/Textures/question"));//1
            listOfNonSurpriseTexture.Add(Engine.Content.Load<Texture2D>("Content/Textures/leaf_128"));//2
           

            //Adding textures for the surprise elements
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/bells"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/candy"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/orn1"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/socks"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/spl ball"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/orn_spl1"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/rounded_giftbox2"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/spl_orn1"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/steel bell"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/spl ball"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/orn1"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/socks"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/spl ball"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/orn_spl1"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/rounded_giftbox2"));          
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/spl_orn1"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/steel bell"));           
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/snowflakes1"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/xmas_ball"));
            permanentListOfSurpriseElements.Add(Engine.Content.Load<Texture2D>("Content/SurpriseTextures/xmas_ball"));                      

            
            // ToList builds new lists holding the same Texture2D references. Removing entries from
            // listOfSurpriseTexture or listOfBackgroundTexutures therefore leaves the permanent
            // lists as they are, while the textures themselves are shared.
            listOfSurpriseTexture = permanentListOfSurpriseElements.ToList();
            listOfBackgroundTexutures = PermanentOfBackgroundTexutures.ToList();

            // Five balloon textures, ballon3 to ballon7, are kept in load order.
            ballonTextures.Add(Engine.Content.Load<Texture2D>("Content/Textures/ballon3"));
            ballonTextures.Add(Engine.Content.Load<Texture2D>("Content/Textures/ballon4"));
            ballonTextures.Add(Engine.Content.Load<Texture2D>("Content/Textures/ballon5"));
            ballonTextures.Add(Engine.Content.Load<Texture2D>("Content/Textures/ballon6"));
            ballonTextures.Add(Engine.Content.Load<Texture2D>("Content/Textures/ballon7"));
            //Particle effects
            randomValGenTex = Engine.Content.Load<Texture2D>("Content/Textures/min_star");
            // Three reward textures for particle effects: star, red diamond and medal.
            resultGiftedTex = Engine.Content.Load<Texture2D>("Content/Textures/star");
            resultGiftedTex1 = Engine.Content.Load<Texture2D>("Content/Textures/reddiamond");
            resultGiftedTex2 = Engine.Content.Load<Texture2D>("Content/Textures/medal 150");

            //Dialog Window            
            dialogWindowTexture = Engine.Content.Load<Texture2D>("Content/Textures/DialogWindow1");
            dialogWindowRectangle = new Rectangle(dialogXpos, dialogYpos, dialogWidth, dialogHeight);
            // The loading picture sits directly under Content, not in Textures.
            loadingTex = Engine.Content.Load<Texture2D>("Content/loading8");

            // The single-light shader puts its light at (0, 2, 0) with power 1.0 and ambient 0.2.
            // Slides, bridges, baskets and non-surprising elements below are switched to this
            // effect.
            singleLightEff = Engine.Content.Load<Effect>("Content/Shaders/effect_SingleLight");
            singleLightEff.Parameters["xLightPos"].SetValue(new Vector3(0.0f, 2.0f, 0.0f));
            singleLightEff.Parameters["xLightPower"].SetValue(1.0f);
            singleLightEff.Parameters["xAmbient"].SetValue(0.2f);
            // Only the ambient level, 0.2, is set on the multi-light shader here.
            multyLightsEff = Engine.Content.Load<Effect>("Content/Shaders/MultiLights");
            
            multyLightsEff.Parameters["xAmbient"].SetValue(0.2f);

            //Loading textures for tree Model and tree branches
            colorMapTex = Engine.Content.Load<Texture2D>("Content/Models/TreeModel/pine_color");
            normalMapTex = Engine.Content.Load<Texture2D>("Content/Models/TreeModel/pine_alpha");

            // The inverse of the camera's World matrix as it is right after construction. Both
            // tree effects receive this one value through SetValue.
            Matrix cameraInvertion = Matrix.Invert(camera.World);

            // bumpEffect and branchAlfaEffect are each loaded from "Content/Shaders/Shader" and
            // given different parameters. The ContentManager returns the same cached instance for
            // the same asset, so branchAlfaEffect takes a clone of it to keep its own settings.
            bumpEffect = Engine.Content.Load<Effect>("Content/Shaders/Shader");

            // bumpEffect lights along (0.5, 0.5, 0.5) with ambient 0.2. The branch clone further
            // down uses (0, 1, 1) with ambient 0.8.
            bumpEffect.Parameters["xLightDir"].SetValue(new Vector3(0.5f, 0.5f, .5f));

            bumpEffect.Parameters["InverseWorld"].SetValue(cameraInvertion);
            bumpEffect.Parameters["AmbientIntensity"].SetValue(0.2f);
            bumpEffect.Parameters["Texture"].SetValue(colorMapTex);
            bumpEffect.Parameters["AlphaMap"].SetValue(normalMapTex);


            //Load for Tree trophyies and add them to list
            branchColorMapTex = Engine.Content.Load<Texture2D>("Content/Models/TreeModel/branch_colormap");
            // The branch maps are bound only to the cloned branchAlfaEffect, not to bumpEffect.
            branchAlfaMapTex = Engine.Content.Load<Texture2D>("Content/Models/TreeModel/branch_alfa");

            branchAlfaEffect = Engine.Content.Load<Effect>("Content/Shaders/Shader").Clone();
            // These parameters go to the clone, so they do not change the light direction, ambient
            // or textures already set on bumpEffect.
            branchAlfaEffect.Parameters["xLightDir"].SetValue(new Vector3(0.0f, 1.0f, 1.0f));
            branchAlfaEffect.Parameters["AmbientIntensity"].SetValue(0.8f);
            branchAlfaEffect.Parameters["InverseWorld"].SetValue(cameraInvertion);
            branchAlfaEffect.Parameters["Texture"].SetValue(branchColorMapTex);
            branchAlfaEffect.Parameters["AlphaMap"].SetValue(branchAlfaMapTex);


            //PRIMARY MODELS
            for (int i = 0; i < 10; i++)
            {  
                // Ten branch objects are made, named SmallTrophtModel0 to SmallTrophtModel9, each
                // at unit scale and using branchAlfaEffect. When the loop ends, the
                // smallTrophtModel field holds only the last one, while lstSmallTrophies holds all
                // ten.
                Model branchModel = Engine.Content.Load<Model>("Content/Models/TreeModel/tree_branch");
                smallTrophtModel = new GameObject(ref branchModel, outBoundry, BoundingBoxTypes.AlignedBoundingBox, levelManager[0][1]);
                smallTrophtModel.Name = "SmallTrophtModel" + i.ToString();
                smallTrophtModel.Scale = new Vector3(1);
                smallTrophtModel.SetBoundaryPoints(minPos, maxPos);
                smallTrophtModel.ChangeEffectTo(branchAlfaEffect, false);
                smallTrophtModel.ComponentType = ComponentType.DRAWABLE;
                smallTrophtModel.IsDisposable = false;

                lstSmallTrophies.Add(smallTrophtModel);
            }

            // Stem, leaves and stand all use bumpEffect and start at scale zero, so they take up
            // no size until their Scale is raised.
            Model stemModel = Engine.Content.Load<Model>("Content/Models/TreeModel/stem");
            treeStem = new GameObject(ref stemModel, outBoundry, BoundingBoxTypes.AlignedBoundingBox, levelManager[0][1]);
            treeStem.SetBoundaryPoints(minPos, maxPos);
            treeStem.ComponentType = ComponentType.DRAWABLE;
            treeStem.ChangeEffectTo(bumpEffect, false);
            treeStem.Scale = new Vector3(0);
            treeStem.Name = "TreeStem";
            treeStem.IsDisposable= false;

            Model leavesModel = Engine.Content.Load<Model>("Content/Models/TreeModel/leaves");
            treeLeaves = new GameObject(ref leavesModel, outBoundry, BoundingBoxTypes.AlignedBoundingBox, levelManager[0][1]);
            treeLeaves.SetBoundaryPoints(minPos, maxPos);
            treeLeaves.ComponentType = ComponentType.DRAWABLE;
            treeLeaves.ChangeEffectTo(bumpEffect, false);
            treeLeaves.Scale = new Vector3(0);
            treeLeaves.Name = "TreeLeaves";
            treeLeaves.IsDisposable = false;

            Model standModel = Engine.Content.Load<Model>("Content/Models/TreeModel/standModel");
            treeStand = new GameObject(ref standModel, outBoundry, BoundingBoxTypes.AlignedBoundingBox, levelManager[0][1]);
            treeStand.SetBoundaryPoints(minPos, maxPos);
            treeStand.ComponentType = ComponentType.DRAWABLE;
            treeStand.ChangeEffectTo(bumpEffect, false);
            treeStand.Scale = new Vector3(0);
            treeStand.Name = "TreeStand";
            treeStand.IsDisposable = false;


            for (int i = 0; i < noOfBlockModels; i++)
            {
                // Builds noOfBlockModels cube objects into DrawingBlocks.GameObjBlocks, named
                // BlockModel0 upward. Unlike most objects here, no effect change is made on them.
                Model tempModel = Engine.Content.Load<Model>("Content/Models/cube");
                // Loading & Call his method to spesify the dimesion of the block
                GameObject modelBlock =
                    new GameObject(ref tempModel, outBoundry, BoundingBoxTypes.AlignedBoundingBox, levelManager[0][1]);
                modelBlock.SetBoundaryPoints(minPos, maxPos);
                modelBlock .ComponentType = ComponentType.DRAWABLE;
                modelBlock.Name = "BlockModel" + i.ToString();
                modelBlock.IsDisposable = false;
                DrawingBlocks.GameObjBlocks.Add(modelBlock);
            }
            //Not using Textures for Helistation
            for (int i = 0; i < noOfHelistations; i++)
            {
                // Each pass adds one station and one transit board, so both lists end with
                // noOfHelistations entries. Stations use the same "BlockModel" name prefix and
                // index as the cubes above.
                Model Helistation = Engine.Content.Load<Model>("Content/Models/stationModel");
                // Loading & Call his method to spesify the dimesion of the block
                GameObject modelHelistation =
                    new GameObject(ref Helistation, outBoundry, BoundingBoxTypes.AlignedBoundingBox, levelManager[0][1]);
                modelHelistation.SetBoundaryPoints(minPos, maxPos);
                modelHelistation.ComponentType = ComponentType.DRAWABLE;
                modelHelistation.Name = "BlockModel" + i.ToString();
                modelHelistation.IsDisposable = false;
                DrawingBlocks.Helistations.Add(modelHelistation);

                Model transitBoard = Engine.Content.Load<Model>("Content/Models/transit_board");
                GameObject modelTransitBoard =
                    new GameObject(ref transitBoard, outBoundry, BoundingBoxTypes.AlignedBoundingBox, levelManager[0][1]);
                modelTransitBoard.SetBoundaryPoints(minPos, maxPos);
                modelTransitBoard.ComponentType = ComponentType.DRAWABLE;
                // Transit boards are drawn at three times their model size.
                modelTransitBoard.Scale=new Vector3(3);
                modelTransitBoard.Name = "Transit" + i.ToString();
                modelTransitBoard.IsDisposable = false;
                DrawingBlocks.TransitBoard.Add(modelTransitBoard);
            }

            for (int i = 0; i < noOfLadders; i++)
            {
                // Each pass makes a ladder and a slide from the same laddermodel asset. Only the
                // slide switches to singleLightEff and sets a unit scale, so DrawingBlocks.Ladders
                // and DrawingBlocks.Slides both end with noOfLadders entries.
                Model LadderModel = Engine.Content.Load<Model>("Content/Models/laddermodel");
                // Loading & Call his method to spesify the dimesion of the block
                GameObject modelLadder =
                    new GameObject(ref LadderModel, outBoundry, BoundingBoxTypes.AlignedBoundingBox, levelManager[0][1]);
                modelLadder.SetBoundaryPoints(minPos, maxPos);
                modelLadder.ComponentType = ComponentType.DRAWABLE;
                modelLadder.Name = "LadderModel" + i.ToString();
                modelLadder.IsDisposable = false;
                DrawingBlocks.Ladders.Add(modelLadder);


                Model SlideModel = Engine.Content.Load<Model>("Content/Models/laddermodel");
                // Loading & Call his method to spesify the dimesion of the block
                GameObject modelSlide =
                    new GameObject(ref SlideModel, outBoundry, BoundingBoxTypes.AlignedBoundingBox, levelManager[0][1]);
                modelSlide.SetBoundaryPoints(minPos, maxPos);
                modelSlide.ComponentType = ComponentType.DRAWABLE;
                modelSlide.Scale = new Vector3(1, 1, 1);
                modelSlide.Name = "SlideModel" + i.ToString();
                modelSlide.ChangeEffectTo(singleLightEff, true);
                modelSlide.IsDisposable = false;
                DrawingBlocks.Slides.Add(modelSlide);
            }
            for (int i = 0; i < noOfBridges; i++)
            {
                // noOfBridges bridge objects, each switched to the single-light effect and added
                // to DrawingBlocks.Bridges.
                Model BridgeModel = Engine.Content.Load<Model>("Content/Models/bridgemodel");
                GameObject modelBridge = new GameObject(ref BridgeModel, outBoundry, BoundingBoxTypes.AlignedBoundingBox, levelManager[0][1]);
                modelBridge.SetBoundaryPoints(minPos, maxPos);
                modelBridge.ComponentType = ComponentType.DRAWABLE;
                modelBridge.ChangeEffectTo(singleLightEff, true);
                modelBridge.Name = "SlideModel" + i.ToString();
                modelBridge.IsDisposable = false;
                DrawingBlocks.Bridges.Add(modelBridge);
            }
            // Hero and computer come from the same memboo asset. Both are scaled to 0.2 and told
            // apart only by the names Hero and Computer.
            Model heroModles = Engine.Content.Load<Model>("Content/Models/memboo");

            heroModel = new GameObject(ref heroModles, outBoundry, BoundingBoxTypes.AlignedBoundingBox, levelManager[0][1]);
            heroModel.SetBoundaryPoints(minPos, maxPos);
            heroModel.ComponentType = ComponentType.DRAWABLE;
            heroModel.Name = "Hero";
            heroModel.Scale = new Vector3(0.2f);
            heroModel.IsDisposable = false;

            Model computerModels = Engine.Content.Load<Model>("Content/Models/memboo");
            computerModel = new GameObject(ref computerModels, outBoundry, BoundingBoxTypes.AlignedBoundingBox, levelManager[0][1]);
            computerModel.SetBoundaryPoints(minPos, maxPos);
            computerModel.ComponentType = ComponentType.DRAWABLE;
            computerModel.Name = "Computer";
            computerModel.Scale = new Vector3(0.2f);
            computerModel.IsDisposable = false;

            // Movement with collision detection is attached to heroModel. The Y rotation of 0.1 is
            // stored while RotationOn is false.
            heroSelfMovement = new BasicSelfMovement(heroModel, SelfMovementTypes.WithCollisionDetection);
            heroSelfMovement.Name = "HeroSelfMovement";
            heroSelfMovement.Rotation = new Vector3(0.0f, 0.1f, 0.0f);
            heroSelfMovement.RotationOn = false;
            heroSelfMovement.IsDisposable = false;
            // The movement component is parented to levels[0][1], the same level entry that the
            // GameObjects above were given.
            heroSelfMovement.AssignParent(levels[0][1]);




            for (int i = 0; i < 10; i++)
            {
                // Ten round gift-box objects, Basket0 to Basket9, at half scale and with the
                // single-light effect. basketModel ends holding the last one, while lstBaskets
                // holds all ten.
                Model basket = Engine.Content.Load<Model>("Content/Models/giftboxRound");
                basketModel = new GameObject(ref basket, outBoundry, BoundingBoxTypes.AlignedBoundingBox, levelManager[0][1]);
                basketModel.Name = "Basket" + i.ToString();
                basketModel.Scale = new Vector3(0.5f);
                basketModel.SetBoundaryPoints(minPos, maxPos);
                basketModel.ComponentType = ComponentType.DRAWABLE;
                basketModel.ChangeEffectTo(singleLightEff, true);
                basketModel.IsDisposable = false;
                lstBaskets.Add(basketModel);
            }
            for (int i = 0; i < 6; i++)
            {
                // The asset path is built by appending the index, so the loop loads
                // nonsurprisingmodel0 to nonsurprisingmodel5, and the content must contain all six
                // of those names. Each object is scaled to 0.7.
                Model surprizingElementM = Engine.Content.Load<Model>("Content/NonSurprisingModels/nonsurprisingmodel" + i);
                nonsurprisingElementModel = new GameObject(ref surprizingElementM, outBoundry, BoundingBoxTypes.AlignedBoundingBox, levelManager[0][1]);
                nonsurprisingElementModel.Name = "NonsurprisingElementModel" + i.ToString();
                nonsurprisingElementModel.SetBoundaryPoints(minPos, maxPos);
                nonsurprisingElementModel.ComponentType = ComponentType.DRAWABLE;
                nonsurprisingElementModel.ChangeEffectTo(singleLightEff, true);
                nonsurprisingElementModel.Scale = new Vector3(.7f);
                nonsurprisingElementModel.IsDisposable = false;
                lstNonSurprisingElements.Add(nonsurprisingElementModel);
            }
            // Six arrow objects share the arrow asset and differ only in EulerRotation. 1.57 and
            // 3.14 are about pi/2 and pi radians, so MoveLeft (1.57, 3.14, 0) is MoveRight (1.57,
            // 0, 0) turned a further half turn on the second axis.
            Model moveLeftM = Engine.Content.Load<Model>("Content/Models/arrow");
            moveLeft = new GameObject(ref moveLeftM, outBoundry, BoundingBoxTypes.AlignedBoundingBox, levelManager[0][1]);
            moveLeft.SetBoundaryPoints(minPos, maxPos);
            moveLeft.ComponentType = ComponentType.DRAWABLE;
            moveLeft.EulerRotation = new Vector3(1.57f, 3.14f, 0.0f);
            moveLeft.Name = "MoveLeft";
            moveLeft.IsDisposable = false;
            
            Model moveRightM = Engine.Content.Load<Model>("Content/Models/arrow");
            moveRight = new GameObject(ref moveRightM, outBoundry, BoundingBoxTypes.AlignedBoundingBox, levelManager[0][1]);
            moveRight.SetBoundaryPoints(minPos, maxPos);
            moveRight.ComponentType = ComponentType.DRAWABLE;
            moveRight.EulerRotation = new Vector3(1.57f, 0f, 0.0f);
            moveRight.Name = "MoveRight";
            moveRight.IsDisposable = false;

            // MoveUp and MoveDown share -1.57 on the second axis and differ only in the sign of
            // the third, +1.57 against -1.57.
            Model moveUpM = Engine.Content.Load<Model>("Content/Models/arrow");
            moveUp = new GameObject(ref moveUpM, outBoundry, BoundingBoxTypes.AlignedBoundingBox, levelManager[0][1]);
            moveUp.SetBoundaryPoints(minPos, maxPos);
            moveUp.ComponentType = ComponentType.DRAWABLE;
            moveUp.EulerRotation = new Vector3(0.0f, -1.57f, 1.57f);
            moveUp.Name = "MoveUp";
            moveUp.IsDisposable = false;
            
            Model moveDownM = Engine.Content.Load<Model>("Content/Models/arrow");
            moveDown = new GameObject(ref moveDownM, outBoundry, BoundingBoxTypes.AlignedBoundingBox, levelManager[0][1]);
            moveDown.SetBoundaryPoints(minPos, maxPos);
            moveDown.ComponentType = ComponentType.DRAWABLE;
            moveDown.EulerRotation = new Vector3(0.0f, -1.57f, -1.57f);
            moveDown.Name = "MoveDown";
            moveDown.IsDisposable = false;

            // MoveFront and MoveBackWards are opposite quarter turns, +1.57 and -1.57, on the
            // second axis alone.
            Model moveFrontM = Engine.Content.Load<Model>("Content/Models/arrow");
            moveFront = new GameObject(ref moveFrontM, outBoundry, BoundingBoxTypes.AlignedBoundingBox, levelManager[0][1]);
            moveFront.SetBoundaryPoints(minPos, maxPos);
            moveFront.ComponentType = ComponentType.DRAWABLE;
            moveFront.EulerRotation = new Vector3(0.0f, 1.57f, 0.0f);
            moveFront.Name = "MoveFront";
            moveFront.IsDisposable = false;

            Model moveBackWardsM = Engine.Content.Load<Model>("Content/Models/arrow");
            moveBackWards = new GameObject(ref moveBackWardsM, outBoundry, BoundingBoxTypes.AlignedBoundingBox, levelManager[0][1]);
            moveBackWards.SetBoundaryPoints(minPos, maxPos);
            moveBackWards.ComponentType = ComponentType.DRAWABLE;
            moveBackWards.EulerRotation = new Vector3(0.0f, -1.57f, 0f);
            moveBackWards.Name = "MoveBackWards";
            moveBackWards.IsDisposable = false;

            // The chained assignment sets Visible to false on all six arrows in one statement, so
            // none of them starts out shown.
            moveBackWards.Visible = moveFront.Visible = moveRight.Visible = moveLeft.Visible = moveUp.Visible = moveDown.Visible = false;

            // gAudio is parented to levels[0][1] and becomes the engine's GameSound. Play starts
            // the background track at once, and because PlayBackgroundInLoop is true it repeats.
            gAudio = new Sound("marioPartyAudio", levels[0][1]);
            gAudio.Name = "MairoPartyAudio";
            gAudio.BackGroundSound = "BackgroundAudio/mpBackground2";
            gAudio.PlayBackgroundInLoop = true;
            gAudio.PlaySimultaneously = true;
            gAudio.IsDisposable = false;
            Engine.GameSound = gAudio;
            gAudio.Play(Music.BackGround);

            // The sprite drawer is named, given the font name Font1, and parented by setting its
            // parent field directly rather than through AssignParent.
            drawSprite = new DrawingSprites();
            drawSprite.Name = "DrawSprite";
            drawSprite.FontName = "Font1";
            drawSprite.parent = levels[0][1];

            //Question Screen

            // Loading spritefont 
            questionFont = Engine.Content.Load<SpriteFont>("Content/Fonts/QuestionFont");
            // The question screen is created hidden. The Question object receives the game, three
            // model asset names, questionFont and this screen.
            QuestionScreen = new GameScreen("Question");
            //creating question object
            questionInstnce = new Question(this,"QuestionModels/bgmodel-1", "QuestionModels/q_plain", "QuestionModels/plain-1", questionFont, QuestionScreen);            
            QuestionScreen.Visible = false;


            //Wheel Screen

            // Loading spritefont
            wheelFont = Engine.Content.Load<SpriteFont>("Content/Fonts/QuestionFont");
            WheelScreen = new GameScreen("Wheel");
            //creating wheel object
            wheelInstance = new Wheel(WheelScreen);            
            WheelScreen.Visible = false;




            //Locating xml file for the levels

            if (!File.Exists(XmlpathLevel1))
            {
                // This check repeats for each level path: a path naming no existing file is
                // replaced by the GKQuestions.xml file under Content/XML in the title folder,
                // while a path that does exist is kept unchanged.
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
            // Level 9's path is overwritten with a fixed absolute path just before its check, so
            // whatever it held before is discarded. If that file is missing, it falls back like
            // the others.
            XmlpathLevel9 = "C:\\XML\\Moon.xml";
            if (!File.Exists(XmlpathLevel9))
            {
                XmlpathLevel9 = Path.Combine(StorageContainer.TitleLocation, "Content", "XML", "GKQuestions.xml");
            }

            // Only level 10's file is validated, and only when it exists. A failed
            // CheckForValidXML sets XmlErrorState and clears validXml, so Start is not applied
            // below. A missing file falls back without being validated.
            bool validXml = true;
            if (!File.Exists(XmlpathLevel10))
            {
                XmlpathLevel10 = Path.Combine(StorageContainer.TitleLocation, "Content", "XML", "GKQuestions.xml");
            }
            else
            {
                if (!CheckForValidXML(XmlpathLevel10))
                {
                    this.GamePlayState = GamePlayState.XmlErrorState;
                    validXml = false;
                }

            }           

            if (validXml)
                this.GamePlayState = GamePlayState.Start;
            //Instanting help window
            localHelpWindow = new HelpWindow("Content/Textures/frame5", ref menuFont, levels[0][1]);
            // The main help window uses frame5 and menuFont. Its text is split into lines by \n
            // and drawn in white at tHelpWindowPosition.
            localHelpWindow.Name="HelpWindow";
            localHelpWindow.WindowPosition = new Vector2(50, 70);
            localHelpWindow.WindowSize = new Rectangle(500, 350, 580, 350);
            localHelpWindow.SetParameters("   WELCOME\n************\nThis is a dual player game.\nOne is You another one is computer\nPress Space to turn star.\n Get 6 trophies first and get Final trophy to \n complete the level\n\nPress H again to escape from the\nHelp window.\n Press F1 to Enable/Disable the Sounds", tHelpWindowPosition, Color.White, Color.White);
            localHelpWindow.IsDisposable = false;

            // The message window is anchored at the safe area's left edge, 200 pixels above its
            // bottom, and is 750 by 250. With a safe-area bottom of 684, for example, its top is
            // at 484.
            localSmallTrophyHelpWindow = new HelpWindow("Content/Textures/messagebox", ref messageFont, levels[0][1]);
            localSmallTrophyHelpWindow.Name = "SmallTrophyHelpWindow";
            // Text is inset 200 pixels across and 45 down inside the box. Dynamic with Speed 15 is
            // set on this window only.
            localSmallTrophyHelpWindow.TextYOffset = 45;
            localSmallTrophyHelpWindow.TextXOffset = 200;
            localSmallTrophyHelpWindow.WindowSize = new Rectangle(Engine.SafeArea.X, Engine.SafeArea.Bottom - 200, 750, 250);
            localSmallTrophyHelpWindow.IsDisposable = false;
            localSmallTrophyHelpWindow.Dynamic = true;
            localSmallTrophyHelpWindow.Speed = 15;

            Model background = Engine.Content.Load<Model>("Content/Models/backgroundModel");
            // The background model is placed at (20, 3, -9): the same x and y as the camera's
            // look-at point (20, 3, -2), and 7 units further along -z, behind what the camera
            // looks at.
            Background = new GameObject(ref background, new Vector3(20f, 3f, -9), BoundingBoxTypes.AlignedBoundingBox, levelManager[0][1]);
            Background.SetBoundaryPoints(minPos, maxPos);
            Background.ComponentType = ComponentType.DRAWABLE;
            Background.Name = "BackgroundModel";
            Background.IsDisposable = false;


            //Instantiating particle effects

            //Instantiating surprisingParticles effect
            surpriseParticlesObj = new ParticleSystem("Shaders/WaterFallSettings1", levels[0][1]);
            surpriseParticlesObj.IsDisposable = false;


            //Instantiating question particles
            questionParticlesObj = new ParticleSystem("Shaders/WaterFallSettings1", levels[0][1]);
            questionParticlesObj.IsDisposable = false;

            //Instantiating miniTrphy particles

            miniTrophyParticlesObj = new ParticleSystem("Shaders/WaterFallSettings1", levels[0][1]);
            miniTrophyParticlesObj.IsDisposable = false;

            //Instantiating main tree rotation particles
            mainTrpohyRotParticlesObj = new ParticleSystem("Shaders/PirateSettings", levels[0][1]);
            mainTrpohyRotParticlesObj.IsDisposable = false;


            //Instantiating main treespread Trophy particles
            mainTrophySpreadparitclesObj = new ParticleSystem("Shaders/TreasureSettings", levels[0][1]);
            mainTrophySpreadparitclesObj.IsDisposable = false;

            // particles for boon of more than two dice numbers for the hero
            boonParticlesObj = new ParticleSystem("Shaders/DarkMatterForBoon", levels[0][1]);
            boonParticlesObj.IsDisposable = false;

            //Particles for noon surprising elements displaying
            nonSurpriseParticlesObj = new ParticleSystem("Shaders/DarkMatterSettingsForNonSrpE", levels[0][1]);
            nonSurpriseParticlesObj.IsDisposable = false;
            nonsurprisingParticlesTexture = Engine.Content.Load<Texture2D>("Content/Shaders/p2");

            //Particles for Basket elements displaying
            basketParticlesObj = new ParticleSystem("Shaders/DarkMatterSettings", levels[0][1]);
            basketParticlesObj.IsDisposable = false;
            basketTexture = Engine.Content.Load<Texture2D>("Content/Textures/giftBoxpartTex");
            
            //RandomVal Particle Creation
            randomValParticlesObj = new ParticleSystem("Shaders/RandomNumSettings", levels[0][1]);
            randomValParticlesObj.IsDisposable = false;

            // Two systems belong to random values: randomValParticlesObj with RandomNumSettings
            // and randomValGenerationEffect with its own settings and the fog texture.
            randomValGenerationEffect = new ParticleSystem("Shaders/RandomValGentrationEffect", levels[0][1]);
            randomValGenerationEffect.IsDisposable = false;
            randomValEffectTex = Engine.Content.Load<Texture2D>("Content/Shaders/fog");

            //single star glow effect
            singleStarGlowParticlesObj = new ParticleSystem("Shaders/SingleStarGlowSettings", levels[0][1]);
            singleStarGlowParticlesObj.IsDisposable = false;
            singleStarGlowParticlesTex = Engine.Content.Load<Texture2D>("Content/Shaders/glowStar");
            // nonsurpriseParticlesTex loads the same glowStar asset as the single star glow
            // texture just above.
            nonsurpriseParticlesTex = Engine.Content.Load<Texture2D>("Content/Shaders/glowStar");

            
            //level end particles (Seen when level is won) // firecrackers
            levelEndParticles1 = new ParticleSystem("Shaders/LevelEndSettings1", levels[0][1]);
            levelEndParticles1.IsDisposable = false;
            levelEndParticleTex1 = Engine.Content.Load<Texture2D>("Content/Shaders/levelEndTex1"); 
            
            //giftBoxX 
            levelEndParticles2 = new ParticleSystem("Shaders/LevelEndSettings2", levels[0][1]);
            levelEndParticles2.IsDisposable = false;

            //small trophy particles
            smallTrphyParticles = new ParticleSystem("Shaders/SmallTrophySettings", levels[0][1]);
            smallTrphyParticles.IsDisposable = false;
            smallTrphyParticleTex = Engine.Content.Load<Texture2D>("Content/Shaders/glowlight_2");

            //giftbox
            giftBoxParticles = new ParticleSystem("Shaders/GiftboxParticlesSettings", levels[0][1]);
            giftBoxParticles.IsDisposable = false;
            giftBoxParticleTex = Engine.Content.Load<Texture2D>("Content/Shaders/giftBoxPartTex");


            // tree number particles
            treeNumberParticleObj = new ParticleSystem("Shaders/treeScoreCount", levels[0][1]);
            // The tree score particles use a texture asset named 5000.
            treeParticleEffectTex = Engine.Content.Load<Texture2D>("Content/Shaders/5000");
            treeNumberParticleObj.IsDisposable = false;

            //assigning coin particles
            assiningCoinParticles = new ParticleSystem("Shaders/AddingCoinToPlayerSettings", levels[0][1]);
            assiningCoinParticles.IsDisposable = false ;
            assiningCoinParticlesTex = Engine.Content.Load<Texture2D>("Content/Shaders/goldcoin");

            // Initialises the static QuadRenderer with the game. It runs after all particle
            // systems are created and before the result screen.
            QuadRenderer.Initialize(this);

            // The result screen starts hidden. Results receives it together with menuFont.
            ResultScreen = new GameScreen("ScoreScreen");
            ResultScreen.Visible = false;
            resultInstnce = new Results(ResultScreen,menuFont);

            // The hero HUD sits 40 pixels below the top of the safe area at its left edge, with a
            // 180 by 180 texture area.
            heroHUD = new GraphicsHUD(5);
            heroHUD.parent = levelManager[0][1];
            heroHUD.ParentTexture = Engine.Content.Load<Texture2D>("Content/Textures/mt_512_128_1");
            heroHUD.Font = Engine.Content.Load<SpriteFont>("Content/Fonts/GhudFont1");
            heroHUD.SizeOfTexture = new Rectangle(Engine.SafeArea.X,Engine.SafeArea.Top+40, 180, 180);
            heroHUD.FontColor = Color.AliceBlue;
            heroHUD.IsDisposable = false;
            Texture2D gcHero = Engine.Content.Load<Texture2D>("Content/Textures/GHUDTex/goldcoin");
            Texture2D trophyHero = Engine.Content.Load<Texture2D>("Content/Textures/GHUDTex/treepart");
            Texture2D crownHero = Engine.Content.Load<Texture2D>("Content/Textures/GHUDTex/dollar");
            Texture2D shareHero = Engine.Content.Load<Texture2D>("Content/Textures/GHUDTex/percentage");
            // Entries are keyed by name, and the same keys index Entries just below to set blink
            // colors, so they must match exactly: gold for coins, green for tree parts.
            heroHUD.AddEntry("GcHero", ref gcHero, " ");
            heroHUD.AddEntry("TrophyHero",ref trophyHero, " ");
            heroHUD.AddEntry("crownHero",ref crownHero, " ");
            heroHUD.AddEntry("Share",ref shareHero, " ");
            heroHUD.Entries["GcHero"].blinkColor = Color.Gold ;
            heroHUD.Entries["TrophyHero"].blinkColor = Color.Green;

            // The second HUD mirrors the first, placed at the safe area's right edge minus 150. It
            // reuses the four textures loaded for the hero by ref, under its own keys.
            monsterHUD = new GraphicsHUD(5);
            monsterHUD.parent = levelManager[0][1];


            monsterHUD.ParentTexture = Engine.Content.Load<Texture2D>("Content/Textures/mt_512_128_1");
            monsterHUD.Font = Engine.Content.Load<SpriteFont>("Content/Fonts/GhudFont1");
            monsterHUD.SizeOfTexture = new Rectangle(Engine.SafeArea.Right-150,Engine.SafeArea.Top+40, 180, 180);
            monsterHUD.FontColor = Color.AliceBlue;
            monsterHUD.IsDisposable = false;
            monsterHUD.AddEntry("McMonster", ref gcHero, " ");
            monsterHUD.AddEntry("TrophyMonster",ref trophyHero, " ");
            monsterHUD.AddEntry("crownMonster",ref crownHero, " ");
            monsterHUD.AddEntry("Share",ref shareHero, " ");
            monsterHUD.Entries["McMonster"].blinkColor = Color.Gold;
            monsterHUD.Entries["TrophyMonster"].blinkColor = Color.Green;

            // The frame-rate counter is parented to levels[0][1] like the other components.
            frameRateCounter = new FrameRateCounter(levels[0][1]);

            //LevelDemarketing
            currentLevel = levels [levelIndex];
                        

            playEffect = new PlayEffects();
            // executeOnce starts true once loading has reached this point.
            executeOnce = true;

            // The players wrap heroModel and computerModel built above, so those objects must
            // exist before this line. Each player subscribes its own coin and mini-trophy
            // handlers.
            hero = new Player(heroModel, 0, 5, levels[0][1]);
            hero.CoinChanged+=new EventHandler(hero_CoinChanged);

            hero.MiniTrophyChanged+=new EventHandler(hero_MiniTrophyChanged);
            
            computer = new Player(computerModel, 0, 4, levels[0][1]);
            computer.CoinChanged+=new EventHandler(computer_CoinChanged);

            computer.MiniTrophyChanged+=new EventHandler(computer_MiniTrophyChanged);

            // Recomputes the full-viewport rectangle with the same values as earlier.
            rectangle = new Rectangle(0, 0, Engine.GraphicsDevice.Viewport.Width, Engine.GraphicsDevice.Viewport.Height);
            // A quarter of the viewport across and down, so on a 1280 by 720 view the text starts
            // at (320, 180).
            textPos = new Vector2(Engine.GraphicsDevice.Viewport.Width / 4, (Engine.GraphicsDevice.Viewport.Height / 4));

            // The dialog position is taken from the safe-area center: with a center of (640, 360),
            // dialogXpos is 515 and dialogYpos is 390.
            dialogXpos = Engine.SafeArea.Center.X - 125;
            dialogYpos = Engine.SafeArea.Center.Y + 30;

            // Four gamepad devices are created, one for each player index, but only the first is
            // handed to the engine as its GamePadDevice.
            gamePadDevice1 = new GamepadDevice(PlayerIndex.One);
            Engine.GamePadDevice = gamePadDevice1;
            gamePadDevice2 = new GamepadDevice(PlayerIndex.Two);
            gamePadDevice3 = new GamepadDevice(PlayerIndex.Three);
            gamePadDevice4 = new GamepadDevice(PlayerIndex.Four);
            // Each player gets its own avatar, parented to levelManager[0][1].
            hero.PlayerAvatar = new CustomAvatar(true,levelManager[0][1]);
            computer.PlayerAvatar = new CustomAvatar(true, levelManager[0][1]);

            // The avatar is turned by pi plus the person's current Y rotation and then moved to
            // the person's position. With XNA's row-vector order, the rotation applies first, so
            // the avatar turns in place before it is moved; a Y rotation of 0 gives a plain half
            // turn.
            hero.PlayerAvatar.world = Matrix.CreateRotationY(MathHelper.Pi + hero.Person.EulerRotation.Y) * Matrix.CreateTranslation(hero.Person.Position);
            computer.PlayerAvatar.world = Matrix.CreateRotationY(MathHelper.Pi + computer.Person.EulerRotation.Y) * Matrix.CreateTranslation(computer.Person.Position);

            // The result screen's snow particles are parented to the engine's background screen
            // rather than to a level.
            resultInstnce.snowParticles.AssignParent(Engine.BackgroundScreen);
            // Records MediaPlayer.GameHasControl at load time. In XNA this is false while the
            // user's own music is playing, so it tells whether the game may drive the media
            // player.
            gameHasControl = MediaPlayer.GameHasControl;
        }
    }
}
