/*
 * Drives the order screen end to end through its real forms, then checks what the services stored.
 * Each test queues handlers for the dialogs it expects and then starts a screen; the screen's
 * modal loop runs those handlers in queue order. OrderScreen wraps one Script, so a test body runs
 * as soon as OrderView is shown. Its helpers find controls by name through the recursive All walk,
 * read the seats on the current page, and build a seat's context menu by reflection. The static
 * helpers Pick, Rows, FollowPath and OnlyControl work on any control tree, and the other test
 * classes use them too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Flex.PriroNex.Mobile.PriroNexServices;
using Xunit;

namespace Flex.PriroNex.Mobile.Tests
{
    public class OrderJobTests
    {
        [Fact]
        public void AWaiterTakesATablesOrderSeatBySeat()
        {
            // The cast to OfflineDemoServices below depends on offline mode being set first.
            TestEnvironment.Use(WorkingMode.OffLine);
            // The menu is saved locally before the services are read. It has twenty extra drinks,
            // so the drinks category needs a second page later in the script.
            LocalMenuPersister.Save(MenuWithManyDrinks(), SampleMenu.Saloons(), SampleMenu.Customers());
            OfflineDemoServices services = (OfflineDemoServices)ServicesFactory.GetService<IOrderService>();
            // This is the first free table of the first saloon. After the order it should be the
            // only taken table, and that is how the stored order is found afterwards.
            ClubTable table = services.GetSaloons()[0].AllFreeTables[0];

            // The delegate runs once OrderView is on screen, inside NewOrder's modal loop. Each
            // dialog it opens needs a handler queued with Expect before the step that opens it.
            OrderScreen screen = new OrderScreen(delegate(OrderScreen s)
            {
                // Confirming an order with no products is refused with a message, and the screen
                // stays open.
                s.Click("butOK");
                Assert.Equal("Trebuie sa aveti cel putin un produs pe o comanda.", s.Answers.Messages.Last());
                // A new order starts with seats 1 to 10, collected page by page. The helper pages
                // back to the first page afterwards, so the lookups of seat 1 below still find it.
                Assert.Equal(Enumerable.Range(1, 10), s.SeatNumbersPageByPage());

                // Seat 1: a soup through the categories, with its optional component, options and quantity.
                s.Expect<MenuItemSelector>(p => { Pick(p, "Mancare"); Pick(p, "Ciorbe"); Pick(p, "Ciorba"); });
                // In the optional components dialog, the plus button is pressed once before OK.
                // The assertion below reads this back as 1 portion.
                s.Expect<ProductOptionalComponentsSelector>(f => { OnlyControl<Button>(f, "butPlus").PerformClick(); OnlyControl<Button>(f, "butOK").PerformClick(); });
                // With no item given, the seat's own context menu is built. The entry is matched
                // by the start of its text.
                s.Choose(1, null, "Alege din Meniul principal");
                OrderItem ciorba = s.Item(1, "Ciorba");
                Assert.Equal(1m, ciorba.RequestedOptionalComponents.Single().NumberOfPortions);

                // Index 1 picks the second serving option in the only combo box of the dialog. The
                // option that ends up on the item is then checked by its description.
                s.Expect<ProductOptionsSelector>(f => { OnlyControl<ComboBox>(f, null).SelectedIndex = 1; OnlyControl<Button>(f, "butOK").PerformClick(); });
                s.Choose(1, "Ciorba", "Optiuni pt. Ciorba");
                Assert.Equal("Fara smantana", ciorba.SelectedOptions.Single().Description);

                // Quantity 2 changes the item's text to "2 x Ciorba", so every later lookup of
                // this item uses that text.
                s.Expect<QuantityInputDialog>(f => { OnlyControl<DecimalBox>(f, null).Value = 2; OnlyControl<Button>(f, "butOK").PerformClick(); });
                s.Choose(1, "Ciorba", "Multiplica Ciorba");
                Assert.Equal(2m, s.Item(1, "2 x Ciorba").NumberOfOrderedProducts);

                // From the last category, back along the path and to the second page of drinks.
                s.Expect<MenuItemSelector>(p => { Assert.Equal("Ciorba", Rows(p).Single()); FollowPath(p, "Menu"); Pick(p, "Bauturi"); OnlyControl<Button>(p, "butNextPage").PerformClick(); Pick(p, "Suc 15"); });
                // Choosing from the item's category opens the picker on that category, as the
                // single row asserted in its handler shows. From there the handler goes back to
                // the main menu through the path, then to the second page of drinks.
                s.Choose(1, "2 x Ciorba", "Alege din categoria Ciorbe");
                // Replacing an item reopens the picker. The handler picks the replacement, and the
                // item stays on seat 1 under its new name.
                s.Expect<MenuItemSelector>(p => { Assert.Contains("Suc 1", Rows(p)); Pick(p, "Cafea"); });
                s.Choose(1, "Suc 15", "Inlocuieste Suc 15 cu ...");
                Assert.Equal("Cafea", s.Item(1, "Cafea").Description);

                // BeginInvoke lets the picker's handler return first. The search form then opens
                // from the message loop, where the next queued handler can answer it.
                s.Expect<MenuItemSelector>(p => p.BeginInvoke((MethodInvoker)delegate { OnlyControl<Button>(p, "butFindByName").PerformClick(); }));
                // Part of a name is typed, and setting DialogResult to OK ends the modal search
                // form. The product it finds is the one named by the next context menu entry.
                s.Expect<FindProductByNameForm>(f => { OnlyControl<TextBox>(f, "textBoxWithInputActivation1").Text = "cea"; f.DialogResult = DialogResult.OK; });
                s.Choose(1, null, "Alege din Meniul principal");
                // The tea found by name is removed again, so seat 1 ends with the two items
                // asserted below, listed in screen order.
                s.Choose(1, "Ceai", "Renunta la Ceai");
                Assert.Equal(new[] { "2 x Ciorba", "Cafea" }, s.ItemTexts(1));

                // Seat 2: again what the table already ordered.
                s.Choose(2, null, "Cafea");
                Assert.Equal(new[] { "Cafea" }, s.ItemTexts(2));

                // The screen is paged to the last page before a seat is added. Seat searches only
                // the visible views of the current page, and with 10 seats the new one is number
                // 11.
                while (s.Find<Button>("butMoveNextPage").Enabled)
                    s.Click("butMoveNextPage");
                s.Click("butAddAnotherSeat");
                Assert.NotNull(s.Seat(11));

                // The summary handler is queued before its button is clicked. Closing the summary
                // returns to the order, and OK then sends it.
                s.Expect<SummaryView>(f => f.Close());
                s.Click("butShowSummary");
                s.Click("butOK");
            });
            // NewOrder returns only once the screen has closed, so the script's results can be
            // checked only from here on.
            Assert.Equal(DialogResult.OK, screen.NewOrder(table));
            Assert.Equal("Comanda a fost trimisa", screen.Answers.Messages.Last());

            // Exactly one table must now be taken. Its open order has one line per item per seat,
            // shown as the seat number and then the description with its quantity.
            LocalOpenOrder order = services.GetOpenOrders(services.GetSaloons()[0].AllTables.OfType<TakenTable>().Single()).Single();
            Assert.Equal(new[] { "1:2 x Ciorba", "1:1 x Cafea", "2:1 x Cafea" },
                order.OpenOrderItems.Select(i => i.SeatNumber + ":" + i.Description));

            // This is a second new order on the same table. The first cancel is answered No, so
            // the view stays visible; the second is answered Yes, and NewOrder returns Cancel.
            screen = new OrderScreen(delegate(OrderScreen s)
            {
                // A handler typed as plain Form answers the confirmation box by setting its
                // DialogResult, which ends that modal box.
                s.Expect<Form>(box => box.DialogResult = DialogResult.No);
                s.Click("butCancel");
                Assert.Equal("Sigur doriti sa renuntati la aceasta comanda ?", s.Answers.Messages.Last());
                Assert.True(s.View.Visible);
                s.Expect<Form>(box => box.DialogResult = DialogResult.Yes);
                s.Click("butCancel");
            });
            Assert.Equal(DialogResult.Cancel, screen.NewOrder(table));
        }

        [Fact]
        public void OnLineTheProductsTheServerRefusesAreListedAndTheOrderStaysOpen()
        {
            // The server process runs on its own copy of the data file, and disposing it stops the
            // process.
            using (StandInServer server = new StandInServer())
            {
                TestEnvironment.Use(WorkingMode.OnLine);
                // The login goes straight to the service, without the login form, against the URL
                // the server listens on.
                ServicesFactory.GetService<ILoginService>().Login("Ion", "1234", server.Url);
                IConfigurationsService config = ServicesFactory.GetService<IConfigurationsService>();
                ClubTable table = config.GetSaloons()[0].AllFreeTables[0];
                // This is set inside the message box handler and checked after the screen has
                // closed.
                string refusal = null;

                OrderScreen screen = new OrderScreen(delegate(OrderScreen s)
                {
                    s.Expect<MenuItemSelector>(p => { Pick(p, "Bauturi"); Pick(p, "Cafea"); });
                    s.Choose(1, null, "Alege din Meniul principal");
                    s.Expect<MenuItemSelector>(p => { Pick(p, "Mancare"); Pick(p, "Papanasi"); });
                    s.Choose(1, null, "Alege din Meniul principal");
                    // Three portions of Papanasi are ordered. The server's refusal below names
                    // this product, and the order is not sent.
                    s.Expect<QuantityInputDialog>(f => { OnlyControl<DecimalBox>(f, null).Value = 3; OnlyControl<Button>(f, "butOK").PerformClick(); });
                    s.Choose(1, "Papanasi", "Multiplica Papanasi");

                    // The refusal appears in a MobileMessageBox. Its text is kept, and the box is
                    // closed so the script can go on.
                    s.Expect<MobileMessageBox>(f => { refusal = OnlyControl<TextBox>(f, "txtMessage").Text; f.Close(); });
                    s.Click("butOK");
                    // After a refusal the order screen stays open. Cancelling it with Yes ends
                    // NewOrder with Cancel.
                    Assert.True(s.View.Visible);
                    s.Expect<Form>(box => box.DialogResult = DialogResult.Yes);
                    s.Click("butCancel");
                });
                Assert.Equal(DialogResult.Cancel, screen.NewOrder(table));
                // Only the end of the message is checked, where the refused products are listed
                // after a blank line, numbered from 1.
                Assert.EndsWith("\r\n\r\n1. Produsul Papanasi nu mai este in stoc (2):\r\n", refusal);

                // The refused order left no table taken.
                Assert.Empty(config.GetSaloons()[0].AllTables.OfType<TakenTable>());
            }
        }

        [Fact]
        public void EachProductChosenForTheSimulationShowsAsARow()
        {
            // Handlers run in queue order. The simulation form's handler taps add-product twice,
            // and each tap opens a picker that the next picker handler in the queue answers.
            TestEnvironment.UseOffline();
            string[] rows = null;
            new Script()
                .Then<SimulationForm>(f =>
                {
                    Script.Tap(f, "butAddProduct");
                    Script.Tap(f, "butAddProduct");
                    DataGrid grid = Script.Get<DataGrid>(f, "gridSelectedProducts");
                    // Cell 0 of each visible grid row is read, so the rows come out in the order
                    // the products were added.
                    rows = Enumerable.Range(0, grid.VisibleRowCount).Select(i => (string)grid[i, 0]).ToArray();
                    f.Close();
                })
                .Then<MenuItemSelector>(p => { Pick(p, "Bauturi"); Pick(p, "Cafea"); })
                .Then<MenuItemSelector>(p => Pick(p, "Ceai"))
                .Run(() => new SimulationForm().ShowDialog());
            Assert.Equal(new[] { "Cafea", "Ceai" }, rows);
        }

        /// <summary>
        /// SampleMenu with twenty more drinks, "Suc 1" to "Suc 20", so that drinks take two pages.
        /// </summary>
        static DefaultMenuMessage MenuWithManyDrinks()
        {
            // The menu is the shared sample menu. Only its first submenu is changed, and it is
            // returned whole.
            DefaultMenuMessage menu = SampleMenu.Menu();
            // The first submenu is the one the order test reaches as "Bauturi", where it looks for
            // "Suc 15" on the second page.
            ClubSubmenuBean drinks = menu.Menu.Submenues[0];
            // The new items use ids and positions 301 to 320. Concat places them after the drinks
            // already there, and they have no serving options or optional components.
            drinks.MenuItems = drinks.MenuItems.Concat(Enumerable.Range(1, 20).Select(i => new ClubMenuItemBean
            {
                Id = 300 + i, Position = 300 + i, Product = new PriceListItemBean { Id = 300 + i, Description = "Suc " + i, ShortName = "Suc " + i,
                    BasePrice = 3m, ServingOptions = new ProductServingOptionBean[0], OptionalComponents = new ProductOptionalComponentBean[0] }
            })).ToArray();
            return menu;
        }

        internal static T OnlyControl<T>(Control root, string name) where T : Control
        {
            // A null name matches any control of type T, so Single then requires exactly one
            // control of that type in the whole tree. It throws if there are none or several.
            return All(root).OfType<T>().Single(c => name == null || c.Name == name);
        }

        /// <summary>
        /// The walk is depth-first, yielding each child before its own descendants. The root itself
        /// is not yielded.
        /// </summary>
        internal static IEnumerable<Control> All(Control root)
        {
            foreach (Control child in root.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                    yield return grandChild;
            }
        }

        /// <summary>The names on the picker's rows of the current page.</summary>
        internal static string[] Rows(Control picker)
        {
            // Hidden rows are skipped, so only the rows shown on the current page are returned, in
            // control order.
            return All(picker).OfType<PaginatorItem>().Where(r => r.Visible).Select(r => r.Text).ToArray();
        }

        internal static void Pick(Control picker, string name)
        {
            // Exactly one visible row must have this exact text, otherwise Single throws and the
            // test fails.
            Script.Tap(All(picker).OfType<PaginatorItem>().Single(r => r.Visible && r.Text == name));
        }

        /// <summary>Taps a link of the picker's navigation bar (the path from the main menu).</summary>
        internal static void FollowPath(Control picker, string name)
        {
            // The link text must match exactly. For example, "Menu" leads back to the main menu in
            // these tests.
            Script.Tap(All(picker).OfType<LinkLabel>().Single(l => l.Text == name));
        }
    }

    /// <summary>
    /// Runs a script on OrderView once it is on screen (from its own message loop, so the dialogs
    /// the script opens are answered) and answers those dialogs in the order the script expects them.
    /// </summary>
    public class OrderScreen
    {
        private readonly Action<OrderScreen> _script;
        /// <summary>
        /// One Script serves the whole screen. NewOrder queues the OrderView handler first, and
        /// each Expect call the test makes queues another handler behind it while the run is in
        /// progress.
        /// </summary>
        private readonly Script _dialogs = new Script();
        /// <summary>
        /// This is set when OrderView is shown, and it stays null until NewOrder reaches the
        /// screen.
        /// </summary>
        public OrderView View;

        public OrderScreen(Action<OrderScreen> script)
        {
            _script = script;
        }

        public DialogAnswerer Answers
        {
            get { return _dialogs.Answers; }
        }

        /// <summary>
        /// Call this once per OrderScreen. The OrderView handler is queued before Run so that it
        /// answers the first form shown. The result stays None until OrderView.NewOrder returns.
        /// </summary>
        public DialogResult NewOrder(ClubTable table)
        {
            DialogResult result = DialogResult.None;
            _dialogs.Then<OrderView>(f => { View = f; _script(this); });
            _dialogs.Run(() => result = OrderView.NewOrder(table));
            return result;
        }

        /// <summary>
        /// The queue order is the order the dialogs must appear in, so call this before the step
        /// that opens the dialog.
        /// </summary>
        public void Expect<T>(Action<T> answer) where T : Form
        {
            _dialogs.Then(answer);
        }

        /// <summary>
        /// This searches only under View, so it works only while the order screen is showing.
        /// </summary>
        public T Find<T>(string name) where T : Control
        {
            return OrderJobTests.OnlyControl<T>(View, name);
        }

        public void Click(string button)
        {
            Find<Button>(button).PerformClick();
        }

        /// <summary>
        /// Only the visible seat views of the current page are searched, so a seat on another page
        /// gives null.
        /// </summary>
        public OrderperSeatView Seat(int number)
        {
            return Find<Panel>("panelCurrentPage").Controls.OfType<OrderperSeatView>()
                .SingleOrDefault(v => v.Visible && v.OrderPerSeat.SeatNumber == number);
        }

        /// <summary>
        /// The visible seat numbers of each page are collected, sorted within the page, and next is
        /// pressed until it is disabled. Previous is then pressed until it is disabled, so the
        /// screen ends on the first page.
        /// </summary>
        public int[] SeatNumbersPageByPage()
        {
            List<int> seats = new List<int>();
            while (true)
            {
                seats.AddRange(Find<Panel>("panelCurrentPage").Controls.OfType<OrderperSeatView>().Where(v => v.Visible)
                    .Select(v => v.OrderPerSeat.SeatNumber).OrderBy(n => n));
                if (!Find<Button>("butMoveNextPage").Enabled)
                    break;
                Click("butMoveNextPage");
            }
            while (Find<Button>("butMovePreviousPage").Enabled)
                Click("butMovePreviousPage");
            return seats.ToArray();
        }

        private IEnumerable<OrderItemView> ItemViews(int seat)
        {
            // The items of a seat are sorted by their vertical position, which is the order they
            // appear on screen.
            return OrderJobTests.All(Seat(seat)).OfType<OrderItemView>().OrderBy(v => v.Top);
        }

        public string[] ItemTexts(int seat)
        {
            return ItemViews(seat).Select(v => v.Text).ToArray();
        }

        public OrderItem Item(int seat, string text)
        {
            // The item text must be unique within the seat. It includes the quantity once that is
            // above 1, as in "2 x Ciorba".
            return ItemViews(seat).Single(v => v.Text == text).OrderItem;
        }

        /// <summary>
        /// Taps the seat (or one of its items, by its text) and chooses the context menu entry that
        /// starts with entry.
        /// </summary>
        public void Choose(int seat, string item, string entry)
        {
            // No tap is simulated. The view's non-public LoadContextMenuItems is called with the
            // item view, or with null for the seat itself, and the menu it filled is then read
            // from the contextMenu field.
            OrderperSeatView view = Seat(seat);
            OrderItemView itemView = item == null ? null : ItemViews(seat).Single(v => v.Text == item);
            typeof(OrderperSeatView).GetMethod("LoadContextMenuItems", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { itemView });
            ContextMenu menu = (ContextMenu)typeof(OrderperSeatView).GetField("contextMenu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
            // StartsWith lets a test give only the start of an entry, but exactly one entry may
            // match.
            menu.MenuItems.Cast<MenuItem>().Single(m => m.Text.StartsWith(entry)).PerformClick();
        }
    }
}
