/*
 * Lets the user choose who a bill note is charged to (an anonymous customer, a club member found
 * through a card-number form, or an open party) and shows the bill note's TotalFaraDiscount. The
 * constructor binds the control to one BillNote, fills the total label and the radio buttons from
 * it, and then subscribes to DiscountChanged so the total stays current. Each click handler
 * replaces _billNote.Customer and then calls UpdateRadioButtons. That method works out the checked
 * option and its caption from the customer's runtime type, not from which button was clicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    public class BillNoteCustomerSpecificationUserControl : UserControl
    {
        #region Private declarations
        private RadioButton optPartyMember;
        private RadioButton optClubMember;
        private RadioButton optAnonymousCustomer;
        private Label label2;
        private Label lblTotalFaraDiscount;
        private LinkLabel linkLabelDummy;
        /// <summary>
        /// Bill note whose Customer this control reads and replaces; it is set once in the
        /// constructor.
        /// </summary>
        private BillNote _billNote;
        #endregion

        #region construction

        public BillNoteCustomerSpecificationUserControl(BillNote billNote)
        {
            InitializeComponent();

            _billNote = billNote;

            // Both refreshes run before the DiscountChanged subscription, so the labels are filled
            // even if the discount never changes.
            UpdateTotals();
            UpdateRadioButtons();

            _billNote.DiscountChanged += new EventHandler(_billNote_DiscountChanged);
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region internal logic

        void _billNote_DiscountChanged(object sender, EventArgs e)
        {
            UpdateTotals();
        }

        private void UpdateTotals()
        {
            // Formats the total with the shared money pattern and appends a fixed " RON" suffix;
            // it is called on construction and on each DiscountChanged.
            lblTotalFaraDiscount.Text = _billNote.TotalFaraDiscount.ToString(LocalConfigurations.MONEY_FORMAT) + " RON";
        }

        /// <summary>
        /// Checks each option only when the customer is of the matching type, so a customer of some
        /// other type leaves all three unchecked.
        /// </summary>
        private void UpdateRadioButtons()
        {
            optAnonymousCustomer.Checked = _billNote.Customer is AnnonymousCustomer;
            optClubMember.Checked = _billNote.Customer is ClubMember;
            optPartyMember.Checked = _billNote.Customer is PartyCustomer;

            if (_billNote.Customer is ClubMember)
                optClubMember.Text = "Membru: " + _billNote.Customer.Name;
            else
                optClubMember.Text = "Membru ...";

            if (_billNote.Customer is PartyCustomer)
            {
                PartyCustomer pC = (PartyCustomer)_billNote.Customer;
                // The "t" format prints the party's opening time in the short time pattern of the
                // current culture.
                optPartyMember.Text = "Party: " + pC.Name + " (" + pC.OpeningDateAndTime.ToString("t") + ")";
            }
            else optPartyMember.Text = "Party ...";
        }

        #endregion

        #region event handlers

        private void optClubMember_Click(object sender, EventArgs e)
        {
            // Moves focus off the clicked radio button to the link label, which has TabStop off.
            linkLabelDummy.Focus();
            Cursor.Current = Cursors.WaitCursor;
            try
            {

                using (CustomerSelectionByFidelityCardNumberForm newForm = new CustomerSelectionByFidelityCardNumberForm())
                {
                    if (DialogResult.OK == newForm.ShowDialog())
                    {
                        // The customer changes only when the dialog returns OK; on any other
                        // result the previous customer stays.
                        _billNote.Customer = newForm.ClubMember;
                    }
                }
                // Re-deriving the checks from the customer means a cancelled lookup leaves the
                // previous customer's option checked, not the one that was clicked.
                UpdateRadioButtons();
            }
            catch (Exception ex)
            {
                // Errors from the form or the assignment are shown to the user instead of
                // propagating, and the finally block still restores the cursor.
                MobileMessageBox.ShowException(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void optAnonymousCustomer_Click(object sender, EventArgs e)
        {
            linkLabelDummy.Focus();
            // A new anonymous customer is created on every click, even when the current one is
            // already anonymous.
            _billNote.Customer = new AnnonymousCustomer();
            UpdateRadioButtons();
        }

        private void KeyDownHandler(object sender, KeyEventArgs e)
        {
            e.Handled = true;
        }

        private void optPartyMember_Click(object sender, EventArgs e)
        {
            linkLabelDummy.Focus();
            Cursor.Current = Cursors.WaitCursor;
            try
            {

                PartyCustomer[] parties = ServicesFactory.GetService<ICustomerService>().GetOpenParties();
                // With no open parties the user gets a message and the customer is unchanged; with
                // exactly one it is assigned without a prompt; with several the selector decides.
                if (parties.Length == 0)
                {
                    MessageBox.Show("Nu exista nici un party deschis in momentul acesta!");
                }
                else if (parties.Length == 1)
                {
                    _billNote.Customer = parties[0];
                }
                else
                {
                    PartyCustomer partyCust = PartySelectorForm.SelectParty(parties);
                    // A null result from the selector means no party was chosen, so the current
                    // customer is kept.
                    if (partyCust != null)
                        _billNote.Customer = partyCust;
                }
                UpdateRadioButtons();
            }
            catch (Exception ex)
            {
                MobileMessageBox.ShowException(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #region Designer code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.optPartyMember = new System.Windows.Forms.RadioButton();
            this.optClubMember = new System.Windows.Forms.RadioButton();
            this.optAnonymousCustomer = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTotalFaraDiscount = new System.Windows.Forms.Label();
            this.linkLabelDummy = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // optPartyMember
            // 
            this.optPartyMember.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Underline);
            this.optPartyMember.ForeColor = System.Drawing.Color.Blue;
            this.optPartyMember.Location = new System.Drawing.Point(3, 62);
            this.optPartyMember.Name = "optPartyMember";
            this.optPartyMember.Size = new System.Drawing.Size(224, 22);
            this.optPartyMember.TabIndex = 14;
            this.optPartyMember.Text = "Party ...";
            this.optPartyMember.Click += new System.EventHandler(this.optPartyMember_Click);
            // 
            // optClubMember
            // 
            this.optClubMember.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Underline);
            this.optClubMember.ForeColor = System.Drawing.Color.Blue;
            this.optClubMember.Location = new System.Drawing.Point(3, 33);
            this.optClubMember.Name = "optClubMember";
            this.optClubMember.Size = new System.Drawing.Size(224, 20);
            this.optClubMember.TabIndex = 13;
            this.optClubMember.Text = "Membru ...";
            this.optClubMember.Click += new System.EventHandler(this.optClubMember_Click);
            // 
            // optAnonymousCustomer
            // 
            this.optAnonymousCustomer.Location = new System.Drawing.Point(2, 2);
            this.optAnonymousCustomer.Name = "optAnonymousCustomer";
            this.optAnonymousCustomer.Size = new System.Drawing.Size(224, 22);
            this.optAnonymousCustomer.TabIndex = 12;
            this.optAnonymousCustomer.Text = "Fara card de fidelitate";
            this.optAnonymousCustomer.Click += new System.EventHandler(this.optAnonymousCustomer_Click);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(4, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 20);
            this.label2.Text = "TOTAL:";
            // 
            // lblTotalFaraDiscount
            // 
            this.lblTotalFaraDiscount.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblTotalFaraDiscount.Location = new System.Drawing.Point(98, 90);
            this.lblTotalFaraDiscount.Name = "lblTotalFaraDiscount";
            this.lblTotalFaraDiscount.Size = new System.Drawing.Size(129, 20);
            this.lblTotalFaraDiscount.Text = "X";
            this.lblTotalFaraDiscount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // linkLabelDummy
            // 
            this.linkLabelDummy.Location = new System.Drawing.Point(159, 123);
            this.linkLabelDummy.Name = "linkLabelDummy";
            this.linkLabelDummy.Size = new System.Drawing.Size(23, 18);
            this.linkLabelDummy.TabIndex = 16;
            this.linkLabelDummy.TabStop = false;
            // 
            // BillNoteCustomerSpecificationUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblTotalFaraDiscount);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.optPartyMember);
            this.Controls.Add(this.optClubMember);
            this.Controls.Add(this.optAnonymousCustomer);
            this.Controls.Add(this.linkLabelDummy);
            this.Name = "BillNoteCustomerSpecificationUserControl";
            this.Size = new System.Drawing.Size(230, 187);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
