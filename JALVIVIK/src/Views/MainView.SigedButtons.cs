/*
 * Two SIGED toolbar handlers take credentials and a browser choice from a login dialog, store them
 * in the form's user, password and browser fields, and hand them to the controller. Before that
 * hand-off, when the chosen browser's Id is sigedChromeVersion and its Version differs from the
 * one saved in the profile, they fetch a version catalogue, look up a win64 chromedriver for the
 * browser's first three version parts and await DownloadChromeDriver. That method downloads the
 * zip into memory behind a progress dialog with the form disabled, extracts chromedriver.exe into
 * the application data folder and saves the new version in the profile, so a later click with the
 * same browser skips the download.
 */
using JALVIVIK.Controllers;
using JALVIVIK.Core.Interfaces;
using JALVIVIK.Localization;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Helper;
using JALVIVIK.Models.Models;
using JALVIVIK.Packages.Configuration;
using JALVIVIK.Packages.Logger;
using JALVIVIK.Packages.Logger.Constants;
using JALVIVIK.Presentation.Views.Resources.Helper;
using JALVIVIK.Presentation.Views.ViewContracts;
using Powersoft.Components.Xtra.Toolbar;
using Powersoft.Components.Xtra.Toolbar.Controls;
using Powersoft.Controls.Navigator;
using Powersoft.Controls.Toolkit;
using Powersoft.Controls.Workspace;
using Powersoft.Controls.Workspace.Menu;
using System;
using System.ComponentModel.Composition;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace JALVIVIK.Presentation.Views
{
    [Export(typeof(IHost))]
    public partial class MainView : PowersoftForm, IMainView, IHost
    {
        #region Variables

        /// <summary>
        /// Credentials from the most recently accepted login dialog; each accepted dialog
        /// overwrites them just before they are passed to the controller.
        /// </summary>
        string user;
        string password;
        /// <summary>
        /// Filled from the dialog's combo box with an as-cast, so it is null when the selected item
        /// is not a Browser.
        /// </summary>
        Browser browser;
        #endregion

        #region EventHandlers

        /// <summary>
        /// Does nothing unless ActivePageEstudiante is set; a cancelled dialog leaves the stored
        /// fields untouched and skips the controller.
        /// </summary>
        private async void btnInicioSigedRollBacks_Click(object sender, EventArgs e)
        {
            if (ActivePageEstudiante != null)
            {
                // Mostrar el diálogo de login
                using LoginSiged loading = new LoginSiged(Profile);
                if (loading.ShowDialog() == DialogResult.OK)
                {
                    //Obtener credenciales
                    user = loading.txtUser.Text;
                    password = loading.txtPassword.Text;

                    browser = loading.cboBrowser.SelectedItem as Browser;

                    // The stored full version is compared with the browser's full Version, so a
                    // difference in any of the four parts triggers the lookup.
                    string versionInstalled = Profile.GetValue("Snep", "sigedChromeVersion", "83.0.4103.39");
                    // Only the browser entry with this Id uses the downloaded driver; other
                    // browsers go straight to the controller.
                    if (browser.Id.Equals("sigedChromeVersion") && versionInstalled != browser.Version)
                    {
                        // Any failure in the catalogue fetch, lookup or download is shown and ends
                        // the handler, so the controller is not started after a failed update.
                        try
                        {
                        // Descargar la variante estable que coincide
                        ChromeVersions versionData = await new SettingsController().GetVersions();

                        // Divider por punto todo mi string y tomar los primeros 3
                        string version = string.Join(".", browser.Version.Split('.').Take(3));

                        // Si el diccionario contiene la versión
                        if (versionData.builds.ContainsKey(version))
                        {
                            // Keyed by the trimmed version, e.g. 120.0.6099.109 becomes 120.0.6099
                            // before the lookup.
                            var chromeBuild = versionData.builds[version];
                            var chromedriver = chromeBuild.downloads.chromedriver.FirstOrDefault(c => c.platform == "win64");

                            // With no matching build or no win64 entry, nothing is downloaded and
                            // the controller still runs with whatever driver is on disk.
                            if (chromedriver != null)
                            {
                                await DownloadChromeDriver(chromedriver.url, browser.Version);
                            }
                        }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                    }


                    // Runs after the download has finished, because DownloadChromeDriver is
                    // awaited above.
                    controller.AcademicoSigedList(user, password, browser);

                }
            }

        }
        /// <summary>
        /// Same flow as the rollback button but without the ActivePageEstudiante check, ending in
        /// the notes controller call.
        /// </summary>
        private async void btnInicioSigedNotes_Click(object sender, EventArgs e)
        {
            // Mostrar el diálogo de login
            using LoginSiged loading = new LoginSiged(Profile);
            if (loading.ShowDialog() == DialogResult.OK)
            {
                //Obtener credenciales
                user = loading.txtUser.Text;
                password = loading.txtPassword.Text;

                browser = loading.cboBrowser.SelectedItem as Browser;

                string versionInstalled = Profile.GetValue("Snep", "sigedChromeVersion", "83.0.4103.39");
                if (browser.Id.Equals("sigedChromeVersion") && versionInstalled != browser.Version)
                {
                    try
                    {
                    // Descargar la variante estable que coincide
                    ChromeVersions versionData = await new SettingsController().GetVersions();

                    // Divider por punto todo mi string y tomar los primeros 3
                    string version = string.Join(".", browser.Version.Split('.').Take(3));

                    // Si el diccionario contiene la versión
                    if (versionData.builds.ContainsKey(version))
                    {
                        var chromeBuild = versionData.builds[version];
                        var chromedriver = chromeBuild.downloads.chromedriver.FirstOrDefault(c => c.platform == "win64");

                        if (chromedriver != null)
                        {
                            await DownloadChromeDriver(chromedriver.url, browser.Version);
                        }
                    }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                }

                controller.AcademicoSigedFillNotes(user, password, browser);

            }

        }

        //Descargar todo
        public async Task DownloadChromeDriver(string url, string version)
        {

            // Crear y mostrar el diálogo de progreso
            ProgressDialog progressDialog = new ProgressDialog();
            // The dialog is non-modal, so the form is disabled separately below and re-enabled
            // only in the completion handler.
            progressDialog.Show(this);

            // Inicializar el progreso
            progressDialog.ReportProgress(new ProgressInfo
            {
                Current = -1, // Indeterminado
                Total = -1,
                Message = "Descargando recursos..."
            });

            // Stays disabled until DownloadDataCompleted runs; if that handler never fires, the
            // form stays disabled.
            Native.SetNativeEnabled(this, false);

            using (WebClient wc = new WebClient())
            {
                // Suscribirse a los eventos de progreso y finalización
                wc.DownloadProgressChanged += (s, e) =>
                {
                    // A non-positive total means the server gave no length; skipping keeps the
                    // dialog in its indeterminate state.
                    if (e.TotalBytesToReceive <= 0) return;
                    double bytesIn = double.Parse(e.BytesReceived.ToString());
                    double totalBytes = double.Parse(e.TotalBytesToReceive.ToString());
                    // For example, 2,500,000 of 10,000,000 bytes gives 25, reported as Current 25
                    // of Total 100.
                    double percentage = bytesIn / totalBytes * 100;

                    // Actualizar el progreso
                    progressDialog.ReportProgress(new ProgressInfo
                    {
                        Current = (int)percentage, // Porcentaje calculado
                        Total = 100,
                        Message = "Descargando recursos..."
                    });
                };

                // The dialog is closed and the form restored before the result is checked, so the
                // UI recovers even on error or cancel.
                wc.DownloadDataCompleted += (s, e) =>
                {
                    // Cierra el diálogo una vez completada la descarga
                    progressDialog.Close();

                    Native.SetNativeEnabled(this, true);
                    this.Show();
                    this.Focus();

                    // Si la descarga fue cancelada o hubo un error
                    if (e.Cancelled || e.Error != null) return;

                    // Procesar el archivo descargado
                    using (var memoryStream = new MemoryStream(e.Result))
                    using (var zip = new ZipArchive(memoryStream))
                    {
                        foreach (var entry in zip.Entries)
                        {
                            // Name excludes the folder path, so a chromedriver.exe nested in a
                            // subfolder of the zip still matches.
                            if (entry.Name.Equals("chromedriver.exe"))
                            {
                                // The fixed path is where the downloaded driver is kept; the
                                // folder is created on first use.
                                string appDataPath = Path.Combine(Paths.AppDataPath, @"Absolute\files\5.1.0", "sigedChromeVersion");

                                if (!Directory.Exists(appDataPath))
                                {
                                    Directory.CreateDirectory(appDataPath);
                                }

                                string destinationPath = Path.Combine(appDataPath, entry.Name);
                                try
                                {
                                // The profile version is written only after a successful
                                // extraction; an IOException, such as a driver file still in use,
                                // is shown and the old version stays recorded, so the next click
                                // retries.
                                entry.ExtractToFile(destinationPath, overwrite: true);

                                //Actualizar version actual del driver
                                Profile.SetValue("Snep", "sigedChromeVersion", version);
                                }
                                catch (IOException ex)
                                {
                                    MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                    }
                };

                // Iniciar la descarga
                await wc.DownloadDataTaskAsync(new Uri(url));
            }
        }

        #endregion

    }
}
