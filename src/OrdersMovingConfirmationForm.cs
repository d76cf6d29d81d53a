/*
 * A confirmation dialog for moving orders between tables. The constructor snapshots every open
 * item of the source table from IOrderService and shows them. The move button hands that snapshot
 * and the destination to MoveOrdersToAnotherTable.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// Shows every open item of the source table; confirming moves them all to the destination
    /// table and closes with OK.
    /// </summary>
    public class OrdersMovingConfirmationForm : FormBase
    {
        #region Components

        private System.ComponentModel.IContainer components = null;

        private Label lblQuestion;
        private UnbilledItemsView unbilledItemsView1;
        private SafeButton butMove;
        private SafeButton butCancel;

        #endregion

        private ClubTable _destination;
        private LocalOpenOrderItem[] _items;

        public OrdersMovingConfirmationForm(TakenTable source, ClubTable destination)
        {
            _destination = destination;
            // The items of all the table's open orders are flattened into one array. It is filled
            // before InitializeComponent because that method passes _items to the
            // UnbilledItemsView.
            List<LocalOpenOrderItem> items = new List<LocalOpenOrderItem>();
            foreach (LocalOpenOrder openOrder in ServicesFactory.GetService<IOrderService>().GetOpenOrders(source))
                items.AddRange(openOrder.OpenOrderItems);
            _items = items.ToArray();

            InitializeComponent();

            // This is set after InitializeComponent, which would otherwise overwrite it with its
            // default text.
            lblQuestion.Text = "Mutati comanda de la masa " + source.Name + " la masa " + destination.Name + "?";
        }

        private void butMove_Click(object sender, EventArgs e)
        {
            // Moves the items gathered when the form opened; if this call throws, OK is never set
            // and the form is not closed.
            ServicesFactory.GetService<IOrderService>().MoveOrdersToAnotherTable(_items, _destination);
            DialogResult = DialogResult.OK;
            Close();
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
            this.lblQuestion = new System.Windows.Forms.Label();
            this.unbilledItemsView1 = new Flex.PriroNex.Mobile.UnbilledItemsView(_items);
            this.butMove = new Flex.PriroNex.Mobile.SafeButton();
            this.butCancel = new Flex.PriroNex.Mobile.SafeButton();
            this.SuspendLayout();
            // 
            // lblQuestion
            // 
            this.lblQuestion.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblQuestion.Location = new System.Drawing.Point(3, 2);
            this.lblQuestion.Name = "lblQuestion";
            this.lblQuestion.Size = new System.Drawing.Size(234, 32);
            this.lblQuestion.Text = "Mutati comanda?";
            // 
            // unbilledItemsView1
            // 
            this.unbilledItemsView1.Location = new System.Drawing.Point(5, 36);
            this.unbilledItemsView1.Name = "unbilledItemsView1";
            this.unbilledItemsView1.Size = new System.Drawing.Size(230, 226);
            this.unbilledItemsView1.TabIndex = 0;
            // 
            // butMove
            // 
            this.butMove.Location = new System.Drawing.Point(157, 268);
            this.butMove.Name = "butMove";
            this.butMove.Size = new System.Drawing.Size(80, 20);
            this.butMove.TabIndex = 1;
            this.butMove.Text = "Muta";
            this.butMove.Click += new System.EventHandler(this.butMove_Click);
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(3, 268);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(80, 20);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Renunta";
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // OrdersMovingConfirmationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.lblQuestion);
            this.Controls.Add(this.unbilledItemsView1);
            this.Controls.Add(this.butMove);
            this.Controls.Add(this.butCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OrdersMovingConfirmationForm";
            this.Text = "Mutare comanda";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
