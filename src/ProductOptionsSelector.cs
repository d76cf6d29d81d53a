/*
 * Builds one label and one drop-down list per distinct Kind among the product's serving options,
 * in the order the kinds first appear. Each list's Tag holds its Kind string, which GetOptionList
 * uses to find the list again. The constructor sets the selections in three passes: first the
 * first default option of each kind, then the order item's current options over those, then the
 * first item of any list still unselected. After OK, SelectedOptions returns one option per list,
 * in list order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// Chooses one serving option of each kind for an order item's product: a list per Kind,
    /// starting at the order item's current option, or else at the option selected by default.
    /// </summary>
    public class ProductOptionsSelector : FormBase
    {
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlOptions;
        private SafeButton butOK;
        private SafeButton butCancel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Holds one list per distinct Kind, in order of first appearance; this order is the order
        /// of the array SelectedOptions returns.
        /// </summary>
        private List<ComboBox> _optionLists = new List<ComboBox>();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlOptions = new System.Windows.Forms.Panel();
            this.butOK = new Flex.PriroNex.Mobile.SafeButton();
            this.butCancel = new Flex.PriroNex.Mobile.SafeButton();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Location = new System.Drawing.Point(3, 3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(232, 22);
            // 
            // pnlOptions
            // 
            this.pnlOptions.AutoScroll = true;
            this.pnlOptions.Location = new System.Drawing.Point(3, 26);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(232, 238);
            // 
            // butOK
            // 
            this.butOK.Location = new System.Drawing.Point(3, 269);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(72, 22);
            this.butOK.TabIndex = 1;
            this.butOK.Text = "OK";
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(163, 269);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(72, 22);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Renunta";
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // ProductOptionsSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(238, 295);
            this.ControlBox = false;
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.pnlOptions);
            this.Controls.Add(this.lblTitle);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProductOptionsSelector";
            this.Text = "Optiuni";
            this.ResumeLayout(false);
        }

        #endregion

        public ProductOptionsSelector(OrderItem orderItem)
        {
            InitializeComponent();
            lblTitle.Text = orderItem.Description;

            // This is the vertical position for the next new kind. Each kind takes 50 pixels: the
            // label at top and the list 22 pixels below it, so the third kind's label sits at 100
            // and its list at 122.
            int top = 0;
            foreach (ProductServingOption option in orderItem.MenuItem.Product.ServingOptions)
            {
                // A null result means this kind has no list yet, so a label and a list are created
                // for it.
                ComboBox list = GetOptionList(option.Kind);
                if (list == null)
                {
                    Label label = new Label();
                    label.Text = option.Kind;
                    label.Location = new System.Drawing.Point(0, top);
                    label.Size = new System.Drawing.Size(210, 22);
                    pnlOptions.Controls.Add(label);

                    list = new ComboBox();
                    list.DropDownStyle = ComboBoxStyle.DropDownList;
                    list.Location = new System.Drawing.Point(0, top + 22);
                    list.Size = new System.Drawing.Size(210, 22);
                    list.Tag = option.Kind;
                    pnlOptions.Controls.Add(list);
                    _optionLists.Add(list);
                    top += 50;
                }
                list.Items.Add(option);
                // Only the first default option of each kind is selected; a later option of the
                // same kind marked as default does not replace it.
                if (list.SelectedIndex < 0 && option.IsSelectedByDefault)
                    list.SelectedItem = option;
            }

            // This pass runs after every list is filled, so the order item's current choice
            // overrides the default. An option is skipped when its kind has no list, or when
            // Items.Contains (which uses the option's Equals) does not find it in that list.
            foreach (ProductServingOption option in orderItem.SelectedOptions)
            {
                ComboBox list = GetOptionList(option.Kind);
                if (list != null && list.Items.Contains(option))
                    list.SelectedItem = option;
            }

            // A list is created only when its first option is added, so index 0 always exists
            // here.
            foreach (ComboBox list in _optionLists)
                if (list.SelectedIndex < 0)
                    list.SelectedIndex = 0;
        }

        /// <summary>
        /// Searches linearly, comparing kinds as string values, and returns null when no list has
        /// that kind.
        /// </summary>
        private ComboBox GetOptionList(string kind)
        {
            foreach (ComboBox list in _optionLists)
                if (kind == (string)list.Tag)
                    return list;
            return null;
        }

        /// <summary>
        /// The option chosen for each kind, read after OK.
        /// </summary>
        public ProductServingOption[] SelectedOptions
        {
            // After the constructor every list has a selection, so the array has one option per
            // kind.
            get
            {
                List<ProductServingOption> result = new List<ProductServingOption>();
                foreach (ComboBox list in _optionLists)
                    result.Add((ProductServingOption)list.SelectedItem);
                return result.ToArray();
            }
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
