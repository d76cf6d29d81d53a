/*
 * Shows one bill note for confirmation: the customer's name, its items in an UnbilledItemsView and
 * its discounted total in RON. Confirming hands the note to the billing service's PutOnProtocol
 * and closes with OK. Cancelling closes with Cancel without calling the service.
 */
using System;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// Shows a member's bill, already paid and with its closing method set; confirming puts it
    /// on the member's account (protocol) and closes with OK.
    /// </summary>
    public class BillNoteOnProtocolForm : FormBase
    {
        #region Components

        private System.ComponentModel.IContainer components = null;

        private Label lblCustomer;
        private UnbilledItemsView unbilledItemsView1;
        private Label lblTotal;
        private SafeButton butPutOnProtocol;
        private SafeButton butCancel;

        #endregion

        private BillNote _billNote;

        public BillNoteOnProtocolForm(BillNote billNote)
        {
            // The field must be set before InitializeComponent, which builds the items view from
            // _billNote.Items; with the two lines swapped the field would still be null there.
            _billNote = billNote;

            InitializeComponent();

            lblCustomer.Text = billNote.Customer.Name;
            lblTotal.Text = "Total: " + billNote.TotalCuDiscount.ToString(LocalConfigurations.MONEY_FORMAT) + " RON";
        }

        private void butPutOnProtocol_Click(object sender, EventArgs e)
        {
            // If PutOnProtocol throws, the DialogResult and Close lines are not reached and the
            // form stays open.
            ServicesFactory.GetService<IBillingService>().PutOnProtocol(_billNote);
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
            this.lblCustomer = new System.Windows.Forms.Label();
            this.unbilledItemsView1 = new Flex.PriroNex.Mobile.UnbilledItemsView(_billNote.Items);
            this.lblTotal = new System.Windows.Forms.Label();
            this.butPutOnProtocol = new Flex.PriroNex.Mobile.SafeButton();
            this.butCancel = new Flex.PriroNex.Mobile.SafeButton();
            this.SuspendLayout();
            // 
            // lblCustomer
            // 
            this.lblCustomer.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblCustomer.Location = new System.Drawing.Point(0, 2);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Size = new System.Drawing.Size(240, 20);
            this.lblCustomer.Text = "Client";
            this.lblCustomer.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // unbilledItemsView1
            // 
            this.unbilledItemsView1.Location = new System.Drawing.Point(5, 24);
            this.unbilledItemsView1.Name = "unbilledItemsView1";
            this.unbilledItemsView1.Size = new System.Drawing.Size(230, 216);
            this.unbilledItemsView1.TabIndex = 0;
            // 
            // lblTotal
            // 
            this.lblTotal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblTotal.Location = new System.Drawing.Point(3, 244);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(234, 18);
            this.lblTotal.Text = "Total:";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // butPutOnProtocol
            // 
            this.butPutOnProtocol.Location = new System.Drawing.Point(137, 268);
            this.butPutOnProtocol.Name = "butPutOnProtocol";
            this.butPutOnProtocol.Size = new System.Drawing.Size(100, 20);
            this.butPutOnProtocol.TabIndex = 1;
            this.butPutOnProtocol.Text = "Trece in cont";
            this.butPutOnProtocol.Click += new System.EventHandler(this.butPutOnProtocol_Click);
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
            // BillNoteOnProtocolForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.lblCustomer);
            this.Controls.Add(this.unbilledItemsView1);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.butPutOnProtocol);
            this.Controls.Add(this.butCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BillNoteOnProtocolForm";
            this.Text = "Nota pe protocol";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
