/*
 * A modal list of open parties. SelectParty builds the form, and each row keeps its PartyCustomer
 * in Tag. The first row the user selects closes the dialog with OK, after which SelectParty reads
 * that row's Tag back.
 */
using System;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// Modal picker of an open party, created only through SelectParty; a tap on a row chooses
    /// it, Cancel returns null.
    /// </summary>
    public class PartySelectorForm : FormBase
    {
        #region Components

        private System.ComponentModel.IContainer components = null;

        private ListView listView1;
        private ColumnHeader columnHeader1;
        private SafeButton butCancel;

        #endregion

        private PartySelectorForm(PartyCustomer[] parties)
        {
            InitializeComponent();

            foreach (PartyCustomer party in parties)
            {
                // The row text is the name plus the opening time in the current culture's short
                // time pattern, for instance "Name (14:30)" in a 24-hour culture.
                ListViewItem item = new ListViewItem(party.Name + " (" + party.OpeningDateAndTime.ToString("t") + ")");
                item.Tag = party;
                listView1.Items.Add(item);
            }
        }

        public static PartyCustomer SelectParty(PartyCustomer[] parties)
        {
            PartySelectorForm form = new PartySelectorForm(parties);
            // Only listView1_SelectedIndexChanged sets OK, and only with a selection, so
            // SelectedIndices[0] exists below.
            if (DialogResult.OK != form.ShowDialog())
                return null;
            return form.listView1.Items[form.listView1.SelectedIndices[0]].Tag as PartyCustomer;
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event also fires when a selection is cleared; the count check ignores that case.
            if (listView1.SelectedIndices.Count > 0)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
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
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.butCancel = new Flex.PriroNex.Mobile.SafeButton();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.Add(this.columnHeader1);
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(240, 265);
            this.listView1.TabIndex = 0;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Party";
            this.columnHeader1.Width = 236;
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(157, 270);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(80, 20);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "Renunta";
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // PartySelectorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.butCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PartySelectorForm";
            this.Text = "Selectie party";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
