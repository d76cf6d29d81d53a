/*
 * Pairs a product with an error message; both are given to the constructor and are read-only
 * afterwards.
 */
namespace Flex.PriroNex.Mobile
{
    public class FailedProduct
    {
        private Product _product;
        private string _errorMessage;

        public FailedProduct(Product product, string errorMessage)
        {
            _product = product;
            _errorMessage = errorMessage;
        }

        public Product Product
        {
            get { return _product; }
        }
        public string ErrorMessage
        {
            get { return _errorMessage; }
        }

    }
}
