/*
 * Shows a vertical column of PaginatorItem controls that are created once to fill the control's
 * height, and fills them from an array of food menu items. Init must run after the control has its
 * final size and before Items is set, because the Items setter writes into the controls Init
 * created. Clicking an item raises MenuItemSelected with the menu item bound to that item.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
	public class Paginator : System.Windows.Forms.UserControl
	{
		private System.EventHandler _itemClickEventHandler;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // ProductuctSelectorPageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Name = "ProductuctSelectorPageView";
            this.Size = new System.Drawing.Size(177, 190);
            this.ResumeLayout(false);
        }
		#endregion

		private System.ComponentModel.IContainer components = null;
		
		public Paginator()
		{
			InitializeComponent();
			_itemClickEventHandler = new EventHandler(item_Click);
		}
		
		public void Init()
		{
			// The formula adds one extra item so that the bottom is covered even when it is partly
			// clipped. For example, with a height of 186, an item height of 18 and a spacing of 2:
			// (186+2)/(18+2) = 9, and 9+1 gives 10 items.
			int numberOfItems = ((ClientRectangle.Height + SPACE_BETWEEN_ITEMS) / (ITEM_HEIGHT + SPACE_BETWEEN_ITEMS) + 1);
			int itemYPos = GetYPositionForTheFirstPageItem(numberOfItems);
			for (int i = 1; i <= numberOfItems; i++)
			{
				PaginatorItem newItem = new PaginatorItem();
				newItem.Location = new Point(0, itemYPos);
				newItem.Size = new Size(ClientRectangle.Width, ITEM_HEIGHT);
				newItem.Click += _itemClickEventHandler;
				Controls.Add(newItem);
				itemYPos += newItem.Height + SPACE_BETWEEN_ITEMS;
			}
		}

		private int GetYPositionForTheFirstPageItem(int numberOfItems)
		{
			return 2;
		}
		
		public int GetNumberOfVisibleItems()
		{
			int returnValue = 0;
			foreach (Control item in Controls)
			{
				// Counts only items whose bottom edge fits inside the client area, so a clipped
				// last item is not counted. Visibility is not checked.
				if (item.Bottom <= ClientRectangle.Height)
					returnValue++;
			}
			return returnValue;
		}
		
		public event FoodMenuItemSelectedEventHandler MenuItemSelected;
		
		private void OnMenuItemSelected(IFoodMenuItem menuItem)
		{
			if (MenuItemSelected != null)
			{
				MenuItemSelected(new FoodMenuItemSelectedEventArgs(menuItem));
			}
		}

		public IFoodMenuItem[] Items
		{
			set
			{
				// The array must not have more entries than Init created. Controls[i] must exist
				// and must be a PaginatorItem for the cast to work.
				for (int i = 0; i < value.Length; i++)
				{
					PaginatorItem item = (PaginatorItem)Controls[i];
					item.FoodMenuItem = value[i];
					item.Visible = true;
				}
				// Items left over from a longer earlier array are hidden rather than removed, so
				// they can be reused on the next assignment.
				for (int i = value.Length; i < Controls.Count; i++)
				{
					Controls[i].Visible = false;
				}
			}
		}
		
		private void item_Click(object sender, EventArgs e)
		{
			// The sender is the clicked PaginatorItem, because this handler is attached only to
			// those items in Init.
			OnMenuItemSelected(((PaginatorItem)sender).FoodMenuItem);
		}

		private int ITEM_HEIGHT
		{
			get
			{
				return Utile.ConvertYToCurrentResolution(18);
			}
		}
		
		private int SPACE_BETWEEN_ITEMS
		{
			get
			{
				return Utile.ConvertYToCurrentResolution(2);
			}
		}
	}
}
