/*
 * A button that shows the wait cursor while its Click handlers run. It shows any exception they
 * throw through MobileMessageBox instead of letting it escape, and it restores the default cursor
 * in every case.
 */
using System;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
	public class SafeButton : System.Windows.Forms.Button
	{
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
				Cursor.Current = Cursors.Default;
			}
		}
	}
}
