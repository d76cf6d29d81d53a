/*
 * Runs the off-line jobs against OfflineDemoServices: an order takes a free table, and billing,
 * returning or moving all its items frees it again. The static Table class sends orders as the
 * tests need them and finds tables by ID among the taken ones, returning null for a free table.
 * Each check of a table's state therefore reads the saloons again, rather than relying on an
 * earlier object. DialogAnswerer, kept alive by using, records the messages shown in the meantime.
 */
using System.Linq;
using Xunit;

namespace Flex.PriroNex.Mobile.Tests
{
    public class OfflineJobsTests
    {
        [Fact]
        public void AnOrderTakesATableAndItsBillFreesIt()
        {
            OfflineDemoServices services = TestEnvironment.UseOffline();
            // The first free table of the first saloon; after the order it shows up as a
            // TakenTable with the same ID.
            ClubTable table = services.GetSaloons()[0].AllFreeTables[0];
            OrderPerSeat seat = new OrderPerSeat(1);
            new TableOrder(table).AddSeat(seat);
            FoodMenuItem cafea = (FoodMenuItem)services.GetMainMenu().Categories[0].Subitems[0];
            // Two Cafea at 5 each give the open item value of 10 asserted below.
            seat.OrderItems.Add(new OrderItem(cafea) { NumberOfOrderedProducts = 2 });

            using (DialogAnswerer answers = new DialogAnswerer())
            {
                // An empty result means no product was refused.
                Assert.Empty(services.SendOrder(table, new[] { seat }));
                Assert.Equal(new[] { "Comanda a fost trimisa" }, answers.Messages);
            }
            TakenTable taken = services.GetSaloons()[0].AllTables.OfType<TakenTable>().Single();
            Assert.Equal(table.ID, taken.ID);
            LocalOpenOrderItem item = services.GetOpenOrders(taken).Single().OpenOrderItems.Single();
            Assert.Equal(10m, item.Value);
            Assert.Equal("2 x Cafea", item.Description);

            // As the taken table's "bill" action: every open item on one note, paid, sent.
            BillNotesBuilder builder = new BillNotesBuilder(taken, ServicesFactory.GetService<IBillingService>(),
                new[] { item }, ServicesFactory.GetService<ICustomerService>());
            // Every open item is handed to the builder, and the first note is the one paid and
            // sent.
            BillNote[] notes = builder.GetBillNotes();
            // Paid in full with the first payment type its customer allows.
            notes[0].Pay(notes[0].Customer.GetAllowedPaymentTypes()[0]);
            using (DialogAnswerer answers = new DialogAnswerer())
            {
                ServicesFactory.GetService<IBillingService>().SendBills(notes);
                Assert.Equal(new[] { "S-a tiparit o nota de plata" }, answers.Messages);
            }
            // Null means the table is no longer among the taken tables.
            Assert.Null(Table.Taken(services, table.ID));
        }

        [Fact]
        public void ReturningTheLastItemsFreesTheTable()
        {
            OfflineDemoServices services = TestEnvironment.UseOffline();
            // The items come back as Cafea then Ceai, so index 1 is the Ceai.
            LocalOpenOrderItem[] items = Table.Send(services, 2, Table.Cafea(services), Table.Ceai(services));

            // Returning part of the order keeps the table taken with what is left.
            services.Retur(new[] { items[1] }, "andrei", "parola");
            Assert.Equal("1 x Cafea", Table.OpenItems(services, 2).Single().Description);

            // Returning the rest frees the table.
            services.Retur(Table.OpenItems(services, 2), "andrei", "parola");
            Assert.Null(Table.Taken(services, 2));

            // In the kept order a returned item leaves its seat, and a seat left empty goes.
            LocalOpenOrder order = new LocalOpenOrder(System.DateTime.Now);
            order.AddOpenOrderItem(new LocalOpenOrderItem(1, 1, 1, items[0].Product, null, 5m, 5m));
            order.AddOpenOrderItem(new LocalOpenOrderItem(2, 2, 1, items[1].Product, null, 4m, 4m));
            // Removing the second item leaves only seat 1 with its Cafea, and no entry is left for
            // the other seat.
            order.RemoveOpenOrderItem(2);
            Assert.Equal(new[] { "1: 1 x Cafea" }, order.SeatOrders.SelectMany(s => s.Items.Select(i => s.SeatNumber + ": " + i.Description)));
        }

