/*
 * Holds one summary line: a product, a quantity and a value, all fixed at construction, plus a
 * Description built from the quantity and the product name. Value is stored as given and is not
 * derived from quantity here.
 */
using System;

namespace Flex.PriroNex.Mobile
{
    public class SummaryDataItem
    {
        private Product _product;
        private decimal _value;
        private decimal _quantity;

        public SummaryDataItem(Product product, decimal quantity, decimal value)
        {
            _product = product;
            _quantity = quantity;
            _value = value;
        }

        public Product Product
        {
            get { return _product; }
        }
        
        public decimal Value
        {
            get { return _value; }
        }

        public decimal Quantity
        {
            get { return _quantity; }
        }

        public string Description
        {
            // As an open order's line: a quantity of 2.5 shows as "2.5 x", a whole one without
            // decimals.
            get { return Quantity.ToString("0.##") + " x " + this.Product.Name;}
        }
    }
}
