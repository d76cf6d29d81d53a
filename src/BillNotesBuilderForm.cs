/*
 * Drives a BillNotesBuilder through two panels that share one form. On pnlItems each item of the
 * table is a ListView row whose Tag is the item itself. The buttons pass the selected item to the
 * builder, and the builder's ItemStatusChanged and Reset events repaint the Nota column and the
 * notes combo from the builder's state. butNext copies the builder's notes into _billNotes and
 * builds one customer tab per note on pnlCustomers. butPay hands that same array to
 * BillNotesPaymentsSpecificationForm and closes with OK only when that form does.
 */
using System;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// Billing of a taken table in two steps. First the table's items are split over bill notes
    /// or left to be paid later; then each note gets its customer, and the payments form sends
    /// the bills. Closes with OK once they are sent.
    /// </summary>
    public class BillNotesBuilderForm : FormBase
    {
        #region Components

        private System.ComponentModel.IContainer components = null;

        private Panel pnlItems;
        private Label lblTable;
        private ListView listView1;
        private ColumnHeader columnHeaderProduct;
        private ColumnHeader columnHeaderValue;
        private ColumnHeader columnHeaderBillNote;
        private SafeButton butNewBillNote;
        private SafeButton butAddToBillNote;
        private ComboBox cboBillNotes;
        private SafeButton butPayLater;
        private SafeButton butPayNow;
        private SafeButton butPayAllLater;
        private SafeButton butPayAllNow;
        private SafeButton butCancel;
        private SafeButton butNext;
        private Panel pnlCustomers;
        private TabControl tabControl1;
        private SafeButton butBack;
        private SafeButton butPay;

        #endregion

        private BillNotesBuilder _builder;
        /// <summary>
        /// Notes as taken by the last successful Next; null until then, and butPay uses this array
        /// rather than asking the builder again.
        /// </summary>
        private BillNote[] _billNotes;

        public BillNotesBuilderForm(BillNotesBuilder builder)
        {
            InitializeComponent();

            _builder = builder;
            lblTable.Text = "Masa " + builder.Table.Name;
            foreach (LocalOpenOrderItem item in _builder.GetAllItems())
            {
                // The Nota column starts empty; RefreshAll below fills it from the builder.
                ListViewItem row = new ListViewItem(new string[] { item.Description, item.Value.ToString(LocalConfigurations.MONEY_FORMAT), string.Empty });
                row.Tag = item;
                listView1.Items.Add(row);
            }
            RefreshAll();

            // Handlers are attached only after the first RefreshAll, so the initial state is
            // painted by hand rather than through an event.
            _builder.ItemStatusChanged += new BillNotesBuilder.ItemStatusChangedHandler(_builder_ItemStatusChanged);
            _builder.Reset += new EventHandler(_builder_Reset);
        }

        #region Items over bill notes

        private void _builder_ItemStatusChanged(BillNotesBuilder sender, LocalOpenOrderItem item)
        {
            // Rows are matched by reference to the item kept in Tag; an item with no row changes
            // nothing.
            foreach (ListViewItem row in listView1.Items)
                if (row.Tag == item)
                    UpdateRow(row);
        }

        private void _builder_Reset(object sender, EventArgs e)
        {
            RefreshAll();
        }

        private void RefreshAll()
        {
            foreach (ListViewItem row in listView1.Items)
                UpdateRow(row);

            // Note IDs are positions that shift when a note empties, so the list is rebuilt.
            cboBillNotes.Items.Clear();
            foreach (int id in _builder.GetBillNotesIDs())
                cboBillNotes.Items.Add("Nota " + (id + 1).ToString());
            // Clearing the items leaves no selection, so the first note is reselected when there
            // is one; with no notes SelectedIndex stays -1, which butAddToBillNote refuses.
            if (cboBillNotes.Items.Count > 0)
                cboBillNotes.SelectedIndex = 0;
        }

        private void UpdateRow(ListViewItem row)
        {
            int? index = _builder.GetBillNoteIndex((LocalOpenOrderItem)row.Tag);
            // A null index means the item is left to pay later; indexes are zero-based, so index 0
            // shows as "Nota 1".
            row.SubItems[2].Text = index.HasValue ? "Nota " + (index.Value + 1).ToString() : "Mai tarziu";
        }

        private LocalOpenOrderItem GetSelectedItem()
        {
            // Shows a message and returns null when no row is selected; every caller returns on
            // null. MultiSelect is off, so index 0 is the only selection.
            if (listView1.SelectedItems.Count == 0)
            {
                MessageBox.Show("Alegeti mai intai un produs din lista");
                return null;
            }
            return (LocalOpenOrderItem)listView1.SelectedItems[0].Tag;
        }

        private void butNewBillNote_Click(object sender, EventArgs e)
        {
            LocalOpenOrderItem item = GetSelectedItem();
            if (item == null) return;
            _builder.CreateBillNote(item);
        }

        private void butAddToBillNote_Click(object sender, EventArgs e)
        {
            LocalOpenOrderItem item = GetSelectedItem();
            if (item == null) return;
            if (cboBillNotes.SelectedIndex < 0)
            {
                MessageBox.Show("Nu exista nici o nota de plata");
                return;
            }
            // The combo position is passed as the note index, so this relies on RefreshAll having
            // listed the notes in the order GetBillNotesIDs returns them.
            _builder.AddToBillNote(cboBillNotes.SelectedIndex, item);
        }

        private void butPayLater_Click(object sender, EventArgs e)
        {
            LocalOpenOrderItem item = GetSelectedItem();
            if (item == null) return;
            _builder.PayLater(item);
        }

        private void butPayNow_Click(object sender, EventArgs e)
        {
            LocalOpenOrderItem item = GetSelectedItem();
            if (item == null) return;
            _builder.PayNow(item);
            // PayNow may create note 1 without a Reset, so the notes list is brought up to date.
            RefreshAll();
        }

        private void butPayAllLater_Click(object sender, EventArgs e)
        {
            // No repaint here; rows and combo change only through the builder's ItemStatusChanged
            // and Reset events.
            _builder.PayAllLater();
        }

        private void butPayAllNow_Click(object sender, EventArgs e)
        {
            _builder.PayAllNow();
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        #region Customers and payment

        private void butNext_Click(object sender, EventArgs e)
        {
            BillNote[] billNotes = _builder.GetBillNotes();
            // With no notes the form stays on the items step and _billNotes keeps its earlier
            // value.
            if (billNotes.Length == 0)
            {
                MessageBox.Show("Nu ati ales nici un produs de platit acum");
                return;
            }

            _billNotes = billNotes;
            // Tabs from an earlier Next are disposed and removed, so every pass rebuilds exactly
            // one tab per current note.
            foreach (TabPage page in tabControl1.TabPages)
                page.Dispose();
            tabControl1.TabPages.Clear();
            for (int i = 0; i < _billNotes.Length; i++)
            {
                TabPage tabPage = new TabPage();
                BillNoteCustomerSpecificationUserControl control = new BillNoteCustomerSpecificationUserControl(_billNotes[i]);
                control.Dock = DockStyle.Fill;
                tabPage.Controls.Add(control);
                // Tab titles follow array position, so element 0 becomes "Nota 1".
                tabPage.Text = "Nota " + (i + 1).ToString();
                tabControl1.TabPages.Add(tabPage);
            }
            pnlItems.Visible = false;
            pnlCustomers.Visible = true;
        }

        private void butBack_Click(object sender, EventArgs e)
        {
            // Only swaps panels; tabs and _billNotes are rebuilt on the next Next, which is the
            // only way back to butPay.
            pnlCustomers.Visible = false;
            pnlItems.Visible = true;
        }

        private void butPay_Click(object sender, EventArgs e)
        {
            // The payments form sends the bills itself when it closes with OK.
            if (DialogResult.OK == new BillNotesPaymentsSpecificationForm(_billNotes).ShowDialog())
            {
                // If the payments form does not return OK, this form stays open on the customers
                // step.
                DialogResult = DialogResult.OK;
                Close();
            }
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
            this.pnlItems = new System.Windows.Forms.Panel();
            this.lblTable = new System.Windows.Forms.Label();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeaderProduct = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderValue = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderBillNote = new System.Windows.Forms.ColumnHeader();
            this.butNewBillNote = new Flex.PriroNex.Mobile.SafeButton();
            this.butAddToBillNote = new Flex.PriroNex.Mobile.SafeButton();
            this.cboBillNotes = new System.Windows.Forms.ComboBox();
            this.butPayLater = new Flex.PriroNex.Mobile.SafeButton();
            this.butPayNow = new Flex.PriroNex.Mobile.SafeButton();
            this.butPayAllLater = new Flex.PriroNex.Mobile.SafeButton();
            this.butPayAllNow = new Flex.PriroNex.Mobile.SafeButton();
            this.butCancel = new Flex.PriroNex.Mobile.SafeButton();
            this.butNext = new Flex.PriroNex.Mobile.SafeButton();
            this.pnlCustomers = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.butBack = new Flex.PriroNex.Mobile.SafeButton();
            this.butPay = new Flex.PriroNex.Mobile.SafeButton();
            this.pnlItems.SuspendLayout();
            this.pnlCustomers.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlItems
            // 
            this.pnlItems.Controls.Add(this.lblTable);
            this.pnlItems.Controls.Add(this.listView1);
            this.pnlItems.Controls.Add(this.butNewBillNote);
            this.pnlItems.Controls.Add(this.butAddToBillNote);
            this.pnlItems.Controls.Add(this.cboBillNotes);
            this.pnlItems.Controls.Add(this.butPayLater);
            this.pnlItems.Controls.Add(this.butPayNow);
            this.pnlItems.Controls.Add(this.butPayAllLater);
            this.pnlItems.Controls.Add(this.butPayAllNow);
            this.pnlItems.Controls.Add(this.butCancel);
            this.pnlItems.Controls.Add(this.butNext);
            this.pnlItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItems.Location = new System.Drawing.Point(0, 0);
            this.pnlItems.Name = "pnlItems";
            this.pnlItems.Size = new System.Drawing.Size(240, 294);
            // 
            // lblTable
            // 
            this.lblTable.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblTable.Location = new System.Drawing.Point(0, 2);
            this.lblTable.Name = "lblTable";
            this.lblTable.Size = new System.Drawing.Size(240, 18);
            this.lblTable.Text = "Masa";
            this.lblTable.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // listView1
            // 
            this.listView1.Columns.Add(this.columnHeaderProduct);
            this.listView1.Columns.Add(this.columnHeaderValue);
            this.listView1.Columns.Add(this.columnHeaderBillNote);
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(3, 22);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(234, 170);
            this.listView1.TabIndex = 0;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderProduct
            // 
            this.columnHeaderProduct.Text = "Produs";
            this.columnHeaderProduct.Width = 110;
            // 
            // columnHeaderValue
            // 
            this.columnHeaderValue.Text = "Valoare";
            this.columnHeaderValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderValue.Width = 50;
            // 
            // columnHeaderBillNote
            // 
            this.columnHeaderBillNote.Text = "Nota";
            this.columnHeaderBillNote.Width = 70;
            // 
            // butNewBillNote
            // 
            this.butNewBillNote.Location = new System.Drawing.Point(3, 196);
            this.butNewBillNote.Name = "butNewBillNote";
            this.butNewBillNote.Size = new System.Drawing.Size(75, 20);
            this.butNewBillNote.TabIndex = 1;
            this.butNewBillNote.Text = "Nota noua";
            this.butNewBillNote.Click += new System.EventHandler(this.butNewBillNote_Click);
            // 
            // butAddToBillNote
            // 
            this.butAddToBillNote.Location = new System.Drawing.Point(82, 196);
            this.butAddToBillNote.Name = "butAddToBillNote";
            this.butAddToBillNote.Size = new System.Drawing.Size(75, 20);
            this.butAddToBillNote.TabIndex = 2;
            this.butAddToBillNote.Text = "Muta la";
            this.butAddToBillNote.Click += new System.EventHandler(this.butAddToBillNote_Click);
            // 
            // cboBillNotes
            // 
            this.cboBillNotes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBillNotes.Location = new System.Drawing.Point(161, 196);
            this.cboBillNotes.Name = "cboBillNotes";
            this.cboBillNotes.Size = new System.Drawing.Size(76, 20);
            this.cboBillNotes.TabIndex = 3;
            // 
            // butPayLater
            // 
            this.butPayLater.Location = new System.Drawing.Point(3, 220);
            this.butPayLater.Name = "butPayLater";
            this.butPayLater.Size = new System.Drawing.Size(115, 20);
            this.butPayLater.TabIndex = 4;
            this.butPayLater.Text = "Plateste mai tarziu";
            this.butPayLater.Click += new System.EventHandler(this.butPayLater_Click);
            // 
            // butPayNow
            // 
            this.butPayNow.Location = new System.Drawing.Point(122, 220);
            this.butPayNow.Name = "butPayNow";
            this.butPayNow.Size = new System.Drawing.Size(115, 20);
            this.butPayNow.TabIndex = 5;
            this.butPayNow.Text = "Plateste acum";
            this.butPayNow.Click += new System.EventHandler(this.butPayNow_Click);
            // 
            // butPayAllLater
            // 
            this.butPayAllLater.Location = new System.Drawing.Point(3, 244);
            this.butPayAllLater.Name = "butPayAllLater";
            this.butPayAllLater.Size = new System.Drawing.Size(115, 20);
            this.butPayAllLater.TabIndex = 6;
            this.butPayAllLater.Text = "Toate mai tarziu";
            this.butPayAllLater.Click += new System.EventHandler(this.butPayAllLater_Click);
            // 
            // butPayAllNow
            // 
            this.butPayAllNow.Location = new System.Drawing.Point(122, 244);
            this.butPayAllNow.Name = "butPayAllNow";
            this.butPayAllNow.Size = new System.Drawing.Size(115, 20);
            this.butPayAllNow.TabIndex = 7;
            this.butPayAllNow.Text = "Toate acum";
            this.butPayAllNow.Click += new System.EventHandler(this.butPayAllNow_Click);
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(3, 270);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 20);
            this.butCancel.TabIndex = 8;
            this.butCancel.Text = "Renunta";
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // butNext
            // 
            this.butNext.Location = new System.Drawing.Point(162, 270);
            this.butNext.Name = "butNext";
            this.butNext.Size = new System.Drawing.Size(75, 20);
            this.butNext.TabIndex = 9;
            this.butNext.Text = "Inainte>";
            this.butNext.Click += new System.EventHandler(this.butNext_Click);
            // 
            // pnlCustomers
            // 
            this.pnlCustomers.Controls.Add(this.tabControl1);
            this.pnlCustomers.Controls.Add(this.butBack);
            this.pnlCustomers.Controls.Add(this.butPay);
            this.pnlCustomers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCustomers.Location = new System.Drawing.Point(0, 0);
            this.pnlCustomers.Name = "pnlCustomers";
            this.pnlCustomers.Size = new System.Drawing.Size(240, 294);
            this.pnlCustomers.Visible = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(240, 264);
            this.tabControl1.TabIndex = 0;
            // 
            // butBack
            // 
            this.butBack.Location = new System.Drawing.Point(3, 270);
            this.butBack.Name = "butBack";
            this.butBack.Size = new System.Drawing.Size(75, 20);
            this.butBack.TabIndex = 1;
            this.butBack.Text = "<Inapoi";
            this.butBack.Click += new System.EventHandler(this.butBack_Click);
            // 
            // butPay
            // 
            this.butPay.Location = new System.Drawing.Point(162, 270);
            this.butPay.Name = "butPay";
            this.butPay.Size = new System.Drawing.Size(75, 20);
            this.butPay.TabIndex = 2;
            this.butPay.Text = "Inainte>";
            this.butPay.Click += new System.EventHandler(this.butPay_Click);
            // 
            // BillNotesBuilderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.pnlItems);
            this.Controls.Add(this.pnlCustomers);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BillNotesBuilderForm";
            this.Text = "Nota de plata";
            this.pnlItems.ResumeLayout(false);
            this.pnlCustomers.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
