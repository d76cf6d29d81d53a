/*
 * Pairs an optional component of a product with the number of portions requested. The component is
 * fixed at construction, and NumberOfPortions can be changed later. Being decimal, the count can
 * hold fractions such as 0.5.
 */
namespace Flex.PriroNex.Mobile
{
    public class ProductRequestedOptionalComponent
    {
        private ProductOptionalComponent _optionalComponent;
        private decimal _numberOfPortions;

        public ProductRequestedOptionalComponent(ProductOptionalComponent optionalComponent, decimal numberOfPortions)
        {
            _optionalComponent = optionalComponent;
            _numberOfPortions = numberOfPortions;
        }

        public ProductOptionalComponent OptionalComponent
        {
            get
            {
                return _optionalComponent;
            }
        }

        public decimal NumberOfPortions
        {
            get
            {
                return _numberOfPortions;
            }
            // No range check is made, so zero or negative values are stored as given.
            set
            {
                _numberOfPortions = value;
            }
        }
    }
}
