using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Flex.PriroNex.Mobile.PriroNexServices;
using Xunit;

// The services are static singletons and dialogs run on the test's thread: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Flex.PriroNex.Mobile.Tests
{
    /// <summary>
    /// Puts the program in a working mode with fresh services and a configuration folder of its own.
    /// </summary>
    public static class TestEnvironment
    {
        public static void Use(WorkingMode mode)
        {
            string config = Path.Combine(Path.GetTempPath(), "prironex-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            // As after a login, which caches the user in this folder.
            Directory.CreateDirectory(LocalConfigurations.ConfigurationFolderPath);
            LocalConfigurations.CurrentWorkingMode = mode;
            foreach (FieldInfo field in typeof(ServicesFactory).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
                if (!field.IsInitOnly)
                    field.SetValue(null, null);
        }

        /// <summary>
        /// Off-line mode over a menu saved locally with SampleMenu's data.
        /// </summary>
        public static OfflineDemoServices UseOffline()
        {
            Use(WorkingMode.OffLine);
            LocalMenuPersister.Save(SampleMenu.Menu(), SampleMenu.Saloons(), SampleMenu.Customers());
            return (OfflineDemoServices)ServicesFactory.GetService<IOrderService>();
        }
    }

    /// <summary>
    /// A small menu: "Bauturi" (Cafea 5, Ceai 4) and "Mancare" with "Ciorbe" (Ciorba 12, with two serving
    /// options and an optional component); two saloons of tables; two members.
    /// </summary>
    public static class SampleMenu
    {
        public const int Cafea = 1, Ceai = 2, Ciorba = 3;

        public static DefaultMenuMessage Menu()
        {
            PriceListItemBean ciorba = Product(Ciorba, "Ciorba", 12m);
            ciorba.ServingOptions = new ProductServingOptionBean[]
            {
                new ProductServingOptionBean { ServingOptionID = 1, Kind = "Smantana", IsSelectedByDefault = true },
                new ProductServingOptionBean { ServingOptionID = 2, Kind = "Smantana", IsSelectedByDefault = false },
            };
            ciorba.OptionalComponents = new ProductOptionalComponentBean[]
            {
                new ProductOptionalComponentBean { ComponentID = 7, Name = "Ardei iute", PortionQuantity = 1m, Price = 1m },
            };
            return new DefaultMenuMessage
            {
                ServingOptions = new ServingOptionBean[]
                {
                    new ServingOptionBean { Id = 1, Kind = "Smantana", Name = "Cu smantana" },
                    new ServingOptionBean { Id = 2, Kind = "Smantana", Name = "Fara smantana" },
                },
                Menu = Submenu(0, "Meniu",
                    new ClubSubmenuBean[]
                    {
                        Submenu(10, "Bauturi", new ClubSubmenuBean[0], Item(101, Product(Cafea, "Cafea", 5m)), Item(102, Product(Ceai, "Ceai", 4m))),
                        Submenu(20, "Mancare", new ClubSubmenuBean[] { Submenu(21, "Ciorbe", new ClubSubmenuBean[0], Item(211, ciorba)) }),
                    }),
            };
        }

        public static SaloonBean[] Saloons()
        {
            return new SaloonBean[]
            {
                new SaloonBean { Name = "Salon 1", TakenTables = new TakenTableBean[0], FreeTables = new FreeTableBean[]
                {
                    new FreeTableBean { ID = 1, Name = "1", IsOwnedByCurrentWaiter = true },
                    new FreeTableBean { ID = 2, Name = "2", IsOwnedByCurrentWaiter = true },
                } },
                new SaloonBean { Name = "Terasa", TakenTables = new TakenTableBean[0], FreeTables = new FreeTableBean[]
                {
                    new FreeTableBean { ID = 11, Name = "T1", IsOwnedByCurrentWaiter = true },
                } },
            };
        }

        public static ClubMemberBean[] Customers()
        {
            return new ClubMemberBean[]
            {
                new ClubMemberBean { CardNumber = "100001", Name = "Popescu Ion", CanHaveDiscount = true, HasFidelityCard = true, AllowedPaymentTypes = new int[] { 2, 3, 4 } },
                new ClubMemberBean { CardNumber = "100002", Name = "Ionescu Ana", CanHaveDiscount = false, HasFidelityCard = false, AllowedPaymentTypes = new int[] { 2 } },
            };
        }

        static PriceListItemBean Product(int id, string name, decimal price)
        {
            return new PriceListItemBean { Id = id, Description = name, ShortName = name, BasePrice = price,
                ServingOptions = new ProductServingOptionBean[0], OptionalComponents = new ProductOptionalComponentBean[0] };
        }

        static ClubMenuItemBean Item(int id, PriceListItemBean product)
        {
            return new ClubMenuItemBean { Id = id, Position = id, Product = product };
        }

        static ClubSubmenuBean Submenu(int id, string name, ClubSubmenuBean[] submenues, params ClubMenuItemBean[] items)
        {
            return new ClubSubmenuBean { ID = id, Name = name, Submenues = submenues, MenuItems = items };
        }
    }

    /// <summary>
    /// Answers the dialogs and forms that a job opens, as a user would: while it lives, a timer on the
    /// test's thread hands each newly shown form to the test's handler, which closes it.
    /// MessageBoxes are answered with OK unless the handler takes them; their texts are kept.
    /// </summary>
    public sealed class DialogAnswerer : IDisposable
    {
        private readonly Timer _timer = new Timer();
        private readonly Func<Form, bool> _handler;
        private readonly List<Form> _handled = new List<Form>();
        public readonly List<string> Messages = new List<string>();

        public DialogAnswerer(Func<Form, bool> handler)
        {
            _handler = handler;
            _timer.Interval = 100;
            _timer.Tick += delegate { AnswerNewest(); };
            _timer.Start();
        }

        public DialogAnswerer()
            : this(delegate { return false; })
        {}

        public static string MessageOf(Form messageBox)
        {
            FieldInfo text = messageBox.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return text == null ? messageBox.Text : (string)text.GetValue(messageBox);
        }

        private void AnswerNewest()
        {
            List<Form> open = new List<Form>();
            foreach (Form form in Application.OpenForms)
                open.Add(form);
            for (int i = open.Count - 1; i >= 0; i--)
            {
                Form form = open[i];
                if (!form.Visible || _handled.Contains(form))
                    continue;
                _handled.Add(form);
                // A form shown again (a dialog made once and reused) is answered again.
                form.VisibleChanged += delegate { if (!form.Visible) _handled.Remove(form); };
                bool isMessageBox = form.GetType().FullName.Contains("MessageBox+");
                if (isMessageBox)
                    Messages.Add(MessageOf(form));
                if (!_handler(form) && isMessageBox)
                    form.Close();
                return;
            }
        }

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
        }
    }

    /// <summary>
    /// The user's part in a job: each step answers the next dialog of its type (after the
    /// dialog's loop has started); MessageBoxes are answered OK; any other dialog is cancelled
    /// and noted.
    /// </summary>
    internal sealed class Script
    {
        private readonly Queue<KeyValuePair<Type, Action<Form>>> _steps = new Queue<KeyValuePair<Type, Action<Form>>>();
        public readonly List<string> Unexpected = new List<string>();
        public DialogAnswerer Answers;

        public Script Then<T>(Action<T> step) where T : Form
        {
            _steps.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), delegate(Form f) { step((T)f); }));
            return this;
        }

        public bool Answer(Form form)
        {
            if (_steps.Count > 0 && _steps.Peek().Key.IsInstanceOfType(form))
            {
                Action<Form> step = _steps.Dequeue().Value;
                form.BeginInvoke((MethodInvoker)delegate
                {
                    try { step(form); }
                    catch (Exception ex) { Unexpected.Add(form.GetType().Name + ": " + ex.Message); form.Close(); }
                });
                return true;
            }
            if (form.GetType().FullName.Contains("MessageBox+"))
                return false;
            Unexpected.Add(form.GetType().Name);
            form.BeginInvoke((MethodInvoker)form.Close);
            return true;
        }

        /// <summary>
        /// Runs the job with this script answering its dialogs; returns the MessageBoxes' texts.
        /// </summary>
        public List<string> Run(Action job)
        {
            using (DialogAnswerer answers = Answers = new DialogAnswerer(Answer))
            using (Timer watchdog = new Timer())
            {
                // A dialog the script leaves open would hang the run: all are closed after a while.
                watchdog.Interval = 20000;
                watchdog.Tick += delegate { Unexpected.Add("timeout"); foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Close(); };
                watchdog.Start();
                job();
                Assert.Empty(Unexpected);
                Assert.Empty(_steps);
                return answers.Messages;
            }
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// A tap on the named control of the form, as the user's tap raises it.
        /// </summary>
        public static void Tap(object owner, string control)
        {
            Tap(Get<Control>(owner, control));
        }

        public static void Tap(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        public static void Select(ListView list, Func<ListViewItem, bool> row)
        {
            list.SelectedItems.Clear();
            list.Items.Cast<ListViewItem>().First(row).Selected = true;
        }

        public static void PickTable(ClubTableSelector selector, string name)
        {
            ClubTablesListView view = Get<ClubTablesListView>(selector, "clubTablesListView1");
            Control[] tiles = Get<Panel>(view, "pnlTables").Controls.Cast<Control>().ToArray();
            Tap(tiles.First(t => t.Visible && ((ClubTableListViewItem)t).ClubTable.Name == name));
        }
    }
}
