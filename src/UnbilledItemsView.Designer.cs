namespace Flex.PriroNex.Mobile
{
    partial class UnbilledItemsView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.gridColumnDescription = new System.Windows.Forms.DataGridTextBoxColumn();
            this.gridColumnValue = new System.Windows.Forms.DataGridTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            //
            // bindingSource1
            //
            this.bindingSource1.DataSource = typeof(Flex.PriroNex.Mobile.LocalOpenOrderItem);
            //
            // dataGrid1
            //
            this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.dataGrid1.DataSource = this.bindingSource1;
            this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid1.Location = new System.Drawing.Point(0, 0);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.RowHeadersVisible = false;
            this.dataGrid1.Size = new System.Drawing.Size(230, 228);
            this.dataGrid1.TabIndex = 0;
            this.dataGrid1.TableStyles.Add(this.dataGridTableStyle1);
            //
            // dataGridTableStyle1
            //
            this.dataGridTableStyle1.GridColumnStyles.Add(this.gridColumnDescription);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.gridColumnValue);
            this.dataGridTableStyle1.MappingName = "LocalOpenOrderItem";
            //
            // gridColumnDescription
            //
            this.gridColumnDescription.Format = "";
            this.gridColumnDescription.FormatInfo = null;
            this.gridColumnDescription.HeaderText = "Produs";
            this.gridColumnDescription.MappingName = "Description";
            this.gridColumnDescription.NullText = "";
            this.gridColumnDescription.Width = 140;
            //
            // gridColumnValue
            //
            this.gridColumnValue.Format = LocalConfigurations.MONEY_FORMAT;
            this.gridColumnValue.FormatInfo = null;
            this.gridColumnValue.HeaderText = "Valoare";
            this.gridColumnValue.MappingName = "Value";
            this.gridColumnValue.NullText = "";
            this.gridColumnValue.Width = 60;
            //
            // UnbilledItemsView
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.dataGrid1);
            this.Name = "UnbilledItemsView";
            this.Size = new System.Drawing.Size(230, 228);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.DataGridTextBoxColumn gridColumnDescription;
        private System.Windows.Forms.DataGridTextBoxColumn gridColumnValue;
    }
}
