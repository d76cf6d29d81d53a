/*
 * Four text boxes of up to three characters, with dot labels between them, form one IPv4 editor.
 * Value parses the boxes into bytes on each read and writes bytes back into them on set.
 * SetCurrentAddressClass prefills the leading boxes from the device's own address.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// Edits an IPv4 address in four boxes. Value is null while the boxes do not hold a valid
    /// address; TextChanged is raised on every edit.
    /// </summary>
    public class IPAddressEditorControl : UserControl
    {
        /// <summary>
        /// Boxes in address order: index 0 holds the first byte.
        /// </summary>
        private TextBoxWithInputActivation[] _parts = new TextBoxWithInputActivation[4];
        private System.ComponentModel.IContainer components = null;

        public IPAddressEditorControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            for (int i = 0; i < _parts.Length; i++)
            {
                _parts[i] = new TextBoxWithInputActivation();
                _parts[i].Location = new System.Drawing.Point(i * 38, 0);
                _parts[i].MaxLength = 3;
                _parts[i].Name = "txtPart" + (i + 1);
                _parts[i].Size = new System.Drawing.Size(32, 21);
                _parts[i].TabIndex = i;
                _parts[i].TextChanged += new EventHandler(this.part_TextChanged);
                this.Controls.Add(_parts[i]);

                if (i > 0)
                {
                    Label dot = new Label();
                    dot.Location = new System.Drawing.Point(i * 38 - 6, 4);
                    dot.Size = new System.Drawing.Size(6, 16);
                    dot.Text = ".";
                    this.Controls.Add(dot);
                }
            }
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "IPAddressEditorControl";
            this.Size = new System.Drawing.Size(152, 21);
            this.ResumeLayout(false);
        }

        #endregion

        public IPAddress Value
        {
            get
            {
                byte[] bytes = new byte[4];
                // byte.TryParse rejects empty text, non-digits and values above 255, so boxes
                // "192", "168", "1", "300" give null.
                for (int i = 0; i < _parts.Length; i++)
                    if (!byte.TryParse(_parts[i].Text.Trim(), out bytes[i]))
                        return null;
                return new IPAddress(bytes);
            }
            set
            {
                // Null, or an address that is not 4 bytes long such as IPv6, clears all four
                // boxes.
                byte[] bytes = value == null ? null : value.GetAddressBytes();
                for (int i = 0; i < _parts.Length; i++)
                    _parts[i].Text = bytes == null || bytes.Length != 4 ? string.Empty : bytes[i].ToString();
            }
        }

        /// <summary>
        /// Fills the network part of this device's address, as its address class gives it (class A
        /// one number, B two, C three), and leaves the rest to be typed.
        /// </summary>
        public void SetCurrentAddressClass()
        {
            IPAddress[] addresses;
            try
            {
                addresses = Utile.GetMyIPAdresses();
            }
            catch (SocketException)
            {
                return;
            }

            // Only the first IPv4 address that is not loopback is used; with none, or when the
            // lookup fails, the boxes keep their text.
            foreach (IPAddress address in addresses)
            {
                if (address.AddressFamily != AddressFamily.InterNetwork || IPAddress.IsLoopback(address))
                    continue;

                byte[] bytes = address.GetAddressBytes();
                int networkParts = bytes[0] < 128 ? 1 : bytes[0] < 192 ? 2 : 3;
                for (int i = 0; i < _parts.Length; i++)
                    _parts[i].Text = i < networkParts ? bytes[i].ToString() : string.Empty;
                return;
            }
        }

        private void part_TextChanged(object sender, EventArgs e)
        {
            OnTextChanged(EventArgs.Empty);
        }
    }
}
