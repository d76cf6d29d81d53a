/*
 * Collects payment choices for several bill notes, each on its own tab hosting a
 * BillNotePaymentSpecificationUserControl bound to that note, and submits them together. The OK
 * button runs a fixed chain: validate every note, confirm payment types that ask for it, choose
 * closing methods, then send the bills through IBillingService, behind a supervisor password
 * dialog when a discount calls for it. Any step that fails or is cancelled returns before sending
 * and leaves the form open; Cancel closes with DialogResult.Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile {
    public class BillNotesPaymentsSpecificationForm : FormBase {
        private BillNote[] _billNotes;
        private TabControl tabControl1;
        private SafeButton butCancel;
        private SafeButton butOK;
        private System.ComponentModel.IContainer components = null;

        public BillNotesPaymentsSpecificationForm(BillNote[] billNotes) {
            InitializeComponent();
            _billNotes = billNotes;
            // Tabs are numbered from 1, so the third note's tab reads "Nota 3", matching the
            // numbers used in the validation messages.
            for (int i = 0; i < _billNotes.Length; i++) {
                TabPage tabPage = new TabPage();
                BillNotePaymentSpecificationUserControl control = new BillNotePaymentSpecificationUserControl(_billNotes[i]);
                control.Dock = DockStyle.Fill;
                tabPage.Controls.Add(control);
                tabPage.Text = "Nota " + (i + 1).ToString();
                tabControl1.TabPages.Add(tabPage);
            }
        }

        private void butCancel_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void butOK_Click(object sender, EventArgs e) {
            // Notes are checked in tab order and the first invalid one shows its message, selects
            // its tab and stops the whole submission.
            for (int i = 0; i < _billNotes.Length; i++) {
                BillNote billNote = _billNotes[i];
                if (billNote.Payments.Length == 0) {
                    MessageBox.Show("Nu ati specificat modalitatea de plata pentru Nota " + (i + 1).ToString());
                    tabControl1.SelectedIndex = i;
                    return;
                }
                // A null percent passes; otherwise 0 and 100 are both accepted, while 100.5 or -1
                // are rejected.
                if (billNote.CustomDiscountPercent.HasValue && (billNote.CustomDiscountPercent.Value < 0m || billNote.CustomDiscountPercent.Value > 100m)) {
                    MessageBox.Show("Procentul de discount trebuie sa fie intre 0 si 100");
                    tabControl1.SelectedIndex = i;
                    return;
                }
            }
            // Confirmation and closing-method selection must both return OK before anything is
            // sent.
            if (ConfirmaPlata() != DialogResult.OK) return;
            if (TransactionClosingMethodSelector.SetClosingMethods(new List<BillNote>(_billNotes)) != DialogResult.OK) return;
            // The password is asked only when some note qualifies and the configuration enables
            // it; in that path SendBills runs only through the onOk callback given to the dialog,
            // and a non-OK result leaves the form open.
            if (ShouldRequestSupervisorPassword() && ServicesFactory.GetService<IConfigurationsService>().RequestSupervisorPasswordOnDiscount) {
                RequestSupervisorPasswordDialog.OkEventHandler onOk = new RequestSupervisorPasswordDialog.OkEventHandler((string supervisor, string password) => {
                    ServicesFactory.GetService<IBillingService>().SendBills(_billNotes);
                });
                using (RequestSupervisorPasswordDialog dialog = new RequestSupervisorPasswordDialog(onOk))
                    if (dialog.ShowDialog() != DialogResult.OK) return;
                this.DialogResult = DialogResult.OK;
                this.Close();
            } else {
                ServicesFactory.GetService<IBillingService>().SendBills(_billNotes);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Scans payments across all notes and shows a dialog for the first payment type with
        /// RequireConfirmation; its result is returned at once, and OK is returned when no payment
        /// requires confirmation.
        /// </summary>
        private DialogResult ConfirmaPlata() {
            foreach (BillNote billNote in _billNotes) {
                foreach (Payment payment in billNote.Payments) {
                    if (payment.PaymentType.RequireConfirmation) {
                        using (PaymentCofirmationDialog dialog = new PaymentCofirmationDialog(payment.PaymentType))
                            return dialog.ShowDialog();
                    }
                }
            }
            return DialogResult.OK;
        }

        /// <summary>
        /// True when any note has a positive discount and either a fidelity-card customer or a
        /// custom percent above zero; e.g. a discount of 5 with no card and a null percent yields
        /// false, since GetValueOrDefault gives 0.
        /// </summary>
        private bool ShouldRequestSupervisorPassword() {
            foreach (BillNote billNote in _billNotes) {
                if (billNote.Discount > 0m && (billNote.Customer.HasFidelityCard || billNote.CustomDiscountPercent.GetValueOrDefault() > 0m)) {
                    return true;
                }
            }
            return false;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.tabControl1 = new TabControl();
            this.butCancel = new SafeButton();
            this.butOK = new SafeButton();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(238, 266);
            this.tabControl1.TabIndex = 10;
            // 
            // butCancel
            // 
            this.butCancel.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.butCancel.Location = new Point(3, 272);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(61, 20);
            this.butCancel.TabIndex = 9;
            this.butCancel.Text = "<Inapoi";
            this.butCancel.Click += new EventHandler(this.butCancel_Click);
            // 
            // butOK
            // 
            this.butOK.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.butOK.Location = new Point(174, 272);
            this.butOK.Name = "butOK";
            this.butOK.Size = new Size(61, 20);
            this.butOK.TabIndex = 8;
            this.butOK.Text = "Plateste";
            this.butOK.Click += new EventHandler(this.butOK_Click);
            // 
            // BillNotesPaymentsSpecificationForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(238, 295);
            this.ControlBox = false;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOK);
            this.MinimizeBox = false;
            this.Name = "BillNotesPaymentsSpecificationForm";
            this.Text = "Mod plata";
            this.ResumeLayout(false);
        }
    }
}
