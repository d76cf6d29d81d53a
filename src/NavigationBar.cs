/*
 * A vertical bar of link labels, one per menu item, each indented 10 pixels further than the one
 * above. Assigning Items detaches and disposes the previous labels, builds the new ones tagged
 * with their item, and resizes the bar to fit them. Clicking a label raises Navigate with that
 * label's item.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;


namespace Flex.PriroNex.Mobile
{
    public class NavigationBar : UserControl
    {
        #region Construct
        public NavigationBar()
        {
            InitializeComponent();
            ClickEventHandler = new EventHandler(button_Click);
        }
        
        #endregion

        /// <summary>
        /// A single delegate instance is shared by all labels so it can be detached from each one
        /// before disposal.
        /// </summary>
        private EventHandler ClickEventHandler;

        #region Navigate

        private FoodMenuItemSelectedEventHandler _navigate;
        /// <summary>
        /// Adding and removing handlers are synchronized on the instance.
        /// </summary>
        public event FoodMenuItemSelectedEventHandler Navigate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _navigate += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _navigate -= value; }
        }

        /// <summary>
        /// With no subscribers the click is ignored.
        /// </summary>
        protected void OnNavigate(IFoodMenuItem item)
        {
            if (_navigate != null)
            {
                _navigate(new FoodMenuItemSelectedEventArgs(item));
            }
        }
        #endregion

       


    
        
        public IFoodMenuItem[] Items
        {
            set
            {
                DisposePreviousControls();

                // A null or empty list leaves the bar with no labels and its previous height.
                if (value == null || value.Length == 0)
                    return;

                int downExtent = 0;
                int indent = 0;

                foreach (IFoodMenuItem itm in value)
                {
                    Control control = CreateItemControl();
                    control.Tag = itm;
                    control.Text = itm.Name;
                    // Each label is as wide as the bar minus its indent. With a 227-pixel width
                    // the third label starts at x 20 and is 207 wide.
                    control.Size = new Size(this.ClientRectangle.Width - indent, this.ITEM_HIGHT );
                    control.Location = new Point(indent, downExtent);

                    indent += 10;
                    // Labels are stacked with a 2-pixel gap. If ITEM_HIGHT is 16, three labels sit
                    // at y 0, 18 and 36 and the bar ends up 54 high.
                    downExtent += control.Size.Height + 2;
                    
                    control.Click += ClickEventHandler;

                    this.Controls.Add(control);
                }
                this.Size = new Size(this.Size.Width, downExtent);
            }
        }

        private void button_Click(object sender, EventArgs e)
        {
            // A sender whose Tag is not an IFoodMenuItem raises Navigate with null.
            OnNavigate(((Control)sender).Tag as IFoodMenuItem );
            
        }

        private void DisposePreviousControls()
        {
            foreach (Control ctl in this.Controls)
			{
				// Handlers are detached before Disposer.Dispose releases the old labels.
				ctl.Click -= ClickEventHandler;
			}
            Disposer.Dispose(this.Controls );

        }


        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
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
            this.SuspendLayout();
            // 
            // ProductSelectorNavigationBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.Name = "ProductSelectorNavigationBar";
            this.Size = new System.Drawing.Size(227, 63);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// A 16-pixel height scaled by Utile.ConvertYToCurrentResolution for the current screen.
        /// </summary>
        private int ITEM_HIGHT
        {
            get
            {
                return Utile.ConvertYToCurrentResolution(16);
         
            }
        }
        private Control CreateItemControl()
        {
            return new LinkLabel();
        }


        
    }
}
