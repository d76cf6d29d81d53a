/*
 * Runs the on-line jobs: login, ordering, billing with a member's discount, returns, moves and
 * refusal over stock. xUnit makes a new instance of the class for each test and disposes it
 * afterwards. Each test therefore gets its own StandInServer from the field initializer and sees
 * none of another test's orders. LogIn switches to on-line mode and logs in before the services
 * are used. The helpers then find menu items by name and read the first saloon and a table's open
 * items back from the services after each step.
 */
using System;
using System.Linq;
using System.Net;
using System.Web.Services.Protocols;
using Flex.PriroNex.Mobile.BillUseCase;
using Xunit;

namespace Flex.PriroNex.Mobile.Tests
{
    /// <summary>
    /// The on-line jobs through the gateway that ServicesFactory hands out, against the stand-in
    /// back-office server seeded from stubs/PriroNexServer/data.xml.
    /// </summary>
    public class OnlineJobsTests : IDisposable
    {
        private readonly StandInServer _server = new StandInServer();

        public void Dispose()
        {
            _server.Dispose();
        }

        private void LogIn()
        {
            TestEnvironment.Use(WorkingMode.OnLine);
            ServicesFactory.GetService<ILoginService>().Login("Ion", "1234", _server.Url);
        }

        private static T Service<T>()
        {
            return ServicesFactory.GetService<T>();
        }

