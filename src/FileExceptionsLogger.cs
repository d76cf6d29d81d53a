/*
 * Writes exception reports to a log file in the configuration folder, appending to the file or
 * creating it on first use. Each report is a blank line and a marker line, followed by the text
 * from FormatException. That text gives the waiter name, device time, application version, working
 * mode and connection state, then the exception details. FormatException is static, so the same
 * text can be built without writing a log file.
 */
using System;
using System.IO;

namespace Flex.PriroNex.Mobile
{
    public class FileExceptionsLogger
    {
        private string _userName;

        public FileExceptionsLogger(string userName)
        {
            _userName = userName;
        }

        public void ReportToLogFile(Exception ex, bool isUnHandled)
        {
            StreamWriter streamWriter = null;
            if (File.Exists(LocalConfigurations.ExceptionsLogFileName))
                streamWriter = File.AppendText(LocalConfigurations.ExceptionsLogFileName);
            else
                streamWriter = File.CreateText(LocalConfigurations.ExceptionsLogFileName);
            // The writer is opened before the try block, so a failure to open the file propagates
            // with nothing to close. Once the file is open, the writer is closed even if
            // formatting throws.
            try
            {
                streamWriter.WriteLine();                
                streamWriter.WriteLine("------->");
                streamWriter.WriteLine(FormatException(ex, streamWriter.NewLine, isUnHandled, _userName));                
            }
            finally
            {
                streamWriter.Close();
            }
        }

        public static string FormatException(Exception ex, string newLine, bool isUnHandled, string userName)
        {
            string result = (isUnHandled ? "Unhandled exception" : "Handled exception") + newLine;
            result += "Waiter: " + userName + newLine;
            result += "Device date and time: " + DateTime.Now.ToString() + newLine;
            result += "Application version: " + Version.Number.ToString() + newLine;
            result += "Working mode: " + LocalConfigurations.CurrentWorkingMode.ToString() + newLine;
            result += "Is connected: " + ServicesFactory.GetService<INetworkConnectionManager>().IsConnected + newLine;
            if (ex is System.Net.WebException)
                result += Utile.WebExceptionToString(ex as System.Net.WebException);
            else
                result += ex.ToString();
            return result;
        }
    
    }
}
