/*
 * Asks for a quantity only through the static InputQuantity, which creates the form with its
 * private constructor, shows it modally and disposes it. OK starts disabled, and each ValueChanged
 * enables it only while the DecimalBox holds a value. As a result, confirming yields the typed
 * number, and cancelling yields null.
 */
using System;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// Asks how many portions of a product are ordered.
    /// </summary>
    public class QuantityInputDialog : FormBase
    {
        private System.Windows.Forms.Label lblQuantity;
        private DecimalBox txtQuantity;
        private SafeButton butOK;
        private SafeButton butCancel;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblQuantity = new System.Windows.Forms.Label();
            this.txtQuantity = new Flex.PriroNex.Mobile.DecimalBox();
            this.butOK = new Flex.PriroNex.Mobile.SafeButton();
            this.butCancel = new Flex.PriroNex.Mobile.SafeButton();
            this.SuspendLayout();
            // 
            // lblQuantity
            // 
            this.lblQuantity.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblQuantity.Location = new System.Drawing.Point(7, 11);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new System.Drawing.Size(217, 22);
            this.lblQuantity.Text = "Cantitate";
            // 
            // txtQuantity
            // 
            this.txtQuantity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtQuantity.Location = new System.Drawing.Point(7, 34);
            this.txtQuantity.MaxLength = 10;
            this.txtQuantity.Name = "txtQuantity";
            this.txtQuantity.ShowEraseButton = true;
            this.txtQuantity.Size = new System.Drawing.Size(217, 24);
            this.txtQuantity.TabIndex = 0;
            this.txtQuantity.ValueChanged += new System.EventHandler(this.txtQuantity_ValueChanged);
            // 
            // butOK
            // 
            this.butOK.Enabled = false;
            this.butOK.Location = new System.Drawing.Point(7, 70);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(72, 22);
            this.butOK.TabIndex = 1;
            this.butOK.Text = "OK";
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(152, 70);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(72, 22);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Renunta";
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // QuantityInputDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(238, 100);
            this.ControlBox = false;
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.txtQuantity);
            this.Controls.Add(this.lblQuantity);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QuantityInputDialog";
            this.Text = "Multiplica";
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// The constructor is private so that callers go through InputQuantity, which owns the
        /// dialog's disposal.
        /// </summary>
        private QuantityInputDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The quantity typed, or null when the dialog was cancelled.
        /// </summary>
        public static decimal? InputQuantity()
        {
            using (QuantityInputDialog dialog = new QuantityInputDialog())
            {
                if (DialogResult.OK != dialog.ShowDialog())
                    return null;
                // The value is read inside the using block, before the form and its DecimalBox are
                // disposed.
                return dialog.txtQuantity.Value;
            }
        }

        private void txtQuantity_ValueChanged(object sender, EventArgs e)
        {
            // This is re-evaluated on each change, so a box that goes from a number back to no
            // value disables OK again.
            butOK.Enabled = txtQuantity.Value.HasValue;
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
