/*
 * A leaf menu entry that wraps a product under an id and takes its Name from that product. It
 * always reports itself as a menu item with no subitems, and only its Parent link can change after
 * construction.
 */
namespace Flex.PriroNex.Mobile
{
    public class FoodMenuItem : IFoodMenuItem
    {
        private int _id;
        private Product _product;
        private IFoodMenuItem _parent;

        public FoodMenuItem(int id, Product product)
        {
            _product = product;
            _id = id;
        }

        public int ID
        {
            get { return _id; }
        }

        public Product Product
        {
            get { return _product; }
        }


        public IFoodMenuItem Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;
            }
        }

        public string Name
        {
            get { return this.Product.Name; }
        }

        IFoodMenuItem[] IFoodMenuItem.Subitems
        {
            // A new empty array is returned on each read, so callers always get zero subitems
            // rather than null.
            get { return new IFoodMenuItem[] { }; }
        }

        public bool IsMenuItem
        {
            get { return true; }
        }
    }
}
