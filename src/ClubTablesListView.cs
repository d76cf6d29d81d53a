/*
 * Shows club tables as a grid of 24 item controls, split into pages that are browsed with the "<<"
 * and ">>" buttons. Setting Tables splits the array into pages whose size is the number of
 * controls in pnlTables, then shows the first page. Showing a page fills the item controls from
 * the end of the panel's control collection and hides the unused ones. Clicking an item raises
 * ClubTableSelected with that item's table.
 */
namespace Flex.PriroNex.Mobile
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ClubTablesListView : UserControl
    {
        private IContainer components = null;
        private Panel pnlNavigationBar;
        private SafeButton butNextPage;
        private SafeButton butPreviousPage;
        private Panel pnlTables;
        private ClubTableListViewItem clubTableListViewItem1;
        private ClubTableListViewItem clubTableListViewItem19;
        private ClubTableListViewItem clubTableListViewItem20;
        private ClubTableListViewItem clubTableListViewItem21;
        private ClubTableListViewItem clubTableListViewItem22;
        private ClubTableListViewItem clubTableListViewItem23;
        private ClubTableListViewItem clubTableListViewItem24;
        private ClubTableListViewItem clubTableListViewItem13;
        private ClubTableListViewItem clubTableListViewItem14;
        private ClubTableListViewItem clubTableListViewItem15;
        private ClubTableListViewItem clubTableListViewItem16;
        private ClubTableListViewItem clubTableListViewItem17;
        private ClubTableListViewItem clubTableListViewItem18;
        private ClubTableListViewItem clubTableListViewItem7;
        private ClubTableListViewItem clubTableListViewItem8;
        private ClubTableListViewItem clubTableListViewItem9;
        private ClubTableListViewItem clubTableListViewItem10;
        private ClubTableListViewItem clubTableListViewItem11;
        private ClubTableListViewItem clubTableListViewItem12;
        private ClubTableListViewItem clubTableListViewItem6;
        private ClubTableListViewItem clubTableListViewItem5;
        private ClubTableListViewItem clubTableListViewItem4;
        private ClubTableListViewItem clubTableListViewItem3;
        private ClubTableListViewItem clubTableListViewItem2;

        public ClubTablesListView()
        {
            // InitializeComponent must run first because it creates the item controls that the
            // loop below wires up.
            this.InitializeComponent();

            // Setup events
            this.clickDelegate = new EventHandler(this.TableClickEventHandler);

            foreach (Control c in this.pnlTables.Controls)
            {
                // All items share one delegate. TableClickEventHandler casts the sender, so every
                // child of pnlTables must be a ClubTableListViewItem.
                c.Click += this.clickDelegate;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 24 items sit in 6 columns 38 px apart (x = 5, 43, ..., 195) and 4 rows 50 px apart
        /// (y = 3, 53, 103, 153), each 32x46. The navigation bar is docked at the bottom below
        /// them.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlNavigationBar = new Panel();
            this.pnlTables = new Panel();
            this.clubTableListViewItem19 = new ClubTableListViewItem();
            this.clubTableListViewItem20 = new ClubTableListViewItem();
            this.clubTableListViewItem21 = new ClubTableListViewItem();
            this.clubTableListViewItem22 = new ClubTableListViewItem();
            this.clubTableListViewItem23 = new ClubTableListViewItem();
            this.clubTableListViewItem24 = new ClubTableListViewItem();
            this.clubTableListViewItem13 = new ClubTableListViewItem();
            this.clubTableListViewItem14 = new ClubTableListViewItem();
            this.clubTableListViewItem15 = new ClubTableListViewItem();
            this.clubTableListViewItem16 = new ClubTableListViewItem();
            this.clubTableListViewItem17 = new ClubTableListViewItem();
            this.clubTableListViewItem18 = new ClubTableListViewItem();
            this.clubTableListViewItem7 = new ClubTableListViewItem();
            this.clubTableListViewItem8 = new ClubTableListViewItem();
            this.clubTableListViewItem9 = new ClubTableListViewItem();
            this.clubTableListViewItem10 = new ClubTableListViewItem();
            this.clubTableListViewItem11 = new ClubTableListViewItem();
            this.clubTableListViewItem12 = new ClubTableListViewItem();
            this.clubTableListViewItem6 = new ClubTableListViewItem();
            this.clubTableListViewItem5 = new ClubTableListViewItem();
            this.clubTableListViewItem4 = new ClubTableListViewItem();
            this.clubTableListViewItem3 = new ClubTableListViewItem();
            this.clubTableListViewItem2 = new ClubTableListViewItem();
            this.clubTableListViewItem1 = new ClubTableListViewItem();
            this.butNextPage = new SafeButton();
            this.butPreviousPage = new SafeButton();
            this.pnlNavigationBar.SuspendLayout();
            this.pnlTables.SuspendLayout();
            this.SuspendLayout();

            this.pnlNavigationBar.Controls.Add(this.butNextPage);
            this.pnlNavigationBar.Controls.Add(this.butPreviousPage);
            this.pnlNavigationBar.Dock = DockStyle.Bottom;
            this.pnlNavigationBar.Location = new Point(0, 204);
            this.pnlNavigationBar.Name = "pnlNavigationBar";
            this.pnlNavigationBar.Size = new Size(230, 23);

            this.pnlTables.AutoScroll = true;
            this.pnlTables.Controls.Add(this.clubTableListViewItem19);
            this.pnlTables.Controls.Add(this.clubTableListViewItem20);
            this.pnlTables.Controls.Add(this.clubTableListViewItem21);
            this.pnlTables.Controls.Add(this.clubTableListViewItem22);
            this.pnlTables.Controls.Add(this.clubTableListViewItem23);
            this.pnlTables.Controls.Add(this.clubTableListViewItem24);
            this.pnlTables.Controls.Add(this.clubTableListViewItem13);
            this.pnlTables.Controls.Add(this.clubTableListViewItem14);
            this.pnlTables.Controls.Add(this.clubTableListViewItem15);
            this.pnlTables.Controls.Add(this.clubTableListViewItem16);
            this.pnlTables.Controls.Add(this.clubTableListViewItem17);
            this.pnlTables.Controls.Add(this.clubTableListViewItem18);
            this.pnlTables.Controls.Add(this.clubTableListViewItem7);
            this.pnlTables.Controls.Add(this.clubTableListViewItem8);
            this.pnlTables.Controls.Add(this.clubTableListViewItem9);
            this.pnlTables.Controls.Add(this.clubTableListViewItem10);
            this.pnlTables.Controls.Add(this.clubTableListViewItem11);
            this.pnlTables.Controls.Add(this.clubTableListViewItem12);
            this.pnlTables.Controls.Add(this.clubTableListViewItem6);
            this.pnlTables.Controls.Add(this.clubTableListViewItem5);
            this.pnlTables.Controls.Add(this.clubTableListViewItem4);
            this.pnlTables.Controls.Add(this.clubTableListViewItem3);
            this.pnlTables.Controls.Add(this.clubTableListViewItem2);
            this.pnlTables.Controls.Add(this.clubTableListViewItem1);
            this.pnlTables.Dock = DockStyle.Fill;
            this.pnlTables.Location = new Point(0, 0);
            this.pnlTables.Name = "pnlTables";
            this.pnlTables.Size = new Size(230, 204);

            this.clubTableListViewItem19.Location = new Point(195, 153);
            this.clubTableListViewItem19.Name = "clubTableListViewItem19";
            this.clubTableListViewItem19.Size = new Size(32, 46);
            this.clubTableListViewItem19.TabIndex = 23;

            this.clubTableListViewItem20.Location = new Point(157, 153);
            this.clubTableListViewItem20.Name = "clubTableListViewItem20";
            this.clubTableListViewItem20.Size = new Size(32, 46);
            this.clubTableListViewItem20.TabIndex = 22;

            this.clubTableListViewItem21.Location = new Point(119, 153);
            this.clubTableListViewItem21.Name = "clubTableListViewItem21";
            this.clubTableListViewItem21.Size = new Size(32, 46);
            this.clubTableListViewItem21.TabIndex = 21;

            this.clubTableListViewItem22.Location = new Point(81, 153);
            this.clubTableListViewItem22.Name = "clubTableListViewItem22";
            this.clubTableListViewItem22.Size = new Size(32, 46);
            this.clubTableListViewItem22.TabIndex = 20;

            this.clubTableListViewItem23.Location = new Point(43, 153);
            this.clubTableListViewItem23.Name = "clubTableListViewItem23";
            this.clubTableListViewItem23.Size = new Size(32, 46);
            this.clubTableListViewItem23.TabIndex = 19;

            this.clubTableListViewItem24.Location = new Point(5, 153);
            this.clubTableListViewItem24.Name = "clubTableListViewItem24";
            this.clubTableListViewItem24.Size = new Size(32, 46);
            this.clubTableListViewItem24.TabIndex = 18;

            this.clubTableListViewItem13.Location = new Point(195, 103);
            this.clubTableListViewItem13.Name = "clubTableListViewItem13";
            this.clubTableListViewItem13.Size = new Size(32, 46);
            this.clubTableListViewItem13.TabIndex = 17;

            this.clubTableListViewItem14.Location = new Point(157, 103);
            this.clubTableListViewItem14.Name = "clubTableListViewItem14";
            this.clubTableListViewItem14.Size = new Size(32, 46);
            this.clubTableListViewItem14.TabIndex = 16;

            this.clubTableListViewItem15.Location = new Point(119, 103);
            this.clubTableListViewItem15.Name = "clubTableListViewItem15";
            this.clubTableListViewItem15.Size = new Size(32, 46);
            this.clubTableListViewItem15.TabIndex = 15;

            this.clubTableListViewItem16.Location = new Point(81, 103);
            this.clubTableListViewItem16.Name = "clubTableListViewItem16";
            this.clubTableListViewItem16.Size = new Size(32, 46);
            this.clubTableListViewItem16.TabIndex = 14;

            this.clubTableListViewItem17.Location = new Point(43, 103);
            this.clubTableListViewItem17.Name = "clubTableListViewItem17";
            this.clubTableListViewItem17.Size = new Size(32, 46);
            this.clubTableListViewItem17.TabIndex = 13;

            this.clubTableListViewItem18.Location = new Point(5, 103);
            this.clubTableListViewItem18.Name = "clubTableListViewItem18";
            this.clubTableListViewItem18.Size = new Size(32, 46);
            this.clubTableListViewItem18.TabIndex = 12;

            this.clubTableListViewItem7.Location = new Point(195, 53);
            this.clubTableListViewItem7.Name = "clubTableListViewItem7";
            this.clubTableListViewItem7.Size = new Size(32, 46);
            this.clubTableListViewItem7.TabIndex = 11;

            this.clubTableListViewItem8.Location = new Point(157, 53);
            this.clubTableListViewItem8.Name = "clubTableListViewItem8";
            this.clubTableListViewItem8.Size = new Size(32, 46);
            this.clubTableListViewItem8.TabIndex = 10;

            this.clubTableListViewItem9.Location = new Point(119, 53);
            this.clubTableListViewItem9.Name = "clubTableListViewItem9";
            this.clubTableListViewItem9.Size = new Size(32, 46);
            this.clubTableListViewItem9.TabIndex = 9;

            this.clubTableListViewItem10.Location = new Point(81, 53);
            this.clubTableListViewItem10.Name = "clubTableListViewItem10";
            this.clubTableListViewItem10.Size = new Size(32, 46);
            this.clubTableListViewItem10.TabIndex = 8;

            this.clubTableListViewItem11.Location = new Point(43, 53);
            this.clubTableListViewItem11.Name = "clubTableListViewItem11";
            this.clubTableListViewItem11.Size = new Size(32, 46);
            this.clubTableListViewItem11.TabIndex = 7;

            this.clubTableListViewItem12.Location = new Point(5, 53);
            this.clubTableListViewItem12.Name = "clubTableListViewItem12";
            this.clubTableListViewItem12.Size = new Size(32, 46);
            this.clubTableListViewItem12.TabIndex = 6;

            this.clubTableListViewItem6.Location = new Point(195, 3);
            this.clubTableListViewItem6.Name = "clubTableListViewItem6";
            this.clubTableListViewItem6.Size = new Size(32, 46);
            this.clubTableListViewItem6.TabIndex = 5;

            this.clubTableListViewItem5.Location = new Point(157, 3);
            this.clubTableListViewItem5.Name = "clubTableListViewItem5";
            this.clubTableListViewItem5.Size = new Size(32, 46);
            this.clubTableListViewItem5.TabIndex = 4;

            this.clubTableListViewItem4.Location = new Point(119, 3);
            this.clubTableListViewItem4.Name = "clubTableListViewItem4";
            this.clubTableListViewItem4.Size = new Size(32, 46);
            this.clubTableListViewItem4.TabIndex = 3;

            this.clubTableListViewItem3.Location = new Point(81, 3);
            this.clubTableListViewItem3.Name = "clubTableListViewItem3";
            this.clubTableListViewItem3.Size = new Size(32, 46);
            this.clubTableListViewItem3.TabIndex = 2;

            this.clubTableListViewItem2.Location = new Point(43, 3);
            this.clubTableListViewItem2.Name = "clubTableListViewItem2";
            this.clubTableListViewItem2.Size = new Size(32, 46);
            this.clubTableListViewItem2.TabIndex = 1;

            this.clubTableListViewItem1.Location = new Point(5, 3);
            this.clubTableListViewItem1.Name = "clubTableListViewItem1";
            this.clubTableListViewItem1.Size = new Size(32, 46);
            this.clubTableListViewItem1.TabIndex = 0;

            this.butNextPage.Dock = DockStyle.Right;
            this.butNextPage.Location = new Point(195, 0);
            this.butNextPage.Name = "butNextPage";
            this.butNextPage.Size = new Size(35, 23);
            this.butNextPage.TabIndex = 1;
            this.butNextPage.Text = ">>";
            this.butNextPage.Click += new EventHandler(this.butNextPage_Click);

            this.butPreviousPage.Dock = DockStyle.Left;
            this.butPreviousPage.Location = new Point(0, 0);
            this.butPreviousPage.Name = "butPreviousPage";
            this.butPreviousPage.Size = new Size(35, 23);
            this.butPreviousPage.TabIndex = 0;
            this.butPreviousPage.Text = "<<";
            this.butPreviousPage.Click += new EventHandler(this.butPreviousPage_Click);

            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlTables);
            this.Controls.Add(this.pnlNavigationBar);
            this.Name = "ClubTablesListView";
            this.Size = new Size(230, 227);
            this.pnlNavigationBar.ResumeLayout(false);
            this.pnlTables.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Null or empty input still leaves one empty page, so ActivatePage(0) always finds a page.
        /// </summary>
        public ClubTable[] Tables
        {
            set
            {
                this.CreatePages(value);
                this._currentPageIndex = 0;
                this.ActivatePage(this._currentPageIndex);
            }
        }

        private void ActivatePage(int pageIndex)
        {
            this._currentPageIndex = pageIndex;
            this.UpdateNavigationBar();
            // The index is not range-checked here. The enabled state set by UpdateNavigationBar
            // keeps button clicks inside 0 to _pages.Count - 1.
            this.ShowTables(this._pages[pageIndex].Tables.ToArray());
        }

        private void UpdateNavigationBar()
        {
            // For example, with 3 pages at index 2, next is disabled and previous is enabled.
            this.butNextPage.Enabled = this._currentPageIndex < (this._pages.Count - 1);
            this.butPreviousPage.Enabled = this._currentPageIndex > 0;
            // With a single page both buttons are disabled, so the bar is hidden.
            this.pnlNavigationBar.Visible = this.butNextPage.Enabled || this.butPreviousPage.Enabled;
        }

        #region Create pages

        private void CreatePages(ClubTable[] tables)
        {
            this._pages.Clear();
            Page page = new Page();
            this._pages.Add(page);

            if ((tables == null) || (tables.Length == 0))
            {
                return;
            }

            // Counts the position of the next table on the current page, starting at 1. With 24
            // items per page, the 25th table starts a new page and the count becomes 2 after the
            // increment. So 50 tables give pages of 24, 24 and 2.
            int pageItemCount = 1;

            foreach (ClubTable t in tables)
            {
                if (pageItemCount <= this.GetNumberOfItemsPerPage())
                {
                    page.Tables.Add(t);
                }
                else
                {
                    pageItemCount = 1;
                    page = new Page();
                    page.Tables.Add(t);
                    this._pages.Add(page);
                }

                pageItemCount++;
            }
        }

        private int GetNumberOfItemsPerPage()
        {
            // Page size follows the number of item controls in pnlTables, so adding or removing
            // items changes it.
            return this.pnlTables.Controls.Count;
        }

        #endregion

        #region Show tables

        private void ShowTables(ClubTable[] tables)
        {
            this.pnlTables.SuspendLayout();

            try
            {
                int i;

                // Setup the table data for the visible controls
                for (i = 0; i < tables.Length; i++)
                {
                    // Controls.Add appends, so counting from the end maps tables[0] to
                    // clubTableListViewItem1 at (5,3) and tables[5] to clubTableListViewItem6 at
                    // (195,3). The grid fills row by row.
                    ClubTableListViewItem ctlv = this.pnlTables.Controls[this.pnlTables.Controls.Count - i - 1] as ClubTableListViewItem;
                    ctlv.ClubTable = tables[i];
                    ctlv.Visible = true;
                }

                // Hide any remaining controls on this page
                for (i = tables.Length; i < this.pnlTables.Controls.Count; i++)
                {
                    // For example, a last page with 2 tables hides the other 22 items.
                    this.pnlTables.Controls[this.pnlTables.Controls.Count - i - 1].Visible = false;
                }
            }
            finally
            {
                // Runs in finally so layout resumes even if filling the items throws.
                this.pnlTables.ResumeLayout();
            }
        }

        #endregion

        private class Page
        {
            private List<ClubTable> _tables = new List<ClubTable>();

            public List<ClubTable> Tables
            {
                get
                {
                    return this._tables;
                }
            }
        }

        #region Navigation

        /// <summary>
        /// _pages stays empty until Tables is first set, and from then on it holds at least one
        /// page.
        /// </summary>
        private int _currentPageIndex = 0;
        private List<Page> _pages = new List<Page>();

        private void butPreviousPage_Click(object sender, EventArgs e)
        {
            this.ActivatePage(this._currentPageIndex - 1);
        }

        private void butNextPage_Click(object sender, EventArgs e)
        {
            this.ActivatePage(this._currentPageIndex + 1);
        }
        #endregion

        #region Event handling

        public event ClubTableSelectedEventHandler ClubTableSelected;

        /// <summary>
        /// The handler receives this control as the sender and the clicked item's table.
        /// </summary>
        protected virtual void OnClubTableSelected(ClubTable table)
        {
            if (this.ClubTableSelected != null)
            {
                this.ClubTableSelected(this, table);
            }
        }

        private EventHandler clickDelegate;

        #endregion

        private void TableClickEventHandler(object sender, EventArgs e)
        {
            this.OnClubTableSelected(((ClubTableListViewItem)sender).ClubTable);
        }

        private ClubTable _selectedTable = null;

        public ClubTable SelectedTable
        {
            get
            {
                return this._selectedTable;
            }
        }
    }
}
