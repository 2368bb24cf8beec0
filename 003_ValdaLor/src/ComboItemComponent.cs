using System;
using System.Collections.Generic;

namespace ValdaLor
{
    /// <summary>
    /// The Left/Right choices of one menu item; the index of the selected choice is the value of
    /// the setting the item stands for.
    /// </summary>
    public class ComboItemComponent
    {
        public List<MenuScreen.MenuItem> comboItems;
        private int selectedIndex;

        /// <summary>
        /// The first choice added is selected until Left or Right moves on.
        /// </summary>
        public MenuScreen.MenuItem SelectedComboItem
        {
            get { return comboItems[selectedIndex]; }
        }

        public ComboItemComponent()
        {
            comboItems = new List<MenuScreen.MenuItem>();
            selectedIndex = 0;
        }

        public void AddMenuItem(string itemText, MenuScreen itemLink)
        {
            comboItems.Add(new MenuScreen.MenuItem(itemText, itemLink));
        }

        /// <summary>
        /// Steps to the next choice and stops at the last one.
        /// </summary>
        public void SelectNext()
        {
            if (selectedIndex < comboItems.Count - 1)
                selectedIndex++;
        }

        /// <summary>
        /// Steps to the previous choice and stops at the first one.
        /// </summary>
        public void SelectPrevious()
        {
            if (selectedIndex > 0)
                selectedIndex--;
        }
    }
}
