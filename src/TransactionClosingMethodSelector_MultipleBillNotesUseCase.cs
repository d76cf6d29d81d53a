/*
 * A dialog that stacks one editor control per bill note, so that a closing method can be specified
 * for each note. The notes come in through the list constructor. OK and cancel only set the
 * DialogResult and close the form.
 */
using System;
using System.Windows.Forms;
using Flex.PriroNex.Mobile.BillUseCase;
using System.Collections.Generic;

namespace Flex.PriroNex.Mobile
{
	public class TransactionClosingMethodSelector_MultipleBillNotesUseCase : Flex.PriroNex.Mobile.FormBase
	{
		private System.Windows.Forms.Panel panel1;
		private SafeButton btnCancel;
		private SafeButton butOK;
		private System.Windows.Forms.Panel pnlBillNotes;
		private List<TransactionClosingMethodSelector.TheBillNote> _billNotes;
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code
		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		private void InitializeComponent()
		{
            this.panel1 = new System.Windows.Forms.Panel();
            this.butOK = new Flex.PriroNex.Mobile.SafeButton();
            this.btnCancel = new Flex.PriroNex.Mobile.SafeButton();
            this.pnlBillNotes = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.butOK);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 264);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 30);
            // 
            // butOK
            // 
            this.butOK.Location = new System.Drawing.Point(163, 6);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(74, 20);
            this.butOK.TabIndex = 1;
            this.butOK.Text = "Trimite";
            this.butOK.Click += new System.EventHandler(this.butOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(2, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(74, 20);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Renunta";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlBillNotes
            // 
            this.pnlBillNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBillNotes.Location = new System.Drawing.Point(0, 0);
            this.pnlBillNotes.Name = "pnlBillNotes";
            this.pnlBillNotes.Size = new System.Drawing.Size(240, 264);
            // 
            // TransactionClosingMethodSelector_MultipleBillNotesUseCase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.pnlBillNotes);
            this.Controls.Add(this.panel1);
            this.Name = "TransactionClosingMethodSelector_MultipleBillNotesUseCase";
            this.Text = "Inchidere note";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion

		private System.ComponentModel.IContainer components = null;

		public TransactionClosingMethodSelector_MultipleBillNotesUseCase()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Chaining to this() runs InitializeComponent first, so pnlBillNotes exists before
		/// controls are added to it.
		/// </summary>
		public TransactionClosingMethodSelector_MultipleBillNotesUseCase(List<TransactionClosingMethodSelector.TheBillNote> billNotes) : this()
		{
		    _billNotes = billNotes;
		    // Controls docked to the top stack with the last one added at the top, so adding them
		    // in reverse puts the first bill note at the top.
		    for (int i = _billNotes.Count - 1; i >= 0; i--)
            {
                var bnControl = new BillUseCase.BillNoteClosingMethodSpecificationEditControl();
                bnControl.BillNote = _billNotes[i];
                bnControl.Dock = DockStyle.Top;
                pnlBillNotes.Controls.Add(bnControl);
            }
		}
		
		/// <summary>
		/// Nothing is validated here; the dialog just closes with OK.
		/// </summary>
		private void butOk_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}
		
		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
	}
}
