/*
 * Holds process-wide settings in static members. These cover the working mode, platform detection,
 * the offline permission read from the registry and a lazily built input panel manager. They also
 * give paths under the application data folder for the exception log and for the cached user and
 * server URL lists. SaveItemToConfigFile merges one entry into such a list file and passes the
 * result to SaveItemsToConfigFile, which rewrites the whole file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace Flex.PriroNex.Mobile
{
    public static class LocalConfigurations
    {
        public static string NewLine = "\r\n";

        public static bool IsRunningOnPC
        {
            // Any platform other than Windows CE counts as a PC.
            get { return Environment.OSVersion.Platform != PlatformID.WinCE; }
        }

        private static WorkingMode _currentWorkingMode = WorkingMode.OnLine;
        public static WorkingMode CurrentWorkingMode
        {
            get { return _currentWorkingMode; }
            set { _currentWorkingMode = value; }
        }

        public static bool OfflineWorkingModeAllowed
        {
            get
            {
                // Registry.GetValue returns null when the key is missing and the "No" default when
                // only the value is missing. Any other value, compared case-insensitively, enables
                // offline work; for example "yes" or "1" both do.
                object itemValue = Registry.GetValue(@"HKEY_LOCAL_MACHINE\Software\RaltaVia\E-Club", "AllowWorkOffline", "No");
                if (itemValue == null)
                    return false;
                return (itemValue.ToString().ToUpper() != "NO");
            }
        }

        private static IInputPanelManager _inputPanelManager;

        public static IInputPanelManager InputPanelManager
        {
            get 
            {
                // The manager is chosen on first access and cached for all later calls.
                if (_inputPanelManager == null)
                {
                    if (IsRunningOnPC)
                        _inputPanelManager = new DesktopInputPanelManager();
                    else
                        _inputPanelManager = new MobileInputPanelManager();
                }
                return _inputPanelManager; 
            }
        }

        public static readonly string MONEY_FORMAT = "0.00";

        public static string ConfigurationFolderPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Flex.PriroNex"); }
        }

        public static string ExceptionsLogFileName
        {
            get { return Path.Combine(ConfigurationFolderPath, "exceptions.log"); }
        }

        public static string GetFileNameForCachedUsers()
        {
            return Path.Combine(ConfigurationFolderPath, "prironex_cachedusers.cfg");
        }

        public static string GetFileNameForCachedServerUrls()
        {
            return Path.Combine(ConfigurationFolderPath, "prironex_cachedurls.cfg");
        }

        /// <summary>
        /// The new item is lowercased before the duplicate check, but lines already in the file are
        /// compared as read. Example: the file holds a and b, newItem is C, and both flags are
        /// true. The item c is added, sorting gives a, b, c, and moving c to the top gives c, a, b.
        /// </summary>
        public static void SaveItemToConfigFile(string newItem, bool putNewItemOnTop,string configFileName,bool saveSorted)
        {
            List<string> existentItems = new List<string> (Utile.GetLinesFromFile(configFileName));
            newItem = newItem.ToLower();
            if (!existentItems.Contains(newItem))
            {
                existentItems.Add(newItem); 
            }
            if (saveSorted)
                existentItems.Sort();
            if (putNewItemOnTop)
            {
                existentItems.Remove(newItem);
                existentItems.Insert(0, newItem);
            }
            SaveItemsToConfigFile(existentItems.ToArray(), configFileName);
        }

        public static void SaveItemsToConfigFile(string[] items,string configFileName)
        {
            // The folder is created only when the file is absent, since an existing file implies
            // the folder exists. CreateText then writes a fresh file.
            if (File.Exists(configFileName))
                File.Delete(configFileName);
            else if (! Directory.Exists(ConfigurationFolderPath))
                    Directory.CreateDirectory(ConfigurationFolderPath);

            StreamWriter streamWriter = File.CreateText(configFileName);
            try
            {
                foreach (string item in items)
                    streamWriter.WriteLine(item);
            }
            finally
            {
                streamWriter.Close();
            }
        }
    
    }
}
