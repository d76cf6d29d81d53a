/*
 * Every value of an order line is set once by the constructor and read through get-only
 * properties. Description combines the count and the product name for display.
 */
namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// One line of an open order, as the server (or the off-line store) keeps it.
    /// </summary>
    public class LocalOpenOrderItem
    {
        private int _id;
        private int _seatNumber;
        /// <summary>
        /// Held as decimal, so quantities with fractions fit.
        /// </summary>
        private decimal _numberOfOrderedProducts;
        private Product _product;
        private ProductRequestedOptionalComponent[] _requestedOptionalComponents;
        private decimal _price;
        /// <summary>
        /// Taken as given; nothing here computes it from _price and the count.
        /// </summary>
        private decimal _value;

        public LocalOpenOrderItem(int id, int seatNumber, decimal numberOfOrderedProducts, Product product,
            ProductRequestedOptionalComponent[] requestedOptionalComponents, decimal price, decimal value)
        {
            _id = id;
            _seatNumber = seatNumber;
            _numberOfOrderedProducts = numberOfOrderedProducts;
            _product = product;
            _requestedOptionalComponents = requestedOptionalComponents;
            _price = price;
            _value = value;
        }

        public int ID
        {
            get { return _id; }
        }

        public int SeatNumber
        {
            get { return _seatNumber; }
        }

        public decimal NumberOfOrderedProducts
        {
            get { return _numberOfOrderedProducts; }
        }

        public Product Product
        {
            get { return _product; }
        }

        public ProductRequestedOptionalComponent[] RequestedOptionalComponents
        {
            get { return _requestedOptionalComponents; }
        }

        public decimal Price
        {
            get { return _price; }
        }

        public decimal Value
        {
            get { return _value; }
        }

        /// <summary>
        /// Shown by the grids of open items, e.g. "2 x Cafea".
        /// </summary>
        public string Description
        {
            // "0.##" drops trailing zeros and keeps at most two decimals: 2.00 shows "2", 1.25
            // shows "1.25"; a null Product throws here.
            get { return NumberOfOrderedProducts.ToString("0.##") + " x " + Product.Name; }
        }
    }
}
