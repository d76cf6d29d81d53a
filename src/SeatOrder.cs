/*
 * Groups the open order items for one seat number. The list starts empty and is handed out as the
 * same instance, so callers add and remove items on it directly.
 */
using System.Collections.Generic;

namespace Flex.PriroNex.Mobile
{
    public class SeatOrder
    {
        int _seatNumber;
        List<LocalOpenOrderItem> _items = new List<LocalOpenOrderItem>();

        public SeatOrder(int seatNumber)
        {
            _seatNumber = seatNumber;
        }

        public int SeatNumber
        {
            get { return _seatNumber; }
        }

        public List<LocalOpenOrderItem> Items
        {
            get { return _items; }
        }
    }
}
