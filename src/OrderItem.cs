/*
 * A mutable holder for one ordered menu item: its quantity, starting at 1, and the serving options
 * and optional components chosen for it.
 */
namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// One line of an order being composed on the device; it starts at one product.
    /// </summary>
    public class OrderItem
    {
        private FoodMenuItem _menuItem;
        /// <summary>
        /// This is a decimal, so fractional quantities can be held, like the decimal
        /// NumberOfPriceListItems of OrderItemBean.
        /// </summary>
        private decimal _numberOfOrderedProducts = 1;
        /// <summary>
        /// Both arrays start empty rather than null, so a new item can be enumerated at once; the
        /// setters do not reject null.
        /// </summary>
        private ProductServingOption[] _selectedOptions = new ProductServingOption[0];
        private ProductRequestedOptionalComponent[] _requestedOptionalComponents = new ProductRequestedOptionalComponent[0];

        public OrderItem(FoodMenuItem menuItem)
        {
            _menuItem = menuItem;
        }

        public FoodMenuItem MenuItem
        {
            get { return _menuItem; }
            set { _menuItem = value; }
        }

        public decimal NumberOfOrderedProducts
        {
            get { return _numberOfOrderedProducts; }
            set { _numberOfOrderedProducts = value; }
        }

        public string Description
        {
            // This reads through MenuItem, so it needs a non-null menu item.
            get { return MenuItem.Name; }
        }

        public ProductServingOption[] SelectedOptions
        {
            get { return _selectedOptions; }
            set { _selectedOptions = value; }
        }

        public ProductRequestedOptionalComponent[] RequestedOptionalComponents
        {
            get { return _requestedOptionalComponents; }
            set { _requestedOptionalComponents = value; }
        }
    }
}
