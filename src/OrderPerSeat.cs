/*
 * Groups the order items of one seat number and links back to a TableOrder, which the constructor
 * leaves unset.
 */
using System.Collections.Generic;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// The order lines of one seat of a table.
    /// </summary>
    public class OrderPerSeat
    {
        private int _seatNumber;
        private List<OrderItem> _orderItems = new List<OrderItem>();
        private TableOrder _tableOrder;

        public OrderPerSeat(int seatNumber)
        {
            _seatNumber = seatNumber;
        }

        public int SeatNumber
        {
            get { return _seatNumber; }
        }

        public List<OrderItem> OrderItems
        {
            // Returns the live list, so callers add and remove items on it directly; the list
            // itself cannot be replaced.
            get { return _orderItems; }
        }

        public TableOrder TableOrder
        {
            get { return _tableOrder; }
            set { _tableOrder = value; }
        }
    }
}
