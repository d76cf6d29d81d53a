/*
 * Asks the user to divide a total among payment types and returns the resulting payments. The
 * constructor builds one PaymentEditor and its control per type and subscribes to each
 * AmountChanged, so the rest is recomputed from all editors. OK is accepted only when the amounts
 * sum exactly to the total. GetMixedPayments then reads the payments stored on the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// Splits an amount over several payment types, one amount box per type. Boxes left empty or
    /// at zero add no payment; the amounts must add up to the total. Cancel gives an empty array.
    /// </summary>
    public class MixedPaymentEditorForm : FormBase
    {
        #region Components

        private System.ComponentModel.IContainer components = null;

        private Label lblTotal;
        private Label lblRest;
        private Panel pnlEditors;
        private SafeButton butOK;
        private SafeButton butCancel;

        #endregion

        private decimal _totalToPay;
        /// <summary>
        /// In the order of the given payment types, which the returned payments follow as well.
        /// </summary>
        private List<PaymentEditor> _editors = new List<PaymentEditor>();
        /// <summary>
        /// Replaced only by a successful OK.
        /// </summary>
        private Payment[] _payments = new Payment[0];

        private MixedPaymentEditorForm(decimal totalToPay, PaymentType[] paymentTypes)
        {
            InitializeComponent();

            _totalToPay = totalToPay;
            lblTotal.Text = "Total de plata: " + totalToPay.ToString(LocalConfigurations.MONEY_FORMAT) + " RON";
            foreach (PaymentType paymentType in paymentTypes)
            {
                PaymentEditor editor = new PaymentEditor(paymentType, false);
                editor.AmountChanged += new EventHandler(editor_AmountChanged);
                _editors.Add(editor);
                PaymentEditorControl control = new PaymentEditorControl(editor);
                control.Dock = DockStyle.Top;
                pnlEditors.Controls.Add(control);
                // Docked-top controls stack in reverse, so each new one goes to the front to keep
                // the types' order from top to bottom.
                control.BringToFront();
            }
            // Shown once before any edit, so the rest starts at the full total.
            UpdateRest();
        }

        public static Payment[] GetMixedPayments(decimal totalToPay, PaymentType[] paymentTypes)
        {
            MixedPaymentEditorForm form = new MixedPaymentEditorForm(totalToPay, paymentTypes);
            if (DialogResult.OK != form.ShowDialog())
                return new Payment[0];
            return form._payments;
        }

        private decimal EnteredTotal()
        {
            decimal sum = 0;
            foreach (PaymentEditor editor in _editors)
                sum += editor.Amount.GetValueOrDefault();
            return sum;
        }

        private void UpdateRest()
        {
            // Goes negative when too much is entered: a total of 100 with 60 cash and 50 card
            // shows 100 - 110 = -10.
            lblRest.Text = "Rest de plata: " + (_totalToPay - EnteredTotal()).ToString(LocalConfigurations.MONEY_FORMAT) + " RON";
        }

        private void editor_AmountChanged(object sender, EventArgs e)
        {
            UpdateRest();
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            // Exact decimal equality: a total of 100 split as 60 and 39.99 is refused, the message
            // shows and the form stays open.
            if (EnteredTotal() != _totalToPay)
            {
                MessageBox.Show("Valoarea platilor trebuie sa fie egala cu valoarea consumatiei");
                return;
            }
            List<Payment> payments = new List<Payment>();
            foreach (PaymentEditor editor in _editors)
                if (editor.Amount.GetValueOrDefault() != 0)
                    payments.Add(editor.GetPayment());
            _payments = payments.ToArray();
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
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblRest = new System.Windows.Forms.Label();
            this.pnlEditors = new System.Windows.Forms.Panel();
            this.butOK = new Flex.PriroNex.Mobile.SafeButton();
            this.butCancel = new Flex.PriroNex.Mobile.SafeButton();
            this.SuspendLayout();
            // 
            // lblTotal
            // 
            this.lblTotal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblTotal.Location = new System.Drawing.Point(3, 4);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(234, 20);
            this.lblTotal.Text = "Total de plata:";
            // 
            // pnlEditors
            // 
            this.pnlEditors.Location = new System.Drawing.Point(0, 28);
            this.pnlEditors.Name = "pnlEditors";
            this.pnlEditors.Size = new System.Drawing.Size(240, 200);
            // 
            // lblRest
            // 
            this.lblRest.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblRest.Location = new System.Drawing.Point(3, 236);
            this.lblRest.Name = "lblRest";
            this.lblRest.Size = new System.Drawing.Size(234, 20);
            this.lblRest.Text = "Rest de plata:";
            // 
            // butOK
            // 
            this.butOK.Location = new System.Drawing.Point(157, 268);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(80, 20);
            this.butOK.TabIndex = 1;
            this.butOK.Text = "OK";
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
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
            // MixedPaymentEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.pnlEditors);
            this.Controls.Add(this.lblRest);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.butCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MixedPaymentEditorForm";
            this.Text = "Plata mixta";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
