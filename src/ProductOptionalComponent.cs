/*
 * Holds one optional component's ID, name and portion quantity, set by the constructor and exposed
 * through read-only properties.
 */
namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// An optional extra of a product, ordered in portions.
    /// </summary>
    public class ProductOptionalComponent
    {
        private int _componentID;
        private string _name;
        private decimal _portionQuantity;

        public ProductOptionalComponent(int componentID, string name, decimal portionQuantity)
        {
            _componentID = componentID;
            _name = name;
            _portionQuantity = portionQuantity;
        }

        /// <summary>
        /// ProductOptionalComponentsSelector matches an order item's requested components to the
        /// product's components by this value, not by object reference.
        /// </summary>
        public int ComponentID
        {
            get { return _componentID; }
        }

        public string Name
        {
            get { return _name; }
        }

        public decimal PortionQuantity
        {
            get { return _portionQuantity; }
        }
    }
}
