/*
 * Fills a list box with one line per closed bill note, going table by table through the given
 * TableBillNotes. The waiter can print a copy of the selected note through the billing service,
 * which receives the note's id. The private BillNoteLine pairs each note with its table name, so
 * the list box displays it through ToString and returns it as the selected item.
 */
using System;
using System.Windows.Forms;
using Flex.PriroNex.Mobile.BillUseCase;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// The bill notes that the waiter closed on the current shift, by table; a chosen one can be
    /// printed again.
    /// </summary>
    public class WaiterBillNotesForm : FormBase
    {
        private System.ComponentModel.IContainer components = null;
        private ListBox lstBillNotes;
        private SafeButton butPrintCopy;
        private SafeButton butClose;

        public WaiterBillNotesForm(TableBillNotes[] tablesBillNotes)
        {
            InitializeComponent();
            foreach (TableBillNotes tableBillNotes in tablesBillNotes)
                foreach (TableBillNotes.ClosedBillNote billNote in tableBillNotes.BillNotes)
                    lstBillNotes.Items.Add(new BillNoteLine(tableBillNotes.TableName, billNote));
        }

        private void butPrintCopy_Click(object sender, EventArgs e)
        {
            // With nothing selected, SelectedItem is null and the as-cast gives null. The user is
            // then asked to choose a note and nothing is printed.
            BillNoteLine line = lstBillNotes.SelectedItem as BillNoteLine;
            if (line == null)
            {
                MessageBox.Show("Alegeti o nota de plata");
                return;
            }
            ServicesFactory.GetService<IBillingService>().PrintABillNoteCopy(line.BillNote.Id);
            // The confirmation appears only after PrintABillNoteCopy returns. If that call throws,
            // the message is skipped.
            MessageBox.Show("S-a tiparit o copie a notei de plata");
        }

        private void butClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private class BillNoteLine
        {
            private string _tableName;
            private TableBillNotes.ClosedBillNote _billNote;

            public BillNoteLine(string tableName, TableBillNotes.ClosedBillNote billNote)
            {
                _tableName = tableName;
                _billNote = billNote;
            }

            public TableBillNotes.ClosedBillNote BillNote
            {
                get { return _billNote; }
            }

            public override string ToString()
            {
                // For example, table "5" gives "Masa 5, " followed by the note's short time, a
                // colon and the value formatted with MONEY_FORMAT.
                return "Masa " + _tableName + ", " + _billNote.DateAndTime.ToRomanianShortTime() + ": "
                    + _billNote.Value.ToString(LocalConfigurations.MONEY_FORMAT);
            }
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
            this.lstBillNotes = new System.Windows.Forms.ListBox();
            this.butPrintCopy = new Flex.PriroNex.Mobile.SafeButton();
            this.butClose = new Flex.PriroNex.Mobile.SafeButton();
            this.SuspendLayout();
            // 
            // lstBillNotes
            // 
            this.lstBillNotes.Location = new System.Drawing.Point(4, 4);
            this.lstBillNotes.Name = "lstBillNotes";
            this.lstBillNotes.Size = new System.Drawing.Size(230, 240);
            this.lstBillNotes.TabIndex = 0;
            // 
            // butPrintCopy
            // 
            this.butPrintCopy.Location = new System.Drawing.Point(4, 258);
            this.butPrintCopy.Name = "butPrintCopy";
            this.butPrintCopy.Size = new System.Drawing.Size(128, 28);
            this.butPrintCopy.TabIndex = 1;
            this.butPrintCopy.Text = "Tipareste o copie";
            this.butPrintCopy.Click += new System.EventHandler(this.butPrintCopy_Click);
            // 
            // butClose
            // 
            this.butClose.Location = new System.Drawing.Point(142, 258);
            this.butClose.Name = "butClose";
            this.butClose.Size = new System.Drawing.Size(92, 28);
            this.butClose.TabIndex = 2;
            this.butClose.Text = "Inapoi";
            this.butClose.Click += new System.EventHandler(this.butClose_Click);
            // 
            // WaiterBillNotesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(238, 295);
            this.ControlBox = false;
            this.Controls.Add(this.lstBillNotes);
            this.Controls.Add(this.butPrintCopy);
            this.Controls.Add(this.butClose);
            this.Name = "WaiterBillNotesForm";
            this.Text = "Notele de plata din tura";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
