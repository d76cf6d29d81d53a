/*
 * A modal form that shows text in a read-only multiline box closed by one button. Its constructor
 * is private, so only the static methods create it. ShowException shows a ValidationException as a
 * plain message box. Any other exception is first logged, unless it is a known one, and is then
 * shown as a friendly message, a formatted web error, or its full ToString text.
 */
using System;
using System.Windows.Forms;
using System.Net;

namespace Flex.PriroNex.Mobile
{
    public partial class MobileMessageBox : FormBase
    {
       

        private MobileMessageBox()
        {
            InitializeComponent();
        }


        #region EventHandlers
        private void butClose_Click(object sender, EventArgs e)
        {
           
            this.Close();
        }
        #endregion

        #region Static Members
        public static void ShowMessage(string message)
        {
            // The form is disposed once the dialog closes, so no window outlives the call.
            using (MobileMessageBox mb = new MobileMessageBox())
            {
                mb.txtMessage.Text = message;
                mb.ShowDialog();
            }
        }

        public static void ShowException(Exception ex)
        {
            if (ex is ValidationException)
            {
                MessageBox.Show(ex.Message);
                return;
            }



            Cursor.Current = Cursors.WaitCursor;
            // Failures of the logger itself are swallowed so the error is still displayed.
            try
            {
                if (!KnownExceptions.IsKnownException(ex))
                    ServicesFactory.GetService<IExceptionsLogger>().LogHandledExceptions(ex);
            }
            catch { }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            
            if (KnownExceptions.IsKnownException(ex))
            {
                MessageBox.Show(KnownExceptions.GetKnownExceptionFriendlyMessage(ex));
            }
            else if (ex is WebException)
                ShowMessage(Utile.WebExceptionToString(ex as WebException));
            else
                ShowMessage(ex.ToString());

        }

        #endregion
    }
}
