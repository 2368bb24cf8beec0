/*
 * Runs one menu page: a list of items, a one-second slide and fade transition, key handling that
 * turns the engine's released-key trigger state into navigation, and drawing into the engine's
 * shared sprite batch. WakeUp puts the screen into Starting, Update advances the transition to
 * Active, and only then does ProcessInput act; it returns the screen that should be current, which
 * is this one when nothing changed. Choosing an item can copy its menu, trigger and game states
 * into the menu system and engine. Left and right on an item with a combo list change audio,
 * vibration, aim or difficulty settings.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace ValdaLor
{
    public class MenuScreen : IDisposable
    {
        public string name;
        /// <summary>
        /// Direction of the last left or right step handed to UpDateWithMenu.
        /// </summary>
        private MenuScreen.Selection Select;
        /// <summary>
        /// Length of the Starting and Ending transitions; the constructor sets it to one second.
        /// </summary>
        private TimeSpan changeSpan;
        /// <summary>
        /// Goes from Inactive to Starting in WakeUp, from Starting to Active and from Ending to
        /// Inactive in Update, and from Active to Ending when ProcessInput follows an item to a
        /// different screen; Draw shows nothing while Inactive.
        /// </summary>
        public WindowState windowState;
        public List<MenuItem> itemList;
        /// <summary>
        /// Index into itemList of the highlighted row; UpdateMenuUp and UpdateMenuDown wrap it
        /// around and skip rows that are not selectable.
        /// </summary>
        public int selectedItem;
        /// <summary>
        /// Fraction of the current transition done, from 0 up to 1; Update resets it to 0 on
        /// completion so the next transition starts fresh.
        /// </summary>
        private double changeProgress;
        private SpriteFont spriteFont;
        private string menuTitle;
        private string footerMsg;
        private Texture2D backgroundImage;
        private Color selectedColor;
        private Color gradedColor;
        private Color baseColor;
        public bool disableMenuItem;
        /// <summary>
        /// Full-viewport source rectangle for the background, sized once in the constructor, so a
        /// later change of viewport size does not show here.
        /// </summary>
        private Rectangle rectangle;
        private MenuSystem parentMenu;
        private MenuScreen previousScreen;
        private MenuScreen nextScreen;
        public bool selectionEnabled;
        public bool backEnabled;
        private string selectionText;
        private Texture2D buttonTexture_A;
        private Texture2D buttonTexture_B;
        private Texture2D buttonTexture_Start;
        private Texture2D buttonTexture_Back;
        private SpriteFont font;
        public bool isStaticPage;
        /// <summary>
        /// Scale for the body text of a static page.
        /// </summary>
        private float scaleFont = 1;
        private string bodyText;
        /// <summary>
        /// The highlighted row pulses between scale 1.0 and about 1.1, and scaleUp holds the
        /// current direction. Both advance once per Draw call, so the pulse speed follows the frame
        /// rate.
        /// </summary>
        private float scale = 1;
        private bool scaleUp = true;
        private Vector2 txtPos;
        private Vector2 pos = Vector2.Zero;
        private SpriteBatch menuSpriteBatch;
        /// <summary>
        /// Scratch rectangle reused for every button icon in Draw; each use reassigns all four of
        /// its values first.
        /// </summary>
        private Rectangle rect=Rectangle.Empty;
        private float volume;


        public string BodyText
        {
            get { return bodyText; }
            set { bodyText = value; }
        }

        public float ScaleFont
        {
            get { return scaleFont; }
            set { scaleFont = value; }
        }

        public MenuScreen PreviousScreen
        {
            get { return previousScreen; }
            set { previousScreen = value; }
        }

        /// <summary>
        /// Setting the next screen also points that screen's previousScreen back here, so Esc on it
        /// returns to this one; the value must not be null because the setter dereferences it.
        /// </summary>
        public MenuScreen NextScreen
        {
            get { return nextScreen; }
            set
            {
                nextScreen = value;
                nextScreen.previousScreen = this;
            }
        }

        /// <summary>
        /// Colors are copied from the menu system as Color values at construction, so later color
        /// changes on the menu system do not reach this screen. Engine.GraphicsDevice,
        /// Engine.Content and the FontManager service must be ready, since the constructor reads
        /// the viewport size, loads the four button textures and asks for a font.
        /// </summary>
        public MenuScreen(MenuSystem menuSystem, SpriteFont spriteFont, 
            string menuTitle, bool selectionEnable, bool backEnable, 
            string selectionText, Texture2D backgroundImage)
        {
            itemList = new List<MenuItem>();
            changeSpan = TimeSpan.FromMilliseconds(1000.0);
            selectedItem = 0;
            changeProgress = 0.0;
            windowState = WindowState.Inactive;
            parentMenu = menuSystem;
            this.spriteFont = spriteFont;
            this.menuTitle = menuTitle;
            selectionEnabled = selectionEnable;
            backEnabled = backEnable;
            this.selectionText = selectionText;
            this.backgroundImage = backgroundImage;
            rectangle = new Rectangle(0, 0, Engine.GraphicsDevice.Viewport.Width, Engine.GraphicsDevice.Viewport.Height);
            baseColor = menuSystem.BaseColor;
            selectedColor = menuSystem.SelectedColor;
            gradedColor = menuSystem.GradedColor;
            buttonTexture_A = Engine.Content.Load<Texture2D>("Content/Buttons/A");
            buttonTexture_B = Engine.Content.Load<Texture2D>("Content/Buttons/B");
            buttonTexture_Start = Engine.Content.Load<Texture2D>("Content/Buttons/Start");
            buttonTexture_Back = Engine.Content.Load<Texture2D>("Content/Buttons/Back");
            font = Engine.Services.GetService<FontManager>().GetFont();
            menuSpriteBatch = new SpriteBatch(Engine.GraphicsDevice);
        }
        public Color SelectedColor
        {
            get
            {
                return selectedColor;
            }
            set
            {
                selectedColor = value;
            }
        }
        public Color BaseColor
        {
            get
            {
                return baseColor;
            }
            set
            {
                baseColor = value;
            }
        }
        public Color GradedColor
        {
            get
            {
                return gradedColor;
            }
            set
            {
                gradedColor = value;
            }
        }

        /// <summary>
        /// Items are shown in the order they are added; every overload forwards to the matching
        /// MenuItem constructor, and any state not given is None.
        /// </summary>
        public void AddMenuItem(string itemText, MenuScreen itemLink)
        {
            MenuScreen.MenuItem menuItem = new MenuScreen.MenuItem(itemText, itemLink);
            itemList.Add(menuItem);
        }

        public void AddMenuItem(string itemText, MenuScreen itemLink, MenuState menuState)
        {
            MenuScreen.MenuItem menuItem = new MenuScreen.MenuItem(itemText, itemLink, menuState);
            itemList.Add(menuItem);
        }

        public void AddMenuItem(string itemText, MenuScreen itemLink, MenuState menuState, TriggerStates triggerStates)
        {
            MenuScreen.MenuItem menuItem = new MenuScreen.MenuItem(itemText, itemLink, menuState, triggerStates);
            itemList.Add(menuItem);
        }

        public void AddMenuItem(string itemText, MenuScreen itemLink, MenuState menuState, StateOfGame gameState)
        {
            MenuScreen.MenuItem menuItem = new MenuScreen.MenuItem(itemText, itemLink, menuState, gameState);
            itemList.Add(menuItem);
        }
        public void AddMenuItem(string itemText, MenuScreen itemLink, MenuState menuState, TriggerStates triggerStates, StateOfGame gameState)
        {
            MenuScreen.MenuItem menuItem = new MenuScreen.MenuItem(itemText, itemLink, menuState, triggerStates, gameState);
            itemList.Add(menuItem);
        }

        /// <summary>
        /// Restarts the entry transition and moves the highlight back to the first row when there
        /// are rows.
        /// </summary>
        public void WakeUp()
        {
            if (itemList.Count > 0)
            {
                selectedItem = 0;
            }
            windowState = WindowState.Starting;
        }

        /// <summary>
        /// timePassedSinceLastFrame is in milliseconds. Example: at about 16.7 ms per frame,
        /// progress grows by about 0.0167 per call and reaches 1.0 after about 60 frames; then
        /// Starting becomes Active or Ending becomes Inactive. While the screen is Active or
        /// Inactive, progress does not grow.
        /// </summary>
        public void Update(double timePassedSinceLastFrame)
        {
            if (windowState == WindowState.Starting || windowState == WindowState.Ending)
                changeProgress += timePassedSinceLastFrame / changeSpan.TotalMilliseconds;
            if (changeProgress >= 1.0)
            {
                changeProgress = 0.0;
                if (windowState == WindowState.Starting)
                    windowState = WindowState.Active;
                else if (windowState == WindowState.Ending)
                    windowState = WindowState.Inactive;
            }
        }

        public override string ToString()
        {
            return name;
        }

        /// <summary>
        /// Returns the screen that should be current after this frame's trigger state. That is this
        /// screen when nothing applies, another screen for navigation, or null after Esc on the
        /// start screen has set GameExit. Nothing happens while the menu system blocks updates or
        /// the screen is not yet Active. Off the start screen, Enter, left, right and Esc act only
        /// while Engine.TriggerJob is On; moving the highlight and choosing an item switch it Off.
        /// </summary>
        public MenuScreen ProcessInput()
        {
            if (!parentMenu.BlocksUpdate && windowState == WindowState.Active)
            {
                // On the start screen only Start or Enter (go forward and lock the gamepad device)
                // and Esc (exit) are handled, and TriggerJob is not checked.
                if (this == parentMenu.StartScreen)
                {
                    if (Engine.TriggerState == TriggerStates.StartReleased||
                        Engine.TriggerState== TriggerStates.EnterReleased)
                    {
                        Engine.LockGamePaddevice = true;
                        return  nextScreen;
                    }
                    else
                        if (Engine.TriggerState == TriggerStates.EscReleased)
                        {
                            Engine.TriggerState = TriggerStates.GameExit;
                             return null;
                        }
                }
                else
                {
                    // Up and down move the highlight and switch TriggerJob Off.
                    if (Engine.TriggerState == TriggerStates.DownReleased)
                    {
                        UpdateMenuDown();
                        Engine.TriggerJob = TriggerJob.Off;
                    }
                    if (Engine.TriggerState == TriggerStates.UpReleased)
                    {
                        UpdateMenuUp();
                        Engine.TriggerJob = TriggerJob.Off;
                    }
                    if (Engine.TriggerState == TriggerStates.EnterReleased 
                        && Engine.TriggerJob == TriggerJob.On)
                    {
                        // A screen with nextScreen set ignores its items on Enter and goes
                        // straight to nextScreen.
                        if (nextScreen != null)
                        {
                            return nextScreen;
                        }
                        else if (itemList.Count > 0)
                        {
                            // On the menu system's profile screen, the chosen row's text becomes
                            // the player name.
                            if (parentMenu.MenuScreens.IndexOf(this) ==parentMenu.gameProfileScreenIndex)
                            {
                                parentMenu.PlayerName = itemList[selectedItem].itemText;
                            }
                            // The item's game state is copied to the engine even when it is None;
                            // its menu and trigger states are copied only when they are not None.
                            Engine.StateOfGame = itemList[selectedItem].gameState;
                            if (itemList[selectedItem].menuState!= MenuState.None)
                            {
                                // Starting a new game resets the starting level to 1.
                                if (itemList[selectedItem].menuState == MenuState.NewGame)
                                {
                                    LevelManager.StartLevelIndex = 1;
                                }
                                parentMenu.MenuState = itemList[selectedItem].menuState;
                            }
                            if (itemList[selectedItem].triggerStates != TriggerStates.None)
                            {
                                Engine.TriggerState =itemList[selectedItem].triggerStates;
                            }
                            Engine.TriggerJob = TriggerJob.Off;
                            // Leaving for a screen other than the menu system's active screen
                            // begins this screen's Ending transition. When the link is the active
                            // screen, the menu state is set back to MenuState, except that
                            // SaveProfile and TrailMode are kept.
                            if (parentMenu.ActiveScreen !=itemList[selectedItem].itemLink)
                            {
                                windowState = WindowState.Ending;
                            }
                            else
                                if (parentMenu.MenuState != MenuState.SaveProfile
                                    && parentMenu.MenuState != MenuState.TrailMode)
                                {
                                    parentMenu.MenuState = MenuState.MenuState;
                                }
                            // Gives the target a way back so that Esc on it returns here; a link
                            // to this screen itself is skipped so a screen never becomes its own
                            // previous screen.
                            if (itemList[selectedItem].itemLink != null && itemList[selectedItem].itemLink != this)
                            {
                                itemList[selectedItem].itemLink.previousScreen = this;
                            }
                            // The high score page's text is rebuilt from the global pool each time
                            // it is opened; the pool entry under that key must be a HighScoreData,
                            // or the cast throws.
                            if (itemList[selectedItem].itemLink != null && itemList[selectedItem].itemLink == parentMenu.HighScoreScreen)
                            {
                                parentMenu.HighScoreScreen.BodyText = ((HighScoreData)GlobalVariablePool.GetValue("HighScoreData")).ToString();
                            }
                            // Returns null when the item has no link.
                            return itemList[selectedItem].itemLink;
                        }
                    }
                    if (itemList.Count > 0)
                    {
                            // Left and right act only on a row that carries a combo list.
                            if (itemList[selectedItem].childComboItemExists)
                            {
                                if (Engine.TriggerState == TriggerStates.LeftReleased 
                                    && Engine.TriggerJob == TriggerJob.On)
                                {
                                    Select = Selection.Previous;
                                    UpDateWithMenu(itemList[selectedItem], Select);
                                }
                                else
                                    if (Engine.TriggerState == TriggerStates.RightReleased
                                        && Engine.TriggerJob == TriggerJob.On)
                                    {
                                        Select = Selection.Next;
                                        UpDateWithMenu(itemList[selectedItem], Select);
                                    }
                            }
                    }
                    // Esc returns to the previous screen, and going back to the start screen
                    // unlocks the gamepad device that was locked on leaving it. With no previous
                    // screen, the method falls through and returns this.
                    if (Engine.TriggerState == TriggerStates.EscReleased 
                        && Engine.TriggerJob == TriggerJob.On)
                    {
                        if (previousScreen != null)
                        {
                            if (previousScreen == parentMenu.StartScreen)
                            {
                                Engine.LockGamePaddevice = false;
                            }
                            return previousScreen;
                        }
                    }
                    else
                    return this;
                }
            }
            return this;
        }

        public enum Selection
        {
            Next,
            Previous,
        }

        /// <summary>
        /// Steps the item's combo list, plays the selection sound when one is set, then applies the
        /// new combo index to the setting that the item's menuState names. count is the index of
        /// the newly selected combo entry.
        /// </summary>
        private void UpDateWithMenu(MenuItem item, Selection selection)
        {
            if (selection == Selection.Next)
            {
                item.ComboItem.SelectNext();
            }
            else
            {
                item.ComboItem.SelectPrevious();
            }
            if (parentMenu.SelectionSound != string.Empty)
            {
                Engine.GameSound.SoundName = parentMenu.SelectionSound;
                Engine.GameSound.PlaySound();
            }
            int count = item.ComboItem.comboItems.IndexOf(item.ComboItem.SelectedComboItem);
            switch (item.menuState)
            {
                case MenuState.BackGroundMusicOnOff:
                    // Combo index 0 means music on; any other index mutes and pauses playback.
                    MediaPlayer.IsMuted = ((count == 0) ? false : true);
                    if (MediaPlayer.IsMuted)
                    {
                        MediaPlayer.Pause();
                    }
                    else
                    {
                        MediaPlayer.Resume();
                    }
                    break;
                case MenuState.BackGroundMusicVolume:
                    // The volume bar is the text of combo item 0, edited in place. Each step up
                    // inserts a '|' after its first character and each step down removes the
                    // character at index 1. The bar never shrinks below 3 characters or grows past
                    // 13, and the volume changes by 0.1 per step.
                    if (selection == Selection.Next)
                    {
                        if (item.ComboItem.comboItems[0].itemText.Length < 13)
                        {
                            item.ComboItem.comboItems[0].itemText = item.ComboItem.comboItems[0].itemText.Insert(1, "|");
                            if (MediaPlayer.Volume <= 1.0f)
                            {
                                MediaPlayer.Volume += 0.1f;
                            }
                        }
                    }
                    else
                    {
                        if (item.ComboItem.comboItems[0].itemText.Length > 3)
                        {
                            item.ComboItem.comboItems[0].itemText = item.ComboItem.comboItems[0].itemText.Remove(1, 1);
                            if (MediaPlayer.Volume > 0.0f)
                            {
                                MediaPlayer.Volume -= 0.1f;
                            }
                        }
                    }
                    break;
                case MenuState.AudioEffectOnOff:
                    // The combo index is cast straight to SoundStatus, so the combo entries must
                    // be listed in the same order as that enum's values.
                    Engine.GameSound.SoundState = (SoundStatus)count;
                    break;
                case MenuState.AudioEffectVolume:
                    // Uses the same bar as music volume but caps it at 12 characters; the volume
                    // moves in steps of 0.2 and is clamped to 0..2, so 1.9 + 0.2 gives 2.0.
                    if (selection == Selection.Next)
                    {
                        if (item.ComboItem.comboItems[0].itemText.Length < 12)
                        {
                            item.ComboItem.comboItems[0].itemText = item.ComboItem.comboItems[0].itemText.Insert(1, "|");
                            Engine.GameSound.Volume = MathHelper.Clamp(Engine.GameSound.Volume + 0.2f, 0.0f, 2.0f);
                        }
                    }
                    else
                    {
                        if (item.ComboItem.comboItems[0].itemText.Length > 3)
                        {
                            item.ComboItem.comboItems[0].itemText = item.ComboItem.comboItems[0].itemText.Remove(1, 1);
                            Engine.GameSound.Volume = MathHelper.Clamp(Engine.GameSound.Volume - 0.2f, 0.0f, 2.0f);
                        }
                    }
                    break;
                // Turn speed moves in steps of 0.005 within 0.01..0.05; from 0.01 it takes 8 steps
                // up to reach 0.05.
                case MenuState.AimSensitivity:
                    if (selection == Selection.Next)
                    {
                        if (item.ComboItem.comboItems[0].itemText.Length < 12)
                        {
                            item.ComboItem.comboItems[0].itemText = item.ComboItem.comboItems[0].itemText.Insert(1, "|");
                            Engine.TurnSpeed = MathHelper.Clamp(Engine.TurnSpeed + 0.005f, 0.01f, 0.05f);
                        }
                    }
                    else
                    {
                        if (item.ComboItem.comboItems[0].itemText.Length > 3)
                        {
                            item.ComboItem.comboItems[0].itemText = item.ComboItem.comboItems[0].itemText.Remove(1, 1);
                            Engine.TurnSpeed = MathHelper.Clamp(Engine.TurnSpeed - 0.005f, 0.01f, 0.05f);
                        }
                    }
                    break;
                // Vibration strength moves in steps of 0.05 within 0.1..0.5, so 0.45 + 0.05 gives
                // 0.5 and a further step stays at 0.5.
                case MenuState.VibrationRate:
                    if (selection == Selection.Next)
                    {
                        if (item.ComboItem.comboItems[0].itemText.Length < 12)
                        {
                            item.ComboItem.comboItems[0].itemText = item.ComboItem.comboItems[0].itemText.Insert(1, "|");
                            Engine.Vibration = MathHelper.Clamp(Engine.Vibration + 0.05f, 0.1f, 0.5f);
                        }
                    }
                    else
                    {
                        if (item.ComboItem.comboItems[0].itemText.Length > 3)
                        {
                            item.ComboItem.comboItems[0].itemText = item.ComboItem.comboItems[0].itemText.Remove(1, 1);
                            Engine.Vibration = MathHelper.Clamp(Engine.Vibration - 0.05f, 0.1f, 0.5f);
                        }
                    }
                    break;
                case MenuState.VibrationOnOff:
                    // Index 0 turns vibration on and any other index turns it off, because
                    // Convert.ToBoolean gives false only for 0 and the result is negated.
                    Engine.VibrationOn = !Convert.ToBoolean(count);
                    break;
                case MenuState.HintSystemOnOff:
                    // Same mapping as vibration: index 0 enables hints.
                    Engine.HintEnabled = !Convert.ToBoolean(count);
                    break;
                case MenuState.InvertY:
                    // Not negated: index 0 leaves Y normal and any other index inverts it.
                    Engine.InvertY = Convert.ToBoolean(count);
                    break;
            }
            // When this item is the menu system's difficulty item, its combo index is cast to
            // DifficultyLevel, so the entries must follow that enum's order.
            if (parentMenu.DifficultyInfoItem == item 
                && parentMenu.DifficultyInfoItem != null)
            {
                LevelManager.Difficulty = (DifficultyLevel)count;
            }
        }

        /// <summary>
        /// Moves the highlight to the next selectable row, wrapping from the last row to the first:
        /// with 3 rows and row 2 highlighted, the next is row 0. At least one row must be
        /// selectable for the search loop to stop. On an empty list nothing changes and no sound
        /// plays.
        /// </summary>
        public void UpdateMenuDown()
        {
            int count = itemList.Count;
            if (count > 0)
            {
                ++selectedItem;
                if (selectedItem >= count)
                    selectedItem = 0;
                while (!itemList[selectedItem].isSelectable)
                {
                    ++selectedItem;
                    if (selectedItem >= count)
                        selectedItem = 0;
                }
                if (parentMenu.SelectionSound != string.Empty)
                {
                    Engine.GameSound.SoundName = parentMenu.SelectionSound;
                    Engine.GameSound.PlaySound();
                }
            }
        }

        /// <summary>
        /// Mirrors UpdateMenuDown: from row 0 it wraps to the last row, then keeps stepping back
        /// past rows that are not selectable.
        /// </summary>
        public void UpdateMenuUp()
        {
            int count = itemList.Count;
            if (count > 0)
            {
                --selectedItem;
                if (selectedItem < 0)
                    selectedItem = count - 1;
                while (!itemList[selectedItem].isSelectable)
                {
                    --selectedItem;
                    if (selectedItem < 0)
                        selectedItem = count - 1;
                }
                if (parentMenu.SelectionSound != string.Empty)
                {
                    Engine.GameSound.SoundName = parentMenu.SelectionSound;
                    Engine.GameSound.PlaySound();
                }
            }
        }
        /// <summary>
        /// Draws into Engine.SpriteBatch, which the caller must already have begun. The transition
        /// progress is eased with SmoothStep, and rows start at x=300, y=260, 40 pixels apart.
        /// </summary>
        public void Draw()
        {
            if (windowState == WindowState.Inactive)
                return;
            float progress = MathHelper.SmoothStep(0.0f, 1f, (float)changeProgress);
            int itemY = 260;
            float itemX = 300f;
            float alpha;
            float layerDepth;
            Color backgroundColor;
            switch (windowState)
            {
                // Starting slides the text in from 200 pixels to the left while the background
                // fades in: at progress 0.5, itemX = 300 - 200 × 0.5 = 200 and the background
                // alpha is 0.5.
                case WindowState.Starting:
                    itemX -= 200f * (1f - progress);
                    alpha = progress;
                    layerDepth = 0.5f;
                    backgroundColor = new Color(new Vector4(1f, 1f, 1f, alpha));
                    break;
                // Ending slides the text 200 pixels to the right, finishing at x=500, and keeps
                // the background fully opaque.
                case WindowState.Ending:
                    itemX += 200f * progress;
                    alpha = 1f - progress;
                    layerDepth = 1f;
                    backgroundColor = Color.White;
                    break;
                default:
                    alpha = 1f;
                    layerDepth = 1f;
                    backgroundColor = Color.White;
                    break;
            }
            Color fadeColor = new Color(new Vector4(1f, 1f, 1f, alpha));
            Engine.SpriteBatch.Draw(backgroundImage, new Vector2(), rectangle, backgroundColor, 0.0f, Vector2.Zero, 1f, SpriteEffects.None, layerDepth);
            Engine.SpriteBatch.DrawString(spriteFont, menuTitle, new Vector2(itemX, 100f), Color.Black, 0.0f, Vector2.Zero, 1.5f, SpriteEffects.None, 0.0f);
            // Button hints are placed from the viewport's bottom center. The A icon sits at the
            // center, 120 pixels above the bottom, with its label 55 pixels to the right; the B
            // icon and the Back label sit 275 and 330 pixels right of center.
            if (selectionEnabled)
            {
                if (buttonTexture_A != null)
                {
                    rect.X = Engine.GraphicsDevice.Viewport.Width / 2;
                    rect.Y = Engine.GraphicsDevice.Viewport.Height - 120;
                    rect.Width = 40;
                    rect.Height = 40;
                    Engine.SpriteBatch.Draw(buttonTexture_A, rect, Color.White);
                }
                pos.X = Engine.GraphicsDevice.Viewport.Width / 2 + 55;
                pos.Y = Engine.GraphicsDevice.Viewport.Height - 125;
                Engine.SpriteBatch.DrawString(spriteFont, selectionText, pos, Color.White);
            }
            if (backEnabled)
            {
                if (buttonTexture_B != null)
                {
                    rect.X = Engine.GraphicsDevice.Viewport.Width / 2 + 275;
                    rect.Y = Engine.GraphicsDevice.Viewport.Height - 120;
                    rect.Width = 40;
                    rect.Height = 40;
                    Engine.SpriteBatch.Draw(buttonTexture_B, rect, Color.White);
                }
                pos.X = Engine.GraphicsDevice.Viewport.Width / 2 + 330;
                pos.Y = Engine.GraphicsDevice.Viewport.Height - 125;
                Engine.SpriteBatch.DrawString(spriteFont,"Back", pos, Color.White);
            }
            for (int index = 0; index < itemList.Count; ++index)
            {
                Vector2 position = new Vector2(itemX, itemY);
                Color itemColor = baseColor;
                // The highlighted row takes selectedColor even if it is not selectable; other
                // unselectable rows are drawn in gradedColor.
                if (index == selectedItem)
                    itemColor = selectedColor;
                else if (!itemList[index].isSelectable)
                    itemColor = gradedColor;
                if (index == selectedItem)
                {
                    // Grows by 0.006 per draw up to 1.1, then shrinks back to 1.0, taking about 17
                    // draws each way.
                    if (scaleUp)
                    {
                        scale += 0.006f;
                        if (scale >= 1.1f)
                            scaleUp = false;
                    }
                    else
                    {
                        scale -= 0.006f;
                        if (scale <= 1.0f)
                            scaleUp = true;
                    }
                    Engine.SpriteBatch.DrawString(spriteFont, itemList[index].itemText, position, itemColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                }
                else
                {
                    Engine.SpriteBatch.DrawString(spriteFont, itemList[index].itemText, position, itemColor, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 0.0f);
                }
                itemY += 40;  
                if (itemList[index].childComboItemExists)
                {
                    // The combo's current entry sits 25 pixels right of the row text's unscaled
                    // measured width. It uses the row's color and, when highlighted, the same
                    // pulse scale.
                    Vector2 comboPosition = position + new Vector2(spriteFont.MeasureString(itemList[index].itemText).X, 0.0f) + new Vector2(25f, 0.0f);
                    if (index == selectedItem)
                    {
                        Engine.SpriteBatch.DrawString(spriteFont, itemList[index].ComboItem.SelectedComboItem.itemText, comboPosition, itemColor, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                    }
                    else
                    {
                        Engine.SpriteBatch.DrawString(spriteFont, itemList[index].ComboItem.SelectedComboItem.itemText, comboPosition, itemColor, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 0.0f);
                    }
                }
            }
            // A static page draws its body text one row up from where the next row would go, which
            // is the last row's line; with no rows itemY is still 260, so the text sits at y=220.
            if (isStaticPage)
            {
                Vector2 position = new Vector2(itemX, itemY);
                if (bodyText != null)
                {
                    position.Y = itemY - 40;
                    Engine.SpriteBatch.DrawString(spriteFont, bodyText, position, baseColor, 0.0f, Vector2.Zero, scaleFont, SpriteEffects.None, 0.0f);
                }
                position.X = itemX + 80;
                // Only the start screen shows the Start and Back hints, placed from the body text
                // position: the icons are 60 pixels left of x = itemX + 80, and the Back icon is
                // 70 pixels below the Start icon.
                if (this == parentMenu.StartScreen)
                {
                    if (buttonTexture_Start != null)
                    {
                        rect.X = (int)position.X - 60;
                        rect.Y = (int)position.Y;
                        rect.Width = 40;
                        rect.Height = 40;
                        Engine.SpriteBatch.Draw(buttonTexture_Start, rect, Color.White);
                    }
                    Engine.SpriteBatch.DrawString(spriteFont, "to Start", position + new Vector2(-10, -10), baseColor);
                    if (buttonTexture_Back != null)
                    {
                        rect.X = (int)position.X - 60;
                        rect.Y = (int)position.Y + 70;
                        rect.Width = 40;
                        rect.Height = 40;
                        Engine.SpriteBatch.Draw(buttonTexture_Back, rect, Color.White);
                    }
                    Engine.SpriteBatch.DrawString(spriteFont, "to Exit", position + new Vector2(-10, 60), baseColor);
                }
            }
        }

        /// <summary>
        /// Releases only the sprite batch created in the constructor; the textures and fonts come
        /// from the content manager and the font service and are not disposed here.
        /// </summary>
        public void Dispose()
        {
            menuSpriteBatch.Dispose();
        }
        /// <summary>
        /// One row of a screen: its display text, an optional target screen, and the states copied
        /// into the menu system and engine when it is chosen. Every constructor goes through SetUp,
        /// which marks the row selectable, so a greyed-out row needs isSelectable set to false
        /// afterwards.
        /// </summary>
        public class MenuItem
        {
            public string itemText;
            public MenuScreen itemLink;
            public bool isSelectable;
            internal MenuState menuState;
            internal TriggerStates triggerStates;
            internal StateOfGame gameState;
            /// <summary>
            /// Null until AddComboItems is called; childComboItemExists tells ProcessInput and Draw
            /// whether to use it.
            /// </summary>
            public ComboItemComponent ComboItem;
            public bool childComboItemExists;

            public MenuItem(string itemText, MenuScreen itemLink)
            {
                SetUp(itemText, itemLink, MenuState.None,
                    TriggerStates.None, StateOfGame.None);
            }

            public MenuItem( string itemText, MenuScreen itemLink, MenuState menuState)
            {
                SetUp(itemText, itemLink, menuState,
                    TriggerStates.None, StateOfGame.None);
            }

            public MenuItem(string itemText, MenuScreen itemLink, MenuState menuState, TriggerStates triggerStates)
            {
                SetUp(itemText, itemLink, menuState,
                    triggerStates, StateOfGame.None);
            }
            public MenuItem(string itemText, MenuScreen itemLink, MenuState menuState, StateOfGame gameState)
            {
                SetUp(itemText, itemLink, menuState, TriggerStates.None, gameState);
            }
            public MenuItem(string itemText, MenuScreen itemLink, MenuState menuState, TriggerStates triggerStates, StateOfGame gameState)
            {
                SetUp(itemText, itemLink, menuState, triggerStates, gameState);
            }
            private void SetUp(String itemText, MenuScreen itemLink,
            MenuState menuState, TriggerStates triggerStates, StateOfGame gameState)
            {
                this.itemText = itemText;
                this.itemLink = itemLink;
                this.menuState = menuState;
                this.triggerStates = triggerStates;
                this.gameState = gameState;
                isSelectable = true;
            }
            /// <summary>
            /// Replaces any existing combo list with a new empty one.
            /// </summary>
            public void AddComboItems()
            {
                ComboItem = new ComboItemComponent();
                childComboItemExists = true;
            }
        }
    }
}
