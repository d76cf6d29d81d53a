/*
 * Checks how a builder spreads one table's open items over bill notes: moving items onto new
 * notes, the cap on how many notes there can be, and items held back to be paid later. Builder
 * sends the given menu items to table 1 and hands the builder the taken table and the services.
 * The totals rest on Cafea at 5.00, Ceai at 4.00 and Ciorba at 12.00.
 */
using System.Linq;
using Xunit;

namespace Flex.PriroNex.Mobile.Tests
{
    public class BillNotesBuilderTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test runs on its own offline services.
        /// </summary>
        private readonly OfflineDemoServices _services = TestEnvironment.UseOffline();

        /// <summary>
        /// The builder over table 1's open items, as the taken table's "bill" action makes it.
        /// </summary>
        private BillNotesBuilder Builder(params FoodMenuItem[] menuItems)
        {
            LocalOpenOrderItem[] items = Table.Send(_services, 1, menuItems);
            return new BillNotesBuilder(Table.Taken(_services, 1), ServicesFactory.GetService<IBillingService>(),
                items, ServicesFactory.GetService<ICustomerService>());
        }

        private static decimal[] Totals(BillNotesBuilder builder)
        {
            return builder.GetBillNotes().Select(n => n.TotalFaraDiscount).ToArray();
        }

        [Fact]
        public void SplittingMovesAnItemOntoANewNoteAndDropsEmptiedNotes()
        {
            BillNotesBuilder builder = Builder(Table.Ciorba(_services), Table.Ceai(_services), Table.Cafea(_services));
            LocalOpenOrderItem[] items = builder.GetAllItems();
            // Here the items come back sorted by product name, not in the order they were sent, so
            // the indexes below follow the names.
            Assert.Equal(new[] { "Cafea", "Ceai", "Ciorba" }, items.Select(i => i.Product.Name));
            LocalOpenOrderItem cafea = items[0], ceai = items[1], ciorba = items[2];

            // Each new note takes the next index, and Ciorba is left alone on note 0, which is why
            // the totals read 12, 4, 5.
            Assert.Equal(1, builder.CreateBillNote(ceai));
            Assert.Equal(2, builder.CreateBillNote(cafea));
            Assert.Equal(new[] { 12m, 4m, 5m }, Totals(builder));

            // Ceai's note is emptied and dropped: Cafea's note moves down to 1.
            builder.AddToBillNote(0, ceai);
            Assert.Equal(1, builder.GetBillNoteIndex(cafea));
            Assert.Equal(new[] { 0, 1 }, builder.GetBillNotesIDs());
            Assert.Equal(new[] { 16m, 5m }, Totals(builder));
        }

        [Fact]
        public void ThereCannotBeMoreNotesThanItems()
        {
            BillNotesBuilder builder = Builder(Table.Cafea(_services), Table.Ceai(_services));
            LocalOpenOrderItem[] items = builder.GetAllItems();
            builder.CreateBillNote(items[0]);

            // Two items already sit on two notes, so a third note would outnumber the items. The
            // call throws and both notes keep their items: Ceai (4.00) on note 0 and Cafea (5.00)
            // on note 1.
            ValidationException error = Assert.Throws<ValidationException>(() => builder.CreateBillNote(items[1]));
            Assert.Equal("Nu aveti voie sa creati mai multe note de plata decat numarul de produse pe care le aveti", error.Message);
            Assert.Equal(new[] { 4m, 5m }, Totals(builder));
        }

        [Fact]
        public void AnItemPaidLaterStaysOnTheTableWhenTheBillsAreSent()
        {
            BillNotesBuilder builder = Builder(Table.Cafea(_services), Table.Ceai(_services));
            LocalOpenOrderItem ceai = builder.GetAllItems()[1];

            builder.PayLater(ceai);
            // An item held for later belongs to no note, so the only note carries Cafea alone.
            Assert.Null(builder.GetBillNoteIndex(ceai));
            Assert.Equal(new[] { ceai }, builder.GetPayedLaterItems());
            BillNote[] notes = builder.GetBillNotes();
            Assert.Equal(5m, notes.Single().TotalFaraDiscount);

            notes[0].Pay(notes[0].Customer.GetAllowedPaymentTypes()[0]);
            // Sending the bills closes only the items on the notes, so the held Ceai stays open on
            // table 1.
            using (new DialogAnswerer())
                ServicesFactory.GetService<IBillingService>().SendBills(notes);
            Assert.Equal("1 x Ceai", Table.OpenItems(_services, 1).Single().Description);
        }

        [Fact]
        public void PayingAllLaterLeavesNoNoteUntilAnItemIsPaidNow()
        {
            BillNotesBuilder builder = Builder(Table.Cafea(_services), Table.Ceai(_services));
            LocalOpenOrderItem cafea = builder.GetAllItems()[0];

            builder.PayAllLater();
            // With every item held back there is nothing to bill, and not even an empty note
            // remains.
            Assert.Empty(builder.GetBillNotes());

            builder.PayNow(cafea);
            Assert.Equal(0, builder.GetBillNoteIndex(cafea));
            Assert.Equal(new[] { 5m }, Totals(builder));

            // Paying all now brings Ceai back onto note 0 beside Cafea: 5.00 + 4.00 = 9.00.
            builder.PayAllNow();
            Assert.Empty(builder.GetPayedLaterItems());
            Assert.Equal(new[] { 9m }, Totals(builder));
        }
    }
}
