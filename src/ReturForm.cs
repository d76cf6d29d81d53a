/*
 * Fills a checkable list with one row per item of every given open order. Each row shows the
 * item's description, seat and value, and keeps the item itself in its Tag. Retur collects the
 * items of the checked rows and passes them to the order service. Depending on the configuration
 * service, it calls the service directly or from the supervisor password dialog's OK callback. The
 * form closes with OK only after one of those paths completes; Cancel closes it with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// Lists the items of open orders with a check box each; the checked ones are returned, with
    /// a supervisor's password first when the configuration asks for it. OK once returned.
    /// </summary>
    public class ReturForm : FormBase
    {
        #region Components

        private System.ComponentModel.IContainer components = null;

        private Label lblTitle;
        private ListView listView1;
        private ColumnHeader columnHeaderProduct;
        private ColumnHeader columnHeaderSeat;
        private ColumnHeader columnHeaderValue;
        private SafeButton butRetur;
        private SafeButton butCancel;

        #endregion

        public ReturForm(LocalOpenOrder[] openOrders, string title)
        {
            InitializeComponent();

            lblTitle.Text = title;
            foreach (LocalOpenOrder openOrder in openOrders)
                foreach (LocalOpenOrderItem item in openOrder.OpenOrderItems)
                {
                    // The value uses the shared money format. The Tag holds the item itself, so
                    // butRetur_Click gets it back without parsing the row text.
                    ListViewItem row = new ListViewItem(new string[] { item.Description, item.SeatNumber.ToString(), item.Value.ToString(LocalConfigurations.MONEY_FORMAT) });
                    row.Tag = item;
                    listView1.Items.Add(row);
                }
        }

        private void butRetur_Click(object sender, EventArgs e)
        {
            List<LocalOpenOrderItem> items = new List<LocalOpenOrderItem>();
            // Rows keep the order they were added in (orders first, then the items within each
            // order), so the items are sent in that order.
            foreach (ListViewItem row in listView1.Items)
                if (row.Checked)
                    items.Add((LocalOpenOrderItem)row.Tag);
            // With nothing checked, the form stays open and no service is called.
            if (items.Count == 0)
            {
                MessageBox.Show("Nu ati ales nici un produs pentru retur");
                return;
            }

            // Both services are looked up on each click, not when the form is built.
            IOrderService orderService = ServicesFactory.GetService<IOrderService>();
            if (ServicesFactory.GetService<IConfigurationsService>().RequestSupervisorPasswordOnOrderRetur)
            {
                // The return is sent from the dialog's OK, so a refused password keeps it open.
                RequestSupervisorPasswordDialog.OkEventHandler onOk = delegate(string supervisor, string password)
                {
                    // This captures the items list, so the array is built only when the dialog
                    // calls back with the supervisor and password.
                    orderService.Retur(items.ToArray(), supervisor, password);
                };
                // Any result other than OK leaves this form open, so the user can try again or
                // cancel.
                if (new RequestSupervisorPasswordDialog(onOk).ShowDialog() != DialogResult.OK) return;
            }
            else
                orderService.Retur(items.ToArray(), null, null);

            // This is reached only after Retur returned on the direct path, or after the password
            // dialog closed with OK.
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeaderProduct = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSeat = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderValue = new System.Windows.Forms.ColumnHeader();
            this.butRetur = new Flex.PriroNex.Mobile.SafeButton();
            this.butCancel = new Flex.PriroNex.Mobile.SafeButton();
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
            // listView1
            // 
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.Add(this.columnHeaderProduct);
            this.listView1.Columns.Add(this.columnHeaderSeat);
            this.listView1.Columns.Add(this.columnHeaderValue);
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(3, 24);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(234, 238);
            this.listView1.TabIndex = 0;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderProduct
            // 
            this.columnHeaderProduct.Text = "Produs";
            this.columnHeaderProduct.Width = 130;
            // 
            // columnHeaderSeat
            // 
            this.columnHeaderSeat.Text = "Loc";
            this.columnHeaderSeat.Width = 30;
            // 
            // columnHeaderValue
            // 
            this.columnHeaderValue.Text = "Valoare";
            this.columnHeaderValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderValue.Width = 60;
            // 
            // butRetur
            // 
            this.butRetur.Location = new System.Drawing.Point(157, 268);
            this.butRetur.Name = "butRetur";
            this.butRetur.Size = new System.Drawing.Size(80, 20);
            this.butRetur.TabIndex = 1;
            this.butRetur.Text = "Retur";
            this.butRetur.Click += new System.EventHandler(this.butRetur_Click);
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(3, 268);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(80, 20);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Renunta";
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // ReturForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.butRetur);
            this.Controls.Add(this.butCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReturForm";
            this.Text = "Retur";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
