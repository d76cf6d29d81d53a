/*
 * A list picker that lets the user choose one club member. Each public static entry point fetches
 * members from the customer service. On an empty array it shows a message and returns null without
 * opening a form. Otherwise SelectCustomer opens the dialog, whose rows each carry their member in
 * Tag. Selecting a row closes the dialog with OK, and the chosen member is read back from the
 * selected row's Tag before the form is disposed. Cancel yields null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
	public class CustomerSelectionForm : FormBase
	{

		#region Components

		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;

		#endregion


		/// <summary>
		/// This constructor is private, so the form is only built by SelectCustomer. Each row shows
		/// the member's Name and keeps the member object in Tag, which lets the selection be mapped
		/// back to it.
		/// </summary>
		private CustomerSelectionForm(ClubMember[] customers)
		{
			InitializeComponent();

			foreach (ClubMember customer in customers)
			{
				ListViewItem item = new ListViewItem(customer.Name);
				item.Tag = customer;
				this.listView1.Items.Add(item);
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// The list is stretched to the form's width, and its single headerless column to the
			// list's width, so names use the full row.
			listView1.Left = 0;
			listView1.Width = base.ClientRectangle.Width;
			this.listView1.Columns[0].Width = listView1.ClientRectangle.Width;
		}

		private void butCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// InitializeComponent wires this handler to SelectedIndexChanged, so one tap accepts. The
		/// Count check ignores change events raised when the selection is cleared.
		/// </summary>
		private void listView1_ItemActivate(object sender, EventArgs e)
		{
			if (this.listView1.SelectedIndices.Count > 0)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		public static ClubMember SelectCustomerWithProtocolAllowed()
		{
			ClubMember[] customers = ServicesFactory.GetService<ICustomerService>().GetCustomersWithProtocolAllowed();

			if (customers.Length == 0)
			{
				MessageBox.Show("Nu aveti nici un client cu permisiunea de a comanda pe protocol");
				return null;
			}

			return SelectCustomer(customers);
		}

		public static ClubMember SelectCustomerWithOpenOrders()
		{
			ClubMember[] customers = ServicesFactory.GetService<ICustomerService>().GetCustomersWithOpenOrders();

			if (customers.Length == 0)
			{
				MessageBox.Show("Nu exista nici o comanda deschisa pe protocol");
				return null;
			}

			return SelectCustomer(customers);
		}

		/// <summary>
		/// The selected member must be read inside the using block, before Dispose.
		/// </summary>
		private static ClubMember SelectCustomer(ClubMember[] customers)
		{
			using (CustomerSelectionForm customerSelectionForm = new CustomerSelectionForm(customers))
			{
				if (DialogResult.OK != customerSelectionForm.ShowDialog())
				{
					return null;
				}

				// SelectedIndices[0] exists here because OK is only set while at least one row is
				// selected.
				return customerSelectionForm.listView1.Items[customerSelectionForm.listView1.SelectedIndices[0]].Tag as ClubMember;
			}
		}

		#region Cosmetics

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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.butCancel = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.butCancel.Location = new System.Drawing.Point(157, 270);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(80, 20);
            this.butCancel.TabIndex = 0;
            this.butCancel.Text = "Renunta";
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.Columns.Add(this.columnHeader1);
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(240, 265);
            this.listView1.TabIndex = 4;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_ItemActivate);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "ColumnHeader";
            this.columnHeader1.Width = 60;
            // 
            // CustomerSelectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.butCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomerSelectionForm";
            this.Text = "Selectie client";
            this.ResumeLayout(false);

		}

		#endregion

		#endregion
	}
}
