/*
 * Turns the server's DefaultMenuMessage into the local menu tree. Top-level submenus become
 * categories of a FoodMainMenu, nested submenus become child categories, and menu items become
 * FoodMenuItem leaves. A Product is built once per product ID and shared by every menu item that
 * refers to it, and each menu item is also indexed by its own ID for GetFoodMenuItem. Serving
 * option names come from a table built from the message's serving option list. Only the
 * constructor loads the tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flex.PriroNex.Mobile.PriroNexServices;

namespace Flex.PriroNex.Mobile
{
    public class MenuMapper
    {
        #region Fields

        private FoodMainMenu _mainMenu = null;
        private Dictionary<int, Product> _productList = new Dictionary<int, Product>();
        private Dictionary<int, FoodMenuItem> _foodMenuItemsDictionary = new Dictionary<int, FoodMenuItem>();
        #endregion

        public MenuMapper(DefaultMenuMessage defaultMenuMessage)
        {
            LoadMainMenu(defaultMenuMessage);
        }

        #region Properties
        public FoodMainMenu MainMenu
        {
            get { return _mainMenu; }
        }
        #endregion

        #region Methods
        private void LoadMainMenu(DefaultMenuMessage defaultMenuMessage)
        {
            // New dictionaries, so whatever was built before is replaced rather than merged.
            _mainMenu = new FoodMainMenu();
            _productList = new Dictionary<int, Product>();
            _foodMenuItemsDictionary = new Dictionary<int, FoodMenuItem>();
        
            Dictionary<string, ServingOptionBean> servingOptionsDictionary = new Dictionary<string,ServingOptionBean>();
            // Dictionary.Add throws ArgumentException if two serving options produce the same key.
            foreach (ServingOptionBean opt in defaultMenuMessage.ServingOptions)
                servingOptionsDictionary.Add(GetServingOptionKey(opt), opt);


            foreach (ClubSubmenuBean submenu in defaultMenuMessage.Menu.Submenues)
            {
                // A submenu with neither child submenus nor items is skipped. One holding only
                // empty submenus is still added, as an empty category.
                if (submenu.Submenues.Length > 0 || submenu.MenuItems.Length > 0)
                {
                    FoodCategory category = new FoodCategory(submenu.Name);
                    LoadFoodCategory(category, submenu, servingOptionsDictionary);
                    _mainMenu.Add(category);
                }
            }
        }

        private string GetServingOptionKey(ServingOptionBean opt)
        {
            // Must build keys the same way as GetProductServingOptionKey, which forms the lookup
            // key from a product's option.
            return opt.Kind + opt.Id;
        }

        private void LoadFoodCategory(FoodCategory category, ClubSubmenuBean subMenu, Dictionary<string, ServingOptionBean> servingOptionsDictionary)
        {
            // Items are added before child categories, so within a category the products come
            // first.
            LoadFoodMenuItems(category, subMenu, servingOptionsDictionary);

            foreach (ClubSubmenuBean childSubmenu in subMenu.Submenues)
            {
                if (childSubmenu.Submenues.Length > 0 || childSubmenu.MenuItems.Length > 0)
                {
                    FoodCategory childCategory = new FoodCategory(childSubmenu.Name);
                    LoadFoodCategory(childCategory, childSubmenu, servingOptionsDictionary);
                    category.Add(childCategory);
                }
            }
        }

        private void LoadFoodMenuItems(FoodCategory category, ClubSubmenuBean subMenu, Dictionary<string, ServingOptionBean> servingOptionsDictionary)
        {
            foreach (ClubMenuItemBean menuItem in subMenu.MenuItems)
            {
                // The first menu item with a given product ID builds the Product. Later ones with
                // that ID reuse it, including the first occurrence's name and options.
                if (!_productList.ContainsKey(menuItem.Product.Id))
                {
                    _productList.Add(
                        menuItem.Product.Id,
                        new Product(
                            menuItem.Product.Id,
                            menuItem.Product.ShortName, 
                            GetProductServingOptions(menuItem.Product.ServingOptions, servingOptionsDictionary),
                            GetOptionalComponents(menuItem.Product.OptionalComponents)));
                }

                FoodMenuItem foodMenuItem = new FoodMenuItem(menuItem.Id, _productList[menuItem.Product.Id]);
                category.Add(foodMenuItem);
                // Add throws ArgumentException when two menu items share an ID.
                _foodMenuItemsDictionary.Add(foodMenuItem.ID, foodMenuItem);
            }
        }

        private ProductOptionalComponent[] GetOptionalComponents(ProductOptionalComponentBean[] productOptionalComponents)
        {
            List<ProductOptionalComponent> options = new List<ProductOptionalComponent>();
            foreach (ProductOptionalComponentBean option in productOptionalComponents)
            {
                options.Add(new ProductOptionalComponent(option.ComponentID, option.Name, option.PortionQuantity));
            }

            return options.ToArray();
        }

        private ProductServingOption[] GetProductServingOptions(ProductServingOptionBean[] productServingOption, Dictionary<string, ServingOptionBean> servingOptionsDictionary)
        {
            List<ProductServingOption> options = new List<ProductServingOption>();
            if (productServingOption.Length > 0)
            {
                foreach (ProductServingOptionBean option in productServingOption)
                {
                    // The indexer throws KeyNotFoundException if a product names a serving option
                    // that is absent from the message's list.
                    options.Add(new ProductServingOption(option.ServingOptionID, option.Kind, servingOptionsDictionary[GetProductServingOptionKey(option)].Name, option.IsSelectedByDefault));
                }
            }

            return options.ToArray();
        }

        private string GetProductServingOptionKey(ProductServingOptionBean opt)
        {
            return opt.Kind + opt.ServingOptionID;
        }

        public FoodMenuItem GetFoodMenuItem(int foodMenuItemID)
        {
            // Throws KeyNotFoundException for an unknown ID, whereas GetProduct throws
            // ApplicationException naming the product code.
            return _foodMenuItemsDictionary[foodMenuItemID];
        }

        public Product GetProduct(int productID)
        {
            if(!_productList.ContainsKey(productID))
                throw new ApplicationException("Nu exista in lista locala de produse un produs cu codul " + productID);
            return _productList[productID];
        }

        #endregion
    }
}
