/*
 * The main window's helpers that its other parts call: opening the
 * grade book and the state that follows, closing every page, the start panel's lists, the
 * calendar's course-subject menu and the SIGED commands' pieces.
 */
using CP.Core;
using JALVIVIK.Core.Interfaces;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Views.ViewContracts;
using Powersoft.Controls.Navigator;
using Powersoft.Controls.Ribbon;
using Powersoft.Controls.Toolkit;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views
{
    public partial class MainView : PowersoftForm, IMainView
    {
        /// <summary>
        /// Whether the last grade book handed to RefreshListPath opened.
        /// </summary>
        private bool _bookOpen;

        /// <summary>
        /// The SIGED user and password of the last login.
        /// </summary>
        private string _usuario;
        private string _contraseña;

        /// <summary>
        /// The SIGED extract last requested, and the program showing it.
        /// </summary>
        private string _pathExcel;
        private Process _imageLoader;

        /// <summary>
        /// Opens the grade book named by PathFile, then sets the menus, buttons, trees and lists
        /// for whether it opened.
        /// </summary>
        private void RefreshListPath()
        {
            _bookOpen = ConectarseBaseDatos();
            LoadRecentDocuments();
            TabControlCheck();
        }

        /// <summary>
        /// True while a grade book is open.
        /// </summary>
        private bool IsCentralizer()
        {
            return _bookOpen;
        }

        /// <summary>
        /// Closes the pages of every workspace, asking to save the changed ones, before another
        /// grade book is opened.
        /// </summary>
        private void CloseAllPages()
        {
            CierraPaginas(null, new FormClosingEventArgs(CloseReason.None, false));
            foreach (PowersoftPage page in powersoftDockableWorkspace5.AllPages())
            {
                CloseRegistroPage(page);
            }
        }

        /// <summary>
        /// A page counts while it is shown or holds unsaved changes (title ending in '*').
        /// </summary>
        private bool IsVisibleOrUpdated(PowersoftPage page)
        {
            return page.Visible || page.Text.EndsWith("*");
        }

        /// <summary>
        /// The Provision module's ribbon tab, which the grade and attendance sections show; null
        /// while no module is loaded.
        /// </summary>
        private PowersoftRibbonTab ProvisionTab =>
            ModuleHandler != null && ModuleHandler.MenuList.TryGetValue("Provision", out IMenu menu) ? menu.RibbonMenu : null;

        public void MessageError(string message)
        {
            MessageError(message, Text);
        }

        /// <summary>
        /// The calendar tab's holidays.
        /// </summary>
        private void ToolsRegistrar()
        {
            LoadCalendar();
        }

        /// <summary>
        /// The recent grade books, on the start panel and in the application menu.
        /// </summary>
        private void LabelsControls()
        {
            LoadRecentDocuments();
            LoadRecentDocumentsRibbon();
        }

        /// <summary>
        /// Empties the calendar's "add from course" menu of its course-subject entries (those after
        /// its last heading); the record tree adds them again as it is rebuilt.
        /// </summary>
        private void ContextMenuHelper()
        {
            int last = powersoftContextMenuItems4.Items.IndexOf(powersoftContextMenuHeading1);
            while (powersoftContextMenuItems4.Items.Count > last + 1)
            {
                powersoftContextMenuItems4.Items.RemoveAt(last + 1);
            }
        }

        /// <summary>
        /// The Estudiantes tab's SIGED command: after the SIGED login, the open course's student
        /// list is taken from SIGED.
        /// </summary>
        private Task ExportAllDataAssistance()
        {
            if (ActivePageEstudiante != null)
            {
                using LoginSiged loginSiged = new LoginSiged(Profile);
                if (loginSiged.ShowDialog() == DialogResult.OK)
                {
                    _usuario = loginSiged.txtUser.Text;
                    _contraseña = loginSiged.txtPassword.Text;
                    _browser = loginSiged.cboBrowser.SelectedItem as Browser;
                    _presenter.AcademicoSigedList(_usuario, _contraseña, _browser);
                }
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Opens the SIGED extract in the program that shows its kind of file.
        /// </summary>
        private void LoadImage()
        {
            _imageLoader = Process.Start(CoreUtily.ConvertPath());
        }

        /// <summary>
        /// True while the program showing the last extract is still running.
        /// </summary>
        private Task<bool> LoadImageTask()
        {
            return Task.Run(() =>
            {
                try
                {
                    return _imageLoader != null && !_imageLoader.HasExited;
                }
                catch (InvalidOperationException)
                {
                    return false;
                }
            });
        }

        /// <summary>
        /// Closes the program showing the last extract, so the file can be replaced.
        /// </summary>
        private void CloseImage()
        {
            try
            {
                _imageLoader.CloseMainWindow();
                _imageLoader.WaitForExit(5000);
            }
            catch (InvalidOperationException)
            {
            }
            _imageLoader = null;
        }
    }
}
