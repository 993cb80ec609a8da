/*
 * Exposes the main window's navigators, ribbon tabs and workspace pages to presenters, and keeps
 * the ribbon and the detail navigator in step with the page chosen in the main navigator. When the
 * main navigator's page changes, OnNavigatorSelectedPageChanged shows the matching ribbon tab and
 * detail page, then lets the presenter stored in the active workspace page's Tag set the record
 * buttons. UpdateMenus turns tabs and buttons on or off depending on whether a professor is
 * selected, and first syncs the server logo and rebuilds the tree views. SelectedNode and the
 * Preview/Export events let presenters read the current tree selection and react to ribbon
 * commands.
 */
#region

using System;
using System.ComponentModel.Design;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using CP.Core.Interfaces;
using JALVIVIK.Models;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Properties;
using JALVIVIK.Presentation.Views.ViewContracts;
using CP.Core;
using JALVIVIK.Models.DataModels;
using Powersoft.Controls.Navigator;
using Powersoft.Controls.Ribbon;
using Powersoft.Controls.Toolkit;

#endregion
namespace JALVIVIK.Presentation.Views
{
    public partial class MainView : PowersoftForm, IMainView, IServiceProvider, IHost
    {
        public PowersoftNavigator NavigatorMenu
        {
            get { return navigator; }
        }

        public PowersoftNavigator NavigatorDetail
        {
            get { return navigatorDetail; }
        }

        public PowersoftRibbonTab TabRegistro
        {
            get { return tabRegistro; }
        }

        public PowersoftRibbonTab TabAsistencia
        {
            get { return tabAsistencia; }
        }

        public PowersoftRibbonTab TabEstudiante
        {
            get { return tabEstudiante; }
        }

        public PowersoftRibbonTab TabCalendario
        {
            get { return tabCalendario; }
        }

        public PowersoftRibbonTab TabCentralizador
        {
            get { return tabCentralizador; }
        }

        public PowersoftRibbonTab TabReportes
        {
            get { return tabReportes; }
        }

        /// <summary>
        /// Picks the tree view that belongs to the main navigator's current page and returns the
        /// Tag of its selected node. Pages with no tree, such as pageCalendario or pageReportes,
        /// fall to the default and return null, as does a tree with nothing selected.
        /// </summary>
        public object SelectedNode
        {
            get
            {
                TreeNode node;
                switch (navigator.SelectedPage.Name)
                {
                    case "pageTutor":
                        node = treeViewRegistro.SelectedNode;
                        break;
                    case "pageAsistencia":
                        node = treeViewAsistencia.SelectedNode;
                        break;
                    case "pageEstudiante":
                        node = treeViewEstudiante.SelectedNode;
                        break;
                    case "pageCentralizador":
                        node = treeViewCentralizador.SelectedNode;
                        break;
                    default:
                        return null;
                }
                return node == null ? null : node.Tag;
            }
        }

        /// <summary>
        /// Each ActivePage property returns the workspace's current page, which may be null when no
        /// document is open; the page Tag is expected to hold that page's presenter.
        /// </summary>
        public PowersoftPage ActivePageRegistro
        {
            get { return workspaceRegistro.ActivePage; }
        }

        public PowersoftPage ActivePageAsistencia
        {
            get { return workspaceAsistencia.ActivePage; }
        }

        public PowersoftPage ActivePageEstudiante
        {
            get { return workspaceEstudiante.ActivePage; }
        }

        public PowersoftPage ActivePageCentralizador
        {
            get { return workspaceCentralizador.ActivePage; }
        }

        public PowersoftPage ActivePageReportes
        {
            get { return workspaceReportes.ActivePage; }
        }

        /// <summary>
        /// Events the presenter subscribes to; most carry a freshly created view for the handler to
        /// fill and show, and PreviewStudent is raised by PreviewAlumnoClick.
        /// </summary>
        public event Action<IPreviewView> PreviewStudent;
        public event Action ExportFiliacionExcel;
        public event Action<IRangoView> RangoValoracion;
        public event Action<IExportBoletinExcelView> ExportBoletin;
        public event Action<IAssistanceEditView> EditAssists;
        public event Action<IPreviewView> PreviewAsistencia;
        public event Action<IImportBoletinView> ImportBoletin;
        public event Action<IPreviewView> PreviewCentralizer;
        public event Action<string, string, Browser> RPANotebooks;
        public event Action<IPreviewView> PrebookCentralizer;

