/*
 * Shows one bill note's label and a drop-down of the closing methods of that note's customer, and
 * writes the chosen method back to the note. Setting BillNote refills the list and preselects the
 * note's current method while _billNote is null. Because of that, the SelectedIndexChanged events
 * these changes may raise do not write to the note. Only choices made after the setter finishes
 * reach it.
 */
using System;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile.BillUseCase
{
    /// <summary>
    /// One bill note's line in the closing methods dialog: "Nota N" and the methods of the note's
    /// customer; the method chosen is set on the note at once.
    /// </summary>
    public class BillNoteClosingMethodSpecificationEditControl : UserControl
    {
        private System.Windows.Forms.Label lblBillNote;
        private System.Windows.Forms.ComboBox cmbClosingMethods;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Null while the setter rebuilds the list; the change handler writes nothing while it is
        /// null.
        /// </summary>
        private TransactionClosingMethodSelector.TheBillNote _billNote;

        public BillNoteClosingMethodSpecificationEditControl()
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
            this.lblBillNote = new System.Windows.Forms.Label();
            this.cmbClosingMethods = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblBillNote
            // 
            this.lblBillNote.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblBillNote.Location = new System.Drawing.Point(3, 5);
            this.lblBillNote.Name = "lblBillNote";
            this.lblBillNote.Size = new System.Drawing.Size(70, 20);
            // 
            // cmbClosingMethods
            // 
            this.cmbClosingMethods.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClosingMethods.Location = new System.Drawing.Point(76, 2);
            this.cmbClosingMethods.Name = "cmbClosingMethods";
            this.cmbClosingMethods.Size = new System.Drawing.Size(158, 22);
            this.cmbClosingMethods.TabIndex = 0;
            this.cmbClosingMethods.SelectedIndexChanged += new System.EventHandler(this.cmbClosingMethods_SelectedIndexChanged);
            // 
            // BillNoteClosingMethodSpecificationEditControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.cmbClosingMethods);
            this.Controls.Add(this.lblBillNote);
            this.Name = "BillNoteClosingMethodSpecificationEditControl";
            this.Size = new System.Drawing.Size(238, 28);
            this.ResumeLayout(false);
        }

        #endregion

        public TransactionClosingMethodSelector.TheBillNote BillNote
        {
            set
            {
                _billNote = null;
                lblBillNote.Text = "Nota " + value.Number;
                cmbClosingMethods.Items.Clear();
                foreach (TransactionClosingMethod method in value.BillNote.Customer.TransactionClosingMethods)
                    cmbClosingMethods.Items.Add(method);
                // Must stay before the field is set, so that this preselection is not written back
                // as if the user had chosen it.
                cmbClosingMethods.SelectedItem = value.BillNote.TransactionClosingMethod;
                _billNote = value;
            }
        }

        private void cmbClosingMethods_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null selection, such as after Items.Clear, leaves the note's method as it was.
            if (_billNote != null && cmbClosingMethods.SelectedItem != null)
                _billNote.BillNote.TransactionClosingMethod = (TransactionClosingMethod)cmbClosingMethods.SelectedItem;
        }
    }
}
