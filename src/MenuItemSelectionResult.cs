namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// The menu item chosen in the product picker.
    /// </summary>
    public class MenuItemSelectionResult
    {
        private FoodMenuItem _menuItem;

        public MenuItemSelectionResult(FoodMenuItem menuItem)
        {
            _menuItem = menuItem;
        }

        public FoodMenuItem MenuItem
        {
            get { return _menuItem; }
        }
    }
}
