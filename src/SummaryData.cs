using System.Collections.Generic;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// What was sold, one line per product with its quantities and values added up.
    /// </summary>
    public class SummaryData
    {
        /// <summary>
        /// One sold line, before the lines of the same product are added up.
        /// </summary>
        public class ProductSold : SummaryDataItem
        {
            public ProductSold(Product product, decimal quantity, decimal value)
                : base(product, quantity, value)
            {}
        }

        private SummaryDataItem[] _items;
        private decimal _total;

        public SummaryData(ProductSold[] products)
        {
            List<SummaryDataItem> items = new List<SummaryDataItem>();
            foreach (ProductSold sold in products)
            {
                int index = items.FindIndex(delegate(SummaryDataItem item) { return item.Product.Equals(sold.Product); });
                if (index < 0)
                    items.Add(new SummaryDataItem(sold.Product, sold.Quantity, sold.Value));
                else
                    items[index] = new SummaryDataItem(sold.Product, items[index].Quantity + sold.Quantity, items[index].Value + sold.Value);
                _total += sold.Value;
            }
            _items = items.ToArray();
        }

        public SummaryDataItem[] Items
        {
            get { return _items; }
        }

        public decimal Total
        {
            get { return _total; }
        }
    }
}
