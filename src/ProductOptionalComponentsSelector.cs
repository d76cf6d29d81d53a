/*
 * Shows one editor per optional component of an order item's product, inside a scrolling panel.
 * For each component it builds a new ProductRequestedOptionalComponent, starting at the portion
 * count the order item already requests for that ComponentID, or zero. Each
 * RequestedOptionalComponentEditor is given one of these new objects. After OK, the caller reads
 * RequestedOptionalComponents, which keeps only the components with a positive portion count;
 * Cancel closes with DialogResult.Cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// Asks how many portions of each optional component of an order item's product are wanted,
    /// one RequestedOptionalComponentEditor a component. The order item itself is not changed.
    /// </summary>
    public class ProductOptionalComponentsSelector : FormBase
    {
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlComponents;
        private SafeButton butOK;
        private SafeButton butCancel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Holds one entry per optional component, in the product's order, including components
        /// left at zero. The editors are handed these same objects, and the
        /// RequestedOptionalComponents property filters this list.
        /// </summary>
        private List<ProductRequestedOptionalComponent> _requestedOptionalComponents = new List<ProductRequestedOptionalComponent>();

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
            this.pnlComponents = new System.Windows.Forms.Panel();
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
            // pnlComponents
            // 
            this.pnlComponents.AutoScroll = true;
            this.pnlComponents.Location = new System.Drawing.Point(3, 26);
            this.pnlComponents.Name = "pnlComponents";
            this.pnlComponents.Size = new System.Drawing.Size(232, 238);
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
            // ProductOptionalComponentsSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(238, 295);
            this.ControlBox = false;
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.pnlComponents);
            this.Controls.Add(this.lblTitle);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProductOptionalComponentsSelector";
            this.Text = "Componente optionale";
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Starts from the portions the order item already has; the other components start at zero.
        /// </summary>
        public ProductOptionalComponentsSelector(OrderItem orderItem)
        {
            InitializeComponent();
            lblTitle.Text = orderItem.Description;

            foreach (ProductOptionalComponent component in orderItem.MenuItem.Product.OptionalComponents)
            {
                decimal portions = 0;
                // The loop does not stop at the first match, so if the order item lists the same
                // ComponentID twice, the later entry's portions are used.
                foreach (ProductRequestedOptionalComponent requested in orderItem.RequestedOptionalComponents)
                    if (requested.OptionalComponent.ComponentID == component.ComponentID)
                        portions = requested.NumberOfPortions;

                // A new object is built even when a match was found, so no editor is ever handed
                // one of the order item's own requested entries.
                ProductRequestedOptionalComponent editable = new ProductRequestedOptionalComponent(component, portions);
                _requestedOptionalComponents.Add(editable);

                RequestedOptionalComponentEditor editor = new RequestedOptionalComponentEditor(editable);
                editor.Dock = DockStyle.Top;
                pnlComponents.Controls.Add(editor);
                // Docked controls stack from the back of the z-order, so this keeps the product's order.
                editor.BringToFront();
            }
        }

        /// <summary>
        /// The components asked for at least one portion, read after OK.
        /// </summary>
        public ProductRequestedOptionalComponent[] RequestedOptionalComponents
        {
            get
            {
                // The list is filtered on each read, so a component set back to zero is dropped.
                // For example, portions 2, 0 and 1.5 give an array of two entries, and no positive
                // counts give an empty array.
                return _requestedOptionalComponents.FindAll(
                    delegate(ProductRequestedOptionalComponent x) { return x.NumberOfPortions > 0; }).ToArray();
            }
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            // The caller checks this result before reading RequestedOptionalComponents.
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
