/*
 * Displays a summary's items in a grid with the total below it, and closes when its button is
 * clicked. The public constructor rejects a null summary, then takes one money format from
 * IFormatProviderService and applies it to both the value column and the total label so the two
 * match. It binds the items through a BindingSource whose table style is mapped to
 * SummaryDataItem, so the grid shows each item's Description and Value.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
	public class SummaryView : FormBase
	{
        private System.Windows.Forms.DataGridTextBoxColumn gridColumnProdus;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.DataGridTextBoxColumn gridColumnValoare;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.BindingSource itemsBindingSource;
        private SafeButton butClose;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Private, so the form can only be built with summary data; the public constructor chains
        /// here so the designer controls exist before it sets them.
        /// </summary>
        private SummaryView()
        {
            InitializeComponent();
        }
	
        public SummaryView(SummaryData summaryOrderData):this()
        {
            if (summaryOrderData == null)
                throw new ArgumentNullException();
            string format = ServicesFactory.GetService<IFormatProviderService>().GetDefaultMoneyFormat();
            this.gridColumnValoare.Format = format;
            this.lblTotal.Text = "Total: " + summaryOrderData.Total.ToString(format);
            this.itemsBindingSource.DataSource = summaryOrderData.Items;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.butClose = new Flex.PriroNex.Mobile.SafeButton();
            this.gridColumnProdus = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.gridColumnValoare = new System.Windows.Forms.DataGridTextBoxColumn();
            this.lblTotal = new System.Windows.Forms.Label();
            this.itemsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.itemsBindingSource)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butClose
            // 
            this.butClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.butClose.Location = new System.Drawing.Point(67, 6);
            this.butClose.Name = "butClose";
            this.butClose.Size = new System.Drawing.Size(72, 20);
            this.butClose.TabIndex = 9;
            this.butClose.Text = "Inchide";
            this.butClose.Click += new System.EventHandler(this.butClose_Click);
            // 
            // gridColumnProdus
            // 
            this.gridColumnProdus.Format = "";
            this.gridColumnProdus.HeaderText = "Produs";
            this.gridColumnProdus.MappingName = "Description";
            this.gridColumnProdus.NullText = "";
            this.gridColumnProdus.Width = 155;
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.GridColumnStyles.Add(this.gridColumnProdus);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.gridColumnValoare);
            this.dataGridTableStyle1.MappingName = "SummaryDataItem";
            // 
            // gridColumnValoare
            // 
            this.gridColumnValoare.Format = "";
            this.gridColumnValoare.HeaderText = "Valoare";
            this.gridColumnValoare.MappingName = "Value";
            this.gridColumnValoare.NullText = "";
            this.gridColumnValoare.Width = 55;
            // 
            // lblTotal
            // 
            this.lblTotal.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom);
            this.lblTotal.Location = new System.Drawing.Point(145, 7);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(90, 20);
            this.lblTotal.Text = "Total:";
            // 
            // itemsBindingSource
            // 
            this.itemsBindingSource.DataSource = typeof(Flex.PriroNex.Mobile.SummaryDataItem);
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.dataGrid1.DataSource = this.itemsBindingSource;
            this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid1.Location = new System.Drawing.Point(0, 0);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.RowHeadersVisible = false;
            this.dataGrid1.Size = new System.Drawing.Size(238, 265);
            this.dataGrid1.TabIndex = 14;
            this.dataGrid1.TableStyles.Add(this.dataGridTableStyle1);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.butClose);
            this.panel1.Controls.Add(this.lblTotal);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 265);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(238, 32);
            // 
            // SummaryView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(238, 297);
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SummaryView";
            this.Text = "Sumar comanda";
            ((System.ComponentModel.ISupportInitialize)(this.itemsBindingSource)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        private void butClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        
	}
}
