/*
 * Shows one bill note's totals, discount controls and one radio option per allowed payment type,
 * and keeps them in step with the note in both directions. User actions write into the BillNote
 * (ApplyDiscount, CustomDiscountPercent, Pay), while the note's change events call the Update
 * methods that refresh the labels, the checkbox, the percent box and the checked option. Each
 * Update method detaches the control's own handler while it writes, so a refresh is not written
 * back into the note as if the user had acted. The payment options are built once in the
 * constructor from the customer's allowed types, with an extra mixed option when more than one
 * type may be combined.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile {
    public class BillNotePaymentSpecificationUserControl : System.Windows.Forms.UserControl {
        private Label lblTotalFaraDiscount;
        private Label lblDiscount;
        private Label lblTotalCuDiscount;
        private Label label2;
        private Label lblTotal;
        private CheckBox chkApplyDiscount;
        private Panel pnlPaymentsContainer;
        private Panel pnlTotalsContainer;
        private LinkLabel linkLabelDummy;
        private Label lblCustomPercentSign;
        private DecimalBox txtCustomDiscountPercent;
        /// <summary>
        /// The note this control edits; every displayed value is read from it and every user choice
        /// is written to it.
        /// </summary>
        private BillNote _billNote;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Stays null unless AddMixedPaymentsOptions runs, which happens only when more than one
        /// allowed type is AllowedInMixedPayments, so the subscribe helpers test it before touching
        /// it.
        /// </summary>
        private RadioButton rbtMixedPayment = null;

        public BillNotePaymentSpecificationUserControl(BillNote billNote) {
            // InitializeComponent must come first because CreateAvailablePaymentOptions sizes the
            // options from pnlPaymentsContainer, and the options must exist before
            // UpdateRadioButtons checks one of them; the Update calls at the end bring every
            // control to the note's current state.
            InitializeComponent();
            _billNote = billNote;
            CreateAvailablePaymentOptions();
            _billNote.DiscountChanged += new EventHandler(_billNote_DiscountChanged);
            _billNote.ApplyDiscountChanged += new EventHandler(_billNote_ApplyDiscountChanged);
            _billNote.CustomDiscountPercentChanged += new EventHandler(_billNote_CustomDiscountPercentChanged);
            _billNote.PaymentsReset += new EventHandler(_billNote_PaymentsReset);
            UpdateRadioButtons();
            UpdateTotals();
            UpdateCheckBoxForDiscount();
            UpdateCustomDiscountPercentTextbox();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pnlPaymentsContainer is added before pnlTotalsContainer, so it sits in front; WinForms
        /// docks in reverse z-order, so the Top panel takes its 70 pixels first and the Fill panel
        /// gets the rest.
        /// </summary>
        private void InitializeComponent() {
            this.lblTotalFaraDiscount = new Label();
            this.lblDiscount = new Label();
            this.lblTotalCuDiscount = new Label();
            this.label2 = new Label();
            this.lblTotal = new Label();
            this.chkApplyDiscount = new CheckBox();
            this.pnlPaymentsContainer = new Panel();
            this.pnlTotalsContainer = new Panel();
            this.lblCustomPercentSign = new Label();
            this.txtCustomDiscountPercent = new DecimalBox();
            this.linkLabelDummy = new LinkLabel();
            this.pnlTotalsContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTotalFaraDiscount
            // 
            this.lblTotalFaraDiscount.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.lblTotalFaraDiscount.Location = new Point(112, 4);
            this.lblTotalFaraDiscount.Name = "lblTotalFaraDiscount";
            this.lblTotalFaraDiscount.Size = new Size(115, 20);
            this.lblTotalFaraDiscount.Text = "X";
            this.lblTotalFaraDiscount.TextAlign = ContentAlignment.TopRight;
            // 
            // lblDiscount
            // 
            this.lblDiscount.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.lblDiscount.Location = new Point(151, 23);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new Size(76, 20);
            this.lblDiscount.Text = "Y";
            this.lblDiscount.TextAlign = ContentAlignment.TopRight;
            // 
            // lblTotalCuDiscount
            // 
            this.lblTotalCuDiscount.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            this.lblTotalCuDiscount.Location = new Point(112, 48);
            this.lblTotalCuDiscount.Name = "lblTotalCuDiscount";
            this.lblTotalCuDiscount.Size = new Size(115, 15);
            this.lblTotalCuDiscount.Text = "Z";
            this.lblTotalCuDiscount.TextAlign = ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.label2.Location = new Point(2, 4);
            this.label2.Name = "label2";
            this.label2.Size = new Size(104, 20);
            this.label2.Text = "Total fara discount:";
            // 
            // lblTotal
            // 
            this.lblTotal.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            this.lblTotal.Location = new Point(2, 48);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new Size(104, 15);
            this.lblTotal.Text = "Total cu discount:";
            // 
            // chkApplyDiscount
            // 
            this.chkApplyDiscount.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.chkApplyDiscount.Location = new Point(1, 23);
            this.chkApplyDiscount.Name = "chkApplyDiscount";
            this.chkApplyDiscount.Size = new Size(86, 20);
            this.chkApplyDiscount.TabIndex = 22;
            this.chkApplyDiscount.Text = "Discount:";
            this.chkApplyDiscount.CheckStateChanged += new EventHandler(this.chkApplyDiscount_CheckStateChanged);
            // 
            // pnlPaymentsContainer
            // 
            this.pnlPaymentsContainer.Dock = DockStyle.Fill;
            this.pnlPaymentsContainer.Location = new Point(0, 70);
            this.pnlPaymentsContainer.Name = "pnlPaymentsContainer";
            this.pnlPaymentsContainer.Size = new Size(230, 155);
            // 
            // pnlTotalsContainer
            // 
            this.pnlTotalsContainer.Controls.Add(this.lblCustomPercentSign);
            this.pnlTotalsContainer.Controls.Add(this.txtCustomDiscountPercent);
            this.pnlTotalsContainer.Controls.Add(this.lblDiscount);
            this.pnlTotalsContainer.Controls.Add(this.lblTotal);
            this.pnlTotalsContainer.Controls.Add(this.chkApplyDiscount);
            this.pnlTotalsContainer.Controls.Add(this.label2);
            this.pnlTotalsContainer.Controls.Add(this.lblTotalFaraDiscount);
            this.pnlTotalsContainer.Controls.Add(this.lblTotalCuDiscount);
            this.pnlTotalsContainer.Controls.Add(this.linkLabelDummy);
            this.pnlTotalsContainer.Dock = DockStyle.Top;
            this.pnlTotalsContainer.Location = new Point(0, 0);
            this.pnlTotalsContainer.Name = "pnlTotalsContainer";
            this.pnlTotalsContainer.Size = new Size(230, 70);
            // 
            // lblCustomPercentSign
            // 
            this.lblCustomPercentSign.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.lblCustomPercentSign.Location = new Point(136, 27);
            this.lblCustomPercentSign.Name = "lblCustomPercentSign";
            this.lblCustomPercentSign.Size = new Size(13, 20);
            this.lblCustomPercentSign.Text = "%";
            this.lblCustomPercentSign.TextAlign = ContentAlignment.TopRight;
            // 
            // txtCustomDiscountPercent
            // 
            this.txtCustomDiscountPercent.Location = new Point(93, 23);
            this.txtCustomDiscountPercent.Name = "txtCustomDiscountPercent";
            this.txtCustomDiscountPercent.ShowEraseButton = false;
            this.txtCustomDiscountPercent.Size = new Size(39, 21);
            this.txtCustomDiscountPercent.TabIndex = 27;
            this.txtCustomDiscountPercent.ValueChanged += new EventHandler(this.txtCustomDiscountPercent_ValueChanged);
            // 
            // linkLabelDummy
            // 
            this.linkLabelDummy.Location = new Point(151, 46);
            this.linkLabelDummy.Name = "linkLabelDummy";
            this.linkLabelDummy.Size = new Size(12, 10);
            this.linkLabelDummy.TabIndex = 26;
            this.linkLabelDummy.TabStop = false;
            // 
            // BillNotePaymentSpecificationUserControl
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlPaymentsContainer);
            this.Controls.Add(this.pnlTotalsContainer);
            this.Name = "BillNotePaymentSpecificationUserControl";
            this.Size = new Size(230, 225);
            this.pnlTotalsContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void _billNote_PaymentsReset(object sender, EventArgs e) {
            UpdateRadioButtons();
        }

        private void _billNote_CustomDiscountPercentChanged(object sender, EventArgs e) {
            UpdateCustomDiscountPercentTextbox();
        }

        /// <summary>
        /// The handler is detached while Checked is set, so a refresh from the note is not passed
        /// back into ApplyDiscount as a user change; the finally block reattaches it even if the
        /// read throws.
        /// </summary>
        private void UpdateCheckBoxForDiscount() {
            chkApplyDiscount.CheckStateChanged -= new EventHandler(chkApplyDiscount_CheckStateChanged);
            try {
                chkApplyDiscount.Checked = _billNote.ApplyDiscount;
            } finally {
                chkApplyDiscount.CheckStateChanged += new EventHandler(chkApplyDiscount_CheckStateChanged);
            }
        }

        private void txtCustomDiscountPercent_ValueChanged(object sender, EventArgs e) {
            _billNote.CustomDiscountPercent = txtCustomDiscountPercent.Value;
        }

        private void _billNote_ApplyDiscountChanged(object sender, EventArgs e) {
            UpdateTotals();
            UpdateCustomDiscountPercentTextbox();
            UpdateCheckBoxForDiscount();
        }

        /// <summary>
        /// The box and its percent sign show only when the note allows a custom discount and the
        /// discount is applied, but the value is copied either way, with ValueChanged detached so
        /// the copy is not written back.
        /// </summary>
        private void UpdateCustomDiscountPercentTextbox() {
            txtCustomDiscountPercent.ValueChanged -= new EventHandler(txtCustomDiscountPercent_ValueChanged);
            try {
                txtCustomDiscountPercent.Visible = _billNote.AllowCustomDiscount && _billNote.ApplyDiscount;
                lblCustomPercentSign.Visible = txtCustomDiscountPercent.Visible;
                txtCustomDiscountPercent.Value = _billNote.CustomDiscountPercent;
            } finally {
                txtCustomDiscountPercent.ValueChanged += new EventHandler(txtCustomDiscountPercent_ValueChanged);
            }
        }

        private void _billNote_DiscountChanged(object sender, EventArgs e) {
            UpdateTotals();
        }

        /// <summary>
        /// Called on both DiscountChanged and ApplyDiscountChanged; each amount uses MONEY_FORMAT
        /// and gets a " RON" suffix.
        /// </summary>
        private void UpdateTotals() {
            lblTotalFaraDiscount.Text = _billNote.TotalFaraDiscount.ToString(LocalConfigurations.MONEY_FORMAT) + " RON";
            lblDiscount.Text = _billNote.Discount.ToString(LocalConfigurations.MONEY_FORMAT) + " RON";
            lblTotalCuDiscount.Text = _billNote.TotalCuDiscount.ToString(LocalConfigurations.MONEY_FORMAT) + " RON";
        }

        /// <summary>
        /// Each new option is docked Top and brought to the front, so it is docked after the ones
        /// before it and appears below them; the options therefore follow the order of
        /// GetAllowedPaymentTypes, with the mixed option last.
        /// </summary>
        private void CreateAvailablePaymentOptions() {
            PaymentType[] paymentTypes = _billNote.Customer.GetAllowedPaymentTypes();
            foreach (PaymentType paymentType in paymentTypes) {
                RadioButton radioButton = new RadioButton();
                radioButton.Text = paymentType.Description;
                radioButton.Tag = paymentType;
                radioButton.Dock = DockStyle.Top;
                radioButton.Height = Utile.ConvertYToCurrentResolution(20);
                radioButton.Width = pnlPaymentsContainer.ClientRectangle.Width - 2;
                radioButton.KeyDown += new KeyEventHandler(rbt_KeyDown);
                radioButton.Click += new EventHandler(rbt_Click);
                pnlPaymentsContainer.Controls.Add(radioButton);
                radioButton.BringToFront();
            }
            // For example, three allowed types of which only one is AllowedInMixedPayments give no
            // mixed option, while two eligible types add it.
            if (GetAllowedPaymentTypesInMixedPayment().Length > 1) {
                AddMixedPaymentsOptions();
            }
        }

        private void AddMixedPaymentsOptions() {
            rbtMixedPayment = new RadioButton();
            rbtMixedPayment.Text = "Plata mixta ...";
            rbtMixedPayment.Dock = DockStyle.Top;
            rbtMixedPayment.Height = Utile.ConvertYToCurrentResolution(20);
            rbtMixedPayment.Width = pnlPaymentsContainer.ClientRectangle.Width - 2;
            pnlPaymentsContainer.Controls.Add(rbtMixedPayment);
            rbtMixedPayment.BringToFront();
            rbtMixedPayment.Click += new EventHandler(rbtMixedPayments_Click);
            rbtMixedPayment.KeyDown += new KeyEventHandler(rbtMixedPayments_KeyDown);
        }

        /// <summary>
        /// The option's Tag holds its PaymentType, so a click pays the whole note with that single
        /// type, then redraws the options from the note's resulting payments.
        /// </summary>
        private void rbt_Click(object sender, EventArgs e) {
            RadioButton radioButton = sender as RadioButton;
            _billNote.Pay(radioButton.Tag as PaymentType);
            UpdateRadioButtons();
        }

        /// <summary>
        /// Marks every key press on a payment option as handled, so these options consume keyboard
        /// input themselves.
        /// </summary>
        private void rbt_KeyDown(object sender, KeyEventArgs e) {
            e.Handled = true;
        }

        private void rbtMixedPayments_KeyDown(object sender, KeyEventArgs e) {
            e.Handled = true;
        }

        private void rbtMixedPayments_Click(object sender, EventArgs e) {
            // Focus moves to linkLabelDummy, a tiny link label outside the tab order, before the
            // mixed-payment editor opens.
            linkLabelDummy.Focus();
            Payment[] payments = MixedPaymentEditorForm.GetMixedPayments(_billNote.TotalCuDiscount, GetAllowedPaymentTypesInMixedPayment());
            // An empty result leaves the note's payments as they were; the options are redrawn in
            // both cases, so the checked option always reflects the note again.
            if (payments.Length > 0) _billNote.Pay(payments);
            UpdateRadioButtons();
        }

        /// <summary>
        /// Filters the customer's allowed types down to those with AllowedInMixedPayments, keeping
        /// their order; these feed both the mixed editor and the decision to offer the mixed
        /// option.
        /// </summary>
        private PaymentType[] GetAllowedPaymentTypesInMixedPayment() {
            List<PaymentType> result = new List<PaymentType>();
            foreach (PaymentType paymentType in _billNote.Customer.GetAllowedPaymentTypes()) {
                if (paymentType.AllowedInMixedPayments) result.Add(paymentType);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Mirrors UnsubscribeFromRadioButtonsClick, so after the pair runs each button again has
        /// exactly one Click and one KeyDown handler, as attached at creation.
        /// </summary>
        private void SubscribeToRadioButtonsClick() {
            foreach (RadioButton radioButton in pnlPaymentsContainer.Controls) {
                if (!object.ReferenceEquals(radioButton, rbtMixedPayment)) {
                    radioButton.Click += new EventHandler(rbt_Click);
                    radioButton.KeyDown += new KeyEventHandler(rbt_KeyDown);
                }
            }
            if (rbtMixedPayment != null) {
                rbtMixedPayment.Click += new EventHandler(rbtMixedPayments_Click);
                rbtMixedPayment.KeyDown += new KeyEventHandler(rbtMixedPayments_KeyDown);
            }
        }

        private void UnsubscribeFromRadioButtonsClick() {
            foreach (RadioButton radioButton in pnlPaymentsContainer.Controls) {
                if (!object.ReferenceEquals(radioButton, rbtMixedPayment)) {
                    radioButton.Click -= new EventHandler(rbt_Click);
                    radioButton.KeyDown -= new KeyEventHandler(rbt_KeyDown);
                }
            }
            if (rbtMixedPayment != null) {
                rbtMixedPayment.Click -= new EventHandler(rbtMixedPayments_Click);
                rbtMixedPayment.KeyDown -= new KeyEventHandler(rbtMixedPayments_KeyDown);
            }
        }

        /// <summary>
        /// Handlers are detached for the whole refresh so that setting Checked here cannot re-enter
        /// rbt_Click or the mixed handler and call Pay again; the finally block restores them on
        /// every return path.
        /// </summary>
        private void UpdateRadioButtons() {
            UnsubscribeFromRadioButtonsClick();
            try {
                // With several payments the mixed option is checked and lists the amounts, e.g.
                // two payments of 50 and 30 read "Plata mixta: " followed by both amounts in
                // MONEY_FORMAT joined by " + ".
                if (_billNote.Payments.Length > 1) {
                    foreach (RadioButton radioButton in pnlPaymentsContainer.Controls) {
                        radioButton.Checked = false;
                    }
                    rbtMixedPayment.Checked = true;
                    List<string> amounts = new List<string>();
                    foreach (Payment payment in _billNote.Payments) {
                        amounts.Add(payment.Amount.ToString(LocalConfigurations.MONEY_FORMAT));
                    }
                    rbtMixedPayment.Text = "Plata mixta: " + string.Join(" + ", amounts.ToArray());
                    return;
                }
                if (rbtMixedPayment != null) rbtMixedPayment.Text = "Plata mixta ...";
                // A payment without a type checks no option, as no payment does.
                if (_billNote.Payments.Length == 0 || _billNote.Payments[0].PaymentType == null) {
                    foreach (RadioButton radioButton in pnlPaymentsContainer.Controls) {
                        radioButton.Checked = false;
                    }
                    return;
                }
                // With one typed payment, an option is checked when its Tag's Prioritate equals
                // that of the payment's type; the mixed option has no Tag and is always cleared
                // here.
                PaymentType selectedType = _billNote.Payments[0].PaymentType;
                foreach (RadioButton radioButton in pnlPaymentsContainer.Controls) {
                    if (radioButton.Tag == null) {
                        radioButton.Checked = false;
                    } else {
                        PaymentType tagType = (PaymentType)radioButton.Tag;
                        radioButton.Checked = tagType.Prioritate == selectedType.Prioritate;
                    }
                }
            } finally {
                SubscribeToRadioButtonsClick();
            }
        }

        private void chkApplyDiscount_CheckStateChanged(object sender, EventArgs e) {
            // Writing ApplyDiscount makes the note raise ApplyDiscountChanged, which refreshes
            // totals and shows or hides the percent box; if it is now visible, focus goes to it
            // for entry.
            _billNote.ApplyDiscount = chkApplyDiscount.Checked;
            if (_billNote.ApplyDiscount && txtCustomDiscountPercent.Visible) txtCustomDiscountPercent.Focus();
        }
    }
}
