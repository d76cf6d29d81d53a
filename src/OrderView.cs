/*
 * Drives a single reused order dialog for a club table: NewOrder sets the table, which starts a
 * fresh order of ten seats, then sets the optional customer and shows the form modally. Seats are
 * split into pages by summing each seat's display height against the height of panelCurrentPage.
 * The current page is then bound to the fixed OrderperSeatView controls in that panel. Whenever a
 * seat view reports that adding or removing items changed its size, or the user pages or adds a
 * seat, the pages are rebuilt and the shown page recomputed. Sending and totalling use only seats
 * that hold items and go through IOrderService, passing the customer's card number when a customer
 * is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    public class OrderView : Flex.PriroNex.Mobile.FormBase
    {
        #region Initialization and Disposal
        
        /// <summary>
        /// Private, so instances come only from OrderViewForm; InitializeComponent must run before
        /// SubscribeToResizeEvents because the seat views it hooks are created there.
        /// </summary>
        private OrderView()
        {
            InitializeComponent();
            // Gives the title the same SkyBlue the designer uses for both button panels.
            this.lblTitle.BackColor = Color.SkyBlue;
            SubscribeToResizeEvents();
        }

        private void SubscribeToResizeEvents()
        {
            // Casts every child of panelCurrentPage to OrderperSeatView, so placing any other
            // control type in that panel throws InvalidCastException here.
            foreach (OrderperSeatView ctrl in panelCurrentPage.Controls)
                ctrl.ResizedByAddingOrRemovingItems += new EventHandler(ctrl_ResizedByChangingItems);
        }

        /// <summary>
        /// A seat's item count changed its height, so page breaks are recomputed and the page that
        /// now holds that seat becomes current, keeping the edited seat on screen even if it moved
        /// to another page.
        /// </summary>
        void ctrl_ResizedByChangingItems(object sender, EventArgs e)
        {
            GeneratePages();
            _currentPageIndex = GetPageContaining(((OrderperSeatView)sender).OrderPerSeat);
            ShowCurrentPage();
        }

        /// <summary>
        /// Returns the index of the first page with an item whose seat Equals the given one; throws
        /// ArgumentException when no page holds it, so pages must first be regenerated from the
        /// current _tableOrder.
        /// </summary>
        private int GetPageContaining(OrderPerSeat orderPerSeat)
        {
            foreach (Page page in _pages)
                foreach (PageItem item in page.Items)
                    if (item.OrderPerSeat.Equals(orderPerSeat))
                        return _pages.IndexOf(page);

            throw new ArgumentException();
        }

        #endregion
        #region "Properties"

        ClubTable _clubTable;

        /// <summary>
        /// Setting the table refreshes the title and discards any previous order, replacing it with
        /// a new one for this table.
        /// </summary>
        private ClubTable ClubTable
        {
            get { return _clubTable; }
            set
            {
                _clubTable = value;
                UpdateTitle();
                InitNewOrder(value);
            }
        }

        /// <summary>
        /// Null means an order without a customer: the title shows the table, and the order goes
        /// through SendOrder rather than SendOrderOnProtocol.
        /// </summary>
        ClubMember _customer = null;

        private ClubMember Customer
        {
            get { return _customer; }
            set
            {
                _customer = value;
                UpdateTitle();
            }
        }

        /// <summary>
        /// The customer name wins over the table name; when both are null the label keeps whatever
        /// text it had.
        /// </summary>
        private void UpdateTitle()
        {
            if (Customer != null)
                lblTitle.Text = Customer.Name;
            else if (this.ClubTable != null)
                lblTitle.Text = "Masa " + _clubTable.Name;
        }

        /// <summary>
        /// Each new order starts with ten empty seats numbered 1 to 10, then shows the first page.
        /// </summary>
        private void InitNewOrder(ClubTable clubTable)
        {
            _tableOrder = new TableOrder(clubTable);
            for (int i = 1; i <= 10; i++)
                _tableOrder.AddSeat(new OrderPerSeat(i));

            GeneratePages();
            _currentPageIndex = 0;

            ShowCurrentPage();
        }

        /// <summary>
        /// Index into _pages; the navigation handlers change it, and UpdateNaviagionButtons keeps
        /// it within 0 to _pages.Count - 1 by disabling the buttons at either end.
        /// </summary>
        int _currentPageIndex = 0;

        private Page CurrentPage { get { return _pages[_currentPageIndex]; } }

        /// <summary>
        /// Binds page items to views in reverse index order: the designer added orderPerSeatView5
        /// first, so index 0 is the bottom view and the last index is orderPerSeatView1 at the top.
        /// With five views, item 0 goes to index 4 (the top) and item 2 to index 2; views left
        /// without an item are hidden.
        /// </summary>
        private void ShowCurrentPage()
        {
            for (int i = 0; i < MaxSeatsOnPage; i++)
            {
                int viewIndex = MaxSeatsOnPage - i - 1;
                if (i < CurrentPage.Items.Count)
                {
                    panelCurrentPage.Controls[viewIndex].Visible = true;
                    GetOrderPerSeatView(viewIndex).ShowItems(CurrentPage.Items[i].OrderPerSeat, CurrentPage.Items[i].OrderItems);
                }
                else
                    panelCurrentPage.Controls[viewIndex].Visible = false;
            }
            UpdateNaviagionButtons();
        }

        #endregion
        #region Construction and Finalization

        /// <summary>
        /// Single form instance, created on first use and reused by every NewOrder call, so state
        /// carried between dialogs is reset only by the ClubTable and Customer setters.
        /// </summary>
        static OrderView _orderView = null;

        private static OrderView OrderViewForm
        {
            get
            {
                if (_orderView == null)
                    _orderView = new OrderView();
                return OrderView._orderView;
            }
        }

        public static DialogResult NewOrder(ClubTable clubTable)
        {
           return NewOrder(clubTable, null);
        }

        /// <summary>
        /// Customer is assigned on every call, so the null passed by the one-argument overload
        /// clears a customer left from a previous dialog.
        /// </summary>
        public static DialogResult NewOrder(ClubTable clubTable, ClubMember customer)
        {
            OrderViewForm.ClubTable = clubTable;
            OrderViewForm.Customer = customer;
            return OrderViewForm.ShowDialog();
        }

        #endregion
        #region "Display Logic"

        /// <summary>
        /// Greedy fill: each seat's height is OrderperSeatView.ITEM_HEIGHT per item but at least
        /// MIN_HEIGHT, and heights are added until the running sum exceeds the panel's client
        /// height; that seat then starts a new page. Example with a 232 high panel and seat heights
        /// 100, 100, 50: the sums are 100, 200, then 250 &gt; 232, so the third seat opens page two
        /// at height 50. The first page is always created, even with no seats.
        /// </summary>
        private void GeneratePages()
        {
            _pages = new List<Page>();
            int height = 0;
            Page page = new Page();
            _pages.Add(page);

            for (int j = 0; j < _tableOrder.Count; j++)
            {
                int ht = Math.Max(OrderperSeatView.MIN_HEIGHT, OrderperSeatView.ITEM_HEIGHT * _tableOrder[j].OrderItems.Count);
                height += ht;
                if (height > this.panelCurrentPage.ClientRectangle.Height)
                {
                    height = ht;
                    page = new Page();
                    _pages.Add(page);
                }

                page.Items.Add(new PageItem(_tableOrder[j], _tableOrder[j].OrderItems.ToArray()));
            }
        }

        /// <summary>
        /// One seat on a page together with the item array passed when the pages were generated;
        /// ShowCurrentPage hands both to the seat view.
        /// </summary>
        private class PageItem
        {
            OrderPerSeat _orderPerSeat;
            OrderItem[] _orderItems;

            public PageItem(OrderPerSeat orderPerSeat, OrderItem[] orderItems)
            {
                _orderPerSeat = orderPerSeat;
                _orderItems = orderItems;
            }

            public OrderPerSeat OrderPerSeat { get { return _orderPerSeat; } }

            public OrderItem[] OrderItems { get { return _orderItems; } }
        }

        private class Page
        {
            public List<PageItem> Items
            {
                get { return _items; }
            }
            List<PageItem> _items = new List<PageItem>();
        }

        #endregion
        #region Events

        /// <summary>
        /// Enabled only when a later page exists, so the increment stays in range; pages are
        /// rebuilt before display.
        /// </summary>
        private void butGoToNextPage_Click(object sender, EventArgs e)
        {
            _currentPageIndex++;
            GeneratePages();
            ShowCurrentPage();
        }

        #endregion 
        #region Events

        /// <summary>
        /// Previous is enabled past the first page and next before the last, while the add-seat
        /// button shows only on the last page, where a new seat will appear.
        /// </summary>
        void UpdateNaviagionButtons()
        {
            this.butMovePreviousPage.Enabled = _currentPageIndex > 0;
            this.butMoveNextPage.Enabled = _currentPageIndex < _pages.Count - 1;
            this.butAddAnotherSeat.Visible = _currentPageIndex == _pages.Count - 1;
        }

        #endregion

        /// <summary>
        /// Enabled only when _currentPageIndex &gt; 0, so the decrement cannot go below zero.
        /// </summary>
        private void butMovePreviousPage_Click(object sender, EventArgs e)
        {
            _currentPageIndex--;
            GeneratePages();
            ShowCurrentPage();
        }

        List<Page> _pages = new List<Page>();

        /// <summary>
        /// Number of seat views available per page, equal to the child count of panelCurrentPage
        /// (five in the designer).
        /// </summary>
        int MaxSeatsOnPage { get { return panelCurrentPage.Controls.Count; } }

        private OrderperSeatView GetOrderPerSeatView(int index)
        {
            return panelCurrentPage.Controls[index] as OrderperSeatView;
        }

        /// <summary>
        /// Seats with no items are left out, so empty seats are never sent or totalled.
        /// </summary>
        private OrderPerSeat[] GetOrderPerSeats()
        {
            List<OrderPerSeat> list = new List<OrderPerSeat>();

            foreach (OrderPerSeat item in _tableOrder)
                if (item.OrderItems.Count > 0) list.Add(item);

            return list.ToArray();
        }

        TableOrder _tableOrder;

        /// <summary>
        /// An order with no items is rejected before any service call. Otherwise it goes to
        /// SendOrder, or to SendOrderOnProtocol with the customer's card number when a customer is
        /// set. Any returned failures are listed, numbered from 1, and the form stays open so the
        /// order can be changed; only a send with no failures closes the dialog with OK.
        /// </summary>
        private void butSendOrder_Click(object sender, EventArgs e)
        {
            OrderPerSeat[] orderPerSeatToSend = GetOrderPerSeats();

            if (orderPerSeatToSend.Length == 0)
            {
                // Restores the default cursor before the message box appears.
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Trebuie sa aveti cel putin un produs pe o comanda.");
                return;
            }

            FailedProduct[] fails = null;

            if (Customer == null)
                fails = ServicesFactory.GetService<IOrderService>().SendOrder(_tableOrder.Table, orderPerSeatToSend);
            else
                fails = ServicesFactory.GetService<IOrderService>().SendOrderOnProtocol(_tableOrder.Table,
                    orderPerSeatToSend, Customer.CardNumber);

            if (fails.Length > 0)
            {
                string error = "Nu am putut onora aceasta comanda deoarece o parte din produsele " +
                            "solicitate nu mai sunt in stoc :" + LocalConfigurations.NewLine + LocalConfigurations.NewLine;

                int k = 1;
                foreach (FailedProduct fail in fails)
                {
                    error += k.ToString() + ". " + fail.ErrorMessage + ":" + LocalConfigurations.NewLine;
                    k++;
                }

                MobileMessageBox.ShowMessage(error);
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Builds a priced preview through CreateVirtualOpenOrder, passing an empty card number
        /// when there is no customer, and shows each resulting item's product, quantity and value
        /// in a SummaryView that is disposed after it closes; nothing is sent.
        /// </summary>
        private void butShowSummary_Click(object sender, EventArgs e)
        {
            OrderPerSeat[] orderPerSeatToSend = GetOrderPerSeats();
            if (orderPerSeatToSend.Length == 0)
            {
                MessageBox.Show("Totalul este zero pentru ca nu ati ales nici un produs");
                return;
            }

            LocalOpenOrder localOpenOrder = ServicesFactory.GetService<IOrderService>().CreateVirtualOpenOrder(this.ClubTable, 
                orderPerSeatToSend, Customer == null ? string.Empty : Customer.CardNumber);

            var summaryData = new List<SummaryData.ProductSold>();

            foreach (LocalOpenOrderItem item in localOpenOrder.OpenOrderItems)
                summaryData.Add(new SummaryData.ProductSold(item.Product, item.NumberOfOrderedProducts, item.Value));

            using (SummaryView summaryView = new SummaryView(new SummaryData(summaryData.ToArray())))
                summaryView.ShowDialog();
        }

		private void butCancel_Click(object sender, EventArgs e)
		{
			
			// Only an explicit Yes ends the dialog with Cancel; No leaves the order untouched.
			if (DialogResult.Yes ==
				MessageBox.Show("Sigur doriti sa renuntati la aceasta comanda ?", "Renunta",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}
		}

        /// <summary>
        /// Shared Paint handler for panel1 and panel2 that draws a 2 pixel black frame around the
        /// sender's client area; the pen is disposed in finally even if drawing throws.
        /// </summary>
        private void PanelPaintHandler(object sender, PaintEventArgs e)
        {
            Pen bp = new Pen(Color.Black, 2);
            Panel p = sender as Panel;
            
            try
            {
                e.Graphics.DrawRectangle(bp, p.ClientRectangle);
            }
            finally
            {
                bp.Dispose();
            }
        }

        /// <summary>
        /// The new seat is numbered one past the current count, then pages are rebuilt and the page
        /// holding that last seat becomes current, so it is visible right away.
        /// </summary>
        private void butAddAnotherSeat_Click(object sender, EventArgs e)
        {
            _tableOrder.AddSeat(new OrderPerSeat(_tableOrder.Count + 1));
            GeneratePages();
            _currentPageIndex = GetPageContaining(_tableOrder[_tableOrder.Count - 1]);
            ShowCurrentPage();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.butMoveNextPage = new Flex.PriroNex.Mobile.SafeButton();
            this.butAddAnotherSeat = new Flex.PriroNex.Mobile.SafeButton();
            this.butMovePreviousPage = new Flex.PriroNex.Mobile.SafeButton();
            this.butShowSummary = new Flex.PriroNex.Mobile.SafeButton();
            this.butCancel = new Flex.PriroNex.Mobile.SafeButton();
            this.butOK = new Flex.PriroNex.Mobile.SafeButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelCurrentPage = new System.Windows.Forms.Panel();
            this.orderPerSeatView5 = new Flex.PriroNex.Mobile.OrderperSeatView();
            this.orderPerSeatView4 = new Flex.PriroNex.Mobile.OrderperSeatView();
            this.orderPerSeatView3 = new Flex.PriroNex.Mobile.OrderperSeatView();
            this.orderPerSeatView2 = new Flex.PriroNex.Mobile.OrderperSeatView();
            this.orderPerSeatView1 = new Flex.PriroNex.Mobile.OrderperSeatView();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelCurrentPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // orderPerSeatView5
            // 
            this.orderPerSeatView5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.orderPerSeatView5.Dock = System.Windows.Forms.DockStyle.Top;
            this.orderPerSeatView5.Location = new System.Drawing.Point(0, 168);
            this.orderPerSeatView5.Name = "orderPerSeatView5";
            this.orderPerSeatView5.Size = new System.Drawing.Size(238, 42);
            this.orderPerSeatView5.TabIndex = 4;
            // 
            // orderPerSeatView4
            // 
            this.orderPerSeatView4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.orderPerSeatView4.Dock = System.Windows.Forms.DockStyle.Top;
            this.orderPerSeatView4.Location = new System.Drawing.Point(0, 126);
            this.orderPerSeatView4.Name = "orderPerSeatView4";
            this.orderPerSeatView4.Size = new System.Drawing.Size(238, 42);
            this.orderPerSeatView4.TabIndex = 3;
            // 
            // orderPerSeatView3
            // 
            this.orderPerSeatView3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.orderPerSeatView3.Dock = System.Windows.Forms.DockStyle.Top;
            this.orderPerSeatView3.Location = new System.Drawing.Point(0, 84);
            this.orderPerSeatView3.Name = "orderPerSeatView3";
            this.orderPerSeatView3.Size = new System.Drawing.Size(238, 42);
            this.orderPerSeatView3.TabIndex = 2;
            // 
            // orderPerSeatView2
            // 
            this.orderPerSeatView2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.orderPerSeatView2.Dock = System.Windows.Forms.DockStyle.Top;
            this.orderPerSeatView2.Location = new System.Drawing.Point(0, 42);
            this.orderPerSeatView2.Name = "orderPerSeatView2";
            this.orderPerSeatView2.Size = new System.Drawing.Size(238, 42);
            this.orderPerSeatView2.TabIndex = 1;
            // 
            // orderPerSeatView1
            // 
            this.orderPerSeatView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.orderPerSeatView1.Dock = System.Windows.Forms.DockStyle.Top;
            this.orderPerSeatView1.Location = new System.Drawing.Point(0, 0);
            this.orderPerSeatView1.Name = "orderPerSeatView1";
            this.orderPerSeatView1.Size = new System.Drawing.Size(238, 42);
            this.orderPerSeatView1.TabIndex = 0;
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.menuItem7);
            this.contextMenu1.MenuItems.Add(this.menuItem8);
            this.contextMenu1.MenuItems.Add(this.menuItem1);
            this.contextMenu1.MenuItems.Add(this.menuItem6);
            this.contextMenu1.MenuItems.Add(this.menuItem5);
            this.contextMenu1.MenuItems.Add(this.menuItem2);
            this.contextMenu1.MenuItems.Add(this.menuItem3);
            this.contextMenu1.MenuItems.Add(this.menuItem4);
            // 
            // menuItem7
            // 
            this.menuItem7.Text = "Titlu : Bere blonda sticla pet 2 l";
            // 
            // menuItem8
            // 
            this.menuItem8.Text = "-";
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Comanda un ... / Schimba berea la pet cu ...";
            // 
            // menuItem6
            // 
            this.menuItem6.Text = "Mai vreau si un ...";
            // 
            // menuItem5
            // 
            this.menuItem5.Text = "Renunta la produsul curent (coca cola 5l)";
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "-";
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "Tot o Coca cola 0.5 l";
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "Tot o bere Ursus Neagra";
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(238, 19);
            this.lblTitle.Text = "Comanda pentru ...";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.SkyBlue;
            this.panel1.Controls.Add(this.butMoveNextPage);
            this.panel1.Controls.Add(this.butAddAnotherSeat);
            this.panel1.Controls.Add(this.butMovePreviousPage);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(238, 20);
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.PanelPaintHandler);
            // 
            // butMoveNextPage
            // 
            this.butMoveNextPage.Dock = System.Windows.Forms.DockStyle.Right;
            this.butMoveNextPage.Location = new System.Drawing.Point(184, 0);
            this.butMoveNextPage.Name = "butMoveNextPage";
            this.butMoveNextPage.Size = new System.Drawing.Size(27, 20);
            this.butMoveNextPage.TabIndex = 12;
            this.butMoveNextPage.Text = ">>";
            this.butMoveNextPage.Click += new System.EventHandler(this.butGoToNextPage_Click);
            // 
            // butAddAnotherSeat
            // 
            this.butAddAnotherSeat.Dock = System.Windows.Forms.DockStyle.Right;
            this.butAddAnotherSeat.Location = new System.Drawing.Point(211, 0);
            this.butAddAnotherSeat.Name = "butAddAnotherSeat";
            this.butAddAnotherSeat.Size = new System.Drawing.Size(27, 20);
            this.butAddAnotherSeat.TabIndex = 14;
            this.butAddAnotherSeat.Text = "+";
            this.butAddAnotherSeat.Click += new System.EventHandler(this.butAddAnotherSeat_Click);
            // 
            // butMovePreviousPage
            // 
            this.butMovePreviousPage.Dock = System.Windows.Forms.DockStyle.Left;
            this.butMovePreviousPage.Location = new System.Drawing.Point(0, 0);
            this.butMovePreviousPage.Name = "butMovePreviousPage";
            this.butMovePreviousPage.Size = new System.Drawing.Size(27, 20);
            this.butMovePreviousPage.TabIndex = 13;
            this.butMovePreviousPage.Text = "<<";
            this.butMovePreviousPage.Click += new System.EventHandler(this.butMovePreviousPage_Click);
            // 
            // butShowSummary
            // 
            this.butShowSummary.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.butShowSummary.Location = new System.Drawing.Point(85, 23);
            this.butShowSummary.Name = "butShowSummary";
            this.butShowSummary.Size = new System.Drawing.Size(61, 18);
            this.butShowSummary.TabIndex = 14;
            this.butShowSummary.Text = "Total";
            this.butShowSummary.Click += new System.EventHandler(this.butShowSummary_Click);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.Location = new System.Drawing.Point(164, 23);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(72, 18);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "Abandon";
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // butOK
            // 
            this.butOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butOK.Location = new System.Drawing.Point(2, 23);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(64, 18);
            this.butOK.TabIndex = 0;
            this.butOK.Text = "Trimite";
            this.butOK.Click += new System.EventHandler(this.butSendOrder_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.SkyBlue;
            this.panel2.Controls.Add(this.butShowSummary);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.butOK);
            this.panel2.Controls.Add(this.butCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 251);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(238, 44);
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.PanelPaintHandler);
            // 
            // panelCurrentPage
            // 
            this.panelCurrentPage.Controls.Add(this.orderPerSeatView5);
            this.panelCurrentPage.Controls.Add(this.orderPerSeatView4);
            this.panelCurrentPage.Controls.Add(this.orderPerSeatView3);
            this.panelCurrentPage.Controls.Add(this.orderPerSeatView2);
            this.panelCurrentPage.Controls.Add(this.orderPerSeatView1);
            this.panelCurrentPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCurrentPage.Location = new System.Drawing.Point(0, 19);
            this.panelCurrentPage.Name = "panelCurrentPage";
            this.panelCurrentPage.Size = new System.Drawing.Size(238, 232);
            // 
            // OrderView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(238, 295);
            this.ControlBox = false;
            this.Controls.Add(this.panelCurrentPage);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.lblTitle);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OrderView";
            this.Text = "Comanda noua";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelCurrentPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }		
		#endregion
        private System.ComponentModel.IContainer components = null;
        private ContextMenu contextMenu1;
        private MenuItem menuItem1;
        private MenuItem menuItem6;
        private MenuItem menuItem5;
        private MenuItem menuItem2;
        private MenuItem menuItem3;
        private MenuItem menuItem4;
        private MenuItem menuItem7;
        private MenuItem menuItem8;
        private Label lblTitle;
        private Panel panel1;
        private SafeButton butMovePreviousPage;
        private SafeButton butMoveNextPage;
        private SafeButton butCancel;
        private SafeButton butOK;
        private SafeButton butShowSummary;
        private Panel panel2;
        /// <summary>
        /// Its child count sets MaxSeatsOnPage, and its client height sets the page breaks in
        /// GeneratePages.
        /// </summary>
        private Panel panelCurrentPage;
        private SafeButton butAddAnotherSeat;
        private OrderperSeatView orderPerSeatView5;
        private OrderperSeatView orderPerSeatView4;
        private OrderperSeatView orderPerSeatView3;
        private OrderperSeatView orderPerSeatView2;
        private OrderperSeatView orderPerSeatView1;
	}



}
