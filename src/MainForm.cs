/*
 * The main screen after login lists one saloon's tables and reloads them after each action that
 * may change them. RefreshTables refills the saloon combo, and its SelectedIndexChanged pushes
 * that saloon's tables into the list. Tapping a table opens either TakenTableExtraActions or a new
 * order, and both end in another refresh. The Meniu items are built at run time from
 * configuration, login rights and working mode.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// The tables screen: one saloon's tables at a time, read again after each action. A free table
    /// starts a new order, a taken one its extra actions; the menu reaches the other jobs.
    /// </summary>
    public class MainForm : FormBase
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Kept in the same order as cboSaloon's items, so a combo index also indexes this array.
        /// </summary>
        private Saloon[] _saloons = new Saloon[0];

        private ComboBox cboSaloon;
        private ClubTablesListView lstTables;
        private MainMenu mainMenu;
        private MenuItem mnuRefresh;
        private MenuItem mnuProgram;

        public MainForm()
        {
            InitializeComponent();
            // CreateMenuItems adds to mnuProgram, which InitializeComponent creates, so it must
            // run after it.
            CreateMenuItems();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            RefreshTables();
            // Exceptions logged while no server could be reached go out now that the waiter is
            // logged in.
            try
            {
                ServicesFactory.GetService<IExceptionsLogger>().SendUnreportedExceptions();
            }
            catch { }
        }

        private void RefreshTables()
        {
            // Read before Items.Clear resets the selection; -1, nothing selected yet, becomes 0.
            int selectedSaloon = Math.Max(cboSaloon.SelectedIndex, 0);
            _saloons = ServicesFactory.GetService<IConfigurationsService>().GetSaloons();
            cboSaloon.Items.Clear();
            foreach (Saloon saloon in _saloons)
                cboSaloon.Items.Add(saloon.Name);
            // The old index is clamped to the new count: with 3 saloons and index 4 remembered,
            // index 2 is selected. Setting SelectedIndex after Clear always changes it from -1, so
            // the handler refills lstTables. With no saloons the list is emptied directly.
            if (_saloons.Length == 0)
                lstTables.Tables = new ClubTable[0];
            else
                cboSaloon.SelectedIndex = Math.Min(selectedSaloon, _saloons.Length - 1);
        }

        private void cboSaloon_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 follows Items.Clear in RefreshTables and has no saloon to show.
            if (cboSaloon.SelectedIndex >= 0)
                lstTables.Tables = _saloons[cboSaloon.SelectedIndex].AllTables;
        }

        private void lstTables_ClubTableSelected(ClubTablesListView sender, ClubTable selectedTable)
        {
            // Both branches may change table states, so the list is reloaded afterwards; an
            // exception skips the reload and is shown to the user.
            try
            {
                if (selectedTable is TakenTable)
                    new TakenTableExtraActions((TakenTable)selectedTable).ShowDialog();
                else
                    OrderView.NewOrder(selectedTable);
                RefreshTables();
            }
            catch (Exception ex)
            {
                MobileMessageBox.ShowException(ex);
            }
        }

        #region Menu

        void CreateMenuItems()
        {
            IConfigurationsService configurations = ServicesFactory.GetService<IConfigurationsService>();
            // The Protocol submenu exists only when configuration allows selling on protocol; each
            // of its actions refreshes the tables afterwards.
            if (configurations.AllowSellingOnProtocol)
            {
                MenuItem mnuProtocol = new MenuItem();
                mnuProtocol.Text = "Protocol";
                mnuProtocol.MenuItems.Add(SafeMenuItem.CreateSafeMenuItem("Comanda noua", delegate { ProtocolActions.NewOrder(); RefreshTables(); }));
                mnuProtocol.MenuItems.Add(SafeMenuItem.CreateSafeMenuItem("Nota de plata", delegate { ProtocolActions.BillNote(); RefreshTables(); }));
                mnuProtocol.MenuItems.Add(SafeMenuItem.CreateSafeMenuItem("Alte actiuni", delegate { ProtocolActions.ExtraActions(); RefreshTables(); }));
                mnuProgram.MenuItems.Add(mnuProtocol);
            }
            mnuProgram.MenuItems.Add(SafeMenuItem.CreateSafeMenuItem("Vanzarile mele", new EventHandler(this.mnuWaiterSales_Click)));
            mnuProgram.MenuItems.Add(SafeMenuItem.CreateSafeMenuItem("Notele de plata din tura", new EventHandler(this.mnuBillNotes_Click)));
            mnuProgram.MenuItems.Add(SafeMenuItem.CreateSafeMenuItem("Reincarca meniul", new EventHandler(this.mnuRefreshMainMenu_Click)));
            mnuProgram.MenuItems.Add(SafeMenuItem.CreateSafeMenuItem("Schimba parola", delegate { new ChangePasswordForm().ShowDialog(); }));
            // The admin check runs once, while the menu is built, so the Simulare item does not
            // follow later login changes.
            if (ServicesFactory.GetService<ILoginService>().IsCurrentUserAdmin)
                mnuProgram.MenuItems.Add(SafeMenuItem.CreateSafeMenuItem("Simulare", delegate { new SimulationForm().ShowDialog(); RefreshTables(); }));
            MenuItem mnuDemo = new MenuItem();
            mnuDemo.Text = "Demo";
            mnuDemo.MenuItems.Add(SafeMenuItem.CreateSafeMenuItem("Salveaza meniul local", delegate { configurations.SaveMenuLocal(); }));
            mnuProgram.MenuItems.Add(mnuDemo);
            // Installing needs the server, as on the login form.
            if (LocalConfigurations.CurrentWorkingMode == WorkingMode.OnLine)
                mnuProgram.MenuItems.Add(SafeMenuItem.CreateSafeMenuItem("Instaleaza ultima versiune", delegate { ApplicationInstaller.InstallLastVersion(this); }));
            // Added last, so Iesire stays at the bottom of the menu.
            mnuProgram.MenuItems.Add(SafeMenuItem.CreateSafeMenuItem("Iesire", delegate { Close(); }));
        }

        private void mnuRefresh_Click(object sender, EventArgs e)
        {
            RefreshTables();
        }

        private void mnuRefreshMainMenu_Click(object sender, EventArgs e)
        {
            ServicesFactory.GetService<IConfigurationsService>().RefreshMainMenu();
            // Runs only after RefreshMainMenu returns; if the reload throws, the view is not
            // notified.
            OrderperSeatView.MainMenuRefreshed();
        }

        private void mnuWaiterSales_Click(object sender, EventArgs e)
        {
            StringBuilder text = new StringBuilder();
            // Each entry adds a block of four lines: day and shift, then cash, card and total in
            // MONEY_FORMAT.
            foreach (WaiterSales sales in ServicesFactory.GetService<IReportingService>().GetCurrentWaiterSales())
            {
                text.Append("Ziua " + sales.ShiftDay + ", tura " + sales.ShiftNumber.ToString() + LocalConfigurations.NewLine);
                text.Append("  Cash: " + sales.Cash.ToString(LocalConfigurations.MONEY_FORMAT) + LocalConfigurations.NewLine);
                text.Append("  Card: " + sales.CreditCard.ToString(LocalConfigurations.MONEY_FORMAT) + LocalConfigurations.NewLine);
                text.Append("  Total: " + sales.Total.ToString(LocalConfigurations.MONEY_FORMAT) + LocalConfigurations.NewLine);
            }
            // An empty text means the service returned no entries.
            MobileMessageBox.ShowMessage(text.Length == 0 ? "Nu aveti vanzari" : text.ToString());
        }

        private void mnuBillNotes_Click(object sender, EventArgs e)
        {
            // The bill notes are fetched before the form is built, so a service failure stops
            // before any form opens.
            new WaiterBillNotesForm(ServicesFactory.GetService<IReportingService>().GetWaiterBillNotesOnCurrentShift()).ShowDialog();
        }

        #endregion

        #region Cosmetics

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.mnuRefresh = new SafeMenuItem();
            this.mnuProgram = new System.Windows.Forms.MenuItem();
            this.cboSaloon = new System.Windows.Forms.ComboBox();
            this.lstTables = new Flex.PriroNex.Mobile.ClubTablesListView();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.mnuRefresh);
            this.mainMenu.MenuItems.Add(this.mnuProgram);
            // 
            // mnuRefresh
            // 
            this.mnuRefresh.Text = "Actualizeaza";
            this.mnuRefresh.Click += new System.EventHandler(this.mnuRefresh_Click);
            // 
            // mnuProgram
            // 
            this.mnuProgram.Text = "Meniu";
            // 
            // cboSaloon
            // 
            this.cboSaloon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSaloon.Location = new System.Drawing.Point(4, 4);
            this.cboSaloon.Name = "cboSaloon";
            this.cboSaloon.Size = new System.Drawing.Size(230, 22);
            this.cboSaloon.TabIndex = 0;
            this.cboSaloon.SelectedIndexChanged += new System.EventHandler(this.cboSaloon_SelectedIndexChanged);
            // 
            // lstTables
            // 
            this.lstTables.Location = new System.Drawing.Point(4, 30);
            this.lstTables.Name = "lstTables";
            this.lstTables.Size = new System.Drawing.Size(230, 260);
            this.lstTables.TabIndex = 1;
            this.lstTables.ClubTableSelected += new Flex.PriroNex.Mobile.ClubTableSelectedEventHandler(this.lstTables_ClubTableSelected);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(238, 295);
            this.Controls.Add(this.lstTables);
            this.Controls.Add(this.cboSaloon);
            this.Menu = this.mainMenu;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.Text = "Mese";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
