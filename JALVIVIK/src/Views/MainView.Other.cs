/*
 * Main window, exported to MEF as IHost, that puts host services into a local ServiceContainer,
 * hands itself to a MainPresenter and fills five tree views from lists passed in through
 * write-only properties. The constructor resolves services, builds the form, and registers the
 * import and export quick-access buttons with the subject command. It then either runs the access
 * list or passes false to every button-state method, depending on whether a path was supplied.
 * Each tree setter rebuilds its tree, grouping by level abbreviation and finding or creating
 * parents through node Name keys, so a repeated key reuses one node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Design;
using System.Windows.Forms;
using JALVIVIK.Core.Interfaces;
using JALVIVIK.Infrastructure;
using JALVIVIK.Infrastructure.EAggregator;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Packages.Configuration;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
using Powersoft.Controls.Docking;
using Powersoft.Controls.Navigator;
using Powersoft.Controls.Ribbon;
using Powersoft.Controls.Toolkit;
using Powersoft.Controls.Workspace;
using Font = JALVIVIK.Presentation.Properties.Resources;

namespace JALVIVIK.Presentation.Views
{
    [Export(typeof(IHost))]
    public partial class MainView : PowersoftForm, IMainView, IBaseView, IServiceProvider, IHost
    {
        private DataModels.Browser _inspector;
        private int _inspectorCount = 0;
        /// <summary>
        /// Child container whose lookups fall back to baseServices for any service type it does not
        /// hold itself; the constructor registers the IMessageService in it.
        /// </summary>
        private readonly ServiceContainer _services;
        private readonly int _autoEvalLimit = 10;
        string _subjectSelected = string.Empty;

        string _yearSelected = string.Empty;

        /// <summary>
        /// Repository read by CursosMateriasEstudiante to count the subjects assigned to each
        /// course for that course's label.
        /// </summary>
        private readonly ICursoMateriaRepository _cursoMateriaData;

        /// <summary>
        /// Callback slots, one per view contract; each starts null as a field default until a
        /// delegate is assigned.
        /// </summary>
        private Action<IPreviewView> _previewAction;
        private Action _refreshAction;
        private Action<IRangoView> _rangoAction;
        private Action<IExportBoletinExcelView> _exportBoletinExcelAction;
        private Action<IAssistanceEditView> _assistanceEditAction;
        private Action<IPreviewView> _exportPreviewAction;
        private Action<IImportBoletinView> _importBoletinAction;
        private Action<IPreviewView> _printPreviewAction;
        private Action<string, string, DataModels.Browser> _openBrowserAction;
        private Action<IPreviewView> _reportPreviewAction;

        private IContainer components;
        private PowersoftRibbon powersoftRibbon;
        private StatusStrip statusStrip;
        private PowersoftSplitContainer splitContainer;
        private PowersoftNavigator navigator;
        private ButtonSpecNavigator buttonSpecNavigator1;
        private PowersoftPage page1;
        private PowersoftPage page2;
        private PowersoftPage page3;
        private PowersoftRibbonTab ribbonTab1;
        private ImageList imageList;
        private ToolStripStatusLabel statusLabel;
        private PowersoftNavigator navigator2;
        private PowersoftPage page4;
        private PowersoftPage page5;
        private PowersoftPage page6;
        private PowersoftTreeView TreeEstudiante;
        private PowersoftTreeView Tree;
        private PowersoftRibbonTab ribbonTab2;
        private PowersoftRibbonTab ribbonTab3;
        private PowersoftRibbonGroup ribbonGroup1;
        private PowersoftRibbonGroup ribbonGroup2;
        private PowersoftRibbonGroupTriple ribbonGroupTriple1;
        private PowersoftRibbonGroup ribbonGroup3;
        private PowersoftRibbonGroupTriple ribbonGroupTriple2;
        private PowersoftRibbonGroupButton ribbonGroupButton1;
        private PowersoftRibbonGroup ribbonGroup4;
        private PowersoftRibbonGroupTriple ribbonGroupTriple3;
        private PowersoftRibbonGroupButton ribbonGroupButton2;
        private PowersoftRibbonGroup ribbonGroup5;
        private PowersoftRibbonGroupTriple ribbonGroupTriple4;
        private PowersoftRibbonGroup ribbonGroup6;
        private PowersoftRibbonGroupTriple ribbonGroupTriple5;
        private PowersoftRibbonGroupButton ribbonGroupButton3;
        private PowersoftRibbonGroup ribbonGroup7;
        private PowersoftRibbonGroupTriple ribbonGroupTriple6;
        private PowersoftRibbonGroupButton ribbonGroupButton4;
        private PowersoftRibbonGroupButton ribbonGroupButton5;
        private PowersoftRibbonGroupButton ribbonGroupButton6;
        private PowersoftRibbonGroupTriple ribbonGroupTriple7;
        private PowersoftRibbonGroupButton ribbonGroupButton7;
        private PowersoftRibbonGroup ribbonGroup8;
        private PowersoftRibbonGroupTriple ribbonGroupTriple8;
        private PowersoftRibbonGroupButton ribbonGroupButton8;
        private PowersoftDockableWorkspace dockableWorkspace1;
        private PowersoftRibbonGroupButton ribbonGroupButton9;
        private PowersoftRibbonGroupLines ribbonGroupLines1;
        private PowersoftRibbonGroupButton ribbonGroupButton10;
        private PowersoftRibbonGroupButton ribbonGroupButton11;
        private PowersoftPage page7;
        private PowersoftPage page8;
        private PowersoftTreeView TreeAsistencia;
        private PowersoftDockableWorkspace dockableWorkspace2;
        private PowersoftRibbonTab ribbonTab4;
        private PowersoftRibbonGroup ribbonGroup9;
        private PowersoftRibbonGroupTriple ribbonGroupTriple9;
        private PowersoftRibbonGroupButton ribbonGroupButton12;
        private PowersoftContextMenuItem contextMenuItem1;
        private PowersoftContextMenuItem contextMenuItem2;
        private PowersoftContextMenuSeparator contextMenuSeparator1;
        private PowersoftContextMenuItem contextMenuItem3;
        private PowersoftContextMenuItem contextMenuItem4;
        private PowersoftContextMenuSeparator contextMenuSeparator2;
        private PowersoftContextMenuItem contextMenuItem5;
        private PowersoftContextMenuItem contextMenuItem6;
        private PowersoftContextMenuItem contextMenuItem7;
        private PowersoftContextMenuItem contextMenuItem8;
        private PowersoftContextMenuItem contextMenuItem9;
        private PowersoftContextMenuItem contextMenuItem10;
        private PowersoftContextMenuItem contextMenuItem11;
        private PowersoftRibbonQATButton qatButton1;
        private PowersoftRibbonQATButton qatButton2;
        private PowersoftMonthCalendar monthCalendar;
        private PowersoftPanel panelCalendario;
        private JALVIVIK.Packages.ListControl.ListControl listControl;
        private PowersoftLabel label1;
        private PowersoftLabel label2;
        private PowersoftButton button1;
        private PowersoftButton button2;
        private PowersoftButton button3;
        private PowersoftPage page9;
        private PowersoftPage page10;
        private PowersoftRibbonGroup ribbonGroup10;
        private PowersoftRibbonGroupTriple ribbonGroupTriple10;
        private PowersoftRibbonGroupButton ribbonGroupButton13;
        private PowersoftDockableWorkspace dockableWorkspace3;
        private ButtonSpecAny buttonSpecAny1;
        private PowersoftTreeView TreeCentralizador;
        private Panel panel1;
        private PowersoftRibbonTab ribbonTab5;
        private PowersoftRibbonGroup ribbonGroup11;
        private PowersoftRibbonGroupTriple ribbonGroupTriple11;
        private PowersoftRibbonGroupButton ribbonGroupButton14;
        private PowersoftRibbonGroup ribbonGroup12;
        private PowersoftRibbonGroupTriple ribbonGroupTriple12;
        private PowersoftRibbonGroupButton ribbonGroupButton15;
        private PowersoftDockableWorkspace dockableWorkspace4;
        private PowersoftRibbonGroupButton ribbonGroupButton16;
        private PowersoftRibbonGroupButton ribbonGroupButton17;
        private PowersoftRibbonGroup ribbonGroup13;
        private PowersoftRibbonGroupTriple ribbonGroupTriple13;
        private PowersoftRibbonGroupButton ribbonGroupButton18;
        private PowersoftPage page11;
        private PowersoftTreeView TreeReporte;
        private PowersoftPage page12;
        private PowersoftRibbonTab ribbonTab6;
        private PowersoftRibbonGroup ribbonGroup14;
        private PowersoftRibbonGroupTriple ribbonGroupTriple14;
        private PowersoftRibbonGroupButton ribbonGroupButton19;
        private PowersoftDockableWorkspace dockableWorkspace5;
        private PowersoftRibbonGroup ribbonGroup15;
        private PowersoftRibbonGroupTriple ribbonGroupTriple15;
        private PowersoftRibbonGroupButton ribbonGroupButton20;
        private PowersoftContextMenu contextMenu1;
        private PowersoftContextMenuItems contextMenuItems1;
        private PowersoftContextMenuItem contextMenuItem12;
        private PowersoftContextMenuItem contextMenuItem13;
        private PowersoftContextMenuItem contextMenuItem14;
        private PowersoftRibbonGroup ribbonGroup16;
        private PowersoftRibbonGroupLines ribbonGroupLines2;
        private PowersoftRibbonGroupLabel ribbonGroupLabel1;
        private PowersoftRibbonGroupNumericUpDown ribbonGroupNumericUpDown1;
        private PowersoftRibbonGroupTriple ribbonGroupTriple16;
        private PowersoftRibbonGroupButton ribbonGroupButton21;
        private PowersoftContextMenu contextMenu2;
        private PowersoftContextMenuItems contextMenuItems2;
        private PowersoftContextMenuItem contextMenuItem15;
        private PowersoftContextMenuItem contextMenuItem16;
        private PowersoftRibbonGroup ribbonGroup17;
        private PowersoftRibbonGroupTriple ribbonGroupTriple17;
        private PowersoftRibbonGroupButton ribbonGroupButton22;
        private PowersoftRibbonGroupTriple ribbonGroupTriple18;
        private PowersoftRibbonGroupButton ribbonGroupButton23;
        private PowersoftRibbonGroupButton ribbonGroupButton24;
        private PowersoftRibbonGroup ribbonGroup18;
        private PowersoftRibbonGroupTriple ribbonGroupTriple19;
        private PowersoftRibbonGroupButton ribbonGroupButton25;
        private PowersoftRibbonGroupTriple ribbonGroupTriple20;
        private PowersoftRibbonGroupButton ribbonGroupButton26;
        private PowersoftRibbonGroupButton ribbonGroupButton27;
        private PowersoftRibbonGroupButton ribbonGroupButton28;
        private PowersoftRibbonGroupButton ribbonGroupButton29;
        private PowersoftRibbonGroupButton ribbonGroupButton30;
        private PowersoftRibbonGroupTriple ribbonGroupTriple21;
        private PowersoftRibbonGroupButton ribbonGroupButton31;
        private PowersoftRibbonQATButton rbgbImportar;
        private PowersoftRibbonQATButton rbgbExportar;
        private PowersoftWorkspaceCell workspaceCell1;
        private PowersoftPage page13;
        private PowersoftPage page14;
        private PowersoftWorkspaceCell workspaceCell2;
        private PowersoftPage page15;
        private PowersoftPage page16;
        private PowersoftRibbonGroup ribbonGroup19;
        private PowersoftRibbonGroupTriple ribbonGroupTriple22;
        private PowersoftRibbonGroupButton ribbonGroupButton32;
        private PowersoftRibbonGroupTriple ribbonGroupTriple23;
        private PowersoftRibbonGroupButton ribbonGroupButton33;
        private PowersoftRibbonGroupButton ribbonGroupButton34;
        private PowersoftRibbonGroupButton ribbonGroupButton35;
        private PowersoftContextMenu contextMenu3;
        private PowersoftContextMenuItems contextMenuItems3;
        private PowersoftContextMenuItem contextMenuItem17;
        private PowersoftContextMenuItem contextMenuItem18;
        private PowersoftRibbonGroupTriple ribbonGroupTriple24;
        private PowersoftRibbonGroupButton ribbonGroupButton36;
        private PowersoftRibbonGroupButton ribbonGroupButton37;
        private NotifyIcon notifyIcon;
        private PowersoftRibbonGroupButton ribbonGroupButton38;
        private PowersoftRibbonGroupButton ribbonGroupButton39;
        private PowersoftRibbonGroupTriple ribbonGroupTriple25;
        private PowersoftRibbonGroupButton ribbonGroupButton40;
        private PowersoftRibbonGroupButton ribbonGroupButton41;
        private PowersoftRibbonGroupButton ribbonGroupButton42;
        private PowersoftRibbonGroupTriple ribbonGroupTriple26;
        private PowersoftRibbonGroupButton ribbonGroupButton43;
        private PowersoftRibbonGroupButton ribbonGroupButton44;
        private PowersoftRibbonGroupButton ribbonGroupButton45;
        private PowersoftRibbonGroup ribbonGroup20;
        private PowersoftRibbonGroupTriple ribbonGroupTriple27;
        private PowersoftRibbonGroupButton ribbonGroupButton46;


        /// <summary>
        /// Gets or sets the module handler.
        /// </summary>
        [Import(typeof(IModuleHandler))]
        public IModuleHandler ModuleHandler { get; set; }

        /// <summary>
        /// Resolved from the service container in the constructor; the ribbon import and export
        /// buttons are registered on it as observers right after the form is built.
        /// </summary>
        public ISubjectCommand SubjectCommand { get; set; }
        /// <summary>
        /// Filled from the service container in the constructor, before InitializeComponent runs.
        /// </summary>
        public IProfile Profile { get; set; }

        /// <summary>
        /// EventAggregator and MessageService are also filled in the constructor; MessageService is
        /// resolved after the ServiceMessage bound to this form has been added to the local
        /// container.
        /// </summary>
        public IEventAggregator EventAggregator { get; set; }
        public IMessageService MessageService { get; set; }

        /// <summary>
        /// Starts as a fresh Paths instance, so PathDefinitions returns a non-null value until a
        /// caller assigns something else through the setter, null included.
        /// </summary>
        private Paths _paths = new Paths();

        public Paths PathDefinitions
        {
            get => _paths;
            set => _paths = value;
        }

        /// <summary>
        /// Gets or sets the Path.
        /// </summary>
        public string PathFile { get; set; }

        /// <summary>
        /// Created in the constructor with this form as its view, after InitializeComponent has
        /// run.
        /// </summary>
        private MainPresenter _mPresenter;

        /// <summary>
        /// MEF calls this constructor with the host service provider and the string exported under
        /// the contract name "path". Property imports such as ModuleHandler are only satisfied
        /// after it returns, so the constructor body must not read ModuleHandler.
        /// </summary>
        [ImportingConstructor]
        public MainView(IServiceProvider baseServices, [Import("path")] string path)
        {
            // Wrapping baseServices instead of adding to it keeps the message service registration
            // on this form's container, while every other request passes through to the parent
            // provider.
            _services = new ServiceContainer(baseServices);
            // Registered before the lookups below, so MessageService resolves to this form-bound
            // instance rather than to any IMessageService that baseServices might offer.
            _services.AddService(typeof(IMessageService), new ServiceMessage(this));

            // The local container holds only the message service, so Profile, EventAggregator and
            // SubjectCommand are answered by the parent provider.
            this.Profile = _services.GetService<IProfile>();
            this.EventAggregator = _services.GetService<IEventAggregator>();
            this.SubjectCommand = _services.GetService<ISubjectCommand>();

            this.MessageService = _services.GetService<IMessageService>();

            // Everything that touches controls (the presenter, the observer registrations,
            // RibbonConfiguration and EventConfiguration) comes after this call.
            InitializeComponent();

            _mPresenter = new MainPresenter(this);

            // Each quick-access button is wrapped with its resource from the Resources alias Font,
            // and the wrapper is registered as a client: rbgbImportar is paired with Importar and
            // rbgbExportar with Exportar.
            SubjectCommand.RegisterClient(new ObserverCommand(rbgbImportar, Font.Importar));
            SubjectCommand.RegisterClient(new ObserverCommand(rbgbExportar, Font.Exportar));

            _cursoMateriaData = RepositoryFactory.GetCursoMateriaRepository();

            // PathFile is set before RibbonConfiguration and EventConfiguration run and before the
            // branch below tests it.
            this.PathFile = path;

            RibbonConfiguration();
            EventConfiguration();

            // A null or empty path skips AccessControlList. Instead it passes false for every flag
            // of ButtonsForm and the four ButtonsTab methods: 14 flags for Registro, 5 for
            // Asistencia, 9 for Archivo and 8 for Promediador.
            if (!string.IsNullOrEmpty(this.PathFile))
            {
                AccessControlList();
            }
            else
            {
                ButtonsForm(false);
                ButtonsTabRegistro(false, false, false, false, false, false, false, false, false, false, false, false, false, false);
                ButtonsTabAsistencia(false, false, false, false, false);
                ButtonsTabArchivo(false, false, false, false, false, false, false, false, false);
                ButtonsTabPromediador(false, false, false, false, false, false, false, false);
            }

        }

        /// <summary>
        /// Rebuilds Tree from the given list; a null list throws at the foreach after the tree has
        /// already been cleared. Each entry first ensures a root for its level abbreviation, then
        /// is placed by level. "I" entries go under an area node when AreaTecnica is set, or under
        /// a course node otherwise. "E" entries go under a subject node, and any other level gets a
        /// single course node.
        /// </summary>
        public IList<CursoMateria> CursosMateriasRegistro
        {
            set
            {
                // Clearing first means each assignment replaces the whole tree, so nodes from an
                // earlier list never remain.
                Tree.Nodes.Clear();

                foreach (var cursomateria in value)
                {
                    // The string indexer of TreeNodeCollection finds a node by Name, ignoring
                    // case, and returns null when none matches; the find-or-create steps
                    // throughout this file rely on that.
                    if (Tree.Nodes[cursomateria.curso.nivel.abreviatura] == null)
                    {
                        // Level roots use the abbreviation as both text and key and carry the
                        // Nivel as Tag. In this setter image index 3 is used for roots, 2 for
                        // group nodes and 5 for leaves.
                        var NodeNivel = new TreeNode
                        {
                            Text = cursomateria.curso.nivel.abreviatura,
                            Name = cursomateria.curso.nivel.abreviatura,
                            Tag = cursomateria.curso.nivel,
                            ImageIndex = 3,
                            SelectedImageIndex = 3
                        };
                        Tree.Nodes.Add(NodeNivel);
                    }

                    // Equals here is ordinal and case-sensitive, so only an abbreviation of
                    // exactly "I" takes this branch, even though the root lookup above ignores
                    // case.
                    if (cursomateria.curso.nivel.abreviatura.Equals("I"))
                    {
                        if (cursomateria.AreaTecnica)
                        {
                            // Area nodes are keyed by subject id plus subject abbreviation, so id
                            // 12 with abbreviation "MAT" gives "12-MAT". Every entry sharing that
                            // subject collects under one node, which is labelled with the
                            // subject's area.
                            var keyArea =  cursomateria.materia.id + "-" + cursomateria.materia.abreviatura;
                            if (Tree.Nodes[cursomateria.curso.nivel.abreviatura].Nodes[keyArea] == null)
                            {
                                var nodeArea = new TreeNode
                                {
                                    Text = cursomateria.materia.area,
                                    Name = keyArea,
                                    Tag = cursomateria.materia,
                                    ImageIndex = 2,
                                    SelectedImageIndex = 2
                                };
                                Tree.Nodes[cursomateria.curso.nivel.abreviatura].Nodes.Add(nodeArea);
                            }

                            // Leaf names are "c-" plus the CursoMateria id and are added without a
                            // lookup, so each entry adds its own leaf even if the same id arrives
                            // twice; the leaf's Tag is the whole CursoMateria.
                            var nodeCurso = new TreeNode
                            {
                                Text = cursomateria.curso.grado + "-" + cursomateria.curso.paralelo,
                                Name = "c-" + cursomateria.id,
                                Tag = cursomateria,
                                ImageIndex = 5,
                                SelectedImageIndex = 5
                            };
                            Tree.Nodes[cursomateria.curso.nivel.abreviatura].Nodes[keyArea].Nodes.Add(nodeCurso);
                        }
                        else
                        {
                            // Without AreaTecnica the grouping flips. The course is the parent,
                            // keyed by course id, grade and parallel (id 7, grado 3, paralelo A
                            // gives "7-3-A") and tagged with the Curso, and the subject becomes
                            // the leaf.
                            var keyCurso = cursomateria.curso.id + "-" + cursomateria.curso.grado + "-" + cursomateria.curso.paralelo;

                            if (Tree.Nodes[cursomateria.curso.nivel.abreviatura].Nodes[keyCurso] == null)
                            {
                                var nodeCurso = new TreeNode
                                {
                                    Text = cursomateria.curso.grado + "-" + cursomateria.curso.paralelo,
                                    Name = keyCurso,
                                    Tag = cursomateria.curso,
                                    ImageIndex = 2,
                                    SelectedImageIndex = 2
                                };
                                Tree.Nodes[cursomateria.curso.nivel.abreviatura].Nodes.Add(nodeCurso);
                            }

                            var nodeMateria = new TreeNode
                            {
                                Text = cursomateria.materia.area,
                                Name = "c-" + cursomateria.id,
                                Tag = cursomateria,
                                ImageIndex = 5,
                                SelectedImageIndex = 5
                            };
                            Tree.Nodes[cursomateria.curso.nivel.abreviatura].Nodes[keyCurso].Nodes.Add(nodeMateria);

                        }
                    }
                    else if (cursomateria.curso.nivel.abreviatura.Equals("E"))
                    {
                        // For "E" the subject is the parent, keyed the same way as area nodes and
                        // tagged with the Materia, and each course becomes a leaf under it.
                        var keyMateria = cursomateria.materia.id + "-" + cursomateria.materia.abreviatura;

                        if (Tree.Nodes[cursomateria.curso.nivel.abreviatura].Nodes[keyMateria] == null)
                        {
                            var NodeMateria = new TreeNode
                            {
                                Text = cursomateria.materia.area,
                                Name = keyMateria,
                                Tag = cursomateria.materia,
                                ImageIndex = 2,
                                SelectedImageIndex = 2
                            };
                            Tree.Nodes[cursomateria.curso.nivel.abreviatura].Nodes.Add(NodeMateria);
                        }

                        var NodeCurso = new TreeNode
                        {
                            Text = cursomateria.curso.grado + "-" + cursomateria.curso.paralelo,
                            Name = "c-" + cursomateria.id,
                            Tag = cursomateria,
                            ImageIndex = 5,
                            SelectedImageIndex = 5
                        };
                        Tree.Nodes[cursomateria.curso.nivel.abreviatura].Nodes[keyMateria].Nodes.Add(NodeCurso);

                    }
                    else
                    {
                        // For any other level only the course node is created, tagged with the
                        // CursoMateria. Because it is created once per key, the first entry for a
                        // course supplies the Tag and later entries for that course add nothing.
                        // Two subjects of course "7-3-A" therefore yield one node whose Tag is the
                        // first subject's CursoMateria.
                        var keyCurso = cursomateria.curso.id + "-" + cursomateria.curso.grado + "-" + cursomateria.curso.paralelo;

                        if (Tree.Nodes[cursomateria.curso.nivel.abreviatura].Nodes[keyCurso] == null)
                        {
                            var NodeCurso = new TreeNode
                            {
                                Text = cursomateria.curso.grado + "-" + cursomateria.curso.paralelo,
                                Name = keyCurso,
                                Tag = cursomateria,
                                ImageIndex = 5,
                                SelectedImageIndex = 5
                            };
                            Tree.Nodes[cursomateria.curso.nivel.abreviatura].Nodes.Add(NodeCurso);
                        }
                    }
                }

                // Expanding runs once after every node is in place, so all levels and groups open
                // fully.
                Tree.ExpandAll();
                
            }
        }

        /// <summary>
        /// Same find-or-create scheme as CursosMateriasRegistro, applied to TreeAsistencia but with
        /// different branches. Levels "INICIAL" or "I" use either the area grouping or a single
        /// node per course, and every other level, "E" included, groups courses under their
        /// subject.
        /// </summary>
        public IList<CursoMateria> CursosMateriasAsistencia
        {
            set
            {
                // Clearing first makes each assignment a full replacement; a null list throws at
                // the foreach after the clear.
                TreeAsistencia.Nodes.Clear();

                foreach (var cursomateria in value)
                {
                    if (TreeAsistencia.Nodes[cursomateria.curso.nivel.abreviatura] == null)
                    {
                        var NodeNivel = new TreeNode
                        {
                            Text = cursomateria.curso.nivel.abreviatura,
                            Name = cursomateria.curso.nivel.abreviatura,
                            Tag = cursomateria.curso.nivel,
                            ImageIndex = 3,
                            SelectedImageIndex = 3
                        };
                        TreeAsistencia.Nodes.Add(NodeNivel);
                    }

                    if (cursomateria.curso.nivel.abreviatura.Equals("INICIAL") || cursomateria.curso.nivel.abreviatura.Equals("I"))
                    {
                        if (cursomateria.AreaTecnica)
                        {
                            var keyArea = cursomateria.materia.id + "-" + cursomateria.materia.abreviatura;
                            if (TreeAsistencia.Nodes[cursomateria.curso.nivel.abreviatura].Nodes[keyArea] == null)
                            {
                                var nodeArea = new TreeNode
                                {
                                    Text = cursomateria.materia.area,
                                    Name = keyArea,
                                    Tag = cursomateria.materia,
                                    ImageIndex = 2,
                                    SelectedImageIndex = 2
                                };
                                TreeAsistencia.Nodes[cursomateria.curso.nivel.abreviatura].Nodes.Add(nodeArea);
                            }

                            var nodeCurso = new TreeNode
                            {
                                Text = cursomateria.curso.grado + "-" + cursomateria.curso.paralelo,
                                Name ="c-"+cursomateria.id,
                                Tag = cursomateria,
                                ImageIndex = 5,
                                SelectedImageIndex = 5
                            };
                            TreeAsistencia.Nodes[cursomateria.curso.nivel.abreviatura].Nodes[keyArea].Nodes.Add(nodeCurso);

                        }
                        else
                        {
                            // Here the course key is "c-" plus the course id. The node is a leaf
                            // under the level, tagged with the CursoMateria and created once, so
                            // only the first entry for a course is kept.
                            var keyCurso = "c-" + cursomateria.curso.id;

                            if (TreeAsistencia.Nodes[cursomateria.curso.nivel.abreviatura].Nodes[keyCurso] == null)
                            {
                                var NodeCurso = new TreeNode
                                {
                                    Text = cursomateria.curso.grado + "-" + cursomateria.curso.paralelo,
                                    Name = keyCurso,
                                    Tag = cursomateria,
                                    ImageIndex = 5,
                                    SelectedImageIndex = 5
                                };
                                TreeAsistencia.Nodes[cursomateria.curso.nivel.abreviatura].Nodes.Add(NodeCurso);
                            }
                        }
                        

                    }
                    else
                    {
                        // Every non-initial level gets a subject parent keyed by subject id and
                        // abbreviation, with one course leaf per entry named "c-" plus the
                        // CursoMateria id, as in the "E" branch of the registration tree.
                        var keyMateria = cursomateria.materia.id + "-" + cursomateria.materia.abreviatura;
                        if (TreeAsistencia.Nodes[cursomateria.curso.nivel.abreviatura].Nodes[keyMateria] == null)
                        {
                            var nodeMateria = new TreeNode
                            {
                                Text = cursomateria.materia.area,
                                Name = keyMateria,
                                Tag = cursomateria.materia,
                                ImageIndex = 2,
                                SelectedImageIndex = 2
                            };
                            TreeAsistencia.Nodes[cursomateria.curso.nivel.abreviatura].Nodes.Add(nodeMateria);
                        }

                        var NodeCurso = new TreeNode
                        {
                            Text = cursomateria.curso.grado + "-" + cursomateria.curso.paralelo,
                            Name = "c-" + cursomateria.id,
                            Tag = cursomateria,
                            ImageIndex = 5,
                            SelectedImageIndex = 5
                        };
                        TreeAsistencia.Nodes[cursomateria.curso.nivel.abreviatura].Nodes[keyMateria].Nodes.Add(NodeCurso);
                    }

                    

                }
                TreeAsistencia.ExpandAll();
            }
        }

        /// <summary>
        /// Builds TreeEstudiante with just two levels, level then course, from plain Curso objects.
        /// Course nodes are keyed "c-" plus the course id, so a course listed twice under the same
        /// level appears once.
        /// </summary>
        public IList<Curso> CursosMateriasEstudiante
        {
            set
            {
                TreeEstudiante.Nodes.Clear();
                foreach (var curso in value)
                {
                    if (TreeEstudiante.Nodes[curso.nivel.abreviatura] == null)
                    {
                        var NodeNivel = new TreeNode()
                        {
                            Text = curso.nivel.abreviatura,
                            Name = curso.nivel.abreviatura,
                            Tag = curso.nivel,
                            ImageIndex = 3,
                            SelectedImageIndex = 3
                        };
                        TreeEstudiante.Nodes.Add(NodeNivel);
                    }
                    var keyCurso = "c-" + curso.id;

                    if (TreeEstudiante.Nodes[curso.nivel.abreviatura].Nodes[keyCurso] == null)
                    {
                        // The repository is queried only when the course node is new, so there is
                        // one call per distinct course within a level, not one per list item. The
                        // label appends the count: grado 2, paralelo B with 6 subjects reads "2-B
                        // - Total materias: 6".
                        var materiasAsignadas = _cursoMateriaData.MateriasAsignadas(curso.id);
                        var NodeCurso = new TreeNode()
                        {
                            Text = curso.grado + "-" + curso.paralelo+" - Total materias: "+( materiasAsignadas.Equals(0) ? "0" : materiasAsignadas.ToString()),
                            Name = keyCurso,
                            Tag = curso,
                            ImageIndex = 4,
                            SelectedImageIndex = 4
                        };
                        TreeEstudiante.Nodes[curso.nivel.abreviatura].Nodes.Add(NodeCurso);
                    }
                }
                TreeEstudiante.ExpandAll();
            }
        }

        /// <summary>
        /// Same level-then-course layout as CursosMateriasEstudiante, applied to TreeCentralizador
        /// but without the repository call, so labels show only grade and parallel.
        /// </summary>
        public IList<Curso> CursosMateriasCentralizador
        {
            set
            {
                TreeCentralizador.Nodes.Clear();
                foreach (var curso in value)
                {
                    if (TreeCentralizador.Nodes[curso.nivel.abreviatura] == null)
                    {
                        var NodeNivel = new TreeNode()
                        {
                            Text = curso.nivel.abreviatura,
                            Name = curso.nivel.abreviatura,
                            Tag = curso.nivel,
                            ImageIndex = 3,
                            SelectedImageIndex = 3
                        };
                        TreeCentralizador.Nodes.Add(NodeNivel);
                    }
                    var keyCurso = "c-" + curso.id;

                    // The "c-" plus course id key makes a repeated course reuse the first node;
                    // the Tag stays the first Curso seen for that key.
                    if (TreeCentralizador.Nodes[curso.nivel.abreviatura].Nodes[keyCurso] == null)
                    {
                        var NodeCurso = new TreeNode()
                        {
                            Text = curso.grado + "-" + curso.paralelo,
                            Name = keyCurso,
                            Tag = curso,
                            ImageIndex = 4,
                            SelectedImageIndex = 4
                        };
                        TreeCentralizador.Nodes[curso.nivel.abreviatura].Nodes.Add(NodeCurso);
                    }
                }
                TreeCentralizador.ExpandAll();
            }
        }

        /// <summary>
        /// Unlike the other setters, this one does not clear the whole tree. It empties only the
        /// children of the first child of the first root, so TreeReporte must already hold that
        /// node, or the indexers throw ArgumentOutOfRangeException.
        /// </summary>
        public IList<Nivel> CursosMateriasReporte
        {
            set
            {
                TreeReporte.Nodes[0].Nodes[0].Nodes.Clear();
                foreach (var nivel in value)
                {
                    // Levels whose abbreviation is exactly "INICIAL" are left out. No lookup comes
                    // before the Add, so a level listed twice appears twice, and these nodes are
                    // given no image index.
                    if (nivel.abreviatura != "INICIAL")
                    {
                        var NodeNivel = new TreeNode()
                        {
                            Text = nivel.abreviatura,
                            Name = nivel.abreviatura,
                            Tag = nivel
                        };
                        TreeReporte.Nodes[0].Nodes[0].Nodes.Add(NodeNivel);
                    }
                }
                // ExpandAll opens the root and first child that already exist, as well as the
                // newly added level nodes.
                TreeReporte.ExpandAll();
            }
        }
    }
}
