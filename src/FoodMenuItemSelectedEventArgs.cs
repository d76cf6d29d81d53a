/*
 * Carries a chosen food menu item to MenuItemSelected handlers, with a flag, true by default, that
 * a handler can clear to keep the raising control from opening that item afterwards.
 */
namespace Flex.PriroNex.Mobile
{
    public class FoodMenuItemSelectedEventArgs
    {
        IFoodMenuItem _foodMenuItem;
        bool _shouldNavigateToChildren = true;

        public FoodMenuItemSelectedEventArgs(IFoodMenuItem foodMenuItem)
        {
            _foodMenuItem = foodMenuItem;
        }

        public IFoodMenuItem FoodMenuItem
        {
            get { return _foodMenuItem; }
        }

        public bool ShouldNavigateToChildren
        {
            get { return _shouldNavigateToChildren; }
            set { _shouldNavigateToChildren = value; }
        }
    }
}