        #region Setup Factory

        /// <summary>
        /// Renders the embedded shield resource as PNG and uploads it as "logo.png" only when its
        /// bytes differ from the copy downloaded from storage, so an unchanged logo costs a
        /// download but no upload.
        /// </summary>
        void UpdateLogo()
        {
            var memoryStreamSite = new MemoryStream();
            Properties.Resources.ESCUDO_OFICIAL.Save(memoryStreamSite, ImageFormat.Png);
            // Rewinds the stream so the later upload reads it from the start; ToArray on a
            // MemoryStream copies the whole buffer whatever the Position.
            memoryStreamSite.Position = 0;
            var SR = RepositoryFactory.GetStorageRepository();
            var tmp = SR.DownloadImage("logo.png");
            tmp.Position = 0;
            var arrLogoServer = tmp.ToArray();
            var arrLogoNew = memoryStreamSite.ToArray();
            // The byte comparison decides the upload: identical arrays skip it, any difference in
            // length or content sends the new image with a description text.
            if (!CValue.AreEqual(arrLogoServer, arrLogoNew))
                SR.UploadMemoryImage("logo.png", "Logo del Instituto (nacional preferente 100x100)", memoryStreamSite);
        }
        /// <summary>
        /// Sets tab and button availability for the two states of professor selection; the boolean
        /// arguments are positional flags whose meanings live in the called methods.
        /// </summary>
        void UpdateMenus()
        {
            if (isProfessorSelected())
            {
               
                // The logo sync and tree rebuild come before the tabs are enabled, so the trees
                // are populated by the time the user can reach them.
                UpdateLogo();
                mainPresenter.BuildTreeViews();
                TabsEditorActives(true);
                // In the professor branch only the 10th, 11th, 12th and 14th flags are true here;
                // the other calls likewise switch on only a few positions (the last two detail
                // tabs, the sixth registry detail, the seventh and eighth centralizer details).
                ButtonsTabRegistro(false, false, false, false, false, false, false, false, false, true, true, true, false, true);
                TabsDetailActives(false, false, false, true, true);
                TabsDetailRegistrosActive(false, false, false, false, false, true, false, false, false);
                TabsDetailCentralizadorActives(false, false, false, false, false, false, true, true);
                splitterMain.BringToFront();
                // The tools tab is looked up by name and may be absent from the ribbon, so each
                // access is guarded by a null check.
                if (ribbon.RibbonTabs["tabHerramientas"]!=null)
                    ribbon.RibbonTabs["tabHerramientas"].Visible = true;
            }
            else
            {
                // Without a professor every flag is false and the tools tab is hidden, leaving no
                // editing surface enabled.
                TabsEditorActives(false);
                ButtonsTabRegistro(false, false, false, false, false, false, false, false, false, false, false, false, false,false);
                TabsDetailActives(false, false, false, false,false);
                TabsDetailRegistrosActive(false, false, false, false, false, false, false, false, false);
                TabsDetailCentralizadorActives(false, false, false, false, false, false, false, false);
                if (ribbon.RibbonTabs["tabHerramientas"] != null)
                    ribbon.RibbonTabs["tabHerramientas"].Visible = false;
            }
        }
        /// <summary>
        /// Adds each module's ribbon menu to the ribbon but hides it; visibility is switched on
        /// elsewhere when the module is needed.
        /// </summary>
        public void LoadTabs()
        {
            foreach (var item in ModuleHandler.MenuList)
            {
                this.ribbon.RibbonTabs.Add(item.Value.RibbonMenu);
                item.Value.RibbonMenu.Visible = false;
            }
        }
        public string GetSelectedMenu()
        {
            return navigator.SelectedPage.Name;
        }

        /// <summary>
        /// Explicit interface implementation: callers reach it only through an IServiceProvider
        /// reference, and it forwards to the services container.
        /// </summary>
        object IServiceProvider.GetService(Type serviceType)
        {
            return services.GetService(serviceType);
        }

        public void OpenView()
        {
        }

        public void CloseView()
        {
            Close();
            
        }

        #endregion

