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
            // Convert.ToInt32 rounds halves to even, so a quantity of 2.5 shows as "2 x" and 3.5
            // as "4 x". Value is not rounded.
            get { return Convert.ToInt32(Quantity).ToString() + " x " + this.Product.Name;}
        }
    }
}
