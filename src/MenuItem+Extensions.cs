/*
 * Menu items that each carry the object their action works on, so code handling the click can read
 * it back through the read-only property. Each caption is built in the constructor from the
 * carried object's name or description.
 */
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// Carries one food from the menu, and its caption is the food's Name.
    /// </summary>
    public class AddOrderItemFromExistingAction : SafeMenuItem
    {
        private FoodMenuItem _foodMenuItem;

        public AddOrderItemFromExistingAction(FoodMenuItem foodMenuItem)
        {
            _foodMenuItem = foodMenuItem;
            // Name is read here, so foodMenuItem must not be null.
            this.Text = foodMenuItem.Name;
        }

        public FoodMenuItem FoodMenuItem
        {
            get
            {
                return _foodMenuItem;
            }
        }
    }

    /// <summary>
    /// Carries an order line view, and its caption names the product being replaced.
    /// </summary>
    public class ReplaceProductAction : SafeMenuItem
    {
        private OrderItemView _orderItemView;

        public ReplaceProductAction(OrderItemView orderItemView)
        {
            _orderItemView = orderItemView;
            // Reads Description through the view's OrderItem, so both the view and its OrderItem
            // must be non-null.
            this.Text = "Inlocuieste " + _orderItemView.OrderItem.Description + " cu ...";
        }

        public OrderItemView OrderItemView
        {
            get
            {
                return _orderItemView;
            }
        }
    }

    /// <summary>
    /// Carries an order item directly rather than its view, unlike the replace and remove actions.
    /// </summary>
    public class ChangeOrderItemOptionsAction : SafeMenuItem
    {
        private OrderItem _orderItem;

        public ChangeOrderItemOptionsAction(OrderItem orderItem)
        {
            _orderItem = orderItem;
            // A later change to the item's Description does not update this caption.
            this.Text = "Optiuni pt. " + _orderItem.Description;
        }

        public OrderItem OrderItem
        {
            get
            {
                return _orderItem;
            }
        }
    }

    /// <summary>
    /// Menu item that opens the optional components of one order item. Its caption is fixed at
    /// construction.
    /// </summary>
    public class ChangeOptionalComponentsAction : SafeMenuItem
    {
        private OrderItem _orderItem;

        public ChangeOptionalComponentsAction(OrderItem orderItem)
        {
            _orderItem = orderItem;
            this.Text = "Componente optionale pt. " + _orderItem.Description;
        }

        public OrderItem OrderItem
        {
            get
            {
                return _orderItem;
            }
        }
    }

    /// <summary>
    /// Carries an order line view, and its caption is built from that view's OrderItem description
    /// in the same way as ReplaceProductAction.
    /// </summary>
    public class RemoveOrderItemAction : SafeMenuItem
    {
        private OrderItemView _orderItemView;

        public RemoveOrderItemAction(OrderItemView orderItemView)
        {
            _orderItemView = orderItemView;
            this.Text = "Renunta la " + _orderItemView.OrderItem.Description;
        }

        public OrderItemView OrderItemView
        {
            get
            {
                return _orderItemView;
            }
        }
    }
}
