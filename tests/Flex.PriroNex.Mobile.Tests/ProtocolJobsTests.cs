/*
 * Places member orders on protocol through ProtocolActions, answering each dialog with Script. The
 * steps are choosing the customer, ordering, and online also viewing, returning an item with a
 * supervisor's password, adding to the order and putting the bill on the member's account. Choose
 * and Order are shared with StartTests.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Flex.PriroNex.Mobile.Tests
{
    public class ProtocolJobsTests
    {
        internal static void Choose(CustomerSelectionForm form, string name)
        {
            // The list row whose text equals the customer name is selected.
            Script.Select(Script.Get<ListView>(form, "listView1"), r => r.Text == name);
        }

        /// <summary>
        /// Items are put straight into the first seat of the form's TableOrder, which is fetched by
        /// the name "_tableOrder", so the picker is not used. Each product must be a FoodMenuItem,
        /// because of the cast. The order is then confirmed.
        /// </summary>
        internal static void Order(OrderView form, params IFoodMenuItem[] products)
        {
            foreach (IFoodMenuItem product in products)
                Script.Get<TableOrder>(form, "_tableOrder")[0].OrderItems.Add(new OrderItem((FoodMenuItem)product));
            Script.Tap(form, "butOK");
        }

        [Fact]
        public void AMembersNewOrderIsSentOnProtocol()
        {
            OfflineDemoServices services = TestEnvironment.UseOffline();
            string title = null;
            // Run returns the messages shown during the run, and here exactly one is expected.
            List<string> messages = new Script()
                .Then<CustomerSelectionForm>(f => Choose(f, "Popescu Ion"))
                .Then<OrderView>(f =>
                {
                    title = Script.Get<Label>(f, "lblTitle").Text;
                    // The first product of the first category is ordered.
                    Order(f, services.GetMainMenu().Categories[0].Subitems[0]);
                })
                .Run(() => Assert.Equal(DialogResult.OK, ProtocolActions.NewOrder()));

            Assert.Equal("Popescu Ion", title);
            Assert.Equal(new[] { "Comanda a fost trimisa si masa a fost inchisa imediat" }, messages);
        }

        [Fact]
        public void AMembersOrderIsViewedReturnedWithTheSupervisorsPasswordAddedToAndPutOnHisAccount()
        {
            using (StandInServer server = new StandInServer())
            {
                TestEnvironment.Use(WorkingMode.OnLine);
                ServicesFactory.GetService<ILoginService>().Login("Ion", "1234", server.Url);
                // The viewed rows below show drinks[0] as Cafea at 5.00 and drinks[1] as Ceai at
                // 4.00.
                IFoodMenuItem[] drinks = ServicesFactory.GetService<IConfigurationsService>().GetMainMenu().Categories[0].Subitems;
                string[] viewed = null, protocol = null;

                // Handlers are queued in the order the dialogs open. Viewing opens first, and the
                // return form follows once the viewer is closed.
                List<string> messages = new Script()
                    .Then<CustomerSelectionForm>(f => Choose(f, "Popescu Ion"))
                    .Then<OrderView>(f => Order(f, drinks[0], drinks[0], drinks[1]))
                    .Then<CustomerSelectionForm>(f => Choose(f, "Popescu Ion"))
                    .Then<ProtocolExtraActionsForm>(f => { Script.Tap(f, "butViewTableOrders"); Script.Tap(f, "butRetur"); })
                    .Then<TableOrdersViewer>(f => { viewed = TakenTableJobsTests.Rows(Script.Get<ListView>(f, "listView1")); Script.Tap(f, "butClose"); })
                    .Then<ReturForm>(f =>
                    {
                        // Checking the tea row marks it for return.
                        Script.Get<ListView>(f, "listView1").Items.Cast<ListViewItem>().First(r => r.Text == "1 x Ceai").Checked = true;
                        Script.Tap(f, "butRetur");
                    })
                    .Then<RequestSupervisorPasswordDialog>(f =>
                    {
                        // The first password is refused, which is the run's only message. The
                        // second attempt is expected to close the dialog.
                        Script.Get<ComboBox>(f, "cboSupervisor").SelectedIndex = 0;
                        Script.Get<TextBox>(f, "txtPassword").Text = "0000";
                        Script.Tap(f, "butOK");
                        Script.Get<TextBox>(f, "txtPassword").Text = "9999";
                        Script.Tap(f, "butOK");
                    })
                    .Run(() =>
                    {
                        // NewOrder and ExtraActions run inside one Run, so their dialogs share one
                        // handler queue.
                        Assert.Equal(DialogResult.OK, ProtocolActions.NewOrder());
                        ProtocolActions.ExtraActions();
                    });
                // The order form is kept between orders: a new answerer for its second showing.
                new Script()
                    .Then<CustomerSelectionForm>(f => Choose(f, "Popescu Ion"))
                    .Then<ProtocolExtraActionsForm>(f => Script.Tap(f, "butNewOrder"))
                    .Then<OrderView>(f => Order(f, drinks[1]))
                    .Run(ProtocolActions.ExtraActions);
                // The bill is read after the return and after the second order, and putting it on
                // protocol closes the member's order.
                new Script()
                    .Then<CustomerSelectionForm>(f => Choose(f, "Popescu Ion"))
                    .Then<ProtocolExtraActionsForm>(f => Script.Tap(f, "butBillNote"))
                    .Then<BillNoteOnProtocolForm>(f =>
                    {
                        protocol = new[] { Script.Get<Label>(f, "lblCustomer").Text, Script.Get<Label>(f, "lblTotal").Text };
                        Script.Tap(f, "butPutOnProtocol");
                    })
                    .Run(ProtocolActions.ExtraActions);

                // These rows were read before the return: the seat header, then one row per item
                // with its price.
                Assert.Equal(new[] { "Loc 1", "  1 x Cafea | 5.00", "  1 x Cafea | 5.00", "  1 x Ceai | 4.00" }, viewed);
                Assert.Equal(new[] { "Numele sau parola supervizorului nu este corecta" }, messages);
                Assert.Equal(new[] { "Popescu Ion", "Total: 12.60 RON" }, protocol);
                // Putting the bill on protocol leaves no customer with an open order.
                Assert.Empty(ServicesFactory.GetService<ICustomerService>().GetCustomersWithOpenOrders());
            }
        }
    }
}
