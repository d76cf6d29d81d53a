/*
 * A modal login dialog. On load it fills the user-name and server-address combo boxes from locally
 * cached files, selects the first entry of each, and moves focus to the password when a user name
 * is present. OK logs in through ILoginService at once when connected, or else waits for the
 * connection manager's Connected event. A successful login sets DialogResult to OK and closes the
 * form, and Login() returns that result to the caller. The menu also offers diagnostics and
 * installing the latest version against the typed server address.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace Flex.PriroNex.Mobile
{
    public partial class LoginForm : FormBase
	{
		public LoginForm()
		{
			InitializeComponent();
            // Set after InitializeComponent so the designer's placeholder text is replaced.
            this.lblApplicationVersion.Text = "Versiune program: " + Version.Number.ToString();
		}


		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );
			CreateMenuItems();
			LoadCachedUserNamesComboBox();
			this.LoadCachedServerUrlComboBox();
			// The user name is only non-empty here when the cache held at least one name, which
			// was then selected.
			if ( cboUserName.Text.Length > 0 )
				txtPassword.Focus();
		}

	

		private void LoadCachedUserNamesComboBox()
		{
			string[] userNames = GetCachedUserNames();

			foreach ( string userName in userNames )
				cboUserName.Items.Add( userName );

			// An empty cache leaves the combo box with no selection and empty text.
			if ( userNames.Length > 0 )
				cboUserName.SelectedIndex = 0;
		}

        private void LoadCachedServerUrlComboBox()
        {
            string[] serverUrls = GetCachedServerUrls();

            foreach (string serverUrl in serverUrls)
                cboServerUrl.Items.Add(serverUrl);

            if (serverUrls.Length > 0)
                cboServerUrl.SelectedIndex = 0;
        }


		private string[] GetCachedUserNames()
		{
			// Each line of the cache file becomes one entry in file order, so the file's first
			// line becomes the default selection.
			return Utile.GetLinesFromFile( LocalConfigurations.GetFileNameForCachedUsers() ).ToArray();
		}
        private string[] GetCachedServerUrls()
        {
            return Utile.GetLinesFromFile(LocalConfigurations.GetFileNameForCachedServerUrls()).ToArray();
        }


		public static DialogResult Login()
		{
			return new LoginForm().ShowDialog();
		}

		private void butOK_Click( object sender, EventArgs e )
		{
			INetworkConnectionManager connectionManager = ServicesFactory.GetService<INetworkConnectionManager>();
			// While offline, login waits for the Connected event instead of running now; a second
			// OK while waiting still subscribes only once.
			if (false == connectionManager.IsConnected)
			{
				connectionManager.ShowWait();
				connectionManager.Connected -= new ConnectedEventHandler(NetworkConnectionManager_Connected);
				connectionManager.Connected += new ConnectedEventHandler(NetworkConnectionManager_Connected);
			}
			else
			    ExecuteLogin();
		}

		/// <summary>
		/// Any exception from the login is shown in a message box instead of escaping the event.
		/// The handler unsubscribes itself in finally, so a later reconnect does not log in a
		/// second time.
		/// </summary>
		void NetworkConnectionManager_Connected()
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				ExecuteLogin();
			}
            catch (Exception err)
            {
                MobileMessageBox.ShowException(err);
            }
			finally
			{
				Cursor.Current = Cursors.Default;
				ServicesFactory.GetService<INetworkConnectionManager>().Connected -= new ConnectedEventHandler(NetworkConnectionManager_Connected);
			}
		}

		/// <summary>
		/// If the login call throws, DialogResult is not set and the dialog stays open.
		/// </summary>
		private void ExecuteLogin()
		{
            ServicesFactory.GetService<ILoginService>().Login(cboUserName.Text, txtPassword.Text,cboServerUrl.Text);
			DialogResult = DialogResult.OK;
			this.Close();
		}


		/// <summary>
		/// Opens the exceptions log for appending, or creates it when it does not exist. It then
		/// writes a blank line and a line such as "Sync -&gt; 1.5" for an action that took one and
		/// a half seconds.
		/// </summary>
		public static void Log( string action, TimeSpan ts )
		{
			// This text is always added, making the file longer over time
			// if it is not deleted.
			StreamWriter sw = null;
			string fileName = LocalConfigurations.ExceptionsLogFileName;

			if ( File.Exists( fileName ) )
				sw = File.AppendText( fileName );
			else
				sw = File.CreateText( fileName );

			try
			{
				sw.WriteLine();
				sw.WriteLine( action + " -> " + ts.TotalSeconds.ToString() );
			}
			finally
			{
				sw.Close();
			}
		}

		private void butCancel_Click( object sender, EventArgs e )
		{
			// A login still waiting for the connection is given up with the form.
			ServicesFactory.GetService<INetworkConnectionManager>().Connected -= new ConnectedEventHandler(NetworkConnectionManager_Connected);
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void mnuDiagnostics_Click( object sender, EventArgs e )
		{
			// The diagnostics form receives whatever server address is currently typed, even when
			// it is empty.
			DiagnosticFrm frm = new DiagnosticFrm(cboServerUrl.Text);
			frm.ShowDialog();
		}

		private void mnuInstallLastVersion_Click( object sender, EventArgs e )
		{
			// The offline check comes first, so offline mode refuses the install even when an
			// address is present.
			if ( LocalConfigurations.CurrentWorkingMode == WorkingMode.OffLine )
			{
				MessageBox.Show( "Optiunea de instalare a ultimei versiuni de program nu este disponibila in modul de lucru Offline" );
				return;
			}

            // An address made only of spaces counts as missing.
            if (cboServerUrl.Text == null || cboServerUrl.Text.Trim().Length == 0)
            {
                MessageBox.Show("Introduceti adresa server-ului");
                return;
            }

            ApplicationInstaller.InstallLastVersion(this, cboServerUrl.Text, cboUserName.Text, txtPassword.Text);
		}

        private void butEditServerAddress_Click(object sender, EventArgs e)
        {
            ServerAddressEditForm f = null;
            if (cboServerUrl.Text.Length > 0)
                f = new ServerAddressEditForm(cboServerUrl.Text);
            else
                f = new ServerAddressEditForm();

            // Cancelling the edit leaves the list untouched. On OK the new URI is inserted at the
            // top and selected, and any identical earlier entry stays in the list.
            if (DialogResult.OK != f.ShowDialog())
                return;

            cboServerUrl.Items.Insert(0, f.URI);
            cboServerUrl.SelectedIndex = 0;
        }
	}
}