        /// <summary>
        /// Depth-first search through categories and subcategories, returning the first menu item
        /// with that name, or null when none matches.
        /// </summary>
        private static FoodMenuItem Food(IFoodMenuItem[] items, string name)
        {
            foreach (IFoodMenuItem item in items)
            {
                FoodMenuItem found = item.IsMenuItem ? (item.Name == name ? (FoodMenuItem)item : null)
                    : Food(((FoodCategory)item).Subitems, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        internal static OrderItem Ordered(string name, decimal quantity)
        {
            // quantity sets how many products are ordered. The name is looked up in the menu as
            // read from the server.
            return new OrderItem(Food(Service<IConfigurationsService>().GetMainMenu().Categories, name)) { NumberOfOrderedProducts = quantity };
        }

        internal static FailedProduct[] Send(ClubTable table, params OrderItem[] items)
        {
            // All items go on one seat, numbered 1.
            OrderPerSeat seat = new OrderPerSeat(1);
            new TableOrder(table).AddSeat(seat);
            seat.OrderItems.AddRange(items);
            // Returns the products the server refused; an empty result means the order went
            // through.
            return Service<IOrderService>().SendOrder(table, new[] { seat });
        }

        private static Saloon Salon1()
        {
            return Service<IConfigurationsService>().GetSaloons()[0];
        }

        private static LocalOpenOrderItem[] OpenItems(ClubTable table)
        {
            // Single throws if the table is not taken, so this only serves after an accepted
            // order.
            TakenTable taken = Salon1().AllTables.OfType<TakenTable>().Single(t => t.ID == table.ID);
            return Service<IOrderService>().GetOpenOrders(taken).SelectMany(o => o.OpenOrderItems).ToArray();
        }

        [Fact]
        public void AWaiterLogsInWithHisPasswordAndGetsTheMenuAndSaloons()
        {
            TestEnvironment.Use(WorkingMode.OnLine);
            ILoginService login = Service<ILoginService>();
            // A wrong password is refused with a WebException, whose text Utile turns into the
            // expected message.
            WebException refused = Assert.Throws<WebException>(() => login.Login("Ion", "0000", _server.Url));
            Assert.Equal("Numele sau parola introdusa nu este corect(a) !", Utile.WebExceptionToString(refused));

            login.Login("Ion", "1234", _server.Url);
            Assert.True(login.IsCurrentUserAdmin);
            // After login, the cached users file lists the server's users.
            Assert.Equal(new[] { "Ion", "Maria" }, Utile.GetLinesFromFile(LocalConfigurations.GetFileNameForCachedUsers()).ToArray());
            IConfigurationsService config = Service<IConfigurationsService>();
            Assert.Equal(new[] { "Bauturi", "Mancare" }, config.GetMainMenu().Categories.Select(c => c.Name));
            Assert.Equal(new[] { "Salon 1", "Terasa" }, config.GetSaloons().Select(s => s.Name));
            // Three tables of the first saloon start free.
            Assert.Equal(3, Salon1().AllFreeTables.Length);
        }

        [Fact]
        public void AnOrderTakesAFreeTableAndAMembersDiscountedBillFreesIt()
        {
            LogIn();
            ClubTable table = Salon1().AllFreeTables[0];
            OrderItem ciorba = Ordered("Ciorba", 1);
            // The soup asks twice for its first optional component, which is included in the value
            // of 14 asserted below.
            ciorba.RequestedOptionalComponents = new[] { new ProductRequestedOptionalComponent(ciorba.MenuItem.Product.OptionalComponents[0], 2) };
            Assert.Empty(Send(table, Ordered("Cafea", 2), ciorba));

            TakenTable taken = Salon1().AllTables.OfType<TakenTable>().Single();
            Assert.Equal(table.ID, taken.ID);
            Assert.True(taken.IsOwnedByCurrentWaiter);
            LocalOpenOrderItem[] items = OpenItems(table);
            Assert.Equal(new[] { "2 x Cafea", "1 x Ciorba" }, items.Select(i => i.Description));
            Assert.Equal(new[] { 10m, 14m }, items.Select(i => i.Value));

            ClubMember member = Service<ICustomerService>().GetClubMemberByFidelityCardNumber("100001");
            // An unknown card number gives null rather than throwing.
            Assert.Null(Service<ICustomerService>().GetClubMemberByFidelityCardNumber("999999"));
            BillNote bill = new BillNote(member, items, Service<IBillingService>());
            // A discount of 2.4 is 10 percent of 10 plus 14.
            Assert.Equal(2.4m, bill.Discount);
            bill.Pay(member.GetAllowedPaymentTypes()[0]);
            Service<IBillingService>().SendBills(new[] { bill });

            Assert.Empty(Salon1().AllTables.OfType<TakenTable>());
            IReportingService reports = Service<IReportingService>();
            // The cash taken is 24 less the 2.4 discount, which is 21.6.
            Assert.Equal(21.6m, reports.GetCurrentWaiterSales().Single().Cash);
            TableBillNotes notes = reports.GetWaiterBillNotesOnCurrentShift().Single();
            Assert.Equal(table.Name, notes.TableName);
            Assert.Equal(21.6m, notes.BillNotes.Single().Value);
        }

        [Fact]
        public void AReturNeedsTheSupervisorsPasswordAndFreesTheTable()
        {
            LogIn();
            ClubTable table = Salon1().AllFreeTables[0];
            Send(table, Ordered("Ceai", 1));
            LocalOpenOrderItem[] items = OpenItems(table);

            // A wrong supervisor password throws SoapException, and the item stays on the table.
            SoapException wrong = Assert.Throws<SoapException>(() => Service<IOrderService>().Retur(items, "Sef", "0000"));
            Assert.Equal("Numele sau parola supervizorului nu este corecta", KnownExceptions.GetKnownExceptionFriendlyMessage(wrong));
            Assert.Single(OpenItems(table));

            // The right password returns the only item and frees the table.
            Service<IOrderService>().Retur(items, "Sef", "9999");
            Assert.Empty(Salon1().AllTables.OfType<TakenTable>());
        }

        [Fact]
        public void MovedItemsTakeTheOtherTableAndFreeTheirOwn()
        {
            LogIn();
            // Two different free tables of the first saloon.
            ClubTable from = Salon1().AllFreeTables[0], to = Salon1().AllFreeTables[1];
            Send(from, Ordered("Cafea", 1));

            Service<IOrderService>().MoveOrdersToAnotherTable(OpenItems(from), to);
            Assert.Equal(to.ID, Salon1().AllTables.OfType<TakenTable>().Single().ID);
            // The item keeps its value of 5 on the new table.
            Assert.Equal(5m, OpenItems(to).Single().Value);
        }

        [Fact]
        public void AnOrderWithAnItemBeyondItsStockIsRefusedWhole()
        {
            LogIn();
            ClubTable table = Salon1().AllFreeTables[0];
            // Papanasi ordered beyond its stock comes back as the only failed product. The Cafea
            // in the same order is not kept either, so no table is taken.
            FailedProduct failed = Send(table, Ordered("Papanasi", 3), Ordered("Cafea", 1)).Single();
            Assert.Equal("Produsul Papanasi nu mai este in stoc (2)", failed.ErrorMessage);
            Assert.Empty(Salon1().AllTables.OfType<TakenTable>());

            // Once the order fits the stock, the same table is taken with only the new Cafea.
            Assert.Empty(Send(table, Ordered("Cafea", 1)));
            TakenTable taken = Salon1().AllTables.OfType<TakenTable>().Single();
            Assert.Equal(new[] { "1 x Cafea" }, Service<IOrderService>().GetOpenOrders(taken).Single().OpenOrderItems.Select(i => i.Description));
        }
    }
}
