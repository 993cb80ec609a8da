// Stand-in for the update checker JALVIVIK.Packages.NUpdate (AutoUpdater and its event arguments),
// with only the members the program calls. It reads an XML update feed of the form
// <item><version>1.2.3.4</version><url>...</url><changelog>...</changelog><mandatory>true</mandatory></item>,
// compares the feed's version with the running program's and reports the result.
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;

namespace JALVIVIK.Packages.NUpdate
{
    public delegate void CheckForUpdateEventHandler(UpdateInfoEventArgs args);

    public delegate void ApplicationExitEventHandler();

    /// <summary>
    /// Result of one update check: the error that stopped it, or whether the feed names a newer version.
    /// </summary>
    public class UpdateInfoEventArgs : EventArgs
    {
        public Exception Error { get; internal set; }

        public bool IsUpdateAvailable { get; internal set; }

        internal Version CurrentVersion { get; set; }

        internal Version InstalledVersion { get; set; }

        internal string DownloadURL { get; set; }

        internal string ChangelogURL { get; set; }

        internal bool Mandatory { get; set; }
    }

    public static class AutoUpdater
    {
        /// <summary>
        /// When set (or when the feed says so) the default prompt offers no way to decline the download.
        /// </summary>
        public static bool Mandatory;

        /// <summary>
        /// Raised with the check's result; while a handler is attached the default prompt is not shown.
        /// </summary>
        public static event CheckForUpdateEventHandler CheckForUpdateEvent;

        /// <summary>
        /// Raised after the download was started, so the program can close; without a handler the
        /// application exits.
        /// </summary>
        public static event ApplicationExitEventHandler ApplicationExitEvent;

        /// <summary>
        /// Compares the feed with the entry assembly, or where there is none (a test host's domain)
        /// with the assembly that asked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Start(string url)
        {
            Start(url, Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly());
        }

        /// <summary>
        /// Reads the feed at <paramref name="url"/> in the background and compares it with the version of
        /// <paramref name="assembly"/> (the entry assembly when null). The result is reported on the
        /// calling thread's synchronization context when there is one.
        /// </summary>
        public static void Start(string url, Assembly assembly)
        {
            var context = SynchronizationContext.Current;
            Task.Run(() => Check(url, assembly)).ContinueWith(task =>
            {
                if (context != null)
                {
                    context.Post(state => Report(task.Result), null);
                }
                else
                {
                    Report(task.Result);
                }
            });
        }

        private static UpdateInfoEventArgs Check(string url, Assembly assembly)
        {
            var args = new UpdateInfoEventArgs();
            try
            {
                args.InstalledVersion = (assembly ?? Assembly.GetEntryAssembly()).GetName().Version;

                string feed;
                using (var client = new WebClient())
                {
                    feed = client.DownloadString(url);
                }

                var item = XDocument.Parse(feed).Root.DescendantsAndSelf("item").First();
                args.CurrentVersion = new Version(((string)item.Element("version")).Trim());
                args.DownloadURL = ((string)item.Element("url"))?.Trim();
                args.ChangelogURL = ((string)item.Element("changelog"))?.Trim();
                args.Mandatory = bool.TryParse(((string)item.Element("mandatory"))?.Trim(), out var mandatory) && mandatory;
                args.IsUpdateAvailable = args.CurrentVersion > args.InstalledVersion;
            }
            catch (Exception ex)
            {
                args.Error = ex;
                args.IsUpdateAvailable = false;
            }

            return args;
        }

        private static void Report(UpdateInfoEventArgs args)
        {
            var handler = CheckForUpdateEvent;
            if (handler != null)
            {
                handler(args);
                return;
            }

            if (args.Error != null)
            {
                MessageBox.Show(args.Error.Message, "Update check failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!args.IsUpdateAvailable)
            {
                MessageBox.Show($"Version {args.InstalledVersion} is the latest version.", "No update available", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            bool mandatory = Mandatory || args.Mandatory;
            string text = $"Version {args.CurrentVersion} is available (installed: {args.InstalledVersion})."
                          + (string.IsNullOrEmpty(args.ChangelogURL) ? "" : Environment.NewLine + args.ChangelogURL)
                          + Environment.NewLine + (mandatory ? "The update is required and will be downloaded now." : "Download it now?");
            var answer = MessageBox.Show(text, "Update available", mandatory ? MessageBoxButtons.OK : MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (answer != DialogResult.Yes && answer != DialogResult.OK)
            {
                return;
            }

            try
            {
                Process.Start(new ProcessStartInfo(args.DownloadURL) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Download failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var exit = ApplicationExitEvent;
            if (exit != null)
            {
                exit();
            }
            else
            {
                Application.Exit();
            }
        }
    }
}
