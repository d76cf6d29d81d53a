namespace Flex.PriroNex.Mobile
{
    partial class MenuItemSelector
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuItemSelectorControl1 = new Flex.PriroNex.Mobile.MenuItemSelectorControl();
            this.butCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // menuItemSelectorControl1
            // 
            this.menuItemSelectorControl1.Location = new System.Drawing.Point(0, 0);
            this.menuItemSelectorControl1.Name = "menuItemSelectorControl1";
            this.menuItemSelectorControl1.NavigateInsideFoodMenuItem = false;
            this.menuItemSelectorControl1.Size = new System.Drawing.Size(235, 294);
            this.menuItemSelectorControl1.TabIndex = 0;
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(74, 269);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(72, 20);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "Abandon";
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // MenuItemSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(238, 297);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.menuItemSelectorControl1);
            this.Name = "MenuItemSelector";
            this.Text = "Selectie produs";
            this.ResumeLayout(false);

        }

        #endregion

        private MenuItemSelectorControl menuItemSelectorControl1;
        private System.Windows.Forms.Button butCancel;
    }
}
