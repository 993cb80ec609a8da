/*
 * Fills the main window's navigation trees from course and level lists and exposes its ribbon
 * tabs, navigators and open pages through IMainView so that a presenter can drive them. Interface
 * events are routed onto private delegate fields. When the user switches navigator section,
 * NavigatorMenu_SelectedIndexChanged leaves exactly one section ribbon tab visible and picks the
 * matching detail page. It then asks the presenter stored in the open page's Tag to refresh its
 * buttons, or disables powersoftRibbonQATButton3 and powersoftRibbonQATButton4 when no page is open. ImagenDefecto uploads the embedded crest
 * as "default.png" whenever the stored copy's bytes differ, and TabControlCheck switches menus and
 * button sets on the result of IsCentralizer.
 */
using JALVIVIK.Core.Interfaces;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Packages.Logger;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Properties;
using JALVIVIK.Presentation.Utils;
using JALVIVIK.Presentation.Views.ViewContracts;
using Powersoft.Controls.Navigator;
using Powersoft.Controls.Ribbon;
using Powersoft.Controls.Toolkit;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views
{
    public partial class MainView : PowersoftForm, IMainView, IServiceProvider
    {
        #region Properties

        /// <summary>
        /// Write-only: it clears powersoftTreeView1 and rebuilds a two-level tree, with one level node per
        /// distinct nivel.abreviatura and one course node per distinct course id under it, so a
        /// course repeated in the list appears once. A null list throws in the foreach, and an
        /// empty list leaves the tree empty.
        /// </summary>
        public IList<Curso> CursosMateriasEstudiante
        {
            set
            {
                powersoftTreeView1.Nodes.Clear();
                TreeNode cursoNode;
                foreach (Curso curso in value)
                {
                    // The TreeNodeCollection string indexer looks up by Name and returns null when
                    // no node has it, so the level node is created only for the first course of
                    // that level.
                    if (powersoftTreeView1.Nodes[curso.nivel.abreviatura] == null)
                    {
                        TreeNode niveleducacion = new TreeNode
                        {
                            Text = curso.nivel.abreviatura,
                            Name = curso.nivel.abreviatura,
                            Tag = curso.nivel,
                            ImageIndex = 3,
                            SelectedImageIndex = 3,
                        };
                        powersoftTreeView1.Nodes.Add(niveleducacion);
                    }
                    // The course key is "c" plus the id, for example id 12 gives "c12". It is
                    // unique only within its level node, which is where the duplicate check looks.
                    var codigoCurso = "c" + curso.id;

                    if (powersoftTreeView1.Nodes[curso.nivel.abreviatura].Nodes[codigoCurso] == null)
                    {
                        // _cursoMateriaRepository is called once for each new course node, not for duplicates. With
                        // grado 3, paralelo "A" and 5 subjects the text reads "3º de A - (5
                        // materias)". With 0 subjects it reads "3º de A - (Sin Asignar materias)".
                        int numberMateriasCurso = _cursoMateriaRepository.MateriasAsignadas(curso.id);
                        cursoNode = new TreeNode
                        {
                            Text = curso.grado + "º de " + curso.paralelo + " - (" + (numberMateriasCurso.Equals(0) ? "Sin Asignar" : numberMateriasCurso.ToString()) + " materias)",
                            Name = codigoCurso,
                            Tag = curso,
                            ImageIndex = 4,
                            SelectedImageIndex = 4,
                        };
                        powersoftTreeView1.Nodes[curso.nivel.abreviatura].Nodes.Add(cursoNode);
                    }
                }

                powersoftTreeView1.ExpandAll();
            }
        }

        /// <summary>
        /// Same rebuild as CursosMateriasEstudiante but on powersoftTreeView2, and without the subject count, so
        /// there is no call to _cursoMateriaRepository per course.
        /// </summary>
        public IList<Curso> CursosMateriasCentralizador
        {
            set
            {
                powersoftTreeView2.Nodes.Clear();

                foreach (Curso curso in value)
                {
                    if (powersoftTreeView2.Nodes[curso.nivel.abreviatura] == null)
                    {
                        TreeNode niveleducacion = new TreeNode
                        {
                            Text = curso.nivel.abreviatura,
                            Name = curso.nivel.abreviatura,
                            Tag = curso.nivel,
                            ImageIndex = 3,
                            SelectedImageIndex = 3
                        };
                        powersoftTreeView2.Nodes.Add(niveleducacion);
                    }
                    var codigoCurso = "c" + curso.id;

                    if (powersoftTreeView2.Nodes[curso.nivel.abreviatura].Nodes[codigoCurso] == null)
                    {
                        var cursoNode = new TreeNode
                        {
                            Text = curso.grado + "º de " + curso.paralelo,
                            Name = codigoCurso,
                            Tag = curso,
                            ImageIndex = 4,
                            SelectedImageIndex = 4,
                        };
                        powersoftTreeView2.Nodes[curso.nivel.abreviatura].Nodes.Add(cursoNode);
                    }
                }

                powersoftTreeView2.ExpandAll();
            }
        }

        /// <summary>
        /// Expects powersoftTreeView3 to already hold a root node with at least one child. Only that first
        /// grandchild's children are replaced, so anything else in powersoftTreeView3 stays. If the node is
        /// absent, the indexers throw.
        /// </summary>
        public IList<Nivel> CursosMateriasReporte
        {
            set
            {
                ((TreeNode)powersoftTreeView3.Nodes[0].Nodes[0]).Nodes.Clear();
                foreach (Nivel nivel in value)
                {
                    // Levels abbreviated "SN" get no node. The other levels are added without a
                    // duplicate check, so a repeated level appears twice.
                    if (nivel.abreviatura != "SN")
                    {
                        var treeNode = new TreeNode
                        {
                            Text = nivel.abreviatura,
                            Name = nivel.abreviatura,
                            Tag = nivel
                        };
                        powersoftTreeView3.Nodes[0].Nodes[0].Nodes.Add(treeNode);
                    }
                }

                powersoftTreeView3.ExpandAll();
            }
        }

        /// <summary>
        /// These getters hand out the designer controls themselves, so callers change the live
        /// navigators and tabs, not copies.
        /// </summary>
        public PowersoftNavigator NavigatorMenu
        {
            get
            {
                return powersoftNavigator1;
            }
        }

        public PowersoftNavigator NavigatorDetail
        {
            get
            {
                return powersoftNavigator2;
            }
        }

        public PowersoftRibbonTab TabRegistro
        {
            get
            {
                return powersoftRibbonTab1;
            }
        }

        public PowersoftRibbonTab TabAsistencia
        {
            get
            {
                return powersoftRibbonTab4;
            }
        }

        public PowersoftRibbonTab TabEstudiante
        {
            get
            {
                return powersoftRibbonTab2;
            }
        }

        public PowersoftRibbonTab TabCalendario
        {
            get
            {
                return powersoftRibbonTab3;
            }
        }

        public PowersoftRibbonTab TabCentralizador
        {
            get
            {
                return powersoftRibbonTab5;
            }
        }

        public PowersoftRibbonTab TabReportes
        {
            get
            {
                return powersoftRibbonTab6;
            }
        }

        /// <summary>
        /// Returns the Tag of the selected node in the tree that belongs to the current navigator
        /// page. For the student and centralizer sections that is a Nivel for a level node or a Curso for a course node, as
        /// set by the setters above. Calendar, reports and unknown pages give null, as does a tree
        /// with nothing selected.
        /// </summary>
        public object SelectedNode
        {
            get
            {
                switch (powersoftNavigator1.SelectedPage)
                {
                    case var page when page == powersoftPage1:
                        var nodoSelectFiliacion = materiasTreeViewRegistro.SelectedNode;
                        return nodoSelectFiliacion == null ? null : nodoSelectFiliacion.Tag;

                    case var page when page == powersoftPage7:
                        var nodoSelectAsistencia = materiasTreeViewAsistencia.SelectedNode;
                        return nodoSelectAsistencia == null ? null : nodoSelectAsistencia.Tag;

                    case var page when page == powersoftPage2:
                        var nodoSelectCurso = powersoftTreeView1.SelectedNode;
                        return nodoSelectCurso == null ? null : nodoSelectCurso.Tag;

                    case var page when page == powersoftPage9:
                        var nodoSelectCentralizador = powersoftTreeView2.SelectedNode;
                        return nodoSelectCentralizador == null ? null : nodoSelectCentralizador.Tag;

                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Each ActivePage getter may return null when no page is open in that section.
        /// NavigatorMenu_SelectedIndexChanged uses that null to decide between refreshing a
        /// presenter and disabling powersoftRibbonQATButton3 and powersoftRibbonQATButton4.
        /// </summary>
        public PowersoftPage ActivePageRegistro
        {
            get
            {
                return powersoftDockableWorkspace1.ActivePage;
            }
        }

        public PowersoftPage ActivePageAsistencia
        {
            get
            {
                return powersoftDockableWorkspace2.ActivePage;
            }
        }

        public PowersoftPage ActivePageEstudiante
        {
            get
            {
                return powersoftDockableWorkspace3.ActivePage;
            }
        }

        public PowersoftPage ActivePageCentralizador
        {
            get
            {
                return powersoftDockableWorkspace4.ActivePage;
            }
        }

        public PowersoftPage ActivePageReportes
        {
            get
            {
                return powersoftDockableWorkspace5.ActivePage;
            }
        }

        #endregion Properties
        #region Action
        /// <summary>
        /// Each custom event adds and removes handlers directly on a private delegate field (_previewFiestaTrabajo
        /// through _printPreviewAcumuladoQ2), so invoking that field reaches every handler attached through IMainView.
        /// </summary>
        public event Action<IPreviewView> PreviewStudent
        {
            add { _previewFiestaTrabajo += value; }
            remove { _previewFiestaTrabajo -= value; }
        }

        public event Action ExportFiliacionExcel
        {
            add { _eventsAndesStudents += value; }
            remove { _eventsAndesStudents -= value; }
        }

        public event Action<IRangoView> RangoValoracion
        {
            add { _importantDate += value; }
            remove { _importantDate -= value; }
        }

        public event Action<IAssistanceEditView> EditAssists
        {
            add { _assistanceEdit += value; }
            remove { _assistanceEdit -= value; }
        }

        public event Action<IPreviewView> PreviewAsistencia
        {
            add { _printPreview += value; }
            remove { _printPreview -= value; }
        }

        public event Action<IImportBoletinView> ImportBoletin
        {
            add { _printMostrarNotasAcumuladoAporte += value; }
            remove { _printMostrarNotasAcumuladoAporte -= value; }
        }

        public event Action<IPreviewView> PreviewCentralizer
        {
            add { _printPreviewAcumuladoAporte += value; }
            remove { _printPreviewAcumuladoAporte -= value; }
        }

        public event Action<string, string, Browser> RPANotebooks
        {
            add { _studentsEnlace += value; }
            remove { _studentsEnlace -= value; }
        }

        public event Action<IPreviewView> PrebookCentralizer
        {
            add { _printPreviewAcumuladoQ2 += value; }
            remove { _printPreviewAcumuladoQ2 -= value; }
        }
        #endregion Action
        #region Private methods
        /// <summary>
        /// Converts the embedded crest bitmap to PNG bytes in memory, downloads the stored
        /// "default.png", and uploads the embedded version under the "pe" argument only when the
        /// two byte arrays do not compare equal.
        /// </summary>
        private void ImagenDefecto()
        {
            Bitmap escudoRbs = Resources.ESCUDO_OFICIAL;
            var escudoRbsMemoryStream = new System.IO.MemoryStream();
            escudoRbs.Save(escudoRbsMemoryStream, ImageFormat.Png);
            // ToArray ignores Position, so the rewind matters only for the stream passed to
            // UploadMemoryImage, which then starts at byte 0 and not at the end left by Save.
            escudoRbsMemoryStream.Position = 0;

            //logica de subir escudo por defecto
            var repo = RepositoryFactory.GetStorageRepository();

            // The returned stream is used without a null check, so a failed or empty download must
            // still come back as a stream object.
            var escudoServerMemoryStream = repo.DownloadImage("default.png");
            escudoServerMemoryStream.Position = 0;
            byte[] escudoServerByteArray = escudoServerMemoryStream.ToArray();
            byte[] escudoRbsByteArray = escudoRbsMemoryStream.ToArray();

            // Skipping the upload when the bytes match avoids rewriting an unchanged crest on
            // every call.
            if (!escudoServerByteArray.Compare(escudoRbsByteArray))
            {
                repo.UploadMemoryImage("default.png", "pe", escudoRbsMemoryStream);
            }
        }

        /// <summary>
        /// Sets up menus and ribbon buttons for the two user modes. Because the flag lists are
        /// positional, changing a Buttons method's parameter order silently changes which buttons
        /// these calls enable.
        /// </summary>
        private void TabControlCheck()
        {


            // Only this branch calls _presenter.BuildTreeViews and brings powersoftSplitContainer1 to the front. The other
            // branch passes false for every flag.
            if (IsCentralizer())
            {

                _presenter.BuildTreeViews();
                ButtonsTabSave(true);
                // Of the sixteen Registro flags only the 10th, 11th and 12th are true. In the
                // other calls the true flags are the 4th and 5th (Estudiante), the 8th
                // (Calendario) and the 7th and 8th (Centralizador).
                ButtonsTabRegistro(false, false, false, false, false, false, false, false, false, true, true, true, false, false, false, false);
                ButtonsTabTools(false, false, false, true, true);
                ButtonsPage(false, false, false, false, false, false, false, true, false, false, false);
                ButtonsFormatTab(false, false, false, false, false, false, true, true);
                powersoftSplitContainer1.BringToFront();

                // The module tab may be missing, so it is touched only
                // after a null check.
                if (ProvisionTab != null)
                {
                    ProvisionTab.Visible = true;
                }
            }
            else
            {
                ButtonsTabSave(false);
                ButtonsTabRegistro(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
                ButtonsTabTools(false, false, false, false, false);
                ButtonsPage(false, false, false, false, false, false, false, false, false, false, false);
                ButtonsFormatTab(false, false, false, false, false, false, false, false);
                if (ProvisionTab != null)
                {
                    ProvisionTab.Visible = false;
                }
            }
        }
        #endregion Private methods
        #region Public methods
        /// <summary>
        /// Each module's ribbon menu is added to powersoftRibbon1 and hidden at once. The section handler never
        /// shows these tabs, so they appear only if other code makes them visible.
        /// </summary>
        public void LoadTabs()
        {
            foreach (var m in ModuleHandler.MenuList)
            {
                powersoftRibbon1.RibbonTabs.Add(m.Value.RibbonMenu);
                m.Value.RibbonMenu.Visible = false;
            }
        }

        /// <summary>
        /// Returns the Name of the selected navigator page.
        /// </summary>
        public string GetSelectedMenu()
        {
            return powersoftNavigator1.SelectedPage.Name;
        }
        #endregion Public methods
        #region Public Abstract Methods

        /// <summary>
        /// Explicit IServiceProvider implementation that passes every request to _serviceContainer unchanged,
        /// including its null results.
        /// </summary>
        object IServiceProvider.GetService(Type serviceType)
        {
            return _serviceContainer.GetService(serviceType);
        }

        /// <summary>
        /// Left empty, so opening this view through the interface does nothing beyond what the form
        /// already does.
        /// </summary>
        public void OpenView()
        {
        }

        public void CloseView()
        {
            Close();
        }

        #endregion Public Abstract Methods

        /// <summary>
        /// Runs on every navigator page change. Each case hides the other section tabs, shows and
        /// selects its own, sets the module tab's visibility, points powersoftNavigator2 at the matching detail page
        /// and sets powersoftContextMenuItem9.
        /// </summary>
        private void NavigatorMenu_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (powersoftNavigator1.SelectedPage)
            {
                case var page when page == powersoftPage1:

                    // The chained assignment hides five tabs in one statement before the section's
                    // own tab is shown, which is what keeps exactly one section tab visible.
                    TabReportes.Visible = TabCentralizador.Visible = powersoftRibbonTab3.Visible = powersoftRibbonTab2.Visible = powersoftRibbonTab4.Visible = false;
                    powersoftRibbonTab1.Visible = true;
                    powersoftRibbon1.SelectedTab = powersoftRibbonTab1;
                    ProvisionTab.Visible = true;
                    powersoftNavigator2.SelectedPage = powersoftPage4;

                    this.powersoftContextMenuItem9.Enabled = false;

                    // The page Tag holds its presenter. Anything that is not a
                    // NoteBookPresenter is cast to NoteBookInicialPresenter, so any
                    // other Tag type throws an InvalidCastException here.
                    if (ActivePageRegistro != null)
                    {
                        if (ActivePageRegistro.Tag is NoteBookPresenter)
                        {
                            ((NoteBookPresenter)ActivePageRegistro.Tag).UpdateButtons();
                        }
                        else
                        {
                            ((NoteBookInicialPresenter)ActivePageRegistro.Tag).UpdateButtons();
                        }
                    }
                    else
                    {
                        // With no page open there is no presenter to refresh, so powersoftRibbonQATButton3 and powersoftRibbonQATButton4 are
                        // disabled directly.
                        powersoftRibbonQATButton3.Enabled = false;
                        powersoftRibbonQATButton4.Enabled = false;
                    }

                    break;

                case var page when page == powersoftPage7:

                    TabReportes.Visible = TabCentralizador.Visible = powersoftRibbonTab3.Visible = powersoftRibbonTab2.Visible = powersoftRibbonTab1.Visible = false;
                    powersoftRibbonTab4.Visible = true;
                    powersoftRibbon1.SelectedTab = powersoftRibbonTab4;
                    ProvisionTab.Visible = true;
                    powersoftNavigator2.SelectedPage = powersoftPage8;

                    this.powersoftContextMenuItem9.Enabled = false;

                    // The attendance section has only one presenter type, so the Tag is cast
                    // without a type test.
                    if (ActivePageAsistencia != null)
                    {
                        ((AssistanceBookPresenter)ActivePageAsistencia.Tag).UpdateButtons();
                    }
                    else
                    {
                        powersoftRibbonQATButton3.Enabled = false;
                        powersoftRibbonQATButton4.Enabled = false;
                    }
                    break;

                case var page when page == powersoftPage2:

                    TabReportes.Visible = TabCentralizador.Visible = powersoftRibbonTab3.Visible = powersoftRibbonTab4.Visible = powersoftRibbonTab1.Visible = false;
                    powersoftRibbonTab2.Visible = true;
                    powersoftRibbon1.SelectedTab = powersoftRibbonTab2;
                    ProvisionTab.Visible = false;
                    powersoftNavigator2.SelectedPage = powersoftPage5;

                    // Student courses is the only section that enables powersoftContextMenuItem9. Every other
                    // case disables it.
                    this.powersoftContextMenuItem9.Enabled = true;

                    if (ActivePageEstudiante != null)
                    {
                        ((StudentPresenter)ActivePageEstudiante.Tag).UpdateButtons();
                    }
                    else
                    {
                        powersoftRibbonQATButton3.Enabled = false;
                        powersoftRibbonQATButton4.Enabled = false;
                    }
                    break;

                // The calendar case has no active-page check, so powersoftRibbonQATButton3 and powersoftRibbonQATButton4 keep whatever state
                // the previous section left.
                case var page when page == powersoftPage3:

                    TabReportes.Visible = TabCentralizador.Visible = powersoftRibbonTab2.Visible = powersoftRibbonTab4.Visible = powersoftRibbonTab1.Visible = false;
                    powersoftRibbonTab3.Visible = true;
                    powersoftRibbon1.SelectedTab = powersoftRibbonTab3;
                    ProvisionTab.Visible = false;
                    powersoftNavigator2.SelectedPage = powersoftPage6;

                    this.powersoftContextMenuItem9.Enabled = false;
                    break;

                case var page when page == powersoftPage9:

                    TabReportes.Visible = powersoftRibbonTab3.Visible = powersoftRibbonTab2.Visible = powersoftRibbonTab4.Visible = powersoftRibbonTab1.Visible = false;
                    powersoftRibbonTab5.Visible = true;
                    powersoftRibbon1.SelectedTab = powersoftRibbonTab5;
                    ProvisionTab.Visible = false;
                    powersoftNavigator2.SelectedPage = powersoftPage10;

                    this.powersoftContextMenuItem9.Enabled = false;

                    // Same two-presenter pattern as the Registro case:
                    // CentralizerBookPresenter, or else a cast to
                    // CentralizerBookInicialPresenter.
                    if (ActivePageCentralizador != null)
                    {
                        if (ActivePageCentralizador.Tag is CentralizerBookPresenter)
                        {
                            ((CentralizerBookPresenter)ActivePageCentralizador.Tag).UpdateButtons();
                        }
                        else
                        {
                            ((CentralizerBookInicialPresenter)ActivePageCentralizador.Tag).UpdateButtons();
                        }
                    }
                    else
                    {
                        powersoftRibbonQATButton3.Enabled = false;
                        powersoftRibbonQATButton4.Enabled = false;
                    }
                    break;

                // Reports set powersoftRibbonTab6 visible and then select it through TabReportes, which returns
                // that same powersoftRibbonTab6 tab. No presenter refresh follows, so powersoftRibbonQATButton3 and powersoftRibbonQATButton4 keep their
                // previous state.
                case var page when page == powersoftPage11:

                    TabCentralizador.Visible = powersoftRibbonTab3.Visible = powersoftRibbonTab2.Visible = powersoftRibbonTab4.Visible = powersoftRibbonTab1.Visible = false;
                    powersoftRibbonTab6.Visible = true;
                    powersoftRibbon1.SelectedTab = TabReportes;
                    ProvisionTab.Visible = false;
                    powersoftNavigator2.SelectedPage = powersoftPage12;
                    this.powersoftContextMenuItem9.Enabled = false;
                    break;

                default:
                    break;
            }
        }
    }
}
