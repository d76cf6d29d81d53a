/*
 * A dialog offering protocol actions for one club member. Each action button hands the member to
 * ProtocolActions. The dialog closes with OK only when that action reports OK, so the caller can
 * tell if something was done. Viewing orders never closes it, and Exit closes it with Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Flex.PriroNex.Mobile
{
    public class ProtocolExtraActionsForm : FormBase
    {
        private SafeButton butRetur;
        private SafeButton butViewTableOrders;
        private Label lblCustomer;
        private SafeButton butClose;
        private SafeButton butNewOrder;
        private SafeButton butBillNote;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. Each button's Click handler is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.butRetur = new Flex.PriroNex.Mobile.SafeButton();
            this.butViewTableOrders = new Flex.PriroNex.Mobile.SafeButton();
            this.lblCustomer = new System.Windows.Forms.Label();
            this.butClose = new Flex.PriroNex.Mobile.SafeButton();
            this.butNewOrder = new Flex.PriroNex.Mobile.SafeButton();
            this.butBillNote = new Flex.PriroNex.Mobile.SafeButton();
            this.SuspendLayout();
            // 
            // butRetur
            // 
            this.butRetur.Location = new System.Drawing.Point(16, 185);
            this.butRetur.Name = "butRetur";
            this.butRetur.Size = new System.Drawing.Size(212, 28);
            this.butRetur.TabIndex = 15;
            this.butRetur.Text = "Retur din protocol";
            this.butRetur.Click += new System.EventHandler(this.butRetur_Click);
            // 
            // butViewTableOrders
            // 
            this.butViewTableOrders.Location = new System.Drawing.Point(16, 135);
            this.butViewTableOrders.Name = "butViewTableOrders";
            this.butViewTableOrders.Size = new System.Drawing.Size(212, 28);
            this.butViewTableOrders.TabIndex = 14;
            this.butViewTableOrders.Text = "Vizualizeaza comanda pe protocol";
            this.butViewTableOrders.Click += new System.EventHandler(this.butViewTableOrders_Click);
            // 
            // lblCustomer
            // 
            this.lblCustomer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCustomer.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblCustomer.Location = new System.Drawing.Point(0, 0);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Size = new System.Drawing.Size(240, 25);
            this.lblCustomer.Text = "Client";
            this.lblCustomer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // butClose
            // 
            this.butClose.Location = new System.Drawing.Point(16, 235);
            this.butClose.Name = "butClose";
            this.butClose.Size = new System.Drawing.Size(212, 28);
            this.butClose.TabIndex = 13;
            this.butClose.Text = "Iesire";
            this.butClose.Click += new System.EventHandler(this.butClose_Click);
            // 
            // butNewOrder
            // 
            this.butNewOrder.Location = new System.Drawing.Point(16, 85);
            this.butNewOrder.Name = "butNewOrder";
            this.butNewOrder.Size = new System.Drawing.Size(212, 28);
            this.butNewOrder.TabIndex = 12;
            this.butNewOrder.Text = "Mai comanda ceva pe protocol";
            this.butNewOrder.Click += new System.EventHandler(this.butNewOrder_Click);
            // 
            // butBillNote
            // 
            this.butBillNote.Location = new System.Drawing.Point(16, 35);
            this.butBillNote.Name = "butBillNote";
            this.butBillNote.Size = new System.Drawing.Size(212, 28);
            this.butBillNote.TabIndex = 11;
            this.butBillNote.Text = "Nota de plata pe protocol";
            this.butBillNote.Click += new System.EventHandler(this.butBillNote_Click);
            // 
            // ProtocolExtraActionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.butRetur);
            this.Controls.Add(this.butViewTableOrders);
            this.Controls.Add(this.lblCustomer);
            this.Controls.Add(this.butClose);
            this.Controls.Add(this.butNewOrder);
            this.Controls.Add(this.butBillNote);
            this.Name = "ProtocolExtraActionsForm";
            this.Text = "Protocol";
            this.ResumeLayout(false);

        }

        private IContainer components = null;
        private ClubMember _customer;

        public ProtocolExtraActionsForm(ClubMember customer)
        {
            // Must run first, because lblCustomer only exists after InitializeComponent.
            InitializeComponent();
            this._customer = customer;
            this.lblCustomer.Text = customer.Name;
        }

        private void butBillNote_Click(object sender, EventArgs e)
        {
            // A result other than OK leaves the dialog open so another action can be chosen.
            if (DialogResult.OK == ProtocolActions.BillNote(this._customer))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void butNewOrder_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == ProtocolActions.NewOrder(this._customer))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void butViewTableOrders_Click(object sender, EventArgs e)
        {
            // The result is ignored, so the dialog stays open afterwards.
            ProtocolActions.ViewOrders(this._customer);
        }

        private void butRetur_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == ProtocolActions.Retur(this._customer))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void butClose_Click(object sender, EventArgs e)
        {
            // Cancel tells the caller no action completed.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
