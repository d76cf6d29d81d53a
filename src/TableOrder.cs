/*
 * Holds the seat orders of one table in the order they were added and exposes them through a
 * count, an indexer and enumeration. AddSeat links each seat back to this table order before
 * storing it. GetOrderedFoodMenuItems flattens the items of every seat into a list of distinct
 * menu items.
 */
using System.Collections;
using System.Collections.Generic;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// The seats' orders of one table.
    /// </summary>
    public class TableOrder : IEnumerable<OrderPerSeat>
    {
        private ClubTable _table;
        private List<OrderPerSeat> _seats = new List<OrderPerSeat>();

        public TableOrder(ClubTable table)
        {
            _table = table;
        }

        public ClubTable Table
        {
            get { return _table; }
        }

        public void AddSeat(OrderPerSeat orderPerSeat)
        {
            // Sets the seat's back-reference before storing the seat. Nothing checks for
            // duplicates, so adding the same seat twice lists it twice.
            orderPerSeat.TableOrder = this;
            _seats.Add(orderPerSeat);
        }

        public int Count
        {
            get { return _seats.Count; }
        }

        public OrderPerSeat this[int index]
        {
            get { return _seats[index]; }
        }

        /// <summary>
        /// The menu items already ordered on any seat of this table, each once.
        /// </summary>
        public FoodMenuItem[] GetOrderedFoodMenuItems()
        {
            List<FoodMenuItem> result = new List<FoodMenuItem>();
            foreach (OrderPerSeat seat in _seats)
                foreach (OrderItem item in seat.OrderItems)
                    if (!result.Contains(item.MenuItem))
                        result.Add(item.MenuItem);
            return result.ToArray();
        }

        public IEnumerator<OrderPerSeat> GetEnumerator()
        {
            return _seats.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
