/*
 * Builds one branch of a food menu tree: a category keeps its subcategories and food items, and
 * each Add points the child's Parent back at this category so the tree can be walked upward.
 * IsMenuItem is false, which marks the node as a grouping and not an orderable food.
 */
using System.Collections.Generic;

namespace Flex.PriroNex.Mobile
{
    public class FoodCategory : IFoodMenuItem
    {
        private string _description;
        private IFoodMenuItem _parent;
        private List<FoodCategory> _subcategories = new List<FoodCategory>();
        private List<FoodMenuItem> _foods = new List<FoodMenuItem>();

        public FoodCategory(string description)
        {
            _description = description;
        }

        #region IFoodMenuItem Members

        public string Name
        {
            get
            {
                return _description;
            }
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

        public IFoodMenuItem[] Subitems
        {
            get
            {
                List<IFoodMenuItem> items = new List<IFoodMenuItem>();

                // Foods come before subcategories in the result, each group in order of addition,
                // and a new array is built on every read.
                items.AddRange(_foods.ToArray());
                items.AddRange(_subcategories.ToArray());

                return items.ToArray();
            }
        }

        public void Add(FoodCategory category)
        {
            // The same category added twice is listed twice, since nothing checks for duplicates.
            category.Parent = this;

            _subcategories.Add(category);
        }

        public void Add(FoodMenuItem food)
        {
            food.Parent = this;

            _foods.Add(food);
        }

        public bool IsMenuItem
        {
            get { return false; }
        }

        #endregion
    }
}
