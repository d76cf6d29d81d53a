/*
 * A tile that shows a table's status picture above a button carrying the table's text. Assigning
 * ClubTable picks the picture and caption, and clicks on either the picture or the button are
 * raised again as the tile's own Click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace Flex.PriroNex.Mobile
{
    public partial class ClubTableListViewItem : UserControl
    {
        private ClubTable _clubTable = null;

        public ClubTableListViewItem()
        {
            InitializeComponent();
        }

        [DefaultValue(null)]
        public ClubTable ClubTable
        {
            get
            {
                return _clubTable;
            }
                
            set
            {
                _clubTable = value;
				// A null table is still stored, but the picture and caption keep whatever they
				// showed before.
				if (value == null)
					return;
                // The exact runtime type is compared, so a subclass of FreeTable or TakenTable, or
                // any other type, leaves the previous picture in place.
                if (value.GetType().Equals(typeof(FreeTable)))
					pictureBox1.Image = imageList1.Images[0];
                else
                    if (value.GetType().Equals(typeof(TakenTable)))
                        pictureBox1.Image = imageList1.Images[1];
                butTableNumber.Text = value.ToString();
            }
        }



        private void ClickHandler(object sender, System.EventArgs e)
        {
            // The user control is raising its own "Click" event.
            this.OnClick(System.EventArgs.Empty);
        }


    }
}
