/*
 * An action menu for an occupied table, shown modally. Each button runs one operation on the same
 * TakenTable, either through a service or through a child dialog. Printing always closes this form
 * with OK. Billing, a new order and moving orders close it with OK only when their child dialog
 * returns OK. Viewing orders and returns show a dialog and keep this menu open, and Exit closes
 * with Cancel. Billing requires an open shift, and moving requires picking a different table and
 * confirming.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
	public class TakenTableExtraActions : FormBase
	{
		#region Components

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Set once in the constructor, this is the table every action applies to.
		/// </summary>
		private TakenTable _takenTable;
		private Label lblMasa;
		private SafeButton butMoveOrdersToAnotherTable;
		private SafeButton butRetur;
		private SafeButton butViewTableOrders;
		private SafeButton butClose;
		private SafeButton butNewOrder;
		private SafeButton butBillNote;
		private SafeButton butPrintOrders;

		#endregion

		public TakenTableExtraActions(TakenTable takenTable)
		{
			InitializeComponent();

			_takenTable = takenTable;
			lblMasa.Text = "Masa: " + takenTable.Name;
		}

		/// <summary>
		/// The menu closes with OK right after the print call, without checking any result.
		/// </summary>
		private void butPrintOrders_Click(object sender, EventArgs e)
		{
			ServicesFactory.GetService<IOrderService>().PrintOpenOrders(_takenTable);

			DialogResult = DialogResult.OK;
			Close();
		}

		private void butNotaDePlata_Click(object sender, EventArgs e)
		{
			// This check runs before any orders are loaded, so without an open shift no bill form
			// is built.
			if (!ServicesFactory.GetService<ILoginService>().ExistOpenShift)
			{
				MessageBox.Show("Nu puteti face note de plata pentru ca seful de tura nu a deschis aceasta tura");
				return;
			}

			// If the bill dialog returns anything but OK, this menu stays open for another action.
			if (DialogResult.OK == ShowBillForm(_takenTable))
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void butNewOrder_Click(object sender, EventArgs e)
		{
			if (DialogResult.OK == ShowNewOrderForm(_takenTable))
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void butBack_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void butViewTableOrders_Click(object sender, EventArgs e)
		{
			// The viewer's result is ignored and this menu stays open. The return form below
			// behaves the same way.
			using (TableOrdersViewer viewer = new TableOrdersViewer(ServicesFactory.GetService<IOrderService>().GetOpenOrders(_takenTable), "Masa " + _takenTable.Name))
				viewer.ShowDialog();
		}

		private void butRetur_Click(object sender, EventArgs e)
		{
			using (ReturForm returForm = new ReturForm(ServicesFactory.GetService<IOrderService>().GetOpenOrders(_takenTable), "Masa " + _takenTable.Name))
				returForm.ShowDialog();
		}

		private void butMoveOrdersToAnotherTable_Click(object sender, EventArgs e)
		{
			ClubTable table = ClubTableSelector.SelectTable<ClubTable>(true);
			// A null table means the selection was abandoned, so nothing happens.
			if (table == null) return;

			// Tables are compared by ID, not by reference, so picking the same table again is
			// caught even through a different object.
			if (table.ID == _takenTable.ID)
			{
				MessageBox.Show("Trebuie sa alegeti o masa diferita de masa " + _takenTable.Name);
				return;
			}

			using (OrdersMovingConfirmationForm confirmationForm = new OrdersMovingConfirmationForm(_takenTable, table))
			{
				if (DialogResult.OK == confirmationForm.ShowDialog())
				{
					DialogResult = DialogResult.OK;
					Close();
				}
			}
		}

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
            this.lblMasa = new System.Windows.Forms.Label();
            this.butMoveOrdersToAnotherTable = new Flex.PriroNex.Mobile.SafeButton();
            this.butRetur = new Flex.PriroNex.Mobile.SafeButton();
            this.butViewTableOrders = new Flex.PriroNex.Mobile.SafeButton();
            this.butClose = new Flex.PriroNex.Mobile.SafeButton();
            this.butNewOrder = new Flex.PriroNex.Mobile.SafeButton();
            this.butBillNote = new Flex.PriroNex.Mobile.SafeButton();
            this.butPrintOrders = new Flex.PriroNex.Mobile.SafeButton();
            this.SuspendLayout();
            // 
            // lblMasa
            // 
            this.lblMasa.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.lblMasa.Location = new System.Drawing.Point(0, 8);
            this.lblMasa.Name = "lblMasa";
            this.lblMasa.Size = new System.Drawing.Size(238, 25);
            this.lblMasa.Text = "Masa";
            this.lblMasa.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // butMoveOrdersToAnotherTable
            // 
            this.butMoveOrdersToAnotherTable.Location = new System.Drawing.Point(25, 184);
            this.butMoveOrdersToAnotherTable.Name = "butMoveOrdersToAnotherTable";
            this.butMoveOrdersToAnotherTable.Size = new System.Drawing.Size(190, 28);
            this.butMoveOrdersToAnotherTable.TabIndex = 7;
            this.butMoveOrdersToAnotherTable.Text = "Muta comanda la alta masa";
            this.butMoveOrdersToAnotherTable.Click += new System.EventHandler(this.butMoveOrdersToAnotherTable_Click);
            // 
            // butRetur
            // 
            this.butRetur.Location = new System.Drawing.Point(25, 147);
            this.butRetur.Name = "butRetur";
            this.butRetur.Size = new System.Drawing.Size(190, 28);
            this.butRetur.TabIndex = 5;
            this.butRetur.Text = "Retur";
            this.butRetur.Click += new System.EventHandler(this.butRetur_Click);
            // 
            // butViewTableOrders
            // 
            this.butViewTableOrders.Location = new System.Drawing.Point(25, 110);
            this.butViewTableOrders.Name = "butViewTableOrders";
            this.butViewTableOrders.Size = new System.Drawing.Size(190, 28);
            this.butViewTableOrders.TabIndex = 3;
            this.butViewTableOrders.Text = "Vizualizeaza comanda";
            this.butViewTableOrders.Click += new System.EventHandler(this.butViewTableOrders_Click);
            // 
            // butClose
            // 
            this.butClose.Location = new System.Drawing.Point(25, 258);
            this.butClose.Name = "butClose";
            this.butClose.Size = new System.Drawing.Size(190, 28);
            this.butClose.TabIndex = 2;
            this.butClose.Text = "Iesire";
            this.butClose.Click += new System.EventHandler(this.butBack_Click);
            // 
            // butNewOrder
            // 
            this.butNewOrder.Location = new System.Drawing.Point(25, 73);
            this.butNewOrder.Name = "butNewOrder";
            this.butNewOrder.Size = new System.Drawing.Size(190, 28);
            this.butNewOrder.TabIndex = 1;
            this.butNewOrder.Text = "Mai comanda ceva";
            this.butNewOrder.Click += new System.EventHandler(this.butNewOrder_Click);
            // 
            // butBillNote
            // 
            this.butBillNote.Location = new System.Drawing.Point(25, 36);
            this.butBillNote.Name = "butBillNote";
            this.butBillNote.Size = new System.Drawing.Size(190, 28);
            this.butBillNote.TabIndex = 0;
            this.butBillNote.Text = "Nota de plata";
            this.butBillNote.Click += new System.EventHandler(this.butNotaDePlata_Click);
            // 
            // butPrintOrders
            // 
            this.butPrintOrders.Location = new System.Drawing.Point(25, 221);
            this.butPrintOrders.Name = "butPrintOrders";
            this.butPrintOrders.Size = new System.Drawing.Size(190, 28);
            this.butPrintOrders.TabIndex = 9;
            this.butPrintOrders.Text = "Tipareste consumatia";
            this.butPrintOrders.Click += new System.EventHandler(this.butPrintOrders_Click);
            // 
            // TakenTableExtraActions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(238, 295);
            this.ControlBox = false;
            this.Controls.Add(this.butPrintOrders);
            this.Controls.Add(this.butMoveOrdersToAnotherTable);
            this.Controls.Add(this.butRetur);
            this.Controls.Add(this.butViewTableOrders);
            this.Controls.Add(this.lblMasa);
            this.Controls.Add(this.butClose);
            this.Controls.Add(this.butNewOrder);
            this.Controls.Add(this.butBillNote);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TakenTableExtraActions";
            this.Text = "Masa ocupata";
            this.ResumeLayout(false);

		}
		#endregion

		#endregion

		private DialogResult ShowNewOrderForm(ClubTable takenTable)
		{
			return OrderView.NewOrder(takenTable);
		}

		/// <summary>
		/// The items of every open order on the table are merged into one array, so the bill
		/// builder sees all items whichever order they came from. The bill dialog's result is
		/// returned to the caller.
		/// </summary>
		private DialogResult ShowBillForm(TakenTable takenTable)
		{
			System.Collections.Generic.List<LocalOpenOrderItem> allItems = new System.Collections.Generic.List<LocalOpenOrderItem>();

			foreach (LocalOpenOrder localOpenOrder in ServicesFactory.GetService<IOrderService>().GetOpenOrders(takenTable))
				allItems.AddRange(localOpenOrder.OpenOrderItems);

			using (BillNotesBuilderForm billForm = new BillNotesBuilderForm(new BillNotesBuilder(takenTable, ServicesFactory.GetService<IBillingService>(), allItems.ToArray(), ServicesFactory.GetService<ICustomerService>())))
				return billForm.ShowDialog();
		}
	}
}
