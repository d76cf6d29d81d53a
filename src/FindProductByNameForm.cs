/*
 * A modal product search over the whole food menu tree. Each text change climbs from the starting
 * item to the root. It then recursively gathers every leaf whose name contains the typed text,
 * wraps each leaf in FoundProduct and binds the list to the grid's single ProductName column. A
 * tap on a grid cell closes the dialog with OK. FindProduct then reads the grid's current row
 * through its CurrencyManager and returns the underlying menu item, or null on cancel or when
 * there is no current row.
 */
using System;

using System.Collections.Generic;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
	public class FindProductByNameForm : FormBase
	{
		#region Components

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// This can be any node of the menu tree. It is used only to reach the root, so the search
		/// covers the whole menu wherever it starts.
		/// </summary>
		private IFoodMenuItem _startingPoint;
		private MainMenu mainMenu1;
		private TextBoxWithInputActivation textBoxWithInputActivation1;
		private Label label1;
		private DataGrid dataGrid1;
		private SafeButton butCancel;
		private BindingSource bindingSource1;
		private DataGridTableStyle dataGridTableStyle1;
		private DataGridTextBoxColumn dataGridTextBoxColumn1;

		#endregion

		#region Cosmetics

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.textBoxWithInputActivation1 = new Flex.PriroNex.Mobile.TextBoxWithInputActivation();
            this.label1 = new System.Windows.Forms.Label();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.butCancel = new Flex.PriroNex.Mobile.SafeButton();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxWithInputActivation1
            // 
            this.textBoxWithInputActivation1.Location = new System.Drawing.Point(130, 2);
            this.textBoxWithInputActivation1.Name = "textBoxWithInputActivation1";
            this.textBoxWithInputActivation1.Size = new System.Drawing.Size(107, 20);
            this.textBoxWithInputActivation1.TabIndex = 0;
            this.textBoxWithInputActivation1.TextChanged += new System.EventHandler(this.textBoxWithInputActivation1_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(134, 20);
            this.label1.Text = "Nume produs contine";
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = typeof(Flex.PriroNex.Mobile.FindProductByNameForm.FoundProduct);
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.dataGrid1.ColumnHeadersVisible = false;
            this.dataGrid1.DataSource = this.bindingSource1;
            this.dataGrid1.Location = new System.Drawing.Point(3, 24);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.RowHeadersVisible = false;
            this.dataGrid1.Size = new System.Drawing.Size(234, 129);
            this.dataGrid1.TabIndex = 2;
            this.dataGrid1.TableStyles.Add(this.dataGridTableStyle1);
            this.dataGrid1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGrid1_MouseDown);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn1);
            this.dataGridTableStyle1.MappingName = "FoundProduct";
            // 
            // dataGridTextBoxColumn1
            // 
            this.dataGridTextBoxColumn1.Format = "";
            this.dataGridTextBoxColumn1.HeaderText = "Produs";
            this.dataGridTextBoxColumn1.MappingName = "ProductName";
            this.dataGridTextBoxColumn1.NullText = "";
            this.dataGridTextBoxColumn1.Width = 190;
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(86, 156);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(72, 20);
            this.butCancel.TabIndex = 4;
            this.butCancel.Text = "Renunta";
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // FindProductByNameForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.textBoxWithInputActivation1);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.Name = "FindProductByNameForm";
            this.Text = "Cautare produs";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#endregion

		/// <summary>
		/// The grid's column binds by name to ProductName. The wrapped item is returned by
		/// ToFoodMenuItem once a row is chosen.
		/// </summary>
		class FoundProduct
		{
			IFoodMenuItem _foodMenuItem;
			public FoundProduct(IFoodMenuItem foodMenuItem)
			{
				_foodMenuItem = foodMenuItem;
			}

			public IFoodMenuItem ToFoodMenuItem()
			{
				return _foodMenuItem;
			}


			public string ProductName
			{
				get { return _foodMenuItem.Name; }
			}
		}

		/// <summary>
		/// This constructor is private and used only by FindProduct. The grid stays empty until the
		/// first text change builds a list.
		/// </summary>
		private FindProductByNameForm(IFoodMenuItem startingPoint)
		{
			InitializeComponent();
			_startingPoint = startingPoint;
		}

		private void textBoxWithInputActivation1_TextChanged(object sender, EventArgs e)
		{
			IFoodMenuItem item = _startingPoint;

			// The loop stops at the node whose Parent is null, which is the root.
			while (item.Parent != null)
				item = item.Parent;

			// Both sides are lowercased, so matching ignores case. Empty text matches every
			// product, because IndexOf("") is 0.
			// Bound to the grid itself: through bindingSource1, Mono's DataGrid moves to the first row
			// of the new list before it has made its rows, and throws.
			dataGrid1.DataSource = GetProductsByName(item, textBoxWithInputActivation1.Text.ToLower());
		}

		/// <summary>
		/// This is a depth-first walk. A node with IsMenuItem is tested and returned without
		/// visiting its Subitems. Any other node concatenates its children's matches in order. The
		/// text must already be lowercase: "tea" matches "Green Tea" because the name is lowercased
		/// to "green tea".
		/// </summary>
		private List<FoundProduct> GetProductsByName(IFoodMenuItem item, string text)
		{
			List<FoundProduct> list = new List<FoundProduct>();

			if (item.IsMenuItem)
			{
				if (item.Name.ToLower().IndexOf(text) >= 0)
					list.Add(new FoundProduct(item));

				return list;
			}

			foreach (IFoodMenuItem subItem in item.Subitems)
				list.AddRange(GetProductsByName(subItem, text));

			return list;
		}

		private IFoodMenuItem SelectedProduct
		{
			get
			{
				// The CurrencyManager is fetched for the grid's current DataSource, the list most
				// recently set in TextChanged, so Position refers to that list. It is negative
				// when there is no current row.
				CurrencyManager manager = dataGrid1.BindingContext[dataGrid1.DataSource, null] as CurrencyManager;
				if (manager == null) return null;
				if (manager.Position < 0) return null;
				FoundProduct product = manager.Current as FoundProduct;
				if (product == null) return null;
				return product.ToFoodMenuItem();
			}
		}

		public static IFoodMenuItem FindProduct(IFoodMenuItem startingMenuItem)
		{
			using (FindProductByNameForm findProductForm = new FindProductByNameForm(startingMenuItem))
			{
				if (DialogResult.OK != findProductForm.ShowDialog())
					return null;

				// The product is read before the using block disposes the form.
				return findProductForm.SelectedProduct;
			}
		}

		private void butCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}


		/// <summary>
		/// Only a tap on a cell accepts. Taps on empty grid background or other areas are ignored.
		/// </summary>
		private void dataGrid1_MouseDown(object sender, MouseEventArgs e)
		{
			DataGrid.HitTestInfo hit = dataGrid1.HitTest(e.X, e.Y);
			if (hit == null) return;
			if (hit.Type != DataGrid.HitTestType.Cell) return;
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
