// Stands in for the back-office server: starts the stand-in web service on loopback.
using System;
using System.IO;
using System.Net;

namespace PriroNexServer
{
    /// <summary>
    /// mono PriroNexServer.exe PORT data.xml — answers on http://127.0.0.1:PORT/ at any path, with the
    /// state seeded from the data file; the log is written beside it.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("Folosire: mono PriroNexServer.exe PORT data.xml");
                return 1;
            }
            int port = int.Parse(args[0]);
            string dataFile = Path.GetFullPath(args[1]);
            BackOffice backOffice = new BackOffice(ServerData.Load(dataFile),
                Path.Combine(Path.GetDirectoryName(dataFile), "PriroNexServer.log"));
            SoapEndpoint endpoint = new SoapEndpoint(backOffice);

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("PriroNexServer asculta pe http://127.0.0.1:" + port + "/PriroNexWebservice/service.asmx");
            // One call at a time, so the back office needs no locking.
            while (true)
                endpoint.Answer(listener.GetContext());
        }
    }
}
