/*
 * Builds a read-only report when the form opens: this device's IP addresses, then the server URL
 * with the outcome of one HTTP request to it. GetServerState turns every outcome into one line of
 * text, so the request is sent once each time the form loads.
 */
using System;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// Shows this device's addresses and whether the server answers at the address given at login.
    /// </summary>
    public class DiagnosticFrm : FormBase
    {
        private System.ComponentModel.IContainer components = null;
        private string _serverUrl;
        private TextBox txtDiagnostic;
        private SafeButton butClose;

        public DiagnosticFrm(string serverUrl)
        {
            InitializeComponent();
            _serverUrl = serverUrl;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The request below can block until its timeout, so a wait cursor shows; finally
            // restores it even when a step throws.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                StringBuilder text = new StringBuilder("Adresele acestui dispozitiv:" + LocalConfigurations.NewLine);
                foreach (IPAddress address in Utile.GetMyIPAdresses())
                    text.Append("  " + address.ToString() + LocalConfigurations.NewLine);
                text.Append("Serverul " + _serverUrl + LocalConfigurations.NewLine + "  " + GetServerState());
                txtDiagnostic.Text = text.ToString();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Any HTTP answer, an error status included, means the server is reached at that address.
        /// </summary>
        private string GetServerState()
        {
            try
            {
                WebRequest request = WebRequest.Create(_serverUrl);
                // Timeout is in milliseconds, so 10000 gives up after 10 seconds and surfaces as a
                // WebException.
                request.Timeout = 10000;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    return "raspunde (" + (int)response.StatusCode + " " + response.StatusCode + ")";
            }
            catch (WebException ex)
            {
                // A WebException with a response means the server answered with an error status,
                // e.g. "raspunde (404 NotFound)"; without one the server was not reached.
                HttpWebResponse response = ex.Response as HttpWebResponse;
                if (response != null)
                    return "raspunde (" + (int)response.StatusCode + " " + response.StatusCode + ")";
                return "nu raspunde: " + ex.Message;
            }
            catch (Exception ex)
            {
                // Other exceptions, e.g. from WebRequest.Create on a malformed URL, are reported
                // as an invalid address.
                return "adresa nu este valida: " + ex.Message;
            }
        }

        private void butClose_Click(object sender, EventArgs e)
        {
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
            this.txtDiagnostic = new System.Windows.Forms.TextBox();
            this.butClose = new Flex.PriroNex.Mobile.SafeButton();
            this.SuspendLayout();
            // 
            // txtDiagnostic
            // 
            this.txtDiagnostic.Location = new System.Drawing.Point(4, 4);
            this.txtDiagnostic.Multiline = true;
            this.txtDiagnostic.Name = "txtDiagnostic";
            this.txtDiagnostic.ReadOnly = true;
            this.txtDiagnostic.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDiagnostic.Size = new System.Drawing.Size(230, 246);
            this.txtDiagnostic.TabIndex = 0;
            // 
            // butClose
            // 
            this.butClose.Location = new System.Drawing.Point(64, 258);
            this.butClose.Name = "butClose";
            this.butClose.Size = new System.Drawing.Size(110, 28);
            this.butClose.TabIndex = 1;
            this.butClose.Text = "Inapoi";
            this.butClose.Click += new System.EventHandler(this.butClose_Click);
            // 
            // DiagnosticFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(238, 295);
            this.ControlBox = false;
            this.Controls.Add(this.txtDiagnostic);
            this.Controls.Add(this.butClose);
            this.Name = "DiagnosticFrm";
            this.Text = "Diagnostics";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