        /// <summary>
        /// Each case follows the same order: hide the other five ribbon tabs, show and select its
        /// own, set the tools tab, switch the detail navigator page, then set the student buttons.
        /// The tools tab is shown only for pageTutor and pageAsistencia, and btnAddStudent is
        /// enabled only for pageEstudiante.
        /// </summary>
        void OnNavigatorSelectedPageChanged(object sender, EventArgs e)
        {
            switch (navigator.SelectedPage.Name)
            {
                case "pageTutor":
                    {
                        tabAsistencia.Visible = tabEstudiante.Visible = tabCalendario.Visible = tabCentralizador.Visible = tabReportes.Visible = false;
                        tabRegistro.Visible = true;
                        this.ribbon.SelectedTab = tabRegistro;
                        if (ribbon.RibbonTabs["tabHerramientas"] != null)
                            ribbon.RibbonTabs["tabHerramientas"].Visible = true;
                        navigatorDetail.SelectedPage = navigatorDetail.Pages["pageDetailTutor"];
                        // When a document page is open its presenter sets the delete/edit buttons
                        // and the method returns early; only with no open page are they forced off
                        // below.
                        btnAddStudent.Enabled = false;
                        // The active page's Tag is expected to hold one of two notebook
                        // presenters; anything that is not a NoteBookPresenter is cast to
                        // the initial-notebook presenter.
                        if (ActivePageRegistro != null)
                        {
                            if (ActivePageRegistro.Tag is NoteBookPresenter)
                                ((NoteBookPresenter)ActivePageRegistro.Tag).UpdateButtons();
                            else
                                ((NoteBookInicialPresenter)ActivePageRegistro.Tag).UpdateButtons();
                            return;
                        }
                        btnDeleteStudent.Enabled = false;
                        btnEditStudent.Enabled = false;
                    }
                    break;
                case "pageAsistencia":
                    {
                        tabRegistro.Visible = tabEstudiante.Visible = tabCalendario.Visible = tabCentralizador.Visible = tabReportes.Visible = false;
                        tabAsistencia.Visible = true;
                        this.ribbon.SelectedTab = tabAsistencia;
                        if (ribbon.RibbonTabs["tabHerramientas"] != null)
                            ribbon.RibbonTabs["tabHerramientas"].Visible = true;
                        navigatorDetail.SelectedPage = navigatorDetail.Pages["pageDetailAsistencia"];
                        btnAddStudent.Enabled = false;
                        // The Tag is cast directly, so the page is expected to carry an
                        // AssistanceBookPresenter.
                        if (ActivePageAsistencia != null)
                        {
                            ((AssistanceBookPresenter)ActivePageAsistencia.Tag).UpdateButtons();
                            return;
                        }
                        btnDeleteStudent.Enabled = false;
                        btnEditStudent.Enabled = false;
                    }
                    break;
                case "pageEstudiante":
                    {
                        tabRegistro.Visible = tabAsistencia.Visible = tabCalendario.Visible = tabCentralizador.Visible = tabReportes.Visible = false;
                        tabEstudiante.Visible = true;
                        this.ribbon.SelectedTab = tabEstudiante;
                        if (ribbon.RibbonTabs["tabHerramientas"] != null)
                            ribbon.RibbonTabs["tabHerramientas"].Visible = false;
                        navigatorDetail.SelectedPage = navigatorDetail.Pages["pageDetailEstudiante"];
                        btnAddStudent.Enabled = true;
                        if (ActivePageEstudiante != null)
                        {
                            ((StudentPresenter)ActivePageEstudiante.Tag).UpdateButtons();
                            return;
                        }
                        btnDeleteStudent.Enabled = false;
                        btnEditStudent.Enabled = false;
                    }
                    break;
                // The calendar and reports pages have no workspace presenter, so btnDeleteStudent
                // and btnEditStudent keep whatever state the previous page left.
                case "pageCalendario":
                    {
                        tabRegistro.Visible = tabAsistencia.Visible = tabEstudiante.Visible = tabCentralizador.Visible = tabReportes.Visible = false;
                        tabCalendario.Visible = true;
                        this.ribbon.SelectedTab = tabCalendario;
                        if (ribbon.RibbonTabs["tabHerramientas"] != null)
                            ribbon.RibbonTabs["tabHerramientas"].Visible = false;
                        navigatorDetail.SelectedPage = navigatorDetail.Pages["pageDetailCalendario"];
                        btnAddStudent.Enabled = false;
                    }
                    break;
                case "pageCentralizador":
                    {
                        tabRegistro.Visible = tabAsistencia.Visible = tabCalendario.Visible = tabEstudiante.Visible = tabReportes.Visible = false;
                        tabCentralizador.Visible = true;
                        this.ribbon.SelectedTab = tabCentralizador;
                        if (ribbon.RibbonTabs["tabHerramientas"] != null)
                            ribbon.RibbonTabs["tabHerramientas"].Visible = false;
                        navigatorDetail.SelectedPage = navigatorDetail.Pages["pageDetailCentralizador"];
                        btnAddStudent.Enabled = false;
                        if (ActivePageCentralizador != null)
                        {
                            // Like the registry page, the centralizer page can hold either of two
                            // presenters, and the type test picks which UpdateButtons to call.
                            if (ActivePageCentralizador.Tag is CentralizerBookPresenter)
                                ((CentralizerBookPresenter)ActivePageCentralizador.Tag).UpdateButtons();
                            else
                                ((CentralizerBookInicialPresenter)ActivePageCentralizador.Tag).UpdateButtons();
                            return;
                        }
                        btnDeleteStudent.Enabled = false;
                        btnEditStudent.Enabled = false;
                    }
                    break;
                case "pageReportes":
                    {
                        tabRegistro.Visible = tabAsistencia.Visible = tabCalendario.Visible = tabEstudiante.Visible = tabCentralizador.Visible = false;
                        tabReportes.Visible = true;
                        this.ribbon.SelectedTab = tabReportes;
                        if (ribbon.RibbonTabs["tabHerramientas"] != null)
                            ribbon.RibbonTabs["tabHerramientas"].Visible = false;
                        navigatorDetail.SelectedPage = navigatorDetail.Pages["pageDetailReportes"];
                        btnAddStudent.Enabled = false;
                    }
                    break;
                // An unknown page name changes nothing.
                default:
                    {
                        return;
                    }
            }
        }

