/*
 * Takes the old password and the new one typed twice, and passes all three unchanged to
 * ILoginService.ChangeMyPassword. The form does not compare the two new entries itself. Cancel
 * closes without calling the service.
 */
using System;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// Changes the logged-in waiter's password through ILoginService.ChangeMyPassword.
    /// </summary>
    public class ChangePasswordForm : FormBase
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblOldPassword;
        private Label lblNewPassword;
        private Label lblConfirmNewPassword;
        private TextBoxWithInputActivation txtOldPassword;
        private TextBoxWithInputActivation txtNewPassword;
        private TextBoxWithInputActivation txtConfirmNewPassword;
        private SafeButton butOK;
        private SafeButton butCancel;

        public ChangePasswordForm()
        {
            InitializeComponent();
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            // If the call throws, the DialogResult and Close lines are not reached and the form
            // stays open with the typed text.
            ServicesFactory.GetService<ILoginService>().ChangeMyPassword(txtOldPassword.Text, txtNewPassword.Text, txtConfirmNewPassword.Text);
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
            this.lblOldPassword = new System.Windows.Forms.Label();
            this.lblNewPassword = new System.Windows.Forms.Label();
            this.lblConfirmNewPassword = new System.Windows.Forms.Label();
            this.txtOldPassword = new Flex.PriroNex.Mobile.TextBoxWithInputActivation();
            this.txtNewPassword = new Flex.PriroNex.Mobile.TextBoxWithInputActivation();
            this.txtConfirmNewPassword = new Flex.PriroNex.Mobile.TextBoxWithInputActivation();
            this.butOK = new Flex.PriroNex.Mobile.SafeButton();
            this.butCancel = new Flex.PriroNex.Mobile.SafeButton();
            this.SuspendLayout();
            // 
            // lblOldPassword
            // 
            this.lblOldPassword.Location = new System.Drawing.Point(6, 10);
            this.lblOldPassword.Size = new System.Drawing.Size(226, 20);
            this.lblOldPassword.Text = "Parola veche";
            // 
            // txtOldPassword
            // 
            this.txtOldPassword.Location = new System.Drawing.Point(6, 30);
            this.txtOldPassword.Name = "txtOldPassword";
            this.txtOldPassword.PasswordChar = '*';
            this.txtOldPassword.Size = new System.Drawing.Size(226, 21);
            this.txtOldPassword.TabIndex = 0;
            // 
            // lblNewPassword
            // 
            this.lblNewPassword.Location = new System.Drawing.Point(6, 60);
            this.lblNewPassword.Size = new System.Drawing.Size(226, 20);
            this.lblNewPassword.Text = "Parola noua";
            // 
            // txtNewPassword
            // 
            this.txtNewPassword.Location = new System.Drawing.Point(6, 80);
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.PasswordChar = '*';
            this.txtNewPassword.Size = new System.Drawing.Size(226, 21);
            this.txtNewPassword.TabIndex = 1;
            // 
            // lblConfirmNewPassword
            // 
            this.lblConfirmNewPassword.Location = new System.Drawing.Point(6, 110);
            this.lblConfirmNewPassword.Size = new System.Drawing.Size(226, 20);
            this.lblConfirmNewPassword.Text = "Confirmati parola noua";
            // 
            // txtConfirmNewPassword
            // 
            this.txtConfirmNewPassword.Location = new System.Drawing.Point(6, 130);
            this.txtConfirmNewPassword.Name = "txtConfirmNewPassword";
            this.txtConfirmNewPassword.PasswordChar = '*';
            this.txtConfirmNewPassword.Size = new System.Drawing.Size(226, 21);
            this.txtConfirmNewPassword.TabIndex = 2;
            // 
            // butOK
            // 
            this.butOK.Location = new System.Drawing.Point(6, 170);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(108, 28);
            this.butOK.TabIndex = 3;
            this.butOK.Text = "OK";
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(124, 170);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(108, 28);
            this.butCancel.TabIndex = 4;
            this.butCancel.Text = "Renunta";
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // ChangePasswordForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(238, 210);
            this.ControlBox = false;
            this.Controls.Add(this.lblOldPassword);
            this.Controls.Add(this.txtOldPassword);
            this.Controls.Add(this.lblNewPassword);
            this.Controls.Add(this.txtNewPassword);
            this.Controls.Add(this.lblConfirmNewPassword);
            this.Controls.Add(this.txtConfirmNewPassword);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.butCancel);
            this.Name = "ChangePasswordForm";
            this.Text = "Schimba parola";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
