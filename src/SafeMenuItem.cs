/*
 * Wraps a menu item's click so its handlers run under the wait cursor and any exception they throw
 * goes to MobileMessageBox. The static factory returns an item with its text and handler already
 * attached.
 */
using System;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    public class SafeMenuItem : MenuItem
    {
        public SafeMenuItem()
        {}

        public static SafeMenuItem CreateSafeMenuItem(string text, EventHandler onClick)
        {
            SafeMenuItem result = new SafeMenuItem();
            result.Text = text;
            result.Click += onClick;
            return result;
        }

        /// <summary>
        /// Shows exceptions from click handlers instead of passing them on, as SafeButton does.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                base.OnClick(e);
            }
            catch (Exception ex)
            {
                MobileMessageBox.ShowException(ex);
            }
            finally
            {
                // This runs in finally, so the cursor goes back to normal even after a handler
                // throws.
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
