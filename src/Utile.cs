using System;
using System.Net;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    public static class Utile
    {

        /// <summary>
        /// returns a user friendly description for a http exception.
        /// </summary>
        public static string WebExceptionToString(WebException webEx)
        {
            // Response is null when no HTTP response arrived, such as on a connection failure or
            // timeout, so only the full exception text can be shown.
            HttpWebResponse webResponse = webEx.Response as HttpWebResponse;
            if(webResponse == null)
                return webEx.ToString();
            else if(webResponse.StatusCode == HttpStatusCode.Unauthorized || webResponse.StatusCode == HttpStatusCode.Forbidden)
            {
                // Both 401 and 403 are reported to the user as a wrong user name or password.
                return "Numele sau parola introdusa nu este corect(a) !";
            }
            else
                return "A aparut o eroare in comunicatia cu serverul; status : " + webResponse.StatusCode.ToString()
                    + " (" + webResponse.StatusDescription + webResponse + ") ;" + LocalConfigurations.NewLine + "Eroare : " + webEx.ToString();
        }

        /// <summary>
        /// get the list of ip addresses associated with this computer 
        /// </summary>
        public static IPAddress[] GetMyIPAdresses()
        {
            return Dns.GetHostEntry(Dns.GetHostName()).AddressList;
        }


        /// <summary>
        /// Returns an empty list, never null, when the file does not exist. Other IO errors still
        /// throw.
        /// </summary>
        public static List<string> GetLinesFromFile(string fileName)
        {
            if (!File.Exists(fileName))
                return new List<string>();

            List<string> lines = new List<string>();
            using (StreamReader file = File.OpenText(fileName))
            {
                while (!file.EndOfStream)
                {
                    lines.Add(file.ReadLine());
                }
            }

            return lines;
        }

        /// <summary>
        /// recalculeaza un x calculat pt rezolutia 240 pt a se potrivi pe ecranul curent.
        /// daca se ruleaza in medii desktop, returneaza x daca ramane acelasi
        /// </summary>
        public static int ConvertXToCurrentResolution(int valueOn240By320)
        {
            if (LocalConfigurations.IsRunningOnPC)
                return valueOn240By320;

            // Scales from a 240-pixel design width. The decimal division keeps the fraction until
            // the final cast truncates: on a 480-wide screen, 10 becomes 20; on a 320-wide screen,
            // 10 becomes 13.
            return (int)(((decimal)Screen.PrimaryScreen.Bounds.Width) / 240 * valueOn240By320);
        }

        /// <summary>
        /// recalculeaza un y calculat pt rezolutia 320 pt a se potrivi pe ecranul curent.
        /// daca se ruleaza in medii desktop, returneaza y daca ramane acelasi
        /// </summary>
        public static int ConvertYToCurrentResolution(int valueOn240By320)
        {
            if (LocalConfigurations.IsRunningOnPC)
                return valueOn240By320;

            // Scales from a 320-pixel design height: on a 640-high screen, 10 becomes 20.
            return (int)(((decimal)Screen.PrimaryScreen.Bounds.Height) / 320 * valueOn240By320);
        }

        /// <summary>
        /// represents the datetime as a string, like 10:27
        /// </summary>
        public static string ToRomanianShortTime(this DateTime dateTime)
        {
            // Uses a 24-hour, zero-padded hour and minute with no seconds, so 9:05 in the morning
            // gives "09:05".
            return dateTime.Hour.ToString().PadLeft(2, '0') + ":" + dateTime.Minute.ToString().PadLeft(2, '0');
        }
    }
}
