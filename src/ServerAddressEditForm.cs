/*
 * A dialog that edits the address of the web service as an IP address or a server name, plus a
 * port, a virtual directory and an asmx file. The resulting URI is rebuilt and shown each time an
 * input changes, and the URI property rebuilds it again when read. It starts either from defaults
 * or from an existing absolute URI that is split back into these fields. OK closes with
 * DialogResult.OK only after every required field is filled in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
	public class ServerAddressEditForm : FormBase
	{
		private System.Windows.Forms.RadioButton optIPAddress;
		private System.Windows.Forms.RadioButton optServerName;
		private TextBoxWithInputActivation txtServerName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private TextBoxWithInputActivation txtVirtualDirectory;
		private System.Windows.Forms.TextBox txtAsmxFile;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtResultedURI;
		private IPAddressEditorControl txtIPAddress;
		private SafeButton butOK;
		private SafeButton butCancel;
		private Int32Box txtPortNumber;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.ComponentModel.IContainer components = null;

		public ServerAddressEditForm()
		{
			InitializeComponent();
		    LoadDefaults();
		}
        /// <summary>
        /// A string that is not an absolute URI, or any exception while loading, falls back to the
        /// defaults.
        /// </summary>
        public ServerAddressEditForm(string existingUri)
        {
            InitializeComponent();
            try
            {
                Uri parsedURI;
                if (Uri.TryCreate(existingUri, UriKind.Absolute, out parsedURI))
                    LoadFromUri(parsedURI);
                else LoadDefaults();
            }
            catch { LoadDefaults(); }
        }

        private void LoadDefaults()
        {
            optIPAddress.Checked = true;
            txtIPAddress.SetCurrentAddressClass();
            txtPortNumber.Value = 80;
            txtVirtualDirectory.Text = "PriroNexWebservice";
            txtAsmxFile.Text = "service.asmx";
        }

        /// <summary>
        /// If the host parses as an IP address, the IP option is used. Otherwise the host text is
        /// treated as a server name.
        /// </summary>
        private void LoadFromUri(Uri uri)
        {
            IPAddress parsedIP = ParseIP(uri.Host);
            if (parsedIP != null)
            {
                optIPAddress.Checked = true;
                txtIPAddress.Value = parsedIP;
            }
            else
            {
                optServerName.Checked = true;
                txtServerName.Text = uri.Host;
            }
            txtPortNumber.Value = uri.Port;
            List<string> virtualDirectory = new List<string>();
            // The last segment is skipped and the asmx name is reset below. For example,
            // "/a/b/service.asmx" has the segments "/", "a/", "b/" and "service.asmx", which gives
            // the directory "a/b".
            for (int i = 0; i < uri.Segments.Length - 1; i++)
            {
                if (uri.Segments[i] != "/") virtualDirectory.Add(uri.Segments[i].Replace("/", string.Empty));
            }
            txtVirtualDirectory.Text = string.Join("/", virtualDirectory.ToArray());
            txtAsmxFile.Text = "service.asmx";
        }

	    /// <summary>
	    /// Returns null instead of throwing when the text is not an IP address, so LoadFromUri can
	    /// fall back to the server name.
	    /// </summary>
	    private IPAddress ParseIP(string ip)
	    {
            try
            {
                return IPAddress.Parse(ip);
            }
            catch
            {
                return null;
            }
	    }
		
		/// <summary>
		/// Both radio buttons share this handler. It enables only the input that matches the
		/// checked option.
		/// </summary>
		private void ServerNameCheckedChangedHandler(object sender, EventArgs e)
		{
			txtIPAddress.Enabled = optIPAddress.Checked;
			txtServerName.Enabled = optServerName.Checked;
			RefreshResuldedURI();
		}

		/// <summary>
		/// The checks run in order, and the first one that fails shows its message and leaves the
		/// form open.
		/// </summary>
		private void butOK_Click(object sender, EventArgs e)
		{
			if (optIPAddress.Checked && txtIPAddress.Value == null)
			{
				MessageBox.Show("Trebuie sa specificati o adresa de IP valida");
			}
			else if (optServerName.Checked && (txtServerName.Text == null || txtServerName.Text.Trim().Length == 0))
			{
				MessageBox.Show("Trebuie sa specificati numele serverului");
			}
            else if (txtPortNumber.Value == null)
            {
                MessageBox.Show("Trebuie sa specificati portul");
            }
            else if (txtVirtualDirectory.Text == null || txtVirtualDirectory.Text.Trim().Length == 0)
            {
                MessageBox.Show("Trebuie sa specificati directorul virtual");
            }
            else if (txtAsmxFile.Text == null || txtAsmxFile.Text.Trim().Length == 0)
            {
                MessageBox.Show("Trebuie sa specificati numele fisierului asmx");
            }
			else
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}
		
		private void butCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
		
		private void TextChangedHandler(object sender, EventArgs e)
		{
			RefreshResuldedURI();
		}

	    protected override void OnLoad(EventArgs e)
	    {
	        // The IP editor's TextChanged is attached here, before base.OnLoad, instead of in
	        // InitializeComponent like the other inputs.
	        this.txtIPAddress.TextChanged += new EventHandler(txtIPAddress_TextChanged);
	        base.OnLoad(e);
	    }

	    private void txtIPAddress_TextChanged(object sender, EventArgs e)
	    {
            RefreshResuldedURI();
	    }

	    private void txtPortNumber_ValueChanged(object sender, EventArgs e)
	    {
	        RefreshResuldedURI();
	    }

		private void RefreshResuldedURI()
		{
			txtResultedURI.Text = GetResultedURI();
		}
		
		private string GetResultedURI()
		{
			return "http://" + GetServer() + PortNumberToString(txtPortNumber.Value) + "/" + txtVirtualDirectory.Text + "/" + txtAsmxFile.Text;
		}

	    /// <summary>
	    /// A null port leaves out both the colon and the number, so no stray ":" appears.
	    /// </summary>
	    private string PortNumberToString(int? portNumber)
	    {
	        if (portNumber == null) return string.Empty;
	        else return ":" + ((int)portNumber).ToString();
	    }

		private string GetServer()
		{
			if (optIPAddress.Checked)
			{
				IPAddress ip = txtIPAddress.Value;
				if (ip == null) return string.Empty;
				else return ip.ToString();
			}
			else
			{
				return txtServerName.Text;
			}
		}
		
		/// <summary>
		/// Computed from the current control values each time it is read; nothing is stored.
		/// </summary>
		public string URI { get { return GetResultedURI(); } }

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.optIPAddress = new System.Windows.Forms.RadioButton();
            this.optServerName = new System.Windows.Forms.RadioButton();
            this.txtServerName = new Flex.PriroNex.Mobile.TextBoxWithInputActivation();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtVirtualDirectory = new Flex.PriroNex.Mobile.TextBoxWithInputActivation();
            this.txtAsmxFile = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtResultedURI = new System.Windows.Forms.TextBox();
            this.txtIPAddress = new Flex.PriroNex.Mobile.IPAddressEditorControl();
            this.butOK = new Flex.PriroNex.Mobile.SafeButton();
            this.butCancel = new Flex.PriroNex.Mobile.SafeButton();
            this.txtPortNumber = new Flex.PriroNex.Mobile.Int32Box();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.SuspendLayout();
            // 
            // optIPAddress
            // 
            this.optIPAddress.Checked = true;
            this.optIPAddress.Location = new System.Drawing.Point(1, 1);
            this.optIPAddress.Name = "optIPAddress";
            this.optIPAddress.Size = new System.Drawing.Size(80, 21);
            this.optIPAddress.TabIndex = 0;
            this.optIPAddress.Text = "Adresa IP";
            this.optIPAddress.CheckedChanged += new System.EventHandler(this.ServerNameCheckedChangedHandler);
            // 
            // optServerName
            // 
            this.optServerName.Location = new System.Drawing.Point(1, 23);
            this.optServerName.Name = "optServerName";
            this.optServerName.Size = new System.Drawing.Size(80, 21);
            this.optServerName.TabIndex = 2;
            this.optServerName.TabStop = false;
            this.optServerName.Text = "Nume srv";
            this.optServerName.CheckedChanged += new System.EventHandler(this.ServerNameCheckedChangedHandler);
            // 
            // txtServerName
            // 
            this.txtServerName.Enabled = false;
            this.txtServerName.Location = new System.Drawing.Point(85, 23);
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.Size = new System.Drawing.Size(152, 21);
            this.txtServerName.TabIndex = 3;
            this.txtServerName.TextChanged += new System.EventHandler(this.TextChangedHandler);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(1, 67);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 21);
            this.label1.Text = "V. Dir";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(1, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 20);
            this.label2.Text = "Port";
            // 
            // txtVirtualDirectory
            // 
            this.txtVirtualDirectory.Location = new System.Drawing.Point(85, 67);
            this.txtVirtualDirectory.Name = "txtVirtualDirectory";
            this.txtVirtualDirectory.Size = new System.Drawing.Size(152, 21);
            this.txtVirtualDirectory.TabIndex = 5;
            this.txtVirtualDirectory.TextChanged += new System.EventHandler(this.TextChangedHandler);
            // 
            // txtAsmxFile
            // 
            this.txtAsmxFile.Location = new System.Drawing.Point(85, 89);
            this.txtAsmxFile.Name = "txtAsmxFile";
            this.txtAsmxFile.ReadOnly = true;
            this.txtAsmxFile.Size = new System.Drawing.Size(152, 21);
            this.txtAsmxFile.TabIndex = 6;
            this.txtAsmxFile.Text = "service.asmx";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(1, 89);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 21);
            this.label3.Text = "Asmx file";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(1, 110);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(124, 18);
            this.label4.Text = "Adresa rezultata :";
            // 
            // txtResultedURI
            // 
            this.txtResultedURI.Location = new System.Drawing.Point(1, 127);
            this.txtResultedURI.Multiline = true;
            this.txtResultedURI.Name = "txtResultedURI";
            this.txtResultedURI.ReadOnly = true;
            this.txtResultedURI.Size = new System.Drawing.Size(236, 35);
            this.txtResultedURI.TabIndex = 7;
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Location = new System.Drawing.Point(85, 1);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(152, 21);
            this.txtIPAddress.TabIndex = 1;
            // 
            // butOK
            // 
            this.butOK.Location = new System.Drawing.Point(1, 165);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(72, 20);
            this.butOK.TabIndex = 8;
            this.butOK.Text = "OK";
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(165, 165);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(72, 20);
            this.butCancel.TabIndex = 9;
            this.butCancel.Text = "Abandon";
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // txtPortNumber
            // 
            this.txtPortNumber.Location = new System.Drawing.Point(85, 45);
            this.txtPortNumber.MaxLength = 5;
            this.txtPortNumber.Name = "txtPortNumber";
            this.txtPortNumber.ShowEraseButton = false;
            this.txtPortNumber.Size = new System.Drawing.Size(57, 21);
            this.txtPortNumber.TabIndex = 4;
            this.txtPortNumber.ValueChanged += new System.EventHandler(this.txtPortNumber_ValueChanged);
            // 
            // ServerAddressEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.txtPortNumber);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.txtIPAddress);
            this.Controls.Add(this.txtResultedURI);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtAsmxFile);
            this.Controls.Add(this.txtVirtualDirectory);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtServerName);
            this.Controls.Add(this.optServerName);
            this.Controls.Add(this.optIPAddress);
            this.Controls.Add(this.label4);
            this.Menu = this.mainMenu1;
            this.Name = "ServerAddressEditForm";
            this.Text = "Adresa server";
            this.ResumeLayout(false);
        }
		#endregion
	}
}
