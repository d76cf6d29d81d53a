/*
 * Holds the closed bill notes of one table as read-only data: a table name and an array of closed
 * notes, each with an id, a timestamp, a total value and the products sold on it. Every value is
 * set once in a constructor and then only read through getters. The arrays are stored and returned
 * as passed in, so the caller and this object share the same array instances.
 */
using System;

namespace Flex.PriroNex.Mobile.BillUseCase
{
    public class TableBillNotes
    {
        private string _tableName;
        private ClosedBillNote[] _billNotes;

        public string TableName { get { return _tableName; } }
        public ClosedBillNote[] BillNotes { get { return _billNotes; } }

        public TableBillNotes(string tableName, ClosedBillNote[] billNotes)
        {
            _tableName = tableName;
            _billNotes = billNotes;
        }

        /// <summary>
        /// One closed note. Value is stored as given and is not computed from the products.
        /// </summary>
        public class ClosedBillNote
        {
            private int _id;
            private DateTime _dateAndTime;
            private decimal _value;
            private SoldProduct[] _products;

            public int Id { get { return _id; } }
            public DateTime DateAndTime { get { return _dateAndTime; } }
            public decimal Value { get { return _value; } }
            public SoldProduct[] Products { get { return _products; } }

            public ClosedBillNote(int id, DateTime dateAndTime, decimal value, SoldProduct[] products)
            {
                _id = id;
                _dateAndTime = dateAndTime;
                _value = value;
                _products = products;
            }
        }

        /// <summary>
        /// One product line on a note. Quantity is a decimal, so fractional amounts can be held.
        /// </summary>
        public class SoldProduct
        {
            private string _productName;
            private decimal _quantity;
            private decimal _value;

            public string ProductName { get { return _productName; } }
            public decimal Quantity { get { return _quantity; } }
            public decimal Value { get { return _value; } }

            public SoldProduct(string productName, decimal quantity, decimal value)
            {
                _productName = productName;
                _quantity = quantity;
                _value = value;
            }
        }
    }
}
