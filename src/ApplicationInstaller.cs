/*
 * Fetches the installer address from the web service, shows a notice, closes the given form and
 * then starts that address as a process. The two public overloads differ only in how the service
 * proxy is built: from an explicit URL and credentials, or from the gateway's defaults.
 */
using System.Windows.Forms;
using System.Diagnostics;

namespace Flex.PriroNex.Mobile
{
    public static class ApplicationInstaller
    {
        public static void InstallLastVersion(Form startingForm,string webServiceURL, string userName, string password)
        {
            InstallLastVersion(startingForm,PriroNexWebservicesGateway.CreateWebService(webServiceURL, userName, password));
        }

        public static void InstallLastVersion(Form startingForm)
        {
            InstallLastVersion(startingForm,PriroNexWebservicesGateway.CreateWebService());
        }

        private static void InstallLastVersion(Form startingForm,PriroNexServices.Service service)
        {
            string prironexLastVersionUrl;
            //get the last version path from prironex site
            prironexLastVersionUrl = service.GetPriroNexMobileAppInstallationURL();
            // The message box blocks, so the form closes and the installer starts only after the
            // user dismisses it.
            MessageBox.Show("Aplicatia se va inchide acum pentru a instala ultima versiune. Dupa instalare va trebui sa reporniti d-voastra aplicatia.");
            startingForm.Close();
            Process.Start(prironexLastVersionUrl, string.Empty); 
        }
    }
}
