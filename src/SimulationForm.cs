/*
 * Gathers the inputs for an order simulation (a run count, an alternation count, one table and a
 * list of menu items) and hands them to the order service. The add-product and select-table
 * handlers fill form state through selector dialogs. The start handler checks every input in order
 * and only then calls Simulate.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace Flex.PriroNex.Mobile
{
    public partial class SimulationForm : FormBase
    {
        /// <summary>
        /// Holds each picked item in pick order; the same item can appear more than once, since Add
        /// is called without a check.
        /// </summary>
        private readonly BindingList<FoodMenuItem> _selectedMenuItems =
            new BindingList<FoodMenuItem>();

        /// <summary>
        /// Null until the first successful pick; after that, each product search opens at this
        /// item.
        /// </summary>
        private FoodMenuItem _lastSelectedFoodMenuItem;

        /// <summary>
        /// Stays null until a table is picked, and the start handler refuses to run while it is
        /// null.
        /// </summary>
        private ClubTable _selectedTable;

        public SimulationForm()
        {
            InitializeComponent();
            // The grid is bound to the list through this source.
            bindingSource1.DataSource = _selectedMenuItems;

            // The defaults are 8 runs and 2 alternations, and the user can change them before
            // starting.
            txtNumberOfSimulations.Value = 8;
            txtAlternates.Value = 2;
        }

        private void butAddProduct_Click(object sender, EventArgs e)
        {
            IFoodMenuItem startingMenuItem;

            if (_lastSelectedFoodMenuItem != null)
                startingMenuItem = _lastSelectedFoodMenuItem;
            else
                startingMenuItem = ServicesFactory.GetService<IConfigurationsService>().GetMainMenu();
        
                
            MenuItemSelectionResult menuItemsSelectionResult = MenuItemSelector.SelectMenuItem(startingMenuItem);
      
            // Null means no item was chosen, so the list and the last selection stay unchanged.
            if (menuItemsSelectionResult == null)
                return;
            // Mono's DataGrid throws when a list it shows grows (it moves to the new row before it
            // has made it): the grid lets go of the list while it changes and shows it again after.
            gridSelectedProducts.DataSource = null;
            _selectedMenuItems.Add(menuItemsSelectionResult.MenuItem);
            gridSelectedProducts.DataSource = bindingSource1;
            _lastSelectedFoodMenuItem = menuItemsSelectionResult.MenuItem;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Widens the single column to the grid's inner width minus 4, replacing the designer's
            // fixed 240.
            colProductName.Width = gridSelectedProducts.ClientRectangle.Width - 4;            
        }

        private void butSelectTable_Click(object sender, EventArgs e)
        {
            ClubTable clubTable = ClubTableSelector.SelectTable<ClubTable>();
            // If no table is chosen, the previously selected table and its name are kept.
            if (clubTable == null)
                return;
            _selectedTable = clubTable;
            txtTable.Text = _selectedTable.Name;
        }

        private void butStartSimulation_Click(object sender, EventArgs e)
        {
            // The first failing check shows its message and stops; zero or negative counts are
            // also rejected.
            if (!txtNumberOfSimulations.Value.HasValue)
            {
                MessageBox.Show("Introduceti numarul de simulari");
                return;
            }
            if (txtNumberOfSimulations.Value.Value <= 0)
            {
                MessageBox.Show("Numarul de simulari trebuie sa fie mai mare decat zero");
                return;
            }

             if (!txtAlternates.Value.HasValue)
            {
                MessageBox.Show("Introduceti numarul de alternari intre comenzi si note de plata");
                return;
            }
            if (txtAlternates.Value.Value <= 0)
            {
                MessageBox.Show("numarul de alternari intre comenzi si note de plata trebuie sa fie mai mare decat zero");
                return;
            }
            if (_selectedTable == null)
            {
                MessageBox.Show("Nu ati selectat o masa");
                return;
            }
            if (_selectedMenuItems.Count==0)
            {
                MessageBox.Show("Nu ati selectat nici un produs!");
                return;
            }
            // The items are copied into a new array, so later additions to the form's list don't
            // change what the service received.
            ServicesFactory.GetService<IOrderService>().Simulate(_selectedTable, txtNumberOfSimulations.Value.Value, txtAlternates.Value.Value, new List<FoodMenuItem>(_selectedMenuItems).ToArray());
        }

    }
}
