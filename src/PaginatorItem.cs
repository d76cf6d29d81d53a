using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// One row of the Paginator: a button that shows the name of the menu item it carries.
    /// </summary>
    public class PaginatorItem : Button
    {
        private IFoodMenuItem _foodMenuItem;

        public PaginatorItem()
        {}

        public IFoodMenuItem FoodMenuItem
        {
            get { return _foodMenuItem; }
            set
            {
                _foodMenuItem = value;
                this.Text = value == null ? string.Empty : value.Name;
            }
        }
    }
}
