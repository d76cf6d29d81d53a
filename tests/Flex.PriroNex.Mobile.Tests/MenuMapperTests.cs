/*
 * Builds MenuMapper from the sample menu after editing its beans. The tests check the tree of
 * categories the mapper makes, how it names serving options and how it indexes products and menu
 * items. A mapper is built anew after each edit, because the faults under test make the
 * constructor throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flex.PriroNex.Mobile.PriroNexServices;
using Xunit;

namespace Flex.PriroNex.Mobile.Tests
{
    public class MenuMapperTests
    {
        /// <summary>
        /// Returns the top-level submenu at index; the tests edit the returned bean in place.
        /// </summary>
        private static ClubSubmenuBean Submenu(DefaultMenuMessage menu, int index)
        {
            return menu.Menu.Submenues[index];
        }

        [Fact]
        public void CategoriesListTheirItemsBeforeTheirSubcategoriesAndEmptySubmenusAreLeftOut()
        {
            DefaultMenuMessage menu = SampleMenu.Menu();
            ClubSubmenuBean mancare = Submenu(menu, 1);
            // The food submenu gets its own item, 201, reusing the product of the first submenu's
            // second item, which is expected under the name Ceai.
            mancare.MenuItems = new[] { new ClubMenuItemBean { Id = 201, Product = Submenu(menu, 0).MenuItems[1].Product } };
            // The same empty submenu is added under food and at the top level, and neither place
            // may show it.
            ClubSubmenuBean gol = new ClubSubmenuBean { Name = "Gol", Submenues = new ClubSubmenuBean[0], MenuItems = new ClubMenuItemBean[0] };
            mancare.Submenues = mancare.Submenues.Concat(new[] { gol }).ToArray();
            menu.Menu.Submenues = menu.Menu.Submenues.Concat(new[] { gol }).ToArray();

            FoodMainMenu main = new MenuMapper(menu).MainMenu;

            // The empty top-level submenu is left out.
            Assert.Equal(new[] { "Bauturi", "Mancare" }, main.Categories.Select(c => c.Name));
            IFoodMenuItem[] subitems = main.Categories[1].Subitems;
            // The direct item comes before the subcategory, and the empty subcategory is gone.
            Assert.Equal(new[] { "Ceai", "Ciorbe" }, subitems.Select(i => i.Name));
            // An item's Parent is the very category object that lists it.
            Assert.Same(subitems[1], ((FoodCategory)subitems[1]).Subitems[0].Parent);
        }

        [Fact]
        public void ServingOptionsAreNamedFromTheMenusOptionOfTheSameKindAndID()
        {
            DefaultMenuMessage menu = SampleMenu.Menu();
            // Gives ID 1 to a second kind, so ID alone cannot tell the options apart.
            menu.ServingOptions = menu.ServingOptions.Concat(new[] { new ServingOptionBean { Id = 1, Kind = "Paine", Name = "Cu paine" } }).ToArray();
            PriceListItemBean ciorba = Submenu(menu, 1).Submenues[0].MenuItems[0].Product;
            ciorba.ServingOptions = ciorba.ServingOptions.Concat(new[] { new ProductServingOptionBean { ServingOptionID = 1, Kind = "Paine" } }).ToArray();

            ProductServingOption[] options = new MenuMapper(menu).GetProduct(SampleMenu.Ciorba).ServingOptions;
            // The third option takes its name from the option of kind Paine with ID 1, not from
            // the first option with ID 1.
            Assert.Equal(new[] { "Cu smantana", "Fara smantana", "Cu paine" }, options.Select(o => o.Description));
            Assert.Equal(new[] { true, false, false }, options.Select(o => o.IsSelectedByDefault));

            // An option the menu does not define aborts the load.
            ciorba.ServingOptions[2].Kind = "Sos";
            // A kind the menu does not define makes construction throw KeyNotFoundException.
            Assert.Throws<KeyNotFoundException>(() => new MenuMapper(menu));
        }

        [Fact]
        public void AProductUnderTwoMenuItemsIsOneProductButAMenuItemIDMayNotRepeat()
        {
            DefaultMenuMessage menu = SampleMenu.Menu();
            // Same product ID as Cafea under another short name, placed under menu item 201.
            PriceListItemBean espresso = new PriceListItemBean { Id = SampleMenu.Cafea, ShortName = "Espresso",
                ServingOptions = new ProductServingOptionBean[0], OptionalComponents = new ProductOptionalComponentBean[0] };
            Submenu(menu, 1).MenuItems = new[] { new ClubMenuItemBean { Id = 201, Product = espresso } };

            MenuMapper mapper = new MenuMapper(menu);
            // Both items share one product object, and the name stays that of the Cafea product
            // already met under item 101.
            Assert.Same(mapper.GetFoodMenuItem(101).Product, mapper.GetFoodMenuItem(201).Product);
            Assert.Equal("Cafea", mapper.GetFoodMenuItem(201).Name);
            // An unknown product ID throws ApplicationException, and its message names the ID.
            ApplicationException unknown = Assert.Throws<ApplicationException>(() => mapper.GetProduct(99));
            Assert.Contains("99", unknown.Message);

            Submenu(menu, 1).MenuItems[0].Id = 101;
            // A second menu item with ID 101 makes construction throw ArgumentException.
            Assert.Throws<ArgumentException>(() => new MenuMapper(menu));
        }
    }
}
