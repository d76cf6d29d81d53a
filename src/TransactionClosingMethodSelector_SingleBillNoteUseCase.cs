/*
 * Lets the user pick a closing method for one bill note from its customer's list. The constructor
 * puts the methods on the six preset buttons and hides the rest; any method button stores its
 * method on the note and closes with OK, while cancel closes without changing the note.
 */
using System;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    public partial class TransactionClosingMethodSelector_SingleBillNoteUseCase : FormBase
    {
        BillNote _billNote;

        public TransactionClosingMethodSelector_SingleBillNoteUseCase()
        {
            InitializeComponent();
        }

        public TransactionClosingMethodSelector_SingleBillNoteUseCase(BillNote billNote)
            : this()
        {
            _billNote = billNote;

            int j = 0;
            // Controls are read last to first because the designer adds the top button last, so
            // methods fill the buttons top down; with two methods only the top two show, and
            // methods past the sixth get no button.
            for (int i = this.pnlClosingMethods.Controls.Count - 1; i >= 0; i--)
            {
                SafeButton btn = this.pnlClosingMethods.Controls[i] as SafeButton;

                if (j < _billNote.Customer.TransactionClosingMethods.Length)
                {
                    btn.Tag = _billNote.Customer.TransactionClosingMethods[j];
                    btn.Text = _billNote.Customer.TransactionClosingMethods[j].Denumire;
                    btn.Visible = true;
                    j++;
                }
                else
                {
                    btn.Tag = null;
                    btn.Text = string.Empty;
                    btn.Visible = false;
                }
            }
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void safeButton1_Click(object sender, EventArgs e)
        {
            SafeButton b = sender as SafeButton;
            // The method comes from the Tag that the constructor set on this button.
            TransactionClosingMethod method = b.Tag as TransactionClosingMethod;

            _billNote.TransactionClosingMethod = method;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
