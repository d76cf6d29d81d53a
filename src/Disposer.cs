using System.Collections.Generic;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// Disposes every element of a collection and leaves it empty, so the caller can fill it again.
    /// </summary>
    public static class Disposer
    {
        public static void Dispose(Control.ControlCollection controls)
        {
            List<Control> copy = new List<Control>();
            foreach (Control control in controls)
                copy.Add(control);
            controls.Clear();
            foreach (Control control in copy)
                control.Dispose();
        }

        public static void Dispose(Menu.MenuItemCollection menuItems)
        {
            List<MenuItem> copy = new List<MenuItem>();
            foreach (MenuItem menuItem in menuItems)
                copy.Add(menuItem);
            menuItems.Clear();
            foreach (MenuItem menuItem in copy)
                menuItem.Dispose();
        }
    }
}
