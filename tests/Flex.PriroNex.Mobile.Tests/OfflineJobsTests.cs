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
            ClubTable table = services.GetSaloons()[0].AllFreeTables[0];
            OrderPerSeat seat = new OrderPerSeat(1);
            new TableOrder(table).AddSeat(seat);
            FoodMenuItem cafea = (FoodMenuItem)services.GetMainMenu().Categories[0].Subitems[0];
            seat.OrderItems.Add(new OrderItem(cafea) { NumberOfOrderedProducts = 2 });

            using (DialogAnswerer answers = new DialogAnswerer())
            {
                Assert.Empty(services.SendOrder(table, new[] { seat }));
                Assert.Equal(new[] { "Comanda a fost trimisa" }, answers.Messages);
            }
            TakenTable taken = services.GetSaloons()[0].AllTables.OfType<TakenTable>().Single();
            Assert.Equal(table.ID, taken.ID);
            LocalOpenOrderItem item = services.GetOpenOrders(taken).Single().OpenOrderItems.Single();
            Assert.Equal(10m, item.Value);
            Assert.Equal("2 x Cafea", item.Description);
        }
    }
}
