using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// One row of the Paginator: a framed label that shows the name of the menu item it carries.
    /// (A label, because Mono draws no text on buttons as low as the rows.)
    /// </summary>
    public class PaginatorItem : Label
    {
        private IFoodMenuItem _foodMenuItem;

        public PaginatorItem()
        {
            this.BorderStyle = BorderStyle.FixedSingle;
            this.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        }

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
