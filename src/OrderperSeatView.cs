/*
 * A seat's order row shows a seat number beside a stack of order item rows, and a context menu
 * edits that seat's order. ShowItems stores the seat and builds one OrderItemView per item. Clicks
 * on the row or on an item rebuild the menu. Its actions change the seat's OrderItems list and the
 * views together, then resize the control to fit. A static last-picked menu item, shared by every
 * instance, drives the "last category" entry until MainMenuRefreshed clears it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Flex.PriroNex.Mobile;

namespace Flex.PriroNex.Mobile
{
    public class OrderperSeatView : UserControl
    {
        private ContextMenu contextMenu;
        private Panel pnlOrderItems;
        private Panel pnlSeatNumberAndIcon;
        private PictureBox picturePersonIcon;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Static, so a pick made in one seat's row offers the same category shortcut in every
        /// other row; null hides that menu entry.
        /// </summary>
        private static IFoodMenuItem LastSelectedFoodMenuItem;

        public OrderperSeatView()
        {
            InitializeComponent();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderperSeatView));
            this.contextMenu = new ContextMenu();
            this.pnlOrderItems = new Panel();
            this.pnlSeatNumberAndIcon = new Panel();
            this.picturePersonIcon = new PictureBox();
            this.pnlSeatNumberAndIcon.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlOrderItems
            // 
            this.pnlOrderItems.BackColor = Color.White;
            this.pnlOrderItems.Dock = DockStyle.Fill;
            this.pnlOrderItems.Location = new Point(40, 0);
            this.pnlOrderItems.Name = "pnlOrderItems";
            this.pnlOrderItems.Size = new Size(185, 40);
            this.pnlOrderItems.Click += new EventHandler(this.OrderPerSeat_Click);
            // 
            // pnlSeatNumberAndIcon
            // 
            this.pnlSeatNumberAndIcon.BackColor = Color.White;
            this.pnlSeatNumberAndIcon.Controls.Add(this.picturePersonIcon);
            this.pnlSeatNumberAndIcon.Dock = DockStyle.Left;
            this.pnlSeatNumberAndIcon.Location = new Point(0, 0);
            this.pnlSeatNumberAndIcon.Name = "pnlSeatNumberAndIcon";
            this.pnlSeatNumberAndIcon.Size = new Size(40, 40);
            this.pnlSeatNumberAndIcon.Click += new EventHandler(this.OrderPerSeat_Click);
            this.pnlSeatNumberAndIcon.Paint += new PaintEventHandler(this.pnlSeatNumberAndIcon_Paint);
            // 
            // picturePersonIcon
            // 
            this.picturePersonIcon.Image = (Image)resources.GetObject("picturePersonIcon.Image");
            this.picturePersonIcon.Location = new Point(13, 0);
            this.picturePersonIcon.Name = "picturePersonIcon";
            this.picturePersonIcon.Size = new Size(26, 32);
            this.picturePersonIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picturePersonIcon.Click += new EventHandler(this.OrderPerSeat_Click);
            // 
            // OrderperSeatView
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BorderStyle = BorderStyle.Fixed3D;
            this.Controls.Add(this.pnlOrderItems);
            this.Controls.Add(this.pnlSeatNumberAndIcon);
            this.Name = "OrderPerSeatView";
            this.Size = new Size(225, 40);
            this.pnlSeatNumberAndIcon.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private OrderPerSeat _orderPerSeat;

        /// <summary>
        /// Occurs not immediately when the height changes, but after adding or removing order items
        /// </summary>
        public event EventHandler ResizedByAddingOrRemovingItems;
        /// <summary>
        /// Raised only from the add and remove actions, and only when UpdateHeight actually changed
        /// the height; ShowItems resizes without raising it.
        /// </summary>
        private void OnResizedByAddingOrRemovingItems()
        {
            if (ResizedByAddingOrRemovingItems != null)
                ResizedByAddingOrRemovingItems(this, EventArgs.Empty);
        }

        public OrderPerSeat OrderPerSeat
        {
            get { return _orderPerSeat; }
        }

        /// <summary>
        /// The seat and the item array are passed separately, but the new height comes from
        /// orderPerSeat.OrderItems.Count, not from the array length.
        /// </summary>
        public void ShowItems(OrderPerSeat orderPerSeat, OrderItem[] orderItems)
        {
            _orderPerSeat = orderPerSeat;

            // Old item views go to Disposer.Dispose before the new ones are built, so repeated
            // calls do not stack rows.
            Disposer.Dispose(pnlOrderItems.Controls);
            LoadOrderItems(orderItems);

            // Repaints the left panel so the new seat number is drawn.
            pnlSeatNumberAndIcon.Invalidate();
        }

        public static int ITEM_HEIGHT
        {
            get
            {
                return Utile.ConvertYToCurrentResolution(20);
            }
        }

        public static int MIN_HEIGHT
        {
            get
            {
                return ITEM_HEIGHT * 2;
            }
        }

        private void LoadOrderItems(OrderItem[] orderItems)
        {
            foreach (OrderItem item in orderItems)
                CreateOrderItemView(item);

            UpdateHeight();
        }


        private void CreateOrderItemView(OrderItem item)
        {
            OrderItemView itemView = new OrderItemView(item);
            // Width is set here, but DockStyle.Top then stretches the view across the panel.
            itemView.Size = new Size(pnlOrderItems.ClientRectangle.Width, ITEM_HEIGHT);
            itemView.Click += OrderItem_Click;
            itemView.Dock = DockStyle.Top;
            pnlOrderItems.Controls.Add(itemView);
            // Top-docked controls are laid out from the back of the z-order, so bringing each new
            // view to the front places it below the earlier ones and items appear in the order
            // added.
            itemView.BringToFront();
        }

        /// <summary>
        /// Clicks on the empty area, the icon panel or the icon arrive here with no item, so the
        /// menu offers only the add entries.
        /// </summary>
        private void OrderPerSeat_Click(object sender, EventArgs e)
        {
            LoadContextMenuItems(null);
            this.contextMenu.Show(this, this.PointToClient(Control.MousePosition));
        }


        private void OrderItem_Click(object sender, EventArgs e)
        {
            LoadContextMenuItems((OrderItemView)sender);
            this.contextMenu.Show(this, this.PointToClient(Control.MousePosition));
        }

        /// <summary>
        /// Rebuilt on every click so the entries match the item clicked. It relies on ShowItems
        /// having set _orderPerSeat.
        /// </summary>
        private void LoadContextMenuItems(OrderItemView orderItemView)
        {
            Disposer.Dispose(contextMenu.MenuItems);

            contextMenu.MenuItems.Add(this.CreateAddNewOrderItemAction());

            if (LastSelectedFoodMenuItem != null)
                contextMenu.MenuItems.Add(this.CreateSelectFromLastCategoryAction());

            // Item-specific entries (remove, replace, options, quantity) appear only when an item
            // view was clicked.
            if (orderItemView != null)
            {
                contextMenu.MenuItems.Add(this.CreateSeparator());

                contextMenu.MenuItems.Add(this.CreateRemoveOrderItemAction(orderItemView));
                contextMenu.MenuItems.Add(this.CreateReplaceProductAction(orderItemView));

                // The separator is added only when at least one of the two option entries below
                // will follow it.
                if (orderItemView.OrderItem.MenuItem.Product.ServingOptions.Length > 0 || orderItemView.OrderItem.MenuItem.Product.OptionalComponents.Length > 0)
                {
                    contextMenu.MenuItems.Add(this.CreateSeparator());

                    if (orderItemView.OrderItem.MenuItem.Product.ServingOptions.Length > 0)
                        contextMenu.MenuItems.Add(this.CreateChangeOrderItemOptionsAction(orderItemView.OrderItem));

                    if (orderItemView.OrderItem.MenuItem.Product.OptionalComponents.Length > 0)
                        contextMenu.MenuItems.Add(this.CreateChangeOptionalComponentsAction(orderItemView.OrderItem));
                }

                contextMenu.MenuItems.Add(this.CreateMultiplyAction(orderItemView));
            }

            // Products already ordered anywhere on the table become quick-add entries at the
            // bottom of the menu.
            FoodMenuItem[] foodMenuItems = _orderPerSeat.TableOrder.GetOrderedFoodMenuItems();

            if (foodMenuItems.Length > 0)
                contextMenu.MenuItems.Add(this.CreateSeparator());

            foreach (FoodMenuItem foodMenuItem in foodMenuItems)
                contextMenu.MenuItems.Add(this.CreateAddOrderItemFromExistingAction(foodMenuItem));
        }

        private MenuItem CreateChangeOptionalComponentsAction(OrderItem orderItem)
        {
            ChangeOptionalComponentsAction action = new ChangeOptionalComponentsAction(orderItem);

            action.Click += new EventHandler(this.changeOptionalComponentsAction_Click);

            return action;
        }

        /// <summary>
        /// Cancelling the dialog leaves the item's requested components unchanged; OK replaces them
        /// with the dialog's selection.
        /// </summary>
        private void changeOptionalComponentsAction_Click(object sender, EventArgs e)
        {
            ChangeOptionalComponentsAction action = sender as ChangeOptionalComponentsAction;

            using (ProductOptionalComponentsSelector selector = new ProductOptionalComponentsSelector(action.OrderItem))
            {
                if (DialogResult.OK != selector.ShowDialog())
                    return;

                action.OrderItem.RequestedOptionalComponents = selector.RequestedOptionalComponents;
            }
        }

        private MenuItem CreateChangeOrderItemOptionsAction(OrderItem orderItem)
        {
            ChangeOrderItemOptionsAction action = new ChangeOrderItemOptionsAction(orderItem);

            action.Click += new EventHandler(this.changeOrderItemOptionsAction_Click);

            return action;
        }

        /// <summary>
        /// Same pattern as the optional components action: OK replaces SelectedOptions, any other
        /// result changes nothing.
        /// </summary>
        private void changeOrderItemOptionsAction_Click(object sender, EventArgs e)
        {
            ChangeOrderItemOptionsAction action = sender as ChangeOrderItemOptionsAction;

            using (ProductOptionsSelector selector = new ProductOptionsSelector(action.OrderItem))
            {
                if (DialogResult.OK != selector.ShowDialog())
                    return;

                action.OrderItem.SelectedOptions = selector.SelectedOptions;
            }
        }

        private SafeMenuItem CreateAddOrderItemFromExistingAction(FoodMenuItem foodMenuItem)
        {
            AddOrderItemFromExistingAction action = new AddOrderItemFromExistingAction(foodMenuItem);

            action.Click += new EventHandler(this.addOrderItemFromExistingAction_Click);

            return action;
        }

        private void addOrderItemFromExistingAction_Click(object sender, EventArgs e)
        {
            AddOrderItemFromExistingAction action = sender as AddOrderItemFromExistingAction;

            AddNewOrderItem(action.FoodMenuItem);
        }

        private SafeMenuItem CreateReplaceProductAction(OrderItemView orderItemView)
        {
            ReplaceProductAction action = new ReplaceProductAction(orderItemView);

            action.Click += new EventHandler(this.replaceProductAction_Click);

            return action;
        }

        /// <summary>
        /// A null result means the selection was cancelled. On success only the menu item and the
        /// row's text change, and the new item becomes the last-category shortcut.
        /// </summary>
        private void replaceProductAction_Click(object sender, EventArgs e)
        {
            ReplaceProductAction action = sender as ReplaceProductAction;

            MenuItemSelectionResult result = MenuItemSelector.SelectMenuItem(action.OrderItemView.OrderItem.MenuItem);

            if (result != null)
            {
                action.OrderItemView.OrderItem.MenuItem = result.MenuItem;
                action.OrderItemView.UpdateText();

                LastSelectedFoodMenuItem = result.MenuItem;
            }
        }

        private SafeMenuItem CreateMultiplyAction(OrderItemView orderItemView)
        {
            MultiplyAction action = new MultiplyAction(orderItemView);

            action.Click += new EventHandler(this.multiplyAction_Click);

            return action;
        }

        private void multiplyAction_Click(object sender, EventArgs e)
        {
            // A null quantity means the dialog was cancelled; the entered value replaces
            // NumberOfOrderedProducts rather than multiplying it.
            decimal? quantity = QuantityInputDialog.InputQuantity();

            if (quantity == null) return;

            MultiplyAction multiplyAction = sender as MultiplyAction;

            multiplyAction.OrderItemView.OrderItem.NumberOfOrderedProducts = quantity.Value;
            multiplyAction.OrderItemView.UpdateText();
        }

        private SafeMenuItem CreateRemoveOrderItemAction(OrderItemView orderItemView)
        {
            RemoveOrderItemAction action = new RemoveOrderItemAction(orderItemView);

            action.Click += new EventHandler(this.removeOrderItemAction_Click);

            return action;
        }

        /// <summary>
        /// The item leaves the seat's list before UpdateHeight runs, because the height is computed
        /// from that list's count.
        /// </summary>
        private void removeOrderItemAction_Click(object sender, EventArgs e)
        {
            RemoveOrderItemAction action = sender as RemoveOrderItemAction;

            _orderPerSeat.OrderItems.Remove(action.OrderItemView.OrderItem);
            pnlOrderItems.Controls.Remove(action.OrderItemView);
            action.OrderItemView.Dispose();

            if (ResizeResult.Resized == UpdateHeight())
                OnResizedByAddingOrRemovingItems();
        }

        private MenuItem CreateSeparator()
        {
            // A WinForms MenuItem whose text is "-" is drawn as a separator line.
            return new MenuItem() { Text = "-" };
        }

        private SafeMenuItem CreateAddNewOrderItemAction()
        {
            SafeMenuItem item = new SafeMenuItem();

            item.Text = "Alege din Meniul principal";

            item.Click += new EventHandler(addNewOrderItemAction_Click);

            return item;
        }

        private SafeMenuItem CreateSelectFromLastCategoryAction()
        {
            SafeMenuItem item = new SafeMenuItem();

            // The label names the parent of the last picked item, so a LastSelectedFoodMenuItem
            // whose Parent is null throws here.
            item.Text = "Alege din categoria " + LastSelectedFoodMenuItem.Parent.Name;

            item.Click += new EventHandler(this.addFromLastCategory_Click);

            return item;

        }

        #region Context menu actions

        /// <summary>
        /// Clears the shared shortcut for all rows, since the remembered item may no longer belong
        /// to the reloaded menu.
        /// </summary>
        public static void MainMenuRefreshed()
        {
            LastSelectedFoodMenuItem = null;
        }

        private FoodMainMenu FoodMainMenu
        {
            // Fetched from the configuration service on every read, so the selector always opens
            // on the service's current main menu.
            get { return ServicesFactory.GetService<IConfigurationsService>().GetMainMenu(); }
        }

        private void addNewOrderItemAction_Click(object sender, EventArgs e)
        {
            MenuItemSelectionResult result = MenuItemSelector.SelectMenuItem(this.FoodMainMenu);

            if (result != null)
            {
                AddNewOrderItem(result.MenuItem);
                LastSelectedFoodMenuItem = result.MenuItem;
            }
        }

        private void addFromLastCategory_Click(object sender, EventArgs e)
        {
            // The selector is opened from the last picked item rather than from the main menu.
            MenuItemSelectionResult result = MenuItemSelector.SelectMenuItem(LastSelectedFoodMenuItem);

            if (result != null)
            {
                AddNewOrderItem(result.MenuItem);
                LastSelectedFoodMenuItem = result.MenuItem;
            }
        }

        /// <summary>
        /// Products with optional components ask for them first; cancelling that dialog adds
        /// nothing to the seat or the view.
        /// </summary>
        private void AddNewOrderItem(FoodMenuItem foodMenuItem)
        {
            OrderItem orderItem = new OrderItem(foodMenuItem);

            if (orderItem.MenuItem.Product.OptionalComponents.Length > 0)
            {
                using (ProductOptionalComponentsSelector selector = new ProductOptionalComponentsSelector(orderItem))
                {
                    if (DialogResult.OK != selector.ShowDialog())
                        return;

                    orderItem.RequestedOptionalComponents = selector.RequestedOptionalComponents;
                }
            }

            // Model first, then view, then height, so UpdateHeight counts the new item.
            _orderPerSeat.OrderItems.Add(orderItem);
            CreateOrderItemView(orderItem);

            if (ResizeResult.Resized == UpdateHeight())
                OnResizedByAddingOrRemovingItems();
        }

        #endregion

        private ResizeResult UpdateHeight()
        {
            // The height is the larger of two rows and one row per item. If ITEM_HEIGHT is 20:
            // with 1 item, Max(40, 20) = 40 and nothing changes from an empty seat; with 3 items,
            // Max(40, 60) = 60.
            int newHeight = Math.Max(MIN_HEIGHT, ITEM_HEIGHT * _orderPerSeat.OrderItems.Count);

            // Only a real change reports Resized, so listeners are not told about adds or removes
            // that leave the height at the minimum.
            if (newHeight != this.Height)
            {
                this.Height = newHeight;
                return ResizeResult.Resized;
            }

            return ResizeResult.None;
        }

        private enum ResizeResult
        {
            None,
            Resized
        }

        private void pnlSeatNumberAndIcon_Paint(object sender, PaintEventArgs e)
        {
            // Before ShowItems there is no seat, so nothing is drawn.
            if (_orderPerSeat == null) return;

            Brush blackBrush = new SolidBrush(Color.Black);

            try
            {
                // The seat number is drawn in the top-left of the panel's client area with the
                // control's font.
                e.Graphics.DrawString(_orderPerSeat.SeatNumber.ToString(), this.Font, blackBrush, pnlSeatNumberAndIcon.ClientRectangle);
            }
            finally
            {
                blackBrush.Dispose();
            }
        }

        public void Clear()
        {
            // Only the item views are disposed; _orderPerSeat, its list and the control's height
            // stay as they were.
            Disposer.Dispose(this.pnlOrderItems.Controls);
        }
    }
}
