/*
 * Application entry point. It optionally asks for the working mode, starts the network connection
 * manager and shows the login dialog. MainForm runs only after a successful login, and the input
 * panel is deactivated once it closes. Any exception is shown and then logged as unhandled, with
 * failures of the logger ignored, and the cursor is always reset.
 */
using System;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    static class Program
    {
        [MTAThread]
        static void Main()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                SelectWorkingMode();
                // The wait cursor is set again after the mode selection dialog has closed.
                Cursor.Current = Cursors.WaitCursor;
                ServicesFactory.GetService<INetworkConnectionManager>().Start();
                if (DialogResult.OK == LoginForm.Login()) 
                {
                    Application.Run(new MainForm());
                    ServicesFactory.GetService<IInputPanelManager>().Deactivate();
                }
                // Reached only on the normal path, so an exception skips ending the connection
                // manager.
                ServicesFactory.GetService<INetworkConnectionManager>().End();
            }
            catch (Exception err)
            {
                MobileMessageBox.ShowException(err);
                try
                {
                    ServicesFactory.GetService<IExceptionsLogger>().LogUnhandledException(err);
                }
                catch { }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        static void SelectWorkingMode()
        {
            // When offline work is not allowed, no dialog is shown and CurrentWorkingMode keeps
            // its existing value.
            if (!LocalConfigurations.OfflineWorkingModeAllowed)
                return;

            WorkingModeSelectionForm frm = new WorkingModeSelectionForm();
            frm.ShowDialog();
            LocalConfigurations.CurrentWorkingMode = frm.SelectedWorkingMode;
        }
    }
}
