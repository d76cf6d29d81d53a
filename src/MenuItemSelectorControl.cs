/*
 * Holds the current node and page index and recomputes the visible slice of that node's subitems
 * whenever either changes. Navigate resets to page zero and rebuilds the path bar, while the
 * paging buttons only move the index. Choices from the paginator and from the find-by-name form go
 * through OnMenuItemSelected. Clicks on the path bar navigate directly without raising
 * MenuItemSelected. The page size is whatever the paginator reports as its visible rows, never
 * less than one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// The product picker inside MenuItemSelector: the NavigationBar shows the path from the main
    /// menu to the current node, the Paginator the current node's subitems, one page at a time.
    /// Choosing a subitem raises MenuItemSelected; afterwards the control opens that item unless the
    /// handler set ShouldNavigateToChildren to false.
    /// </summary>
    public class MenuItemSelectorControl : UserControl
    {
        private NavigationBar navigationBar;
        private Paginator paginator;
        private SafeButton butPreviousPage;
        private SafeButton butNextPage;
        private SafeButton butFindByName;
        private System.ComponentModel.IContainer components = null;

        private IFoodMenuItem _currentItem;
        private int _currentPageIndex;
        private bool _navigateInsideFoodMenuItem = true;

        public MenuItemSelectorControl()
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.navigationBar = new Flex.PriroNex.Mobile.NavigationBar();
            this.paginator = new Flex.PriroNex.Mobile.Paginator();
            this.butPreviousPage = new Flex.PriroNex.Mobile.SafeButton();
            this.butNextPage = new Flex.PriroNex.Mobile.SafeButton();
            this.butFindByName = new Flex.PriroNex.Mobile.SafeButton();
            this.SuspendLayout();
            // 
            // navigationBar
            // 
            this.navigationBar.Location = new System.Drawing.Point(2, 2);
            this.navigationBar.Name = "navigationBar";
            this.navigationBar.Size = new System.Drawing.Size(231, 18);
            this.navigationBar.TabIndex = 0;
            this.navigationBar.Navigate += new FoodMenuItemSelectedEventHandler(this.navigationBar_Navigate);
            // 
            // paginator
            // 
            this.paginator.Location = new System.Drawing.Point(2, 22);
            this.paginator.Name = "paginator";
            this.paginator.Size = new System.Drawing.Size(231, 243);
            this.paginator.TabIndex = 1;
            this.paginator.MenuItemSelected += new FoodMenuItemSelectedEventHandler(this.paginator_MenuItemSelected);
            // 
            // butPreviousPage
            // 
            this.butPreviousPage.Location = new System.Drawing.Point(2, 269);
            this.butPreviousPage.Name = "butPreviousPage";
            this.butPreviousPage.Size = new System.Drawing.Size(30, 22);
            this.butPreviousPage.TabIndex = 2;
            this.butPreviousPage.Text = "<<";
            this.butPreviousPage.Click += new System.EventHandler(this.butPreviousPage_Click);
            // 
            // butNextPage
            // 
            this.butNextPage.Location = new System.Drawing.Point(36, 269);
            this.butNextPage.Name = "butNextPage";
            this.butNextPage.Size = new System.Drawing.Size(30, 22);
            this.butNextPage.TabIndex = 3;
            this.butNextPage.Text = ">>";
            this.butNextPage.Click += new System.EventHandler(this.butNextPage_Click);
            // 
            // butFindByName
            // 
            this.butFindByName.Location = new System.Drawing.Point(154, 269);
            this.butFindByName.Name = "butFindByName";
            this.butFindByName.Size = new System.Drawing.Size(78, 22);
            this.butFindByName.TabIndex = 4;
            this.butFindByName.Text = "Cauta ...";
            this.butFindByName.Click += new System.EventHandler(this.butFindByName_Click);
            // 
            // MenuItemSelectorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.butFindByName);
            this.Controls.Add(this.butNextPage);
            this.Controls.Add(this.butPreviousPage);
            this.Controls.Add(this.paginator);
            this.Controls.Add(this.navigationBar);
            this.Name = "MenuItemSelectorControl";
            this.Size = new System.Drawing.Size(235, 294);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// When false, navigating to a menu item (a product) shows the category that holds it.
        /// </summary>
        public bool NavigateInsideFoodMenuItem
        {
            get { return _navigateInsideFoodMenuItem; }
            set { _navigateInsideFoodMenuItem = value; }
        }

        public event FoodMenuItemSelectedEventHandler MenuItemSelected;

        /// <summary>
        /// Call once, after the control has its final size: the paginator's rows are made for the
        /// height left under a one-line navigation bar.
        /// </summary>
        public void Init()
        {
            paginator.Init();
        }

        /// <summary>
        /// Shows menuItem's subitems from their first page, with the path from the main menu to it.
        /// </summary>
        public void Navigate(IFoodMenuItem menuItem)
        {
            // With NavigateInsideFoodMenuItem off, a product is replaced by its parent category,
            // so picking a product in Beer shows Beer's list again. A product with no parent is
            // kept as it is.
            if (menuItem.IsMenuItem && !NavigateInsideFoodMenuItem && menuItem.Parent != null)
                menuItem = menuItem.Parent;

            _currentItem = menuItem;
            _currentPageIndex = 0;

            // Walks the Parent links up to the root and inserts each item at the front, so the
            // array runs from the top down. For example, Beer under Drinks gives [root, Drinks,
            // Beer].
            List<IFoodMenuItem> path = new List<IFoodMenuItem>();
            for (IFoodMenuItem item = menuItem; item != null; item = item.Parent)
                path.Insert(0, item);
            navigationBar.Items = path.ToArray();

            // The bar grows by one line a level; the paginator takes the height left under it.
            paginator.Top = navigationBar.Bottom + 2;
            // Leaves a 2-pixel gap above the paging buttons. With the bar at its designer height
            // (bottom 20), the paginator starts at 22 and, with the buttons at 269, gets 245
            // pixels.
            paginator.Height = butPreviousPage.Top - 2 - paginator.Top;

            ShowCurrentPage();
        }

        private int ItemsOnPage
        {
            // At least one, so a paginator that reports zero rows still pages one item at a time.
            get { return Math.Max(1, paginator.GetNumberOfVisibleItems()); }
        }

        private void ShowCurrentPage()
        {
            IFoodMenuItem[] subitems = _currentItem.Subitems;
            // Example: 23 subitems, 10 per page, page 2 gives first 20 and count min(10, 3) = 3.
            // Max(0, …) keeps count from going negative when first lies past the end.
            int first = _currentPageIndex * ItemsOnPage;
            int count = Math.Max(0, Math.Min(ItemsOnPage, subitems.Length - first));

            IFoodMenuItem[] page = new IFoodMenuItem[count];
            Array.Copy(subitems, first, page, 0, count);
            paginator.Items = page;

            butPreviousPage.Enabled = _currentPageIndex > 0;
            // Next stays enabled only while items remain after this page. For 23 subitems with
            // first 20 and count 3, 23 < 23 is false, so it is disabled.
            butNextPage.Enabled = first + count < subitems.Length;
        }

        private void OnMenuItemSelected(IFoodMenuItem menuItem)
        {
            FoodMenuItemSelectedEventArgs e = new FoodMenuItemSelectedEventArgs(menuItem);

            if (MenuItemSelected != null)
                MenuItemSelected(e);

            // Checked after the handlers have run, so a handler that clears the flag keeps the
            // control on the current page.
            if (e.ShouldNavigateToChildren)
                Navigate(menuItem);
        }

        private void paginator_MenuItemSelected(FoodMenuItemSelectedEventArgs e)
        {
            OnMenuItemSelected(e.FoodMenuItem);
        }

        private void navigationBar_Navigate(FoodMenuItemSelectedEventArgs e)
        {
            // Jumping to a level of the path does not raise MenuItemSelected.
            Navigate(e.FoodMenuItem);
        }

        private void butPreviousPage_Click(object sender, EventArgs e)
        {
            // The enabled states set by ShowCurrentPage keep the index within the pages that
            // exist.
            _currentPageIndex--;
            ShowCurrentPage();
        }

        private void butNextPage_Click(object sender, EventArgs e)
        {
            _currentPageIndex++;
            ShowCurrentPage();
        }

        private void butFindByName_Click(object sender, EventArgs e)
        {
            IFoodMenuItem found = FindProductByNameForm.FindProduct(_currentItem);

            // A product found by name counts as chosen in the list.
            if (found != null)
                OnMenuItemSelected(found);
        }
    }
}
