/*
 * Binds one payment amount in both directions: a decimal box shows the PaymentEditor's Amount and
 * writes user edits back into it. The label shows the payment type's description. The _freezEvents
 * flag stops a change on one side from coming back through the other side's change event.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Flex.PriroNex.Mobile
{
    public class PaymentEditorControl : UserControl
    {
        private PaymentEditor _editor;
        private DecimalBox txtAmount;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Set while either side is being updated, and only the editor-to-box handler reads it.
        /// </summary>
        private bool _freezEvents = false;
        private System.ComponentModel.IContainer components = null;

        public PaymentEditorControl(PaymentEditor editor)
        {
            InitializeComponent();

            _editor = editor;
            _editor.AmountChanged += new EventHandler(_editor_AmountChanged);

            label1.Text = editor.PaymenType.Description;
        }

        private void _editor_AmountChanged(object sender, EventArgs e)
        {
            if (_freezEvents)
                return;

            _freezEvents = true;

            try
            {
                // Example: the editor's Amount becomes 10, so this sets the flag and writes 10 to
                // the box. If the box raises ValueChanged, 10 goes back to the editor, and any
                // AmountChanged that follows returns at once.
                txtAmount.Value = _editor.Amount;
            }
            finally
            {
                _freezEvents = false;
            }
        }

        private void txtAmount_ValueChanged(object sender, EventArgs e)
        {
            _freezEvents = true;

            try
            {
                // The flag is set first, so an AmountChanged raised by this write does not set the
                // box's value while the user is editing it.
                _editor.Amount = txtAmount.Value;
            }
            finally
            {
                _freezEvents = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtAmount = new Flex.PriroNex.Mobile.DecimalBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtAmount
            // 
            this.txtAmount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAmount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAmount.Location = new System.Drawing.Point(120, 0);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Size = new System.Drawing.Size(117, 23);
            this.txtAmount.TabIndex = 2;
            this.txtAmount.ValueChanged += new System.EventHandler(this.txtAmount_ValueChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(119, 20);
            this.label1.Text = "Descriere";
            // 
            // PaymentEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtAmount);
            this.Name = "PaymentEditorControl";
            this.Size = new System.Drawing.Size(240, 23);
            this.ResumeLayout(false);

        }
    }
}
