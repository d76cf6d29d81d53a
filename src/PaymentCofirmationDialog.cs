/*
 * Confirmation dialog for one payment type. The constructor fills the message and question labels
 * from the PaymentType, and the two buttons end the dialog. ControlBox is off, so the form shows
 * no close box of its own.
 */
using System;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    public class PaymentCofirmationDialog : FormBase
    {
        private System.Windows.Forms.Label lblMessage;
        #region Designer Zone
        private System.Windows.Forms.Button butYes;
        private System.Windows.Forms.Label lblQuestion;
        private System.Windows.Forms.Button butNo;
        private System.ComponentModel.IContainer components = null;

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
            this.lblMessage = new System.Windows.Forms.Label();
            this.butYes = new System.Windows.Forms.Button();
            this.lblQuestion = new System.Windows.Forms.Label();
            this.butNo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblMessage.Location = new System.Drawing.Point(7, 11);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(217, 71);
            this.lblMessage.Text = "Message ...";
            // 
            // butYes
            // 
            this.butYes.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.butYes.Location = new System.Drawing.Point(7, 163);
            this.butYes.Name = "butYes";
            this.butYes.Size = new System.Drawing.Size(94, 47);
            this.butYes.TabIndex = 1;
            this.butYes.Text = "Da";
            this.butYes.Click += new System.EventHandler(this.butYes_Click);
            // 
            // lblQuestion
            // 
            this.lblQuestion.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblQuestion.Location = new System.Drawing.Point(7, 132);
            this.lblQuestion.Name = "lblQuestion";
            this.lblQuestion.Size = new System.Drawing.Size(217, 28);
            this.lblQuestion.Text = "Question ...";
            // 
            // butNo
            // 
            this.butNo.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.butNo.Location = new System.Drawing.Point(130, 163);
            this.butNo.Name = "butNo";
            this.butNo.Size = new System.Drawing.Size(94, 47);
            this.butNo.TabIndex = 6;
            this.butNo.Text = "Nu";
            this.butNo.Click += new System.EventHandler(this.butNo_Click);
            // 
            // PaymentByCreditCardCofirmationBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(238, 295);
            this.ControlBox = false;
            this.Controls.Add(this.butNo);
            this.Controls.Add(this.lblQuestion);
            this.Controls.Add(this.butYes);
            this.Controls.Add(this.lblMessage);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PaymentByCreditCardCofirmationBox";
            this.Text = "Cofirmare";
            this.ResumeLayout(false);

        }
        #endregion

        public PaymentCofirmationDialog(PaymentType pt)
        {
            // Must run first, because the labels are null until it creates them.
            InitializeComponent();

            // Replaces the designer placeholder text, so both shown strings come from the payment
            // type.
            lblMessage.Text = pt.ConfirmationMessage;
            lblQuestion.Text = pt.ConfirmationQuestion;
        }

        private void butYes_Click(object sender, EventArgs e)
        {
            // ShowDialog returns this value to the caller, which goes on only on OK. The No button
            // returns No.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void butNo_Click(object sender, EventArgs e)
        {
            // DialogResult No is distinct from Cancel, so a caller that checks only for OK treats
            // both the same.
            DialogResult = DialogResult.No;
            this.Close();
        }
    }
}
