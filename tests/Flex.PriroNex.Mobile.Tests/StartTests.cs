/*
 * Runs the program as its users start it, by invoking the non-public Program.Main through
 * reflection. It also uses the entries of the tables screen's menu, either against a server
 * process or on offline data. Each test queues form handlers on a Script and starts the program or
 * a form inside Run. Menu entries are found by their text with a stack walk over the form's menu
 * tree. xUnit calls Dispose after each test, which stops any server the test started and deletes
 * the registry tree the offline tests write under HKLM.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Flex.PriroNex.Mobile.Tests
{
    /// <summary>
    /// The program started as its users start it (Program.Main), and the jobs of the tables
    /// screen's menu.
    /// </summary>
    public class StartTests : IDisposable
    {
        /// <summary>
        /// Offline work is allowed here through the AllowWorkOffline value, and Dispose deletes the
        /// parent tree after each test.
        /// </summary>
        private const string OfflineKey = @"HKEY_LOCAL_MACHINE\Software\RaltaVia\E-Club";
        /// <summary>
        /// Only tests that need a server set this; Dispose checks it for null.
        /// </summary>
        private StandInServer _server;

        public void Dispose()
        {
            if (_server != null)
                _server.Dispose();
            // With false, no exception is thrown when the tree is absent, as it is after tests
            // that never write it.
            Registry.LocalMachine.DeleteSubKeyTree(@"Software\RaltaVia", false);
        }

        private static List<string> RunProgram(Script script)
        {
            // Main is found by the full name of its type in the program's assembly and invoked as
            // a static non-public method with no arguments. Run returns the messages gathered
            // during the run.
            MethodInfo main = typeof(MainForm).Assembly.GetType("Flex.PriroNex.Mobile.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            return script.Run(() => main.Invoke(null, null));
        }

        private static void LogIn(LoginForm form, string user, string password)
        {
            // The user name is typed into the combo box's text, not chosen from its list.
            Script.Get<ComboBox>(form, "cboUserName").Text = user;
            Script.Get<TextBox>(form, "txtPassword").Text = password;
            Script.Tap(form, "butOK");
        }

        /// <summary>
        /// The saloon shown and the names of its tables, taken ones marked with a star.
        /// </summary>
        private static string Shown(MainForm form)
        {
            ClubTablesListView view = Script.Get<ClubTablesListView>(form, "lstTables");
            // Only visible table items are read, sorted by name. For example, three free tables
            // give "Salon 1: 1 2 3", and a taken table 3 gives "Salon 1: 1 2 3*".
            IEnumerable<ClubTable> tables = Script.Get<Panel>(view, "pnlTables").Controls.Cast<Control>()
                .Where(t => t.Visible).Select(t => ((ClubTableListViewItem)t).ClubTable).OrderBy(t => t.Name);
            return Script.Get<ComboBox>(form, "cboSaloon").Text + ": " + string.Join(" ", tables.Select(t => t.Name + (t is TakenTable ? "*" : "")));
        }

        private static void TapTable(MainForm form, string name)
        {
            ClubTablesListView view = Script.Get<ClubTablesListView>(form, "lstTables");
            // The first visible table with that name is tapped.
            Script.Tap(Script.Get<Panel>(view, "pnlTables").Controls.Cast<Control>().First(t => t.Visible && ((ClubTableListViewItem)t).ClubTable.Name == name));
        }

        private static MenuItem Entry(Form form, string text)
        {
            // The walk goes depth-first with a stack over the whole menu tree and returns the
            // first entry whose text matches exactly, or null. Tests also use the null to check
            // that an entry is absent.
            Stack<MenuItem> items = new Stack<MenuItem>(form.Menu.MenuItems.Cast<MenuItem>());
            while (items.Count > 0)
            {
                MenuItem item = items.Pop();
                if (item.Text == text)
                    return item;
                foreach (MenuItem child in item.MenuItems)
                    items.Push(child);
            }
            return null;
        }

        private static string MessageText(MobileMessageBox box)
        {
            // The text is read before the box is closed, and closing it lets the script go on past
            // the modal box.
            string text = Script.Get<TextBox>(box, "txtMessage").Text;
            box.Close();
            return text;
        }

        private void LogInOnline(string user, string password)
        {
            // The server is kept in the field so that Dispose stops it even when the test fails.
            _server = new StandInServer();
            TestEnvironment.Use(WorkingMode.OnLine);
            ServicesFactory.GetService<ILoginService>().Login(user, password, _server.Url);
        }

        [Fact]
        public void OnlineTheLoginFindsTheServerRefusesAWrongPasswordAndTheTablesScreenShowsTheSaloonsTables()
        {
            _server = new StandInServer();
            TestEnvironment.Use(WorkingMode.OnLine);
            string url = null, diagnostic = null, refused = null, shown = null;
            bool logged = false;
            RunProgram(new Script()
                .Then<LoginForm>(f =>
                {
                    // The handler's steps run in order: edit the address (its form's handler comes
                    // next in the queue), open diagnostics, log in with a wrong password, then log
                    // in with the right one.
                    Script.Tap(f, "butEditServerAddress");
                    url = Script.Get<ComboBox>(f, "cboServerUrl").Text;
                    Entry(f, "Diagnostics").PerformClick();
                    LogIn(f, "Ion", "gresita");
                    LogIn(f, "Ion", "1234");
                })
                .Then<ServerAddressEditForm>(f =>
                {
                    // Loopback and the server's port make up the address, and the URL read back
                    // from the login form must equal the server's URL.
                    Script.Get<IPAddressEditorControl>(f, "txtIPAddress").Value = IPAddress.Loopback;
                    Script.Get<Int32Box>(f, "txtPortNumber").Value = new Uri(_server.Url).Port;
                    Script.Tap(f, "butOK");
                })
                .Then<DiagnosticFrm>(f => { diagnostic = Script.Get<TextBox>(f, "txtDiagnostic").Text; f.Close(); })
                .Then<MobileMessageBox>(f => { refused = MessageText(f); logged = File.Exists(LocalConfigurations.ExceptionsLogFileName); })
                .Then<MainForm>(f => { shown = Shown(f); f.Close(); }));
            // A second run of the program checks what the first run kept: the user name and the
            // URL, which comes back in lower case.
            string[] cached = null;
            RunProgram(new Script().Then<LoginForm>(f =>
            {
                cached = new[] { Script.Get<ComboBox>(f, "cboUserName").Text, Script.Get<ComboBox>(f, "cboServerUrl").Text };
                Script.Tap(f, "butCancel");
            }));

            Assert.Equal(_server.Url, url);
            Assert.Contains("Serverul " + _server.Url + LocalConfigurations.NewLine + "  raspunde (", diagnostic);
            Assert.Equal("Numele sau parola introdusa nu este corect(a) !", refused);
            // The refusal could not be reported before login; the tables screen sends it.
            Assert.True(logged);
            // After the login, the exceptions log file is gone again.
            Assert.False(File.Exists(LocalConfigurations.ExceptionsLogFileName));
            Assert.Equal("Salon 1: 1 2 3", shown);
            Assert.Equal(new[] { "Ion", _server.Url.ToLower() }, cached);
        }

        [Fact]
        public void WithoutANetworkTheLoginWaitsOnceForTheConnectionAndCancelStopsWaiting()
        {
            TestEnvironment.Use(WorkingMode.OnLine);
            NoNetwork network = new NoNetwork();
            // The static network manager is replaced by reflection with NoNetwork, which is never
            // connected, so the logins wait for its Connected event.
            typeof(ServicesFactory).GetField("_onlineNetworkConnectionManager", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, network);
            int waiting = 0;
            new Script()
                .Then<LoginForm>(f =>
                {
                    // Two login attempts while not connected leave one waiting subscriber, and
                    // cancelling removes it, as the two assertions check.
                    LogIn(f, "Ion", "1234");
                    LogIn(f, "Ion", "1234");
                    waiting = network.Waiting;
                    Script.Tap(f, "butCancel");
                })
                .Run(() => LoginForm.Login());

            Assert.Equal(1, waiting);
            Assert.Equal(0, network.Waiting);
        }

        private class NoNetwork : INetworkConnectionManager
        {
            public event ConnectedEventHandler Connected;
            /// <summary>
            /// This counts the handlers subscribed to Connected. NoNetwork never raises the event.
            /// </summary>
            public int Waiting { get { return Connected == null ? 0 : Connected.GetInvocationList().Length; } }
            public bool IsConnected { get { return false; } }
            public void Start() { }
            public void End() { }
            public void ShowWait() { }
            public void HideWait() { }
        }

        [Fact]
        public void OfflineIsRefusedUntilTheMenuIsSavedLocally()
        {
            // This registry value precedes the working mode form that the script answers first.
            Registry.SetValue(OfflineKey, "AllowWorkOffline", "Yes");
            TestEnvironment.Use(WorkingMode.OnLine);
            List<string> messages = RunProgram(new Script()
                .Then<WorkingModeSelectionForm>(f =>
                {
                    // Offline is chosen without a locally saved menu, which is refused with the
                    // message asserted below. Switching back to online lets the login form follow.
                    Script.Get<RadioButton>(f, "rbtOffline").Checked = true;
                    Script.Get<RadioButton>(f, "rbtOnline").Checked = true;
                })
                .Then<LoginForm>(f => Script.Tap(f, "butCancel")));

            Assert.Equal(new[] { "Fisierul cu meniul nu a fost salvat in prealabil local. Intrati mai intai in modul de lucru On-line si salvati meniul local din optiunea Demo -> Salveaza meniul local" }, messages);
            Assert.Equal(WorkingMode.OnLine, LocalConfigurations.CurrentWorkingMode);
        }

        [Fact]
        public void OfflineAnOrderFromTheTablesScreenTakesTheTable()
        {
            Registry.SetValue(OfflineKey, "AllowWorkOffline", "Yes");
            TestEnvironment.UseOffline();
            string before = null, after = null;
            // Tapping table 2 opens the order view modally. Its queued handler sends the order
            // before the tap returns, so the second reading already shows table 2 as taken.
            List<string> messages = RunProgram(new Script()
                .Then<WorkingModeSelectionForm>(f => Script.Get<RadioButton>(f, "rbtOffline").Checked = true)
                .Then<LoginForm>(f => LogIn(f, "ana", ""))
                .Then<MainForm>(f => { before = Shown(f); TapTable(f, "2"); after = Shown(f); f.Close(); })
                .Then<OrderView>(f =>
                {
                    IFoodMenuItem cafea = ServicesFactory.GetService<IConfigurationsService>().GetMainMenu().Categories[0].Subitems[0];
                    Script.Get<TableOrder>(f, "_tableOrder")[0].OrderItems.Add(new OrderItem((FoodMenuItem)cafea));
                    Script.Tap(f, "butOK");
                }));

            Assert.Equal(new[] { "Comanda a fost trimisa" }, messages);
            Assert.Equal("Salon 1: 1 2", before);
            Assert.Equal("Salon 1: 1 2*", after);
        }

        [Fact]
        public void TheWaitersSalesAndBillNotesOfTheShiftWithACopyReprinted()
        {
            LogInOnline("Ion", "1234");
            // Two coffees are ordered on table 1, then billed, paid and sent, so the waiter's
            // sales and bill notes are not empty.
            OnlineJobsTests.Send(Salon1Table("1"), OnlineJobsTests.Ordered("Cafea", 2));
            TakenTable table = ServicesFactory.GetService<IConfigurationsService>().GetSaloons()[0].AllTables.OfType<TakenTable>().Single();
            AnnonymousCustomer customer = new AnnonymousCustomer();
            BillNote bill = new BillNote(customer, ServicesFactory.GetService<IOrderService>().GetOpenOrders(table)[0].OpenOrderItems, ServicesFactory.GetService<IBillingService>());
            // The bill is paid with the customer's first allowed payment type. The sales message
            // below shows it as Cash: 10.00, which is 2 x 5.00.
            bill.Pay(customer.GetAllowedPaymentTypes()[0]);
            bill.TransactionClosingMethod = customer.TransactionClosingMethods[0];
            ServicesFactory.GetService<IBillingService>().SendBills(new[] { bill });
            MainForm main = new MainForm();
            string sales = null;
            string[] notes = null;
            List<string> messages = new Script()
                .Then<MobileMessageBox>(f => sales = MessageText(f))
                .Then<WaiterBillNotesForm>(f =>
                {
                    ListBox list = Script.Get<ListBox>(f, "lstBillNotes");
                    // Only the first seven characters of each note are compared, which is the
                    // table part.
                    notes = list.Items.Cast<object>().Select(o => o.ToString().Substring(0, 7)).ToArray();
                    list.SelectedIndex = 0;
                    Script.Tap(f, "butPrintCopy");
                    Script.Tap(f, "butClose");
                })
                .Run(() => { Entry(main, "Vanzarile mele").PerformClick(); Entry(main, "Notele de plata din tura").PerformClick(); });

            Assert.Contains("Cash: 10.00", sales);
            Assert.Equal(new[] { "Masa 1," }, notes);
            Assert.Equal(new[] { "S-a tiparit o copie a notei de plata" }, messages);
            // The printed copy is checked in the server's log file.
            Assert.Contains("Copie nota de plata", _server.Log);
        }

        [Fact]
        public void ThePasswordIsChangedAndTheMenuSavedLocallyAndRefreshed()
        {
            LogInOnline("Maria", "5678");
            MainForm main = new MainForm();
            // The static LastSelectedFoodMenuItem is set by reflection so that the test can see
            // that reloading the menu clears it.
            typeof(OrderperSeatView).GetField("LastSelectedFoodMenuItem", BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, ServicesFactory.GetService<IConfigurationsService>().GetMainMenu().Categories[0]);
            new Script()
                .Then<ChangePasswordForm>(f =>
                {
                    Script.Get<TextBox>(f, "txtOldPassword").Text = "5678";
                    Script.Get<TextBox>(f, "txtNewPassword").Text = Script.Get<TextBox>(f, "txtConfirmNewPassword").Text = "4321";
                    Script.Tap(f, "butOK");
                })
                .Run(() =>
                {
                    Entry(main, "Schimba parola").PerformClick();
                    Entry(main, "Salveaza meniul local").PerformClick();
                    Entry(main, "Reincarca meniul").PerformClick();
                });

            // This user does not see the Simulare entry, which the admin test reaches.
            Assert.Null(Entry(main, "Simulare"));
            Assert.True(LocalMenuPersister.IsMenuLocallySaved);
            Assert.Null(typeof(OrderperSeatView).GetField("LastSelectedFoodMenuItem", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null));
            // The last step logs in with the new password, to check the change.
            TestEnvironment.Use(WorkingMode.OnLine);
            ServicesFactory.GetService<ILoginService>().Login("Maria", "4321", _server.Url);
        }

        [Fact]
        public void AnAdminReachesTheSimulationAndATakenTableItsActions()
        {
            LogInOnline("Ion", "1234");
            // Table 3 is taken by this order before the main form opens.
            OnlineJobsTests.Send(Salon1Table("3"), OnlineJobsTests.Ordered("Cafea", 1));
            string shown = null;
            new Script()
                .Then<MainForm>(f => { TapTable(f, "3"); Entry(f, "Simulare").PerformClick(); shown = Shown(f); Entry(f, "Iesire").PerformClick(); })
                .Then<TakenTableExtraActions>(f => Script.Tap(f, "butClose"))
                .Then<SimulationForm>(f => f.Close())
                .Run(() => new MainForm().ShowDialog());

            Assert.Equal("Salon 1: 1 2 3*", shown);
        }

        [Fact]
        public void AMembersProtocolOrderAndItsBillFromTheMenu()
        {
            LogInOnline("Ion", "1234");
            MainForm main = new MainForm();
            IFoodMenuItem cafea = ServicesFactory.GetService<IConfigurationsService>().GetMainMenu().Categories[0].Subitems[0];
            string total = null;
            new Script()
                .Then<CustomerSelectionForm>(f => ProtocolJobsTests.Choose(f, "Popescu Ion"))
                .Then<OrderView>(f => ProtocolJobsTests.Order(f, cafea))
                .Then<CustomerSelectionForm>(f => ProtocolJobsTests.Choose(f, "Popescu Ion"))
                .Then<BillNoteOnProtocolForm>(f => { total = Script.Get<Label>(f, "lblTotal").Text; Script.Tap(f, "butPutOnProtocol"); })
                .Run(() => { Entry(main, "Comanda noua").PerformClick(); Entry(main, "Nota de plata").PerformClick(); });

            // The bill total is read from the bill form before it is put on protocol.
            Assert.Equal("Total: 4.50 RON", total);
            Assert.Empty(ServicesFactory.GetService<ICustomerService>().GetCustomersWithOpenOrders());
        }

        [Fact]
        public void FormsLetGoAfterAMessageBoxOverThemAreFinalizedQuietly()
        {
            // The order in which a form and its font are finalized varies: enough forms meet both.
            for (int i = 0; i < 20; i++)
                AnswerAMessageOverAFormWithTextBoxes();
            // Several collect-and-wait rounds run finalizers again on anything freed by an earlier
            // round.
            for (int i = 0; i < 5; i++)
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            // Any message here was thrown while disposing one of the forms.
            Assert.Empty(FormWithTextBoxes.Finalizing);
        }

        /// <summary>
        /// The method is not inlined, so its forms are no longer reachable from the caller's frame
        /// once it returns, and the collections can finalize them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AnswerAMessageOverAFormWithTextBoxes()
        {
            // Mono makes the active form a message box's owner; it is named here, as no form is
            // active without a window manager.
            new Script()
                .Then<FormWithTextBoxes>(f => { MessageBox.Show(f, "Parola noua si confirmarea ei nu coincid"); f.Close(); })
                .Run(() => new FormWithTextBoxes().ShowDialog());
        }

        /// <summary>
        /// Keeps what its finalizer threw (the test host lets such exceptions pass unseen).
        /// </summary>
        private class FormWithTextBoxes : FormBase
        {
            /// <summary>
            /// The list is static and locked because finalizers run on the finalizer thread.
            /// </summary>
            public static readonly List<string> Finalizing = new List<string>();

            public FormWithTextBoxes()
            {
                // Three text boxes are placed 30 pixels apart.
                for (int i = 0; i < 3; i++)
                    Controls.Add(new TextBoxWithInputActivation { Top = 30 * i });
            }

            /// <summary>
            /// Dispose(bool) runs from both Dispose and the finalizer. Any exception it throws is
            /// recorded instead of passed on.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                try
                {
                    base.Dispose(disposing);
                }
                catch (Exception ex)
                {
                    lock (Finalizing)
                        Finalizing.Add(ex.Message);
                }
            }
        }

        private static ClubTable Salon1Table(string name)
        {
            // The table with that name is read fresh from the first saloon. Single fails if the
            // name is absent or used twice.
            return ServicesFactory.GetService<IConfigurationsService>().GetSaloons()[0].AllTables.Single(t => t.Name == name);
        }
    }
}
