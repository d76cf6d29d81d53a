/*
 * A modal dialog that looks up a club member from a fidelity card number typed into a number
 * editor. On OK, empty input shows a message and leaves the dialog open. Otherwise the typed
 * digits are left-padded with zeros to the configured card length and passed to the customer
 * service. A null result also shows a message and keeps the dialog open. A found member closes the
 * dialog with OK and is exposed through ClubMember, while Cancel closes it with Cancel.
 */
using System;

using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
	public class CustomerSelectionByFidelityCardNumberForm : FormBase
	{
		#region Components 

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Holds the last lookup result and is null until one succeeds, so callers should read
		/// ClubMember only after DialogResult.OK.
		/// </summary>
		private ClubMember _clubMember = null;
		private NumberEditor numberEditor1;
		private SafeButton butOK;
		private SafeButton butCancel;

		#endregion
		
		public CustomerSelectionByFidelityCardNumberForm()
		{
			InitializeComponent();
		}

		public ClubMember ClubMember
		{
			get { return _clubMember; }
		}

		private void butOK_Click(object sender, EventArgs e)
		{
			// Empty input is rejected here, before any service call. The cursor is reset first so
			// the message box shows a normal pointer.
			if (numberEditor1.Number.Length == 0)
			{
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                System.Windows.Forms.MessageBox.Show("Nu ati introdus nici un numar de card");
				return;
			}

			// A failed lookup overwrites any earlier result with null, so a later Cancel still
			// leaves ClubMember null.
			_clubMember = ServicesFactory.GetService<ICustomerService>().GetClubMemberByFidelityCardNumber(FormatEnteredCardNumber());

			if (_clubMember == null)
			{
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                // The message quotes the number as typed, not the zero-padded form sent to the
                // service.
                System.Windows.Forms.MessageBox.Show("Cardul de fidelitate cu numarul " + numberEditor1.Number + " nu esista sau este expirat.");
				return;
			}

			DialogResult = DialogResult.OK;
			Close();
		}
		
		string FormatEnteredCardNumber()
		{
			// With a configured length of 6, "123" becomes "000123". Input already at or above
			// that length comes back unchanged, because PadLeft never truncates.
			return numberEditor1.Number.PadLeft(ServicesFactory.GetService<IConfigurationsService>().CardNumberLength, '0');
		}

		private void butCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		#region Cosmetics

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.butOK = new Flex.PriroNex.Mobile.SafeButton();
            this.butCancel = new Flex.PriroNex.Mobile.SafeButton();
            this.numberEditor1 = new Flex.PriroNex.Mobile.NumberEditor();
            this.SuspendLayout();
            // 
            // butOK
            // 
            this.butOK.Location = new System.Drawing.Point(3, 189);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(72, 25);
            this.butOK.TabIndex = 3;
            this.butOK.Text = "OK";
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(163, 189);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(72, 25);
            this.butCancel.TabIndex = 4;
            this.butCancel.Text = "Renunta";
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // numberEditor1
            // 
            this.numberEditor1.Dock = System.Windows.Forms.DockStyle.Top;
            this.numberEditor1.Location = new System.Drawing.Point(0, 0);
            this.numberEditor1.Name = "numberEditor1";
            this.numberEditor1.Size = new System.Drawing.Size(238, 183);
            this.numberEditor1.TabIndex = 0;
            // 
            // CustomerSelectionByFidelityCardNumberForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(238, 295);
            this.ControlBox = false;
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.numberEditor1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomerSelectionByFidelityCardNumberForm";
            this.ResumeLayout(false);

		}
		#endregion

		#endregion
		
	}
}
