/*
 * Drives the billing dialogs end to end through Script. Each Then registers a handler for a form
 * of the given type, in the order the forms are expected to appear. Run shows the first dialog
 * through the action it is given and returns the messages shown along the way. The three static
 * helpers find a note's payment control, tap a payment type and set an editor's amount. The first
 * test works off-line on a table that already has an order. The other two log in on-line against a
 * StandInServer whose seeded data is rewritten by the lambda passed to its constructor, turning
 * ShiftOpen to false or RequestSupervisorPasswordOnDiscount to true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Flex.PriroNex.Mobile.Tests
{
    public class BillingJobsTests
    {
        /// <summary>
        /// Takes the payment control from the tab page at index note, so the index follows the
        /// order of the tabs. The cast throws if that page's first control is of another type.
        /// </summary>
        internal static BillNotePaymentSpecificationUserControl PaymentOf(BillNotesPaymentsSpecificationForm form, int note)
        {
            return (BillNotePaymentSpecificationUserControl)Script.Get<TabControl>(form, "tabControl1").TabPages[note].Controls[0];
        }

        internal static void PayWith(BillNotePaymentSpecificationUserControl payment, string type)
        {
            // Picks the control by its visible text, so type must match a button caption exactly.
            // First throws InvalidOperationException when no control in the panel has that text.
            Script.Tap(Script.Get<Panel>(payment, "pnlPaymentsContainer").Controls.Cast<Control>().First(r => r.Text == type));
        }

        internal static void SetAmount(MixedPaymentEditorForm form, string type, decimal amount)
        {
            // Cast requires every control in pnlEditors to be a PaymentEditorControl. The editor
            // is chosen by the text of its label1, not by its position.
            PaymentEditorControl editor = Script.Get<Panel>(form, "pnlEditors").Controls.Cast<PaymentEditorControl>().First(c => Script.Get<Label>(c, "label1").Text == type);
            Script.Get<DecimalBox>(editor, "txtAmount").Value = amount;
        }

        [Fact]
        public void TheItemsAreSplitOverTwoNotesOnePaidLaterAndTheTableIsFreeOnceAllIsPaid()
        {
            OfflineDemoServices services = TestEnvironment.UseOffline();
            TakenTable table = TakenTableJobsTests.TableWithOrder(services);
            // Both are filled inside the handlers and read after Run returns, which is why they
            // are declared outside the lambdas.
            string[] split = null;
            BillNote[] notes = null;
            List<string> messages = new Script()
                .Then<TakenTableExtraActions>(f => Script.Tap(f, "butBillNote"))
                .Then<BillNotesBuilderForm>(f =>
                {
                    ListView items = Script.Get<ListView>(f, "listView1");
                    Script.Select(items, r => r.Text == "1 x Ceai");
                    Script.Tap(f, "butNewBillNote");
                    Script.Select(items, r => r.Text == "1 x Cafea");
                    Script.Tap(f, "butPayLater");
                    // The rows are sorted so the assertion below does not depend on the list
                    // view's order. They are read after pay later and before Next, when every row
                    // shows its note or the pay later mark.
                    split = TakenTableJobsTests.Rows(items).OrderBy(r => r).ToArray();
                    Script.Tap(f, "butNext");
                    // The first tab holds the first note's customer choice, and choosing club
                    // member leads to the card number form.
                    Control customer = Script.Get<TabControl>(f, "tabControl1").TabPages[0].Controls[0];
                    Script.Tap(customer, "optClubMember");
                    Script.Tap(f, "butPay");
                })
                .Then<CustomerSelectionByFidelityCardNumberForm>(f =>
                {
                    Script.Get<TextBox>(Script.Get<NumberEditor>(f, "numberEditor1"), "txtNumber").Text = "100001";
                    Script.Tap(f, "butOK");
                })
                .Then<BillNotesPaymentsSpecificationForm>(f =>
                {
                    // Reads the form's private _billNotes field by name, so the asserts after Run
                    // see the very notes this form worked on.
                    notes = Script.Get<BillNote[]>(f, "_billNotes");
                    BillNotePaymentSpecificationUserControl member = PaymentOf(f, 0);
                    // The member's note gets a 10 percent custom discount and a mixed payment,
                    // while the second note is paid in cash alone. Only the first note goes on to
                    // the mixed payment editor.
                    Script.Tap(member, "chkApplyDiscount");
                    Script.Get<DecimalBox>(member, "txtCustomDiscountPercent").Value = 10;
                    Script.Tap(member, "rbtMixedPayment");
                    PayWith(PaymentOf(f, 1), "Cash");
                    Script.Tap(f, "butOK");
                })
                .Then<MixedPaymentEditorForm>(f =>
                {
                    // The first OK, with only 4 entered, does not close the editor. The note costs
                    // 10 less 10 percent, which is 9, so the first expected message appears. The
                    // second OK passes once 4 cash plus 5 by card make 9.
                    SetAmount(f, "Cash", 4);
                    Script.Tap(f, "butOK");
                    SetAmount(f, "Credit card", 5);
                    Script.Tap(f, "butOK");
                })
                .Then<PaymentCofirmationDialog>(f => Script.Tap(f, "butYes"))
                .Then<TransactionClosingMethodSelector_MultipleBillNotesUseCase>(f =>
                {
                    Control note2 = Script.Get<Panel>(f, "pnlBillNotes").Controls.Cast<Control>().First(c => Script.Get<Label>(c, "lblBillNote").Text == "Nota 2");
                    // Only the second note's closing method is changed, to the second entry. The
                    // first note keeps its default, which the assert on closing methods expects as
                    // the first name.
                    Script.Get<ComboBox>(note2, "cmbClosingMethods").SelectedIndex = 1;
                    Script.Tap(f, "butOK");
                })
                .Run(() => Assert.Equal(DialogResult.OK, new TakenTableExtraActions(table).ShowDialog()));

            // The Cafea row was split: 2 went to note 1 at 10.00 and 1 was left for later at 5.00,
            // so each Cafea costs 5.
            Assert.Equal(new[] { "1 x Cafea | 5.00 | Mai tarziu", "1 x Ceai | 4.00 | Nota 2", "2 x Cafea | 10.00 | Nota 1" }, split);
            Assert.Equal(new[] { "Valoarea platilor trebuie sa fie egala cu valoarea consumatiei", "S-au tiparit 2 note de plata" }, messages);
            Assert.Equal("Popescu Ion", notes[0].Customer.Name);
            Assert.Equal(9m, notes[0].TotalCuDiscount);
            Assert.Equal(new[] { 4m, 5m }, notes[0].Payments.Select(p => p.Amount));
            Assert.Equal("Cash", notes[1].Payments.Single().PaymentType.Description);
            Assert.Equal(new[] { "Bon fiscal", "Factura" }, notes.Select(n => n.TransactionClosingMethod.Denumire));
            // The item paid later stays as the table's only open order item, so the table is still
            // taken.
            Assert.Equal("1 x Cafea", services.GetOpenOrders(table).Single().OpenOrderItems.Single().Description);

            // A second round bills what was left. With no customer chosen there is one note, paid
            // in cash and closed with the Factura method.
            messages = new Script()
                .Then<TakenTableExtraActions>(f => Script.Tap(f, "butBillNote"))
                .Then<BillNotesBuilderForm>(f => { Script.Tap(f, "butNext"); Script.Tap(f, "butPay"); })
                .Then<BillNotesPaymentsSpecificationForm>(f =>
                {
                    notes = Script.Get<BillNote[]>(f, "_billNotes");
                    PayWith(PaymentOf(f, 0), "Cash");
                    Script.Tap(f, "butOK");
                })
                .Then<TransactionClosingMethodSelector_SingleBillNoteUseCase>(f =>
                    Script.Tap(Script.Get<Panel>(f, "pnlClosingMethods").Controls.Cast<Control>().First(b => b.Text == "Factura")))
                .Run(() => Assert.Equal(DialogResult.OK, new TakenTableExtraActions(table).ShowDialog()));

            Assert.Equal(new[] { "S-a tiparit o nota de plata" }, messages);
            Assert.Equal("Factura", notes[0].TransactionClosingMethod.Denumire);
            // Once every item is paid, the lookup of the taken table returns null.
            Assert.Null(TakenTableJobsTests.TakenTable(services, "1"));
        }
    
        /// <summary>
        /// Switches to on-line mode, logs in against the given server, sends 2 Cafea to the first
        /// free table of the first saloon, then looks the table up as taken under "1".
        /// </summary>
        private static TakenTable OnlineTableWithOrder(StandInServer server)
        {
            TestEnvironment.Use(WorkingMode.OnLine);
            ServicesFactory.GetService<ILoginService>().Login("Ion", "1234", server.Url);
            OnlineJobsTests.Send(ServicesFactory.GetService<IConfigurationsService>().GetSaloons()[0].AllFreeTables[0], OnlineJobsTests.Ordered("Cafea", 2));
            return TakenTableJobsTests.TakenTable(ServicesFactory.GetService<IConfigurationsService>(), "1");
        }

        [Fact]
        public void NoBillWithoutAnOpenShift()
        {
            // The data the server serves is rewritten so that the shift reads as not open.
            using (StandInServer server = new StandInServer(d => d.Replace("<ShiftOpen>true</ShiftOpen>", "<ShiftOpen>false</ShiftOpen>")))
            {
                TakenTable table = OnlineTableWithOrder(server);
                List<string> messages = new Script()
                    .Then<TakenTableExtraActions>(f => { Script.Tap(f, "butBillNote"); Script.Tap(f, "butClose"); })
                    .Run(() => new TakenTableExtraActions(table).ShowDialog());

                Assert.Equal(new[] { "Nu puteti face note de plata pentru ca seful de tura nu a deschis aceasta tura" }, messages);
                Assert.NotNull(TakenTableJobsTests.TakenTable(ServicesFactory.GetService<IConfigurationsService>(), "1"));
            }
        }

        [Fact]
        public void AMembersDiscountIsSentOnlyWithTheSupervisorsPasswordWhenAsked()
        {
            // Turns on the supervisor password request for discounts in the server's data.
            using (StandInServer server = new StandInServer(d => d.Replace("<RequestSupervisorPasswordOnDiscount>false<", "<RequestSupervisorPasswordOnDiscount>true<")))
            {
                TakenTable table = OnlineTableWithOrder(server);
                // Used twice, because cancelling the password dialog brings the closing method
                // selector back.
                Action<TransactionClosingMethodSelector_SingleBillNoteUseCase> factura = f =>
                    Script.Tap(Script.Get<Panel>(f, "pnlClosingMethods").Controls.Cast<Control>().First(b => b.Text == "Factura"));
                Script bill = new Script()
                    .Then<TakenTableExtraActions>(f => Script.Tap(f, "butBillNote"))
                    .Then<BillNotesBuilderForm>(f =>
                    {
                        Script.Tap(f, "butNext");
                        Script.Tap(Script.Get<TabControl>(f, "tabControl1").TabPages[0].Controls[0], "optClubMember");
                        Script.Tap(f, "butPay");
                    })
                    .Then<CustomerSelectionByFidelityCardNumberForm>(f =>
                    {
                        Script.Get<TextBox>(Script.Get<NumberEditor>(f, "numberEditor1"), "txtNumber").Text = "100001";
                        Script.Tap(f, "butOK");
                    })
                    .Then<BillNotesPaymentsSpecificationForm>(f =>
                    {
                        PayWith(PaymentOf(f, 0), "Numerar");
                        Script.Tap(f, "butOK");
                        Script.Tap(f, "butOK");
                    })
                    .Then(factura)
                    .Then<RequestSupervisorPasswordDialog>(f => Script.Tap(f, "butCancel"))
                    .Then(factura)
                    .Then<RequestSupervisorPasswordDialog>(f =>
                    {
                        Script.Get<ComboBox>(f, "cboSupervisor").SelectedIndex = 0;
                        Script.Get<TextBox>(f, "txtPassword").Text = "9999";
                        Script.Tap(f, "butOK");
                    });
                // Run takes an action, so the dialog result is carried out through this captured
                // local.
                DialogResult result = DialogResult.None;
                bill.Run(() => result = new TakenTableExtraActions(table).ShowDialog());

                Assert.Equal(DialogResult.OK, result);
                Assert.Null(TakenTableJobsTests.TakenTable(ServicesFactory.GetService<IConfigurationsService>(), "1"));
                // The sale is recorded with the member's discount: 2 Cafea at 10, less 10 percent,
                // gives 9.
                Assert.Equal(9m, ServicesFactory.GetService<IReportingService>().GetCurrentWaiterSales().Single().Cash);
            }
        }
    }
}