        /// <summary>
        /// Toggles the main navigator between full and mini modes; layout is suspended on both
        /// controls so the several splitter changes apply as one layout pass.
        /// </summary>
        void SwitchFullscreenMode(object sender, EventArgs e)
        {
            this.splitterMain.SuspendLayout();
            this.navigator.SuspendLayout();

            if (navigator.NavigatorMode == NavigatorMode.OutlookFull)
            {
                splitterMain.FixedPanel = FixedPanel.Panel1;
                splitterMain.IsSplitterFixed = true;

                // The full width is saved before collapsing so the else branch can restore it;
                // e.g. a 250-pixel navigator collapses to its mini preferred width and later
                // reopens at 250.
                widthNavigator = navigator.Width;
                // The mode must change before PreferredSize is read, since the preferred width
                // reported afterwards is the mini layout's width.
                this.navigator.NavigatorMode = NavigatorMode.OutlookMini;

                var preferredWidth = navigator.PreferredSize.Width;
                
                // Setting the minimum size to the mini width together with the fixed splitter
                // stops the user from dragging the collapsed panel wider.
                this.splitterMain.Panel1MinSize = preferredWidth;
                this.splitterMain.SplitterDistance = preferredWidth;
                buttonToggleFullscreenMode.TypeRestricted = PaletteNavButtonSpecStyle.ArrowRight;
            }
            else
            {
                
                navigator.NavigatorMode = NavigatorMode.OutlookFull;
                this.splitterMain.FixedPanel = FixedPanel.None;
                this.splitterMain.IsSplitterFixed = false;
                // Restores a 100-pixel minimum before moving the splitter back to the saved width,
                // so the splitter can be dragged again but not below 100.
                this.splitterMain.Panel1MinSize = 100;
                this.splitterMain.SplitterDistance = widthNavigator;
                buttonToggleFullscreenMode.TypeRestricted = PaletteNavButtonSpecStyle.ArrowLeft;
            }

            this.splitterMain.ResumeLayout();
            this.navigator.ResumeLayout();
        }

        #region Informes
       
        /// <summary>
        /// A new PreviewView is created on every click and handed to the PreviewStudent subscriber;
        /// with no subscriber the view is created and dropped.
        /// </summary>
        void PreviewAlumnoClick(object sender, EventArgs e)
        {
            IPreviewView pv = new PreviewView();
            if (PreviewStudent != null)
                PreviewStudent(pv);
        }

        #endregion

        /// <summary>
        /// Builds a course presenter around a new view and gives it the main presenter before
        /// calling Edit with null, so the main presenter is already set during that call.
        /// </summary>
        void onAddCourse(object sender, EventArgs e)
        {
            var presenter = new CoursePresenter(new CourseView())
            {
                MainPresenter = mainPresenter
            };
            presenter.Edit(null);
        }
    }
}
