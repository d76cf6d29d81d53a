/*
 * A dialog that lists the given open orders in a combo box, each labelled with a number and a
 * time. The list view shows the chosen order's items under seat header rows, with the total in RON
 * below. Changing the selection refills the list. Print sends the selected order to the order
 * service, and Close sets Cancel.
 */
using System;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// Read-only view of open orders, one at a time, with their items listed by seat. The chosen
    /// order can be printed again.
    /// </summary>
    public class TableOrdersViewer : FormBase
    {
        #region Components

        private System.ComponentModel.IContainer components = null;

        private Label lblTitle;
        private ComboBox cboOrders;
        private ListView listView1;
        private ColumnHeader columnHeaderProduct;
        private ColumnHeader columnHeaderValue;
        private Label lblTotal;
        private SafeButton butPrint;
        private SafeButton butClose;

        #endregion

        private LocalOpenOrder[] _openOrders;

        public TableOrdersViewer(LocalOpenOrder[] openOrders, string title)
        {
            InitializeComponent();

            _openOrders = openOrders;
            lblTitle.Text = title;
            // Labels count from 1, so the first order reads "Comanda 1" followed by its short time
            // in parentheses.
            for (int i = 0; i < _openOrders.Length; i++)
                cboOrders.Items.Add("Comanda " + (i + 1).ToString() + " (" + _openOrders[i].OrderDateTime.ToRomanianShortTime() + ")");
            // With no orders, nothing is selected and printing is disabled, so SelectedOrder is
            // never read at index -1. In that case the list and total keep their designer
            // defaults.
            butPrint.Enabled = _openOrders.Length > 0;
            // Setting the index raises SelectedIndexChanged, which fills the list for the first
            // order.
            if (_openOrders.Length > 0)
                cboOrders.SelectedIndex = 0;
        }

        private LocalOpenOrder SelectedOrder
        {
            // Reads the combo index directly. It is valid only while an item is selected, and the
            // constructor ensures that whenever any order exists.
            get { return _openOrders[cboOrders.SelectedIndex]; }
        }

        private void cboOrders_SelectedIndexChanged(object sender, EventArgs e)
        {
            listView1.Items.Clear();
            decimal total = 0;
            foreach (SeatOrder seatOrder in SelectedOrder.SeatOrders)
            {
                // Seat header rows fill only the first column. Item rows are indented by two
                // spaces and carry their value in the second column, and only item rows add to the
                // total.
                listView1.Items.Add(new ListViewItem("Loc " + seatOrder.SeatNumber.ToString()));
                foreach (LocalOpenOrderItem item in seatOrder.Items)
                {
                    listView1.Items.Add(new ListViewItem(new string[] { "  " + item.Description, item.Value.ToString(LocalConfigurations.MONEY_FORMAT) }));
                    total += item.Value;
                }
            }
            lblTotal.Text = "Total: " + total.ToString(LocalConfigurations.MONEY_FORMAT) + " RON";
        }

        private void butPrint_Click(object sender, EventArgs e)
        {
            ServicesFactory.GetService<IOrderService>().PrintOpenOrder(SelectedOrder);
        }

        private void butClose_Click(object sender, EventArgs e)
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.cboOrders = new System.Windows.Forms.ComboBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeaderProduct = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderValue = new System.Windows.Forms.ColumnHeader();
            this.lblTotal = new System.Windows.Forms.Label();
            this.butPrint = new Flex.PriroNex.Mobile.SafeButton();
            this.butClose = new Flex.PriroNex.Mobile.SafeButton();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Location = new System.Drawing.Point(0, 2);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(240, 20);
            this.lblTitle.Text = "Masa";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cboOrders
            // 
            this.cboOrders.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOrders.Location = new System.Drawing.Point(3, 24);
            this.cboOrders.Name = "cboOrders";
            this.cboOrders.Size = new System.Drawing.Size(234, 22);
            this.cboOrders.TabIndex = 0;
            this.cboOrders.SelectedIndexChanged += new System.EventHandler(this.cboOrders_SelectedIndexChanged);
            // 
            // listView1
            // 
            this.listView1.Columns.Add(this.columnHeaderProduct);
            this.listView1.Columns.Add(this.columnHeaderValue);
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(3, 50);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(234, 190);
            this.listView1.TabIndex = 1;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderProduct
            // 
            this.columnHeaderProduct.Text = "Produs";
            this.columnHeaderProduct.Width = 160;
            // 
            // columnHeaderValue
            // 
            this.columnHeaderValue.Text = "Valoare";
            this.columnHeaderValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderValue.Width = 60;
            // 
            // lblTotal
            // 
            this.lblTotal.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblTotal.Location = new System.Drawing.Point(3, 244);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(234, 18);
            this.lblTotal.Text = "Total:";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // butPrint
            // 
            this.butPrint.Location = new System.Drawing.Point(3, 268);
            this.butPrint.Name = "butPrint";
            this.butPrint.Size = new System.Drawing.Size(100, 20);
            this.butPrint.TabIndex = 2;
            this.butPrint.Text = "Retipareste";
            this.butPrint.Click += new System.EventHandler(this.butPrint_Click);
            // 
            // butClose
            // 
            this.butClose.Location = new System.Drawing.Point(157, 268);
            this.butClose.Name = "butClose";
            this.butClose.Size = new System.Drawing.Size(80, 20);
            this.butClose.TabIndex = 3;
            this.butClose.Text = "Inchide";
            this.butClose.Click += new System.EventHandler(this.butClose_Click);
            // 
            // TableOrdersViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.cboOrders);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.butPrint);
            this.Controls.Add(this.butClose);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TableOrdersViewer";
            this.Text = "Comenzi";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
