/*
 * Runs two SIGED flows from the main window, one that lists students and one that fills in grades.
 * Each flow shows a login dialog and keeps the user, password and chosen browser in form fields
 * that both flows share. It may then download and extract a browser driver before passing those
 * three values to GroupAcademico. During the download the form stays disabled behind a progress
 * dialog, and the handler that runs when the download completes restores it.
 */
using JALVIVIK.Controllers;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Models;
using JALVIVIK.Presentation.Views.ViewContracts;
using Powersoft.Controls.Toolkit;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views
{
    public partial class MainView : PowersoftForm, IMainView
    {
        #region SIGED

        /// <summary>
        /// Inicia flujo SIGED para listar estudiantes.
        /// </summary>
        private async void AcademicoSigedListAsync()
        {
            // Only the listing flow needs an active student page; the grade flow has no such
            // check.
            if (ActivePageEstudiante == null)
                return;

            using (var login = new LoginSiged(Profile))
            {
                if (login.ShowDialog() != DialogResult.OK)
                    return;

                // The values are read before the dialog is disposed at the end of the using block.
                cgbbUserSiged = login.txtUser.Text;
                cgbbPasswordSiged = login.txtPassword.Text;
                // If the selection is not a Browser this field becomes null, so the access in the
                // try below throws, its message is shown and the flow stops.
                cgbbBrowserSiged = login.cboBrowser.SelectedItem as Browser;
            }

            string installedVersion = Profile.GetValue("", "", "");
            try
            {
                // The driver is fetched only when the browser's Id matches the checked value and
                // the stored version differs from the selected browser's version.
                if (cgbbBrowserSiged.Id.Equals("") && installedVersion != cgbbBrowserSiged.Version)
                {
                    ChromeVersions versions = await new SettingsController().GetVersions();
                    // The key joins the first three dot-separated parts with no separator; for
                    // example "120.0.6099.109" becomes "12006099".
                    string build = string.Join("", cgbbBrowserSiged.Version.Split('.').Take(3));
                    if (versions.builds.ContainsKey(build))
                    {
                        // If no driver matches this platform, nothing is downloaded and the flow
                        // still continues.
                        ChromeDriver driver = versions.builds[build].downloads.chromedriver.FirstOrDefault(IsChromeDriverForPlatform);
                        if (driver != null)
                            await DownloadChromeDriverAsync(driver.url, cgbbBrowserSiged.Version);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure while looking up versions or downloading stops the flow before
                // GroupAcademico is called.
                MessageBox.Show(this, ex.Message);
                return;
            }

            // This call runs only after any download awaited above has finished.
            GroupAcademico.AcademicoSigedList(cgbbUserSiged, cgbbPasswordSiged, cgbbBrowserSiged);
        }

        /// <summary>
        /// Inicia flujo SIGED para rellenar notas.
        /// </summary>
        private async void AcademicoSigedFillNotesAsync()
        {
            using (var login = new LoginSiged(Profile))
            {
                if (login.ShowDialog() != DialogResult.OK)
                    return;

                cgbbUserSiged = login.txtUser.Text;
                cgbbPasswordSiged = login.txtPassword.Text;
                cgbbBrowserSiged = login.cboBrowser.SelectedItem as Browser;
            }

            string installedVersion = Profile.GetValue("", "", "");
            try
            {
                if (cgbbBrowserSiged.Id.Equals("") && installedVersion != cgbbBrowserSiged.Version)
                {
                    ChromeVersions versions = await new SettingsController().GetVersions();
                    string build = string.Join("", cgbbBrowserSiged.Version.Split('.').Take(3));
                    if (versions.builds.ContainsKey(build))
                    {
                        ChromeDriver driver = versions.builds[build].downloads.chromedriver.FirstOrDefault(IsChromeDriverForPlatform);
                        if (driver != null)
                            await DownloadChromeDriverAsync(driver.url, cgbbBrowserSiged.Version);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
                return;
            }

            GroupAcademico.AcademicoSigedFillNotes(cgbbUserSiged, cgbbPasswordSiged, cgbbBrowserSiged);
        }

        /// <summary>
        /// Descarga el controlador del navegador y lo extrae en la carpeta de datos de la aplicación.
        /// </summary>
        private async Task DownloadChromeDriverAsync(string url, string version)
        {
            var progress = new ProgressDialog();
            progress.Show(this);
            // Current and Total set to -1 start the dialog with no percentage.
            progress.ReportProgress(new ProgressInfo { Current = -1, Total = -1, Message = "" });
            Native.SetNativeEnabled(this, false);

            using (var client = new WebClient())
            {
                client.DownloadProgressChanged += (sender, e) =>
                {
                    // Updates are skipped when the total size is unknown, which also avoids
                    // dividing by zero.
                    if (e.TotalBytesToReceive <= 0)
                        return;
                    double received = e.BytesReceived;
                    double total = e.TotalBytesToReceive;
                    // For example, 2,500,000 of 10,000,000 bytes gives 25.
                    double percent = received / total * 100d;
                    progress.ReportProgress(new ProgressInfo { Current = (int)percent, Total = 100, Message = "" });
                };

                client.DownloadDataCompleted += (sender, e) =>
                {
                    // The form is restored before the error check, so it comes back even after a
                    // failed or cancelled download.
                    progress.Close();
                    Native.SetNativeEnabled(this, true);
                    Show();
                    Focus();

                    // In that case nothing is extracted and the stored version is not updated.
                    if (e.Cancelled || e.Error != null)
                        return;

                    using (var stream = new MemoryStream(e.Result))
                    using (var archive = new ZipArchive(stream))
                    {
                        foreach (ZipArchiveEntry entry in archive.Entries)
                        {
                            if (entry.Name.Equals(""))
                            {
                                string folder = Path.Combine(Paths.AppDataPath, "", "");
                                if (!Directory.Exists(folder))
                                    Directory.CreateDirectory(folder);

                                string file = Path.Combine(folder, entry.Name);
                                try
                                {
                                    // An existing file is overwritten, and the version is saved
                                    // only after the extraction succeeds.
                                    entry.ExtractToFile(file, true);
                                    Profile.SetValue("", "", version);
                                }
                                catch (IOException ex)
                                {
                                    // An IO error is shown and the loop moves on to the remaining
                                    // entries.
                                    MessageBox.Show(this, ex.Message);
                                }
                            }
                        }
                    }
                };

                // If the download fails, this await also throws, and the caller's catch reports
                // the error.
                await client.DownloadDataTaskAsync(new Uri(url));
            }
        }

        #endregion
    }
}
