namespace Flex.PriroNex.Mobile
{
    partial class RequestSupervisorPasswordDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.cboSupervisor = new Flex.PriroNex.Mobile.ComboBoxWithInputActivation();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPassword = new Flex.PriroNex.Mobile.TextBoxWithInputActivation();
            this.butOK = new Flex.PriroNex.Mobile.SafeButton();
            this.butCancel = new Flex.PriroNex.Mobile.SafeButton();
            this.SuspendLayout();
            // 
            // cboSupervisor
            // 
            this.cboSupervisor.Location = new System.Drawing.Point(77, 3);
            this.cboSupervisor.Name = "cboSupervisor";
            this.cboSupervisor.Size = new System.Drawing.Size(160, 21);
            this.cboSupervisor.TabIndex = 0;
            this.cboSupervisor.Text = "comboBoxWithInputActivation1";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 20);
            this.label1.Text = "Supervisor";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 20);
            this.label2.Text = "Parola";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(77, 35);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(160, 20);
            this.txtPassword.TabIndex = 4;
            // 
            // butOK
            // 
            this.butOK.Location = new System.Drawing.Point(3, 73);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(72, 24);
            this.butOK.TabIndex = 5;
            this.butOK.Text = "OK";
            this.butOK.Click += new System.EventHandler(this.butOk_Click);
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(165, 73);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(72, 24);
            this.butCancel.TabIndex = 6;
            this.butCancel.Text = "Abandon";
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // RequestSupervisorPasswordDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboSupervisor);
            this.Menu = this.mainMenu1;
            this.Name = "RequestSupervisorPasswordDialog";
            this.Text = "Confirmare supervisor";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MainMenu mainMenu1;
        private Flex.PriroNex.Mobile.ComboBoxWithInputActivation cboSupervisor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private Flex.PriroNex.Mobile.TextBoxWithInputActivation txtPassword;
        private Flex.PriroNex.Mobile.SafeButton butOK;
        private Flex.PriroNex.Mobile.SafeButton butCancel;
    }
}
