/*
 * Asks for a supervisor name and password and hands them to a callback given at construction; the
 * dialog does not check the password itself. Supervisor names are loaded from the login service
 * when the dialog is built. The last supervisor who confirmed is kept in a static field so later
 * dialogs can preselect that name. OK requires a chosen supervisor and a non-blank password, calls
 * the callback, then closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    public partial class RequestSupervisorPasswordDialog : FormBase
    {
        #region Cached values
        /// <summary>
        /// Shared by all instances; empty until the first OK that gets past the callback.
        /// </summary>
        private static string _lastSupervisor = string.Empty;
        #endregion
        
        #region Delegates

        public delegate void OkEventHandler(string supervisor, string password);

        #endregion

        private OkEventHandler _okHandler = null;

        public RequestSupervisorPasswordDialog(OkEventHandler okHandler)
        {
            InitializeComponent();
            _okHandler = okHandler;
            cboSupervisor.Items.Clear();
            foreach(string userName in ServicesFactory.GetService<ILoginService>().GetSupervisors())
                cboSupervisor.Items.Add(userName);

        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // A single supervisor is always preselected. Otherwise the remembered name is matched
            // ignoring case, and no match leaves nothing selected.
            if (cboSupervisor.Items.Count == 1)
                cboSupervisor.SelectedIndex = 0;
            else if (_lastSupervisor.Length > 0)
            {
                for (int i = 0; i < cboSupervisor.Items.Count; i++)
                {
                    if (cboSupervisor.Items[i].ToString().Equals(_lastSupervisor, StringComparison.InvariantCultureIgnoreCase))
                    {
                        cboSupervisor.SelectedIndex = i;
                        break;
                    }
                }
            }

            // Once a supervisor is chosen, focus goes straight to the password box.
            if (cboSupervisor.SelectedIndex >= 0)
                txtPassword.Focus();
        }


        #region Control events handlers

        private void butOk_Click(object sender, EventArgs e)
        {
            if (cboSupervisor.SelectedIndex < 0)
            {
                MessageBox.Show("Trebuie sa precizati numele de utilizator al sefului de tura");
                return;
            }

            if (txtPassword.Text.Trim().Length == 0)
            {
                MessageBox.Show("Trebuie sa introduceti parola");
                return;
            }

            txtPassword.Focus();
            // The callback runs before the dialog closes. If it throws, the following lines do not
            // run, so the name is not remembered and no OK result is set.
            this._okHandler(this.Supervisor, this.Password);
            _lastSupervisor = cboSupervisor.Text;
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion

        #region Properties
        private string Supervisor
        {
            get { return cboSupervisor.Text; }
        }

        private string Password
        {
            // Trimmed, matching the blank check in butOk_Click; the supervisor name is passed as
            // the combo shows it.
            get { return txtPassword.Text.Trim(); }
        }
        #endregion
    }
}
