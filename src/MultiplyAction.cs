/*
 * Menu entry whose caption names an order item's description; it exposes the item view it was
 * built for.
 */
namespace Flex.PriroNex.Mobile
{
    public class MultiplyAction : SafeMenuItem
    {
        private OrderItemView _orderItemView;

        public MultiplyAction(OrderItemView orderItemView)
        {
            _orderItemView = orderItemView;
            base.Text = "Multiplica " + _orderItemView.OrderItem.Description + " ...";
        }

        public OrderItemView OrderItemView
        {
            get { return _orderItemView; }
        }
    }
}
