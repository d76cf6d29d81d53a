/*
 * Shows order items in a grid with product description and money-formatted value, sorted by
 * product name before binding.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    public partial class UnbilledItemsView : UserControl
    {
        public UnbilledItemsView(LocalOpenOrderItem[] items)
        {
            InitializeComponent();
            this.bindingSource1.DataSource = SortItems(items);
        }

        LocalOpenOrderItem[]  SortItems(LocalOpenOrderItem[] items)
        {
            var list = new List<LocalOpenOrderItem>(items);
            list.Sort(CompareOpenOrderItems);

            return list.ToArray();
        }

        int CompareOpenOrderItems(LocalOpenOrderItem a,  LocalOpenOrderItem b)
        {
            // Culture-sensitive string comparison; List.Sort is unstable, so items with equal
            // names keep no set order.
            return a.Product.Name.CompareTo(b.Product.Name);
        }
    }
}
