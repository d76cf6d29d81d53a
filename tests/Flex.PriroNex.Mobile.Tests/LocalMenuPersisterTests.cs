/*
 * Saves a sample menu, saloons and club members through LocalMenuPersister and reads them back in
 * off-line mode. The first test checks that the read menu still carries prices, serving options
 * and optional components in a form MenuMapper accepts, that taken tables come back free and that
 * every member is kept. The second checks that a save which throws leaves the earlier saved data
 * readable.
 */
using System;
using System.Linq;
using Flex.PriroNex.Mobile.PriroNexServices;
using Xunit;

namespace Flex.PriroNex.Mobile.Tests
{
    public class LocalMenuPersisterTests
    {
        [Fact]
        public void WhatIsSavedReadsBackAsTheOffLineModeNeedsIt()
        {
            TestEnvironment.Use(WorkingMode.OffLine);
            DefaultMenuMessage menu = SampleMenu.Menu();
            // A second kind of option that shares an ID with the first.
            menu.ServingOptions = menu.ServingOptions.Concat(new[] { new ServingOptionBean { Id = 1, Kind = "Paine", Name = "Cu paine" } }).ToArray();
            // The option is also added to the soup's product, as its third serving option, and it
            // must be told apart by kind and ID together.
            PriceListItemBean ciorba = menu.Menu.Submenues[1].Submenues[0].MenuItems[0].Product;
            ciorba.ServingOptions = ciorba.ServingOptions.Concat(new[] { new ProductServingOptionBean { ServingOptionID = 1, Kind = "Paine" } }).ToArray();
            SaloonBean[] saloons = SampleMenu.Saloons();
            // The second saloon's table 12 is saved as taken by another waiter.
            saloons[1].TakenTables = new[] { new TakenTableBean { ID = 12, Name = "T2", IsOwnedByCurrentWaiter = false } };
            // Range(3, 10) yields 3 to 12, so ten members with card numbers 100003 to 100012
            // follow the sample ones.
            ClubMemberBean[] customers = SampleMenu.Customers().Concat(Enumerable.Range(3, 10).Select(i =>
                new ClubMemberBean { CardNumber = "1000" + i.ToString("00"), Name = "Client " + i, AllowedPaymentTypes = new int[0] })).ToArray();

            LocalMenuPersister.Save(menu, saloons, customers);
            PersistedData read = LocalMenuPersister.Read();

            PriceListItemBean product = read.Menu.Menu.Submenues[1].Submenues[0].MenuItems[0].Product;
            // Price, short name and product ID must survive the round trip unchanged.
            Assert.Equal(new object[] { 12m, "Ciorba", SampleMenu.Ciorba }, new object[] { product.BasePrice, product.ShortName, product.Id });
            Assert.Equal(new[] { "Smantana", "Smantana", "Paine" }, product.ServingOptions.Select(o => o.Kind));
            Assert.Equal(new[] { true, false, false }, product.ServingOptions.Select(o => o.IsSelectedByDefault));
            ProductOptionalComponentBean ardei = product.OptionalComponents.Single();
            Assert.Equal(new object[] { 7, "Ardei iute", 1m, 1m }, new object[] { ardei.ComponentID, ardei.Name, ardei.PortionQuantity, ardei.Price });
            // Mapping the read menu shows that the stored kinds and IDs still resolve to the
            // menu's option names.
            ProductServingOption[] options = new MenuMapper(read.Menu).GetProduct(SampleMenu.Ciorba).ServingOptions;
            Assert.Equal(new[] { "Cu smantana", "Fara smantana", "Cu paine" }, options.Select(o => o.Description));

            // A table taken when saved comes back free; every member is kept.
            Assert.Equal(new[] { 11, 12 }, read.Saloons[1].FreeTables.Select(t => t.ID));
            Assert.Empty(read.Saloons[1].TakenTables);
            // Two sample members plus the ten added.
            Assert.Equal(12, read.Customers.Length);
            ClubMemberBean popescu = read.Customers[0];
            Assert.Equal(new object[] { "100001", "Popescu Ion", true, true }, new object[] { popescu.CardNumber, popescu.Name, popescu.CanHaveDiscount, popescu.HasFidelityCard });
            Assert.Equal(new[] { 2, 3, 4 }, popescu.AllowedPaymentTypes);
        }

        [Fact]
        public void AFailedSaveLeavesTheSavedMenuInPlace()
        {
            TestEnvironment.Use(WorkingMode.OffLine);
            // Nothing is saved at the start, so the first save below is the one that must survive.
            Assert.False(LocalMenuPersister.IsMenuLocallySaved);
            LocalMenuPersister.Save(SampleMenu.Menu(), SampleMenu.Saloons(), SampleMenu.Customers());

            // Null customers make this second save throw NullReferenceException. The empty saloon
            // list it carried must not replace the saved one.
            Assert.Throws<NullReferenceException>(() => LocalMenuPersister.Save(SampleMenu.Menu(), new SaloonBean[0], null));

            Assert.True(LocalMenuPersister.IsMenuLocallySaved);
            // The saloon names are still those of the first save.
            Assert.Equal(new[] { "Salon 1", "Terasa" }, LocalMenuPersister.Read().Saloons.Select(s => s.Name));
        }
    }
}
