/*
 * Lists the web browsers registered on the machine by reading the StartMenuInternet key under
 * HKEY_LOCAL_MACHINE, and tries the WOW6432Node copy when the first key is missing. Both
 * GetBrowsers variants walk each subkey and take its display name, its open command as Path and
 * its DefaultIcon value. They strip surrounding quotes with StripQuotes and read the file version
 * from Path. GetBrowsers keeps entries whose command key is missing and marks their version
 * Desconocida. GetBrowsers_V2 drops any entry whose reading throws, and returns a lone Chrome
 * entry when no list is found.
 */
namespace JALVIVIK.Models
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using Microsoft.Win32;
    using JALVIVIK.Models.DataModels;

    public static class Extensions
    {
        #region GETBROWSERS

        /// <summary>
        /// Obtenemos los Navegadores almacenados en la maquina
        /// </summary>
        /// <returns>Lista de navegadores</returns>
        public static List<Browser> GetBrowsers()
        {
            Browser b;
            RegistryKey browsers = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Clients\StartMenuInternet");

            if (browsers == null)
                browsers = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Clients\StartMenuInternet");

            List<Browser> _browsers = new List<Browser>();

            // The root key is disposed when the loop ends; each subkey is disposed inside the loop
            // once its values are read.
            using (browsers)
            foreach (var browserName in browsers.GetSubKeyNames())
            {
                b = new Browser();
                RegistryKey browser = browsers.OpenSubKey(browserName);

                b.Name = (string)browser.GetValue(null);

                RegistryKey browserPath = browser.OpenSubKey(@"shell\open\command");
                // The open command's default value; null if the command key or value is missing.
                b.Path = browserPath?.GetValue(null)?.ToString().StripQuotes();
                browserPath?.Dispose();

                RegistryKey browserIconPath = browser.OpenSubKey(@"DefaultIcon");
                b.IconPath = browserIconPath?.GetValue(null)?.ToString().StripQuotes();
                browserIconPath?.Dispose();
                browser.Dispose();

                // The entry is added before Version is set; the list holds the same object, so the
                // version filled in next still shows in the result.
                _browsers.Add(b);

                if (b.Path != null)
                    b.Version = FileVersionInfo.GetVersionInfo(b.Path).FileVersion;
                else
                    b.Version = "Desconocida";
            }

            return _browsers;
        }

        public static List<Browser> GetBrowsers_V2()
        {
            Browser b;
            RegistryKey browsers = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Clients\StartMenuInternet");

            if (browsers == null)
                browsers = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Clients\StartMenuInternet");

            List<Browser> _browsers = new List<Browser>();

            // Without the registry's list (not Windows), Chrome is the one browser offered: its
            // driver finds the installed Chrome or Chromium by itself.
            if (browsers == null)
            {
                _browsers.Add(new Browser { Name = "Chrome", Version = "Desconocida" });
                return _browsers;
            }

            using (browsers)
            foreach (var browserName in browsers.GetSubKeyNames())
            {
                b = new Browser();

                // Any exception below, such as GetValue on a missing command or icon key, skips
                // only this browser.
                try
                {
                    RegistryKey browser = browsers.OpenSubKey(browserName);

                    b.Name = (string)browser.GetValue(null);

                    RegistryKey browserPath = browser.OpenSubKey(@"shell\open\command");
                    b.Path = browserPath.GetValue(null).ToString().StripQuotes();
                    browserPath.Dispose();

                    RegistryKey browserIconPath = browser.OpenSubKey(@"DefaultIcon");
                    b.IconPath = browserIconPath.GetValue(null).ToString().StripQuotes();
                    browserIconPath.Dispose();
                    browser.Dispose();

                    _browsers.Add(b);

                    if (b.Path != null)
                        b.Version = FileVersionInfo.GetVersionInfo(b.Path).FileVersion;
                    else
                        b.Version = "Desconocida";
                }
                catch (Exception)
                {
                    // b is in the list only if the failure came after Add, during the version
                    // lookup; otherwise Remove finds nothing and changes nothing.
                    _browsers.Remove(b);
                }
            }

            return _browsers;
        }

        /// <summary>
        /// Strips one pair of quotes only when both ends are quotes: "\"a.exe\"" becomes a.exe, but
        /// "\"a.exe\" --flag" comes back unchanged. A null s throws, which is why GetBrowsers calls
        /// this only after ?. on the value.
        /// </summary>
        public static string StripQuotes(this string s)
        {
            if (s.EndsWith("\"") && s.StartsWith("\""))
                return s.Substring(1, s.Length - 2);
            return s;
        }
        #endregion
    }
}
