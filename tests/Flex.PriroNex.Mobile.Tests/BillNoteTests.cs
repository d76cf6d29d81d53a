/*
 * Exercises a bill note's payments, discount and summary against offline demo services. Each test
 * gets the same order from Note, then changes the customer, the discount or the payments and
 * checks the amounts that follow. The numbers rest on Cafea at 5.00 and Ceai at 4.00, so two
 * coffees and a tea come to 14.00.
 */
using System.Linq;
using Xunit;

namespace Flex.PriroNex.Mobile.Tests
{
    public class BillNoteTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from its own offline
        /// services rather than sharing them with another test.
        /// </summary>
        private readonly OfflineDemoServices _services = TestEnvironment.UseOffline();

        /// <summary>
        /// A note for "2 x Cafea" and "1 x Ceai" (14.00) on table 1, for a customer without a card.
        /// </summary>
        private BillNote Note()
        {
            Table.Send(_services, 1, Table.Cafea(_services), Table.Ceai(_services));
            // The note is built only from this second send's items, yet it comes to 14.00, so
            // those items include the first send's lines too.
            LocalOpenOrderItem[] items = Table.Send(_services, 1, Table.Cafea(_services));
            return new BillNote(_services.CreateAnnonymousCustomer(), items, ServicesFactory.GetService<IBillingService>());
        }

        private static void AssertPaid(BillNote note, PaymentType type, decimal amount)
        {
            Payment payment = note.Payments.Single();
            Assert.Equal(type, payment.PaymentType);
            Assert.Equal(amount, payment.Amount);
        }

        [Fact]
        public void ACustomerChangeRebuildsThePaymentsAndTheClosingMethod()
        {
            BillNote note = Note();
            // Cash or credit card: the waiter has to choose.
            Assert.Empty(note.Payments);
            PaymentType cash = note.Customer.GetAllowedPaymentTypes()[0];
            note.Pay(cash);

            // A member who also allows the cash type keeps the chosen cash payment, still for the
            // full 14.00.
            ClubMember popescu = _services.GetClubMemberByFidelityCardNumber("100001");
            note.Customer = popescu;
            AssertPaid(note, cash, 14m);

            // With the member's third allowed type chosen, a change back to the anonymous customer
            // leaves no payment at all, as on a fresh note.
            PaymentType inCont = popescu.GetAllowedPaymentTypes()[2];
            note.Pay(inCont);
            note.Customer = _services.CreateAnnonymousCustomer();
            Assert.Empty(note.Payments);

            ClubMember ionescu = _services.GetClubMemberByFidelityCardNumber("100002");
            note.Customer = ionescu;
            AssertPaid(note, cash, 14m);
            // Besides the payment, the note's closing method is reset to the new customer's first
            // one.
            Assert.Same(ionescu.TransactionClosingMethods[0], note.TransactionClosingMethod);
        }

        [Fact]
        public void ACustomPercentDiscountsTheBillWhileTheDiscountIsApplied()
        {
            BillNote note = Note();
            PaymentType cash = note.Customer.GetAllowedPaymentTypes()[0];
            note.Pay(cash);

            note.ApplyDiscount = true;
            note.CustomDiscountPercent = 3.33m;
            // 3.33% of 14.00 is 0.4662, which the note gives as 0.47, and the single cash payment
            // follows it to 14.00 - 0.47 = 13.53.
            Assert.Equal(0.47m, note.Discount);
            AssertPaid(note, cash, 13.53m);

            note.ApplyDiscount = false;
            // Turning the discount off also forgets the custom percent, so the payment goes back
            // to the full amount.
            Assert.Null(note.CustomDiscountPercent);
            Assert.Equal(0m, note.Discount);
            AssertPaid(note, cash, 14m);

            note.ApplyDiscount = true;
            // The custom percent goes before the member's own discount.
            note.Customer = _services.GetClubMemberByFidelityCardNumber("100001");
            Assert.True(note.ApplyDiscount);
            Assert.Equal(13.53m, note.TotalCuDiscount);
        }

        [Fact]
        public void PaymentsMustAddUpToTheAmountDue()
        {
            BillNote note = Note();
            PaymentType cash = note.Customer.GetAllowedPaymentTypes()[0], card = note.Customer.GetAllowedPaymentTypes()[1];
            note.Pay(cash);

            // 10 + 3 = 13 falls short of 14.00, so the whole set is refused and the earlier cash
            // payment stays as it was.
            ValidationException error = Assert.Throws<ValidationException>(
                () => note.Pay(new[] { new Payment(cash, 10m), new Payment(card, 3m) }));
            Assert.Equal("Valoarea platilor trebuie sa fie egala cu valoarea consumatiei", error.Message);
            AssertPaid(note, cash, 14m);

            note.Pay(new[] { new Payment(cash, 10m), new Payment(card, 4m) });
            Assert.Equal(new[] { 10m, 4m }, note.Payments.Select(p => p.Amount));
            Assert.Equal(14m, note.PaymentsTotal);
        }

        [Fact]
        public void TheSummaryAddsUpTheLinesOfOneProduct()
        {
            SummaryData summary = Note().GetSummary();

            // The two Cafea lines, sent apart, merge into one summary item worth 2 x 5.00 = 10.00.
            Assert.Equal(new[] { "2 x Cafea", "1 x Ceai" }, summary.Items.Select(i => i.Description));
            Assert.Equal(new[] { 10m, 4m }, summary.Items.Select(i => i.Value));
            Assert.Equal(14m, summary.Total);
        }
    }
}
