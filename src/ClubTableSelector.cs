/*
 * Shows a modal list of tables and hands the one picked back as T. The constructor loads the
 * saloons and selects the first one. That raises SelectedIndexChanged, which fills the list
 * through GetOfferedTables, filtered by type and owner. Tapping a table stores it in
 * _selectedTable and closes the dialog with OK, and SelectTable then casts it to T.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// Modal table picker over the saloons' tables, created only through the static SelectTable
    /// methods. T limits the tables offered by type; the tables of other waiters are offered only
    /// when asked for (moving orders to a colleague's table). Cancel returns null.
    /// </summary>
    public class ClubTableSelector : FormBase
    {
        #region Components

        private System.ComponentModel.IContainer components = null;

        private ComboBox cboSaloons;
        private ClubTablesListView clubTablesListView1;
        private SafeButton butCancel;

        #endregion

        private Saloon[] _saloons;
        /// <summary>
        /// The runtime type of T; tables that are not instances of it, subclasses included, are
        /// left out of the list.
        /// </summary>
        private Type _tableType;
        private bool _includeOtherWaitersTables;
        private ClubTable _selectedTable;

        private ClubTableSelector(Type tableType, bool includeOtherWaitersTables)
        {
            InitializeComponent();

            _tableType = tableType;
            _includeOtherWaitersTables = includeOtherWaitersTables;
            _saloons = ServicesFactory.GetService<IConfigurationsService>().GetSaloons();
            foreach (Saloon saloon in _saloons)
                cboSaloons.Items.Add(saloon);
            // Adding items selects nothing, so setting index 0 is what raises SelectedIndexChanged
            // and fills the list the first time; with no saloons no list is filled.
            if (cboSaloons.Items.Count > 0)
                cboSaloons.SelectedIndex = 0;
        }

        public static T SelectTable<T>() where T : ClubTable
        {
            return SelectTable<T>(false);
        }

        public static T SelectTable<T>(bool includeOtherWaitersTables) where T : ClubTable
        {
            ClubTableSelector selector = new ClubTableSelector(typeof(T), includeOtherWaitersTables);
            if (DialogResult.OK != selector.ShowDialog())
                return null;
            // Every offered table is an instance of T (see GetOfferedTables), so the cast fits any
            // table taken from the offered list.
            return (T)selector._selectedTable;
        }

        private ClubTable[] GetOfferedTables(Saloon saloon)
        {
            List<ClubTable> result = new List<ClubTable>();
            foreach (ClubTable table in saloon.AllTables)
                if (_tableType.IsInstanceOfType(table) && (_includeOtherWaitersTables || table.IsOwnedByCurrentWaiter))
                    result.Add(table);
            return result.ToArray();
        }

        private void cboSaloons_SelectedIndexChanged(object sender, EventArgs e)
        {
            clubTablesListView1.Tables = GetOfferedTables((Saloon)cboSaloons.SelectedItem);
        }

        private void clubTablesListView1_ClubTableSelected(ClubTablesListView sender, ClubTable selectedTable)
        {
            // Stored before Close, because SelectTable reads this field only after ShowDialog
            // returns.
            _selectedTable = selectedTable;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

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
            this.cboSaloons = new System.Windows.Forms.ComboBox();
            this.clubTablesListView1 = new Flex.PriroNex.Mobile.ClubTablesListView();
            this.butCancel = new Flex.PriroNex.Mobile.SafeButton();
            this.SuspendLayout();
            // 
            // cboSaloons
            // 
            this.cboSaloons.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSaloons.Location = new System.Drawing.Point(5, 3);
            this.cboSaloons.Name = "cboSaloons";
            this.cboSaloons.Size = new System.Drawing.Size(230, 22);
            this.cboSaloons.TabIndex = 0;
            this.cboSaloons.SelectedIndexChanged += new System.EventHandler(this.cboSaloons_SelectedIndexChanged);
            // 
            // clubTablesListView1
            // 
            this.clubTablesListView1.Location = new System.Drawing.Point(5, 30);
            this.clubTablesListView1.Name = "clubTablesListView1";
            this.clubTablesListView1.Size = new System.Drawing.Size(230, 227);
            this.clubTablesListView1.TabIndex = 1;
            this.clubTablesListView1.ClubTableSelected += new Flex.PriroNex.Mobile.ClubTableSelectedEventHandler(this.clubTablesListView1_ClubTableSelected);
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(157, 268);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(80, 20);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Renunta";
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // ClubTableSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.cboSaloons);
            this.Controls.Add(this.clubTablesListView1);
            this.Controls.Add(this.butCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClubTableSelector";
            this.Text = "Alegeti masa";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
