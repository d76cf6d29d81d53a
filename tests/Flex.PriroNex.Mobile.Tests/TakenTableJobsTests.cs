/*
 * Tests the jobs on an occupied table: viewing and printing its orders, returning items, moving
 * its orders to another table, adding an order, and choosing tables in the selector. Each test
 * prepares services and a table with an order, then runs a dialog under a Script. The Script's
 * steps answer the dialogs in the order they open and collect the MessageBox texts. After the
 * dialogs close, the test checks the captured rows and labels, those messages, and the orders the
 * services now hold.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Flex.PriroNex.Mobile.Tests
{
    public class TakenTableJobsTests
    {
        /// <summary>
        /// Table 1 with 2 x Cafea on seat 1 and 1 x Ceai, 1 x Cafea on seat 2.
        /// </summary>
        internal static TakenTable TableWithOrder(OfflineDemoServices services)
        {
            // The helper needs a first saloon with at least one free table and a first menu
            // category with at least two items.
            FreeTable table = services.GetSaloons()[0].AllFreeTables[0];
            IFoodMenuItem[] drinks = services.GetMainMenu().Categories[0].Subitems;
            OrderPerSeat seat1 = new OrderPerSeat(1), seat2 = new OrderPerSeat(2);
            // Seat 1 gets 2 of item 0 and seat 2 gets 1 of item 1 plus 1 of item 0, which gives
            // the three rows the tests expect.
            seat1.OrderItems.Add(new OrderItem((FoodMenuItem)drinks[0]) { NumberOfOrderedProducts = 2 });
            seat2.OrderItems.Add(new OrderItem((FoodMenuItem)drinks[1]) { NumberOfOrderedProducts = 1 });
            seat2.OrderItems.Add(new OrderItem((FoodMenuItem)drinks[0]) { NumberOfOrderedProducts = 1 });
            // The parameterless answerer closes any MessageBox that SendOrder shows, so the send
            // cannot block the test thread.
            using (new DialogAnswerer())
                services.SendOrder(table, new[] { seat1, seat2 });
            // The table is looked up again by name because it now shows up among the saloons as a
            // taken table, not as the free table sent.
            return TakenTable(services, table.Name);
        }

        internal static TakenTable TakenTable(IConfigurationsService services, string name)
        {
            // Returns null when no taken table has the name, which lets a test check that a table
            // was freed; it throws if two tables share the name.
            return services.GetSaloons().SelectMany(s => s.AllTables).OfType<TakenTable>().SingleOrDefault(t => t.Name == name);
        }

        internal static string[] Rows(ListView list)
        {
            // Each row is the texts of its subitems joined with " | "; the first subitem holds the
            // item's own text.
            return list.Items.Cast<ListViewItem>().Select(r => string.Join(" | ", r.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
        }

        [Fact]
        public void TheTablesOrdersAreViewedBySeatAndItsConsumptionPrinted()
        {
            OfflineDemoServices services = TestEnvironment.UseOffline();
            TakenTable table = TableWithOrder(services);
            // These arrays are filled inside the step, which runs on the dialog's loop, and are
            // checked only after Run returns.
            string[] rows = null, total = null;
            TakenTableExtraActions actions = new TakenTableExtraActions(table);
            new Script()
                .Then<TakenTableExtraActions>(f => { Script.Tap(f, "butViewTableOrders"); Script.Tap(f, "butPrintOrders"); })
                .Then<TableOrdersViewer>(f =>
                {
                    rows = Rows(Script.Get<ListView>(f, "listView1"));
                    total = new[] { Script.Get<Label>(f, "lblTotal").Text };
                    Script.Tap(f, "butPrint");
                    Script.Tap(f, "butClose");
                })
                .Run(() => Assert.Equal(DialogResult.OK, actions.ShowDialog()));

            // Seat rows come before their items, and each value is quantity times price: 2 x 5 =
            // 10.00, 1 x 4 = 4.00, 1 x 5 = 5.00.
            Assert.Equal(new[] { "Loc 1", "  2 x Cafea | 10.00", "Loc 2", "  1 x Ceai | 4.00", "  1 x Cafea | 5.00" }, rows);
            // The total adds the three values: 10 + 4 + 5 = 19.00.
            Assert.Equal("Total: 19.00 RON", total[0]);
        }

        [Fact]
        public void CheckedItemsAreReturnedAndTheRestStay()
        {
            OfflineDemoServices services = TestEnvironment.UseOffline();
            TakenTable table = TableWithOrder(services);
            DialogResult result = DialogResult.None;
            List<string> messages = new Script()
                .Then<TakenTableExtraActions>(f => { Script.Tap(f, "butRetur"); Script.Tap(f, "butRetur"); Script.Tap(f, "butClose"); })
                .Then<ReturForm>(f =>
                {
                    ListView list = Script.Get<ListView>(f, "listView1");
                    // The middle column is the seat number, and the last column is the value.
                    Assert.Equal(new[] { "2 x Cafea | 1 | 10.00", "1 x Ceai | 2 | 4.00", "1 x Cafea | 2 | 5.00" }, Rows(list));
                    // Tapping with nothing checked raises the only expected MessageBox and leaves
                    // the form open.
                    Script.Tap(f, "butRetur");
                    // Checking rows 0 and 1 returns the 2 x Cafea on seat 1 and the Ceai, so only
                    // the 1 x Cafea on seat 2 stays open.
                    list.Items[0].Checked = list.Items[1].Checked = true;
                    Script.Tap(f, "butRetur");
                    result = f.DialogResult;
                })
                .Then<ReturForm>(f => Script.Tap(f, "butCancel"))
                .Run(() => new TakenTableExtraActions(table).ShowDialog());

            Assert.Equal(new[] { "Nu ati ales nici un produs pentru retur" }, messages);
            Assert.Equal(DialogResult.OK, result);
            // Single() holds only if the returned items were removed from the table's one open
            // order.
            Assert.Equal("1 x Cafea", services.GetOpenOrders(table).Single().OpenOrderItems.Single().Description);
        }

        [Fact]
        public void TheOrdersMoveToAnotherTableButNotToTheSameOne()
        {
            OfflineDemoServices services = TestEnvironment.UseOffline();
            TakenTable table = TableWithOrder(services);
            string[] shown = null;
            List<string> messages = new Script()
                .Then<TakenTableExtraActions>(f => { Script.Tap(f, "butMoveOrdersToAnotherTable"); Script.Tap(f, "butMoveOrdersToAnotherTable"); })
                .Then<ClubTableSelector>(f => Script.PickTable(f, "1"))
                .Then<ClubTableSelector>(f =>
                {
                    ComboBox saloons = Script.Get<ComboBox>(f, "cboSaloons");
                    // Index 1 switches to the second saloon, where table T1 is.
                    saloons.SelectedIndex = 1;
                    Script.PickTable(f, "T1");
                })
                .Then<OrdersMovingConfirmationForm>(f =>
                {
                    shown = new[] { Script.Get<Label>(f, "lblQuestion").Text };
                    Script.Tap(f, "butMove");
                })
                .Run(() => Assert.Equal(DialogResult.OK, new TakenTableExtraActions(table).ShowDialog()));

            Assert.Equal(new[] { "Trebuie sa alegeti o masa diferita de masa 1" }, messages);
            Assert.Equal("Mutati comanda de la masa 1 la masa T1?", shown[0]);
            // Table 1 has no taken entry once its orders have moved.
            Assert.Null(TakenTable(services, "1"));
            // All 19 of the order's value now sits on T1.
            Assert.Equal(19m, services.GetOpenOrders(TakenTable(services, "T1")).SelectMany(o => o.OpenOrderItems).Sum(i => i.Value));
        }

        [Fact]
        public void AnotherOrderIsAddedToTheTable()
        {
            OfflineDemoServices services = TestEnvironment.UseOffline();
            TakenTable table = TableWithOrder(services);
            FoodMenuItem ceai = (FoodMenuItem)services.GetMainMenu().Categories[0].Subitems[1];
            List<string> messages = new Script()
                .Then<TakenTableExtraActions>(f => Script.Tap(f, "butNewOrder"))
                .Then<OrderView>(f =>
                {
                    // The new order goes on the first seat of the form's table order: 3 x Ceai.
                    Script.Get<TableOrder>(f, "_tableOrder")[0].OrderItems.Add(new OrderItem(ceai) { NumberOfOrderedProducts = 3 });
                    Script.Tap(f, "butOK");
                })
                .Run(() => Assert.Equal(DialogResult.OK, new TakenTableExtraActions(table).ShowDialog()));

            Assert.Equal(new[] { "Comanda a fost trimisa" }, messages);
            // Index 1 is the newly sent order; index 0 is the one TableWithOrder made.
            Assert.Equal("3 x Ceai", services.GetOpenOrders(table)[1].OpenOrderItems.Single().Description);
        }

        [Fact]
        public void TheSelectorOffersOtherWaitersTablesOnlyWhenAskedAndOnlyTablesOfTheTypeAsked()
        {
            using (StandInServer server = new StandInServer())
            {
                TestEnvironment.Use(WorkingMode.OnLine);
                ILoginService login = ServicesFactory.GetService<ILoginService>();
                IConfigurationsService config = ServicesFactory.GetService<IConfigurationsService>();
                List<string[]> offered = new List<string[]>();
                // Only visible tiles count, so this records the tables the selector is actually
                // offering, sorted by name.
                Action<ClubTableSelector> look = f => offered.Add(Script.Get<Panel>(Script.Get<ClubTablesListView>(f, "clubTablesListView1"), "pnlTables")
                    .Controls.Cast<ClubTableListViewItem>().Where(t => t.Visible).Select(t => t.ClubTable.Name).OrderBy(n => n).ToArray());
                ClubTable picked = null;
                new Script()
                    .Then<ClubTableSelector>(f => { look(f); Script.Tap(f, "butCancel"); })
                    .Then<ClubTableSelector>(f => { look(f); Script.PickTable(f, "2"); })
                    .Then<ClubTableSelector>(f => { look(f); Script.Tap(f, "butCancel"); })
                    .Run(() =>
                    {
                        // Maria's order takes table 2.
                        login.Login("Maria", "5678", server.Url);
                        OrderPerSeat seat = new OrderPerSeat(1);
                        new TableOrder(config.GetSaloons()[0].AllFreeTables[1]).AddSeat(seat);
                        seat.OrderItems.Add(new OrderItem((FoodMenuItem)config.GetMainMenu().Categories[0].Subitems[0]));
                        ServicesFactory.GetService<IOrderService>().SendOrder(seat.TableOrder.Table, new[] { seat });
                        login.Login("Ion", "1234", server.Url);

                        // Without the flag, table 2 is hidden (1 and 3 are offered) and the
                        // selector is cancelled, so the result is null.
                        Assert.Null(ClubTableSelector.SelectTable<ClubTable>());
                        // With the flag, table 2 is offered as well and is picked, so it comes
                        // back as a TakenTable.
                        picked = ClubTableSelector.SelectTable<ClubTable>(true);
                        // Asking for free tables hides the taken table 2 even with the flag; this
                        // selector is cancelled too.
                        Assert.Null(ClubTableSelector.SelectTable<FreeTable>(true));
                    });

                Assert.Equal(new[] { "1", "3" }, offered[0]);
                Assert.Equal(new[] { "1", "2", "3" }, offered[1]);
                Assert.Equal(new[] { "1", "3" }, offered[2]);
                Assert.IsType<TakenTable>(picked);
            }
        }
    }
}