        [Fact]
        public void MovedOrdersTakeTheOtherTableAndFreeTheirOwnOnceAllAreMoved()
        {
            OfflineDemoServices services = TestEnvironment.UseOffline();
            LocalOpenOrderItem[] items = Table.Send(services, 1, Table.Cafea(services), Table.Ceai(services));
            // The second saloon has a single table.
            ClubTable terasa = services.GetSaloons()[1].AllTables.Single();

            // Moving one item takes the other table, while the first table keeps the Cafea.
            services.MoveOrdersToAnotherTable(new[] { items[1] }, terasa);
            Assert.Equal("1 x Cafea", Table.OpenItems(services, 1).Single().Description);
            Assert.Equal("1 x Ceai", Table.OpenItems(services, terasa.ID).Single().Description);

            services.MoveOrdersToAnotherTable(Table.OpenItems(services, 1), terasa);
            Assert.Null(Table.Taken(services, 1));
            // The values 4 and 5 are the Ceai and the Cafea, both now on the second saloon's
            // table.
            Assert.Equal(new[] { 4m, 5m }, Table.OpenItems(services, terasa.ID).Select(i => i.Value));
            // The moved items are known under their new IDs: they can be returned from the new table.
            services.Retur(Table.OpenItems(services, terasa.ID), "andrei", "parola");
            // Returning every item from the new table frees it too.
            Assert.Null(Table.Taken(services, terasa.ID));
        }
    }

    /// <summary>
    /// Orders sent as the order form sends them (one seat), and the tables read back from the services.
    /// </summary>
    static class Table
    {
        /// <summary>
        /// Cafea and Ceai are the first two items of the first category. Ciorba is the first item
        /// inside the first subcategory of the second category.
        /// </summary>
        public static FoodMenuItem Cafea(OfflineDemoServices s) { return (FoodMenuItem)s.GetMainMenu().Categories[0].Subitems[0]; }
        public static FoodMenuItem Ceai(OfflineDemoServices s) { return (FoodMenuItem)s.GetMainMenu().Categories[0].Subitems[1]; }
        public static FoodMenuItem Ciorba(OfflineDemoServices s) { return (FoodMenuItem)((FoodCategory)s.GetMainMenu().Categories[1].Subitems[0]).Subitems[0]; }

        public static TakenTable Taken(OfflineDemoServices s, int tableID)
        {
            // SingleOrDefault yields null for a free table and throws if two taken tables share
            // the ID.
            return s.GetSaloons().SelectMany(saloon => saloon.AllTables).OfType<TakenTable>().SingleOrDefault(t => t.ID == tableID);
        }

        public static LocalOpenOrderItem[] OpenItems(OfflineDemoServices s, int tableID)
        {
            // Collects the items of all the table's open orders.
            return s.GetOpenOrders(Taken(s, tableID)).SelectMany(o => o.OpenOrderItems).ToArray();
        }

        /// <summary>
        /// Sends one of each menu item to the table and returns all the table's open items.
        /// </summary>
        public static LocalOpenOrderItem[] Send(OfflineDemoServices s, int tableID, params FoodMenuItem[] menuItems)
        {
            // Single throws unless exactly one table, free or taken, has the ID.
            ClubTable table = s.GetSaloons().SelectMany(saloon => saloon.AllTables).Single(t => t.ID == tableID);
            OrderPerSeat seat = new OrderPerSeat(1);
            new TableOrder(table).AddSeat(seat);
            foreach (FoodMenuItem menuItem in menuItems)
                seat.OrderItems.Add(new OrderItem(menuItem));
            // Messages shown while sending are recorded but not checked.
            using (new DialogAnswerer())
                s.SendOrder(table, new[] { seat });
            // Returns every open item of the table, including those of earlier orders.
            return OpenItems(s, tableID);
        }
    }
}
