/*
 * Holds an order's items in two views: a flat list in insertion order, and a grouping by seat
 * number. AddOpenOrderItem and RemoveOpenOrderItem keep the two views in step.
 */
using System;
using System.Collections.Generic;

namespace Flex.PriroNex.Mobile
{
    public class LocalOpenOrder
    {

        private DateTime _orderDateTime;
        private List<LocalOpenOrderItem> _openOrderItems = new List<LocalOpenOrderItem>();

        /// <summary>
        /// SortedList keeps seat groups ordered by seat number, so SeatOrders comes out sorted
        /// whatever order items were added in.
        /// </summary>
        private SortedList<int, SeatOrder> _seatOrders = new SortedList<int, SeatOrder>();

        public LocalOpenOrder(DateTime orderDateTime)
        {
            _orderDateTime = orderDateTime;
        }

        public DateTime OrderDateTime
        {
            get
            {
                return _orderDateTime;
            }
        }

        public LocalOpenOrderItem[] OpenOrderItems
        {
            get
            {
                // Returns a fresh array, so callers cannot change the internal list through it.
                return _openOrderItems.ToArray();
            }
        }

        public void AddOpenOrderItem(LocalOpenOrderItem item)
        {
            _openOrderItems.Add(item);
            // The first item for a seat creates that seat's group. Later items for the same seat
            // join it.
            if (_seatOrders.ContainsKey(item.SeatNumber))
            {
                _seatOrders[item.SeatNumber].Items.Add(item);
            }
            else
            {
                SeatOrder so = new SeatOrder(item.SeatNumber);
                so.Items.Add(item);
                this._seatOrders.Add(so.SeatNumber, so);
            }
            
        }

        public void RemoveOpenOrderItem(int itemID)
        {
            LocalOpenOrderItem foundItem = null;
            // The first item with a matching ID is taken. Any later duplicates stay.
            foreach (LocalOpenOrderItem item in this.OpenOrderItems)
            {
                if (item.ID == itemID)
                {
                    foundItem = item;
                    break;
                }
            }
            if (foundItem == null)
                throw new ApplicationException("Nu gasesc un element cu ID-ul " + itemID.ToString());
            this._openOrderItems.Remove(foundItem);
            // The item leaves its seat group too, and a seat left empty is dropped.
            SeatOrder seatOrder = this._seatOrders[foundItem.SeatNumber];
            seatOrder.Items.Remove(foundItem);
            if (seatOrder.Items.Count == 0)
                this._seatOrders.Remove(foundItem.SeatNumber);
        }

        public SeatOrder[] SeatOrders
        {
            get
            {
                List<SeatOrder> so = new List<SeatOrder>(this._seatOrders.Values);
                return so.ToArray();
            }
        }

    }   
}
