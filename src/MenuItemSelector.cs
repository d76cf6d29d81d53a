/*
 * A modal dialog for picking one product from the menu tree. It hosts a MenuItemSelectorControl,
 * opens it at a given item, and closes with OK as soon as the control reports a menu item rather
 * than a category. One instance is created on first use and reused for every SelectMenuItem call,
 * so the control is set up only once.
 */
using System;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    public partial class MenuItemSelector : FormBase
    {
        #region Cache

        private static MenuItemSelector _cachedSelector = null;
        /// <summary>
        /// Built on first access; every later SelectMenuItem call shows this same form.
        /// </summary>
        private static MenuItemSelector CachedSelector
        {
            get
            {
                if (_cachedSelector == null)
                    _cachedSelector = new MenuItemSelector();
                return _cachedSelector;
            }
        }
        #endregion
    
        private FoodMenuItem _selectedFoodMenuItem = null;

        public MenuItemSelector()
        {
            InitializeComponent();

            menuItemSelectorControl1.Init();

            menuItemSelectorControl1.MenuItemSelected += new FoodMenuItemSelectedEventHandler(menuItemSelectorControl1_MenuItemSelected);

        }

        public static MenuItemSelectionResult SelectMenuItem(IFoodMenuItem defaultFoodMenuItem)
        {
            CachedSelector.Navigate(defaultFoodMenuItem);
            // Navigate runs before ShowDialog so the dialog opens at the requested item; any
            // result other than OK, such as the Abandon button, yields null.
            if (DialogResult.OK == CachedSelector.ShowDialog())
            {
                return new MenuItemSelectionResult(CachedSelector._selectedFoodMenuItem);
            }
            else
                return null;
        }

        private void menuItemSelectorControl1_MenuItemSelected(FoodMenuItemSelectedEventArgs e)
        {
            // A category falls through with ShouldNavigateToChildren still true, so the control
            // opens it. A menu item ends the dialog, and clearing the flag stops the control from
            // navigating into it.
            if (e.FoodMenuItem.IsMenuItem)
            {
                e.ShouldNavigateToChildren = false;
                _selectedFoodMenuItem = (FoodMenuItem)e.FoodMenuItem;
                this.DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void Navigate(IFoodMenuItem menuItem)
        {
            menuItemSelectorControl1.Navigate(menuItem);
        }
    }
}
