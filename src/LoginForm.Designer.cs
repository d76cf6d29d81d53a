using System;


namespace Flex.PriroNex.Mobile
{
	partial class LoginForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		void CreateMenuItems()
		{
			mnuProgram.MenuItems.Add( SafeMenuItem.CreateSafeMenuItem( "Diagnostics", new EventHandler( this.mnuDiagnostics_Click ) ) );
			mnuProgram.MenuItems.Add( SafeMenuItem.CreateSafeMenuItem( "Instaleaza ultima versiune", new EventHandler( this.mnuInstallLastVersion_Click ) ) );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.mnuProgram = new System.Windows.Forms.MenuItem();
            this.label3 = new System.Windows.Forms.Label();
            this.cboServerUrl = new Flex.PriroNex.Mobile.ComboBoxWithInputActivation();
            this.butCancel = new Flex.PriroNex.Mobile.SafeButton();
            this.butOK = new Flex.PriroNex.Mobile.SafeButton();
            this.txtPassword = new Flex.PriroNex.Mobile.TextBoxWithInputActivation();
            this.cboUserName = new Flex.PriroNex.Mobile.ComboBoxWithInputActivation();
            this.lblApplicationVersion = new System.Windows.Forms.Label();
            this.butEditServerAddress = new Flex.PriroNex.Mobile.SafeButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 20);
            this.label1.Text = "Utilizator";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 20);
            this.label2.Text = "Parola";
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.mnuProgram);
            // 
            // mnuProgram
            // 
            this.mnuProgram.Text = "Program";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(4, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 20);
            this.label3.Text = "Adresa server";
            // 
            // cboServerUrl
            // 
            this.cboServerUrl.ActivateInputPanelOnEnter = true;
            this.cboServerUrl.Location = new System.Drawing.Point(4, 71);
            this.cboServerUrl.Name = "cboServerUrl";
            this.cboServerUrl.Size = new System.Drawing.Size(204, 23);
            this.cboServerUrl.TabIndex = 2;
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(154, 100);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(72, 29);
            this.butCancel.TabIndex = 4;
            this.butCancel.Text = "Abandon";
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // butOK
            // 
            this.butOK.Location = new System.Drawing.Point(20, 100);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(72, 29);
            this.butOK.TabIndex = 3;
            this.butOK.Text = "OK";
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(73, 29);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(165, 23);
            this.txtPassword.TabIndex = 1;
            // 
            // cboUserName
            // 
            this.cboUserName.ActivateInputPanelOnEnter = true;
            this.cboUserName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cboUserName.Location = new System.Drawing.Point(73, 3);
            this.cboUserName.Name = "cboUserName";
            this.cboUserName.Size = new System.Drawing.Size(165, 23);
            this.cboUserName.TabIndex = 0;
            // 
            // lblApplicationVersion
            // 
            this.lblApplicationVersion.Location = new System.Drawing.Point(3, 132);
            this.lblApplicationVersion.Name = "lblApplicationVersion";
            this.lblApplicationVersion.Size = new System.Drawing.Size(223, 20);
            this.lblApplicationVersion.Text = "Versiune program";
            // 
            // butEditServerAddress
            // 
            this.butEditServerAddress.Location = new System.Drawing.Point(209, 71);
            this.butEditServerAddress.Name = "butEditServerAddress";
            this.butEditServerAddress.Size = new System.Drawing.Size(29, 23);
            this.butEditServerAddress.TabIndex = 7;
            this.butEditServerAddress.Text = "...";
            this.butEditServerAddress.Click += new System.EventHandler(this.butEditServerAddress_Click);
            // 
            // LoginForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(238, 250);
            this.ControlBox = false;
            this.Controls.Add(this.butEditServerAddress);
            this.Controls.Add(this.lblApplicationVersion);
            this.Controls.Add(this.cboServerUrl);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cboUserName);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.Menu = this.mainMenu;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.Text = "Login";
            this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private Flex.PriroNex.Mobile.ComboBoxWithInputActivation cboUserName;
		private System.Windows.Forms.Label label2;
		private Flex.PriroNex.Mobile.TextBoxWithInputActivation txtPassword;
		private Flex.PriroNex.Mobile.SafeButton butOK;
		private Flex.PriroNex.Mobile.SafeButton butCancel;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem mnuProgram;
        private System.Windows.Forms.Label label3;
        private Flex.PriroNex.Mobile.ComboBoxWithInputActivation cboServerUrl;
        private System.Windows.Forms.Label lblApplicationVersion;
        private SafeButton butEditServerAddress;



	}
}
