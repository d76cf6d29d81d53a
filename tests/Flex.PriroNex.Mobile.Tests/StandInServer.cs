using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Flex.PriroNex.Mobile.Tests
{
    /// <summary>
    /// The stand-in back-office server (stubs/PriroNexServer) run under mono on a free loopback
    /// port, over a copy of its data file in a folder of its own; Dispose stops it.
    /// </summary>
    public sealed class StandInServer : IDisposable
    {
        private readonly Process _process;
        public readonly string Url;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "prironex-server-" + Guid.NewGuid().ToString("N"));

        public StandInServer()
            : this(null)
        {}

        /// <summary>
        /// editData, when given, changes the seed (e.g. a setting) before the server reads it.
        /// </summary>
        public StandInServer(Func<string, string> editData)
        {
            // The tests run from tests/<project>/bin/<Configuration>/net48; the server is built alike.
            DirectoryInfo output = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            DirectoryInfo root = output;
            while (!Directory.Exists(Path.Combine(root.FullName, "stubs", "PriroNexServer")))
                root = root.Parent;
            string server = Path.Combine(root.FullName, "stubs", "PriroNexServer");
            string exe = Path.Combine(server, "bin", output.Parent.Name, output.Name, "PriroNexServer.exe");
            Directory.CreateDirectory(Folder);
            string data = Path.Combine(Folder, "data.xml");
            File.Copy(Path.Combine(server, "data.xml"), data);
            if (editData != null)
                File.WriteAllText(data, editData(File.ReadAllText(data)));

            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            _process = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\"", exe, port, data))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Its first line tells that it listens.
            string line = _process.StandardOutput.ReadLine();
            if (line == null || !line.Contains("asculta"))
                throw new InvalidOperationException("The stand-in server did not start: " + exe);
            Url = "http://127.0.0.1:" + port + "/PriroNexWebservice/service.asmx";
        }

        public string Log
        {
            get
            {
                string log = Path.Combine(Folder, "PriroNexServer.log");
                return File.Exists(log) ? File.ReadAllText(log) : "";
            }
        }

        public void Dispose()
        {
            if (!_process.HasExited)
                _process.Kill();
            _process.WaitForExit();
            _process.Dispose();
        }
    }
}
