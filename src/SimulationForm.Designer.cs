
namespace Flex.PriroNex.Mobile
{
    partial class SimulationForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.gridSelectedProducts = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.colProductName = new System.Windows.Forms.DataGridTextBoxColumn();
            this.butAddProduct = new SafeButton();
            this.txtNumberOfSimulations = new Int32Box();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTable = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.butSelectTable = new SafeButton();
            this.butStartSimulation = new SafeButton();
            this.label4 = new System.Windows.Forms.Label();
            this.txtAlternates = new Int32Box();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = typeof(FoodMenuItem);
            // 
            // gridSelectedProducts
            // 
            this.gridSelectedProducts.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.gridSelectedProducts.DataSource = this.bindingSource1;
            this.gridSelectedProducts.Location = new System.Drawing.Point(3, 95);
            this.gridSelectedProducts.Name = "gridSelectedProducts";
            this.gridSelectedProducts.RowHeadersVisible = false;
            this.gridSelectedProducts.Size = new System.Drawing.Size(234, 124);
            this.gridSelectedProducts.TabIndex = 4;
            this.gridSelectedProducts.TableStyles.Add(this.dataGridTableStyle1);
            this.gridSelectedProducts.TabStop = false;
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.GridColumnStyles.Add(this.colProductName);
            this.dataGridTableStyle1.MappingName = "FoodMenuItem";
            // 
            // colProductName
            // 
            this.colProductName.Format = "";
            this.colProductName.HeaderText = "Produse";
            this.colProductName.MappingName = "Name";
            this.colProductName.NullText = "";
            this.colProductName.Width = 240;
            // 
            // butAddProduct
            // 
            this.butAddProduct.Location = new System.Drawing.Point(3, 221);
            this.butAddProduct.Name = "butAddProduct";
            this.butAddProduct.Size = new System.Drawing.Size(234, 23);
            this.butAddProduct.TabIndex = 5;
            this.butAddProduct.Text = "Adauga produs";
            this.butAddProduct.Click += new System.EventHandler(this.butAddProduct_Click);
            // 
            // txtNumberOfSimulations
            // 
            this.txtNumberOfSimulations.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNumberOfSimulations.Location = new System.Drawing.Point(164, 3);
            this.txtNumberOfSimulations.Name = "txtNumberOfSimulations";
            this.txtNumberOfSimulations.Size = new System.Drawing.Size(73, 23);
            this.txtNumberOfSimulations.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(4, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(119, 20);
            this.label2.Text = "Numar de simulari";
            // 
            // txtTable
            // 
            this.txtTable.Location = new System.Drawing.Point(45, 66);
            this.txtTable.Name = "txtTable";
            this.txtTable.ReadOnly = true;
            this.txtTable.Size = new System.Drawing.Size(56, 21);
            this.txtTable.TabIndex = 2;
            this.txtTable.TabStop = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(4, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 20);
            this.label3.Text = "Masa";
            // 
            // butSelectTable
            // 
            this.butSelectTable.Location = new System.Drawing.Point(112, 65);
            this.butSelectTable.Name = "butSelectTable";
            this.butSelectTable.Size = new System.Drawing.Size(125, 23);
            this.butSelectTable.TabIndex = 3;
            this.butSelectTable.Text = "Selecteaza masa";
            this.butSelectTable.Click += new System.EventHandler(this.butSelectTable_Click);
            // 
            // butStartSimulation
            // 
            this.butStartSimulation.Location = new System.Drawing.Point(3, 265);
            this.butStartSimulation.Name = "butStartSimulation";
            this.butStartSimulation.Size = new System.Drawing.Size(234, 23);
            this.butStartSimulation.TabIndex = 6;
            this.butStartSimulation.Text = "Start simulare";
            this.butStartSimulation.Click += new System.EventHandler(this.butStartSimulation_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(4, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(149, 33);
            this.label4.Text = "Nr. alternari (comenzi/note de plata)";
            // 
            // txtAlternates
            // 
            this.txtAlternates.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAlternates.Location = new System.Drawing.Point(164, 36);
            this.txtAlternates.Name = "txtAlternates";
            this.txtAlternates.Size = new System.Drawing.Size(73, 23);
            this.txtAlternates.TabIndex = 1;
            // 
            // SimulationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(238, 295);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtAlternates);
            this.Controls.Add(this.butStartSimulation);
            this.Controls.Add(this.butSelectTable);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtTable);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtNumberOfSimulations);
            this.Controls.Add(this.butAddProduct);
            this.Controls.Add(this.gridSelectedProducts);
            this.Name = "SimulationForm";
            this.Text = "Simulation";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGrid gridSelectedProducts;
        private SafeButton butAddProduct;
        private Int32Box txtNumberOfSimulations;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtTable;
        private System.Windows.Forms.Label label3;
        private SafeButton butSelectTable;
        private SafeButton butStartSimulation;
        private System.Windows.Forms.Label label4;
        private Int32Box txtAlternates;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.DataGridTextBoxColumn colProductName;
    }
}
