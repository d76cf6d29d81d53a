using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Flex.PriroNex.Mobile
{
	public class OrderItemView : Button
	{
        private System.ComponentModel.IContainer components = null;
		private OrderItem _orderItem;
        private ContextMenu contextMenu1;
        
		/// <summary>
		/// _orderItem must be set before UpdateText, which reads it. A null item throws
		/// NullReferenceException there.
		/// </summary>
		public OrderItemView(OrderItem orderItem)
		{
			InitializeComponent();
            this._orderItem =orderItem;
            this.UpdateText();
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
				
        protected override void OnPaint(PaintEventArgs pe)
        {
            // The black frame is drawn after the base paint so that it lies on top of the button
            // face. A rectangle's outline takes one pixel more than its size, so the frame is one
            // smaller to keep its right and bottom edges inside.
            base.OnPaint(pe);
            using (Pen pen = new Pen(Color.Black))
            {
                pe.Graphics.DrawRectangle(pen, 0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
            }
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.SuspendLayout();
            // 
            // OrderItemView
            // 
            this.ResumeLayout(false);

        }
		#endregion

		public OrderItem OrderItem
		{
			get
			{
				return _orderItem;
			}
		}

		/// <summary>
		/// Text is not bound to the item, so call this again after the quantity changes. A quantity
		/// of 1 shows just the description, and 3 shows "3 x Description".
		/// </summary>
		public void UpdateText()
		{
			if(this.OrderItem.NumberOfOrderedProducts == 1)
				this.Text = this.OrderItem.Description;
			else
				this.Text = this.OrderItem.NumberOfOrderedProducts.ToString() + " x " + this.OrderItem.Description;
		}
	}
}
