/*
 * Root of the food menu tree: it holds the top-level categories, calls itself Menu and has no
 * parent, so setting Parent through the interface throws NotSupportedException. Add points each
 * category's Parent at this root, so a walk upward from any linked node ends here.
 */
using System;
using System.Collections.Generic;

namespace Flex.PriroNex.Mobile
{
    public class FoodMainMenu : IFoodMenuItem
    {
        private List<FoodCategory> _mainCategories = new List<FoodCategory>();

        #region IFoodMenuItem Members

        public string Name
        {
            get { return "Menu"; }
        }

        IFoodMenuItem IFoodMenuItem.Parent
        {
            get
            {
                return null;
            }
            set
            {
                throw new NotSupportedException("You can't set parent for main menu.");
            }
        }

        IFoodMenuItem[] IFoodMenuItem.Subitems
        {
            get
            {
                return _mainCategories.ToArray();
            }
        }

        public void Add(FoodCategory category)
        {
            category.Parent = this;

            _mainCategories.Add(category);
        }

        #endregion

        public FoodCategory[] Categories
        {
            get
            {
                // The copy into a new array means changes to the returned array leave the root's
                // own list untouched.
                List<FoodCategory> ret = new List<FoodCategory>(_mainCategories);

                return ret.ToArray();
            }
        }

        #region IFoodMenuItem Members

        public bool IsMenuItem
        {
            get { return false; }
        }

        #endregion
    }
}
