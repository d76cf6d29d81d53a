/*
 * Checks order and control rules on objects built directly, without opening forms. The rules
 * covered are a table order's list of ordered menu items, the numeric box's value and change
 * events, and the menu picker's paging and navigation. The control tests read their controls with
 * OrderJobTests' tree helpers.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Flex.PriroNex.Mobile.Tests
{
    public class OrderRulesTests
    {
        static FoodMenuItem Food(int id, string name)
        {
            // The menu item and its product share the id. The product has no serving options and a
            // null last argument.
            return new FoodMenuItem(id, new Product(id, name, new ProductServingOption[0], null));
        }

        [Fact]
        public void ATablesOrderedItemsAreEachMenuItemOnceFromEverySeat()
        {
            FoodMenuItem cafea = Food(1, "Cafea"), ceai = Food(2, "Ceai");
            TableOrder order = new TableOrder(null);
            OrderPerSeat first = new OrderPerSeat(1), second = new OrderPerSeat(2), empty = new OrderPerSeat(3);
            order.AddSeat(first);
            order.AddSeat(second);
            order.AddSeat(empty);
            first.OrderItems.Add(new OrderItem(cafea));
            second.OrderItems.Add(new OrderItem(ceai));
            // Cafea is ordered on two seats, the second time as 3, yet the list expects it once
            // and before Ceai. So duplicates collapse and the first appearance decides the order.
            second.OrderItems.Add(new OrderItem(cafea) { NumberOfOrderedProducts = 3 });

            // Adding a seat links it back to its table order, even when the seat has no items.
            Assert.Same(order, empty.TableOrder);
            Assert.Equal(new[] { cafea, ceai }, order.GetOrderedFoodMenuItems());
            // An order with no seats gives an empty list.
            Assert.Empty(new TableOrder(null).GetOrderedFoodMenuItems());
        }

        [Fact]
        public void NumericBoxesHoldANumberOnlyWhileTheirTextIsOne()
        {
            Int32Box box = new Int32Box();
            // The box's inner TextBox is written to directly, as typing would.
            TextBox typed = OrderJobTests.OnlyControl<TextBox>(box, null);
            int changes = 0;
            box.ValueChanged += delegate { changes++; };

            typed.Text = "12";
            Assert.Equal(12, box.Value);
            // The same number with spaces around it leaves the value at 12, so no second change is
            // counted.
            typed.Text = " 12 ";
            Assert.Equal(1, changes);
            // Letters make the value null, as does 99999999999, which is larger than
            // Int32.MaxValue of 2147483647.
            typed.Text = "12a";
            Assert.Null(box.Value);
            typed.Text = "99999999999";
            Assert.Null(box.Value);
            typed.Text = "7";
            typed.Text = "";
            Assert.Null(box.Value);
            // The counted changes are 12, then null from "12a", then 7, then null from the empty
            // text. The overflowing text gave null again, which is no change.
            Assert.Equal(4, changes);

            box.Value = 80;
            Assert.Equal("80", typed.Text);
            box.Value = null;
            Assert.Equal("", typed.Text);
            // Setting Value writes the text back, and each new value raises ValueChanged: 80 and
            // then null bring the count to 6.
            Assert.Equal(6, changes);
        }

        [Fact]
        public void ThePickerPagesAChoicesCategoryAndOpensItUnlessTheHandlerSaysNo()
        {
            FoodMainMenu menu = new FoodMainMenu();
            FoodCategory drinks = new FoodCategory("Bauturi"), juices = new FoodCategory("Sucuri");
            menu.Add(drinks);
            drinks.Add(juices);
            // Bauturi holds its subcategory first and then Bere 1 to Bere 30, which makes 31 items
            // and needs more than one page.
            for (int i = 1; i <= 30; i++)
                drinks.Add(Food(i, "Bere " + i));
            juices.Add(Food(100, "Suc"));

            MenuItemSelectorControl picker = new MenuItemSelectorControl { NavigateInsideFoodMenuItem = false };
            picker.Init();
            IFoodMenuItem refused = null;
            // The handler stops navigation by clearing ShouldNavigateToChildren for the refused
            // item. Refused is switched below to test both cases.
            picker.MenuItemSelected += e => { if (e.FoodMenuItem == refused) e.ShouldNavigateToChildren = false; };
            Button next = OrderJobTests.OnlyControl<Button>(picker, "butNextPage"), previous = OrderJobTests.OnlyControl<Button>(picker, "butPreviousPage");

            // A product shows the category that holds it, from its first page, under the path to it.
            picker.Navigate(drinks.Subitems[29]);
            // Index 29 is Bere 29, because index 0 holds the subcategory. Navigating to a product
            // shows its category, with the path above it.
            Assert.Equal(new[] { "Menu", "Bauturi" }, OrderJobTests.All(picker).OfType<LinkLabel>().Select(l => l.Text));
            string[] firstPage = OrderJobTests.Rows(picker);
            Assert.Equal("Bere 1", firstPage[0]);
            Assert.False(previous.Enabled);

            // 31 items: pages follow one another to the last, which holds what is left.
            string[] all = firstPage;
            while (next.Enabled)
            {
                next.PerformClick();
                all = all.Concat(OrderJobTests.Rows(picker)).ToArray();
            }
            // Each item appears once across the pages, in Subitems order.
            Assert.Equal(drinks.Subitems.Select(i => i.Name), all);
            Assert.True(previous.Enabled);
            previous.PerformClick();
            // One page back from the last shows a full page, as long as the first page.
            Assert.Equal(firstPage.Length, OrderJobTests.Rows(picker).Length);

            // The subcategory is on the last page.
            while (next.Enabled)
                next.PerformClick();
            // While Sucuri is refused, picking it leaves Bauturi's page on screen.
            refused = juices;
            OrderJobTests.Pick(picker, "Sucuri");
            Assert.Contains("Sucuri", OrderJobTests.Rows(picker));
            refused = null;
            OrderJobTests.Pick(picker, "Sucuri");
            // Once opened, Sucuri shows its single row on a single page.
            Assert.Equal(new[] { "Suc" }, OrderJobTests.Rows(picker));
            Assert.False(next.Enabled);

            // Choosing a product keeps its category on screen; the path leads back.
            OrderJobTests.Pick(picker, "Suc");
            // Picking a product does not leave its category, and the "Menu" link returns to the
            // main menu's categories.
            Assert.Equal(new[] { "Suc" }, OrderJobTests.Rows(picker));
            OrderJobTests.FollowPath(picker, "Menu");
            Assert.Equal(new[] { "Bauturi" }, OrderJobTests.Rows(picker));
        }
    }
}
