/*
 * Acts as the application's main window and is exported to MEF as IHost. Its constructor chains a
 * ServiceContainer onto the injected services, registers a message service built around this form,
 * reads the shared services back, builds the designer controls and the presenter, registers the
 * undo and redo buttons with SubjectCommand and takes three repositories from RepositoryFactory. The
 * imported path then sets the first tool state: a non-empty path is opened by RefreshListPath,
 * otherwise every ribbon tab is switched off. Two write-only properties rebuild the class record
 * tree and the attendance tree from a list of CursoMateria. Each tree is grouped first by level
 * abbreviation and then by course or subject, and the level decides which.
 */
using JALVIVIK.Core.Interfaces;
using JALVIVIK.Infrastructure;
using JALVIVIK.Infrastructure.EAggregator;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Packages.Configuration;
using JALVIVIK.Packages.ListControl;
using JALVIVIK.Packages.Wait;
using JALVIVIK.Presentation.Commands;
using JALVIVIK.Presentation.Commands.SubjectCommand;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Properties;
using JALVIVIK.Presentation.Views.ViewContracts;
using DevComponents.DotNetBar.Schedule;
using DevComponents.Schedule.Model;
using Powersoft.Controls.Docking;
using Powersoft.Controls.Navigator;
using Powersoft.Controls.Ribbon;
using Powersoft.Controls.Toolkit;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views
{
  [Export(typeof(IHost))]
  public partial class MainView : PowersoftForm, IMainView, IBaseView, IServiceProvider, IHost
  {
    private Browser _browser;
    private string _fileName = String.Empty;
    private string _path = String.Empty;
    private readonly int _recentSize = 10;
    private int _viewId = 0;
    /// <summary>
    /// Created once in the constructor with baseServices as its parent, so a lookup checks services
    /// added here first and then falls back to the parent provider; readonly keeps every later
    /// lookup on this same chain.
    /// </summary>
    private readonly ServiceContainer _serviceContainer;
    private IModuleHandler _moduleHandler;
    private ISubjectCommand _subjectCommand;
    private IProfile _profile;
    private IEventAggregator _eventAggregator;
    private IMessageService _messageService;
    private string _pathFile;
    /// <summary>
    /// The three repositories are readonly and are assigned only in the constructor from
    /// RepositoryFactory, so each keeps one instance for the life of the form.
    /// </summary>
    private readonly ICursoMateriaRepository _cursoMateriaRepository;
    private readonly ICursoRepository _cursoRepository;
    private readonly IStorageRepository _storageRepository;
    private Action<IPreviewView> _previewFiestaTrabajo;
    private Action _eventsAndesStudents;
    private Action<IRangoView> _importantDate;
    private Action<IAssistanceEditView> _assistanceEdit;
    private Action<IPreviewView> _printPreview;
    private Action<IImportBoletinView> _printMostrarNotasAcumuladoAporte;
    private Action<IPreviewView> _printPreviewAcumuladoAporte;
    private Action<string, string, Browser> _studentsEnlace;
    private Action<IPreviewView> _printPreviewAcumuladoQ2;
    /// <summary>
    /// Starts as a new Paths instance, but the public setter lets callers replace it with any
    /// value, null included, so readers of PathDefinitions cannot assume it is non-null after
    /// construction.
    /// </summary>
    private Paths _pathDefinitions = new Paths();
    public Paths PathDefinitions
    {
      get { return _pathDefinitions; }
      set { _pathDefinitions = value; }
    }
    WaitFormFunc wf = new WaitFormFunc();

    /// <summary>
    /// Built in the constructor after InitializeComponent and ContextMenuHelper, with this form
    /// passed in as its view.
    /// </summary>
    private MainPresenter _presenter;

    private IContainer components;
    /// <summary>
    /// The constructor uses calendarView1 only after InitializeComponent, and the tree setters use
    /// materiasTreeViewRegistro and materiasTreeViewAsistencia, so none of these controls should be
    /// touched before that call.
    /// </summary>
    private PowersoftRibbon powersoftRibbon1;
    private StatusStrip statusStrip1;
    private PowersoftSplitContainer powersoftSplitContainer1;
    private PowersoftNavigator powersoftNavigator1;
    private ButtonSpecNavigator buttonSpecNavigator1;
    private PowersoftPage powersoftPage1;
    private PowersoftPage powersoftPage2;
    private PowersoftPage powersoftPage3;
    private PowersoftRibbonTab powersoftRibbonTab1;
    private ImageList imageList1;
    private ToolStripStatusLabel toolStripStatusLabel1;
    private PowersoftNavigator powersoftNavigator2;
    private PowersoftPage powersoftPage4;
    private PowersoftPage powersoftPage5;
    private PowersoftPage powersoftPage6;
    private PowersoftTreeView powersoftTreeView1;
    /// <summary>
    /// Cleared and rebuilt on every assignment to CursosMateriasRegistro; nodes are found again by
    /// their Name key, so the key formats built in that setter must stay stable for lookups to
    /// work.
    /// </summary>
    private PowersoftTreeView materiasTreeViewRegistro;
    private PowersoftRibbonTab powersoftRibbonTab2;
    private PowersoftRibbonTab powersoftRibbonTab3;
    private PowersoftRibbonGroup powersoftRibbonGroup1;
    private PowersoftRibbonGroup powersoftRibbonGroup2;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple1;
    private PowersoftRibbonGroup powersoftRibbonGroup3;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple2;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton1;
    private PowersoftRibbonGroup powersoftRibbonGroup4;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple3;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton2;
    private PowersoftRibbonGroup powersoftRibbonGroup5;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple4;
    private PowersoftRibbonGroup powersoftRibbonGroup6;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple5;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton3;
    private PowersoftRibbonGroup powersoftRibbonGroup7;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple6;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton4;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton5;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton6;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple7;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton7;
    private PowersoftRibbonGroup powersoftRibbonGroup8;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple8;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton8;
    private PowersoftDockableWorkspace powersoftDockableWorkspace1;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton9;
    private PowersoftRibbonGroupLines powersoftRibbonGroupLines1;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton10;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton11;
    private PowersoftPage powersoftPage7;
    private PowersoftPage powersoftPage8;
    /// <summary>
    /// Cleared and rebuilt on every assignment to CursosMateriasAsistencia, which uses different
    /// grouping keys from the record tree even for the same data.
    /// </summary>
    private PowersoftTreeView materiasTreeViewAsistencia;
    private PowersoftDockableWorkspace powersoftDockableWorkspace2;
    private PowersoftRibbonTab powersoftRibbonTab4;
    private PowersoftRibbonGroup powersoftRibbonGroup9;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple9;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton12;
    private PowersoftContextMenuItem powersoftContextMenuItem1;
    private PowersoftContextMenuItem powersoftContextMenuItem2;
    private PowersoftContextMenuSeparator powersoftContextMenuSeparator1;
    private PowersoftContextMenuItem powersoftContextMenuItem3;
    private PowersoftContextMenuItem powersoftContextMenuItem4;
    private PowersoftContextMenuSeparator powersoftContextMenuSeparator2;
    private PowersoftContextMenuItem powersoftContextMenuItem5;
    private PowersoftContextMenuItem powersoftContextMenuItem6;
    private PowersoftContextMenuItem powersoftContextMenuItem7;
    private PowersoftContextMenuItem powersoftContextMenuItem8;
    private PowersoftContextMenuItem powersoftContextMenuItem9;
    private PowersoftContextMenuItem powersoftContextMenuItem10;
    private PowersoftContextMenuItem powersoftContextMenuItem11;
    private PowersoftContextMenuItem powersoftContextMenuItem12;
    private PowersoftRibbonQATButton powersoftRibbonQATButton1;
    private PowersoftRibbonQATButton powersoftRibbonQATButton2;
    private PowersoftPanel powersoftPanel1;
    private JALVIVIK.Packages.ListControl.ListControl listControl1;
    private PowersoftLabel powersoftLabel1;
    private PowersoftLabel powersoftLabel2;
    private PowersoftButton powersoftButton1;
    private PowersoftButton powersoftButton2;
    private PowersoftButton powersoftButton3;
    private PowersoftPage powersoftPage9;
    private PowersoftPage powersoftPage10;
    private PowersoftRibbonGroup powersoftRibbonGroup10;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple10;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton13;
    private PowersoftDockableWorkspace powersoftDockableWorkspace3;
    private ButtonSpecAny buttonSpecAny1;
    private PowersoftTreeView powersoftTreeView2;
    private Panel panel1;
    private PowersoftRibbonTab powersoftRibbonTab5;
    private PowersoftRibbonGroup powersoftRibbonGroup11;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple11;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton14;
    private PowersoftRibbonGroup powersoftRibbonGroup12;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple12;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton15;
    private PowersoftDockableWorkspace powersoftDockableWorkspace4;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton16;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton17;
    private PowersoftRibbonGroup powersoftRibbonGroup13;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple13;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton18;
    private PowersoftPage powersoftPage11;
    private PowersoftTreeView powersoftTreeView3;
    private PowersoftPage powersoftPage12;
    private PowersoftRibbonTab powersoftRibbonTab6;
    private PowersoftRibbonGroup powersoftRibbonGroup14;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple14;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton19;
    private PowersoftDockableWorkspace powersoftDockableWorkspace5;
    private PowersoftRibbonGroup powersoftRibbonGroup15;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple15;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton20;
    private PowersoftContextMenu powersoftContextMenu1;
    private PowersoftContextMenuItems powersoftContextMenuItems1;
    private PowersoftContextMenuItem powersoftContextMenuItem13;
    private PowersoftContextMenuItem powersoftContextMenuItem14;
    private PowersoftContextMenuItem powersoftContextMenuItem15;
    private PowersoftRibbonGroup powersoftRibbonGroup16;
    private PowersoftRibbonGroupLines powersoftRibbonGroupLines2;
    private PowersoftRibbonGroupLabel powersoftRibbonGroupLabel1;
    private PowersoftRibbonGroupNumericUpDown powersoftRibbonGroupNumericUpDown1;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple16;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton21;
    private PowersoftContextMenu powersoftContextMenu2;
    private PowersoftContextMenuItems powersoftContextMenuItems2;
    private PowersoftContextMenuItem powersoftContextMenuItem16;
    private PowersoftContextMenuItem powersoftContextMenuItem17;
    private PowersoftRibbonGroup powersoftRibbonGroup17;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple17;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton22;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple18;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton23;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton24;
    private PowersoftRibbonGroup powersoftRibbonGroup18;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple19;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton25;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple20;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton26;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton27;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton28;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton29;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton30;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple21;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton31;
    private PowersoftRibbonQATButton powersoftRibbonQATButton3;
    private PowersoftRibbonQATButton powersoftRibbonQATButton4;
    private PowersoftRibbonGroup powersoftRibbonGroup19;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple22;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton32;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple23;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton33;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton34;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton35;
    private PowersoftContextMenu powersoftContextMenu3;
    private PowersoftContextMenuItems powersoftContextMenuItems3;
    private PowersoftContextMenuItem powersoftContextMenuItem18;
    private PowersoftContextMenuItem powersoftContextMenuItem19;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple24;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton36;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton37;
    private NotifyIcon notifyIcon1;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton38;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton39;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple25;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton40;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton41;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton42;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple26;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton43;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton44;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton45;
    private PowersoftRibbonGroup powersoftRibbonGroup20;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple27;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton46;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple28;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton47;
    private MonthCalendar monthCalendar1;
    private CalendarView calendarView1;
    private DateNavigator dateNavigator1;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple29;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton48;
    private PowersoftContextMenu powersoftContextMenu4;
    private PowersoftContextMenuItems powersoftContextMenuItems4;
    private PowersoftContextMenuItem powersoftContextMenuItem20;
    private PowersoftContextMenuHeading powersoftContextMenuHeading1;
    private PowersoftContextMenuHeading powersoftContextMenuHeading2;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton49;
    private PowersoftRibbonGroup powersoftRibbonGroup21;
    private PowersoftRibbonGroupTriple powersoftRibbonGroupTriple30;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton50;
    private PowersoftContextMenuItems powersoftContextMenuItems5;
    private PowersoftContextMenuHeading powersoftContextMenuHeading3;
    private PowersoftContextMenuItem powersoftContextMenuItem21;
    private PowersoftContextMenuItem powersoftContextMenuItem22;
    private PowersoftContextMenuItem powersoftContextMenuItem23;
    private PowersoftContextMenuItems powersoftContextMenuItems6;
    private PowersoftContextMenuHeading powersoftContextMenuHeading4;
    private PowersoftContextMenuItem powersoftContextMenuItem24;
    private PowersoftContextMenuItem powersoftContextMenuItem25;
    private PowersoftContextMenuItem powersoftContextMenuItem26;
    private PowersoftRibbonGroupButton powersoftRibbonGroupButton51;
    private PowersoftContextMenuItems powersoftContextMenuItems7;
    private PowersoftContextMenuHeading powersoftContextMenuHeading5;
    private PowersoftContextMenuItem powersoftContextMenuItem27;
    private PowersoftContextMenuItem powersoftContextMenuItem28;

    /// <summary>
    /// MEF builds the form through this constructor, passing the service provider and the string
    /// exported under the "path" contract, which may be null or empty.
    /// </summary>
    [ImportingConstructor]
    public MainView(IServiceProvider baseServices,
      [Import("path")] string path)
    {
      _serviceContainer = new ServiceContainer(baseServices);
      _serviceContainer.AddService(typeof(IMessageService), new ServiceMessage(this));
      // These lookups go through the container, so a service not added locally comes from
      // baseServices. SubjectCommand must resolve to a non-null value, because RegisterClient is
      // called on it a few lines later and a null would throw there.
      Profile = _serviceContainer.GetService<IProfile>();
      EventAggregator = _serviceContainer.GetService<IEventAggregator>();
      SubjectCommand = _serviceContainer.GetService<ISubjectCommand>();
      MessageService = _serviceContainer.GetService<IMessageService>();
      // InitializeComponent must come before any use of a control; the calendar model,
      // ContextMenuHelper and the presenter all follow it for that reason.
      InitializeComponent();
      // Gives the calendar view its own new CalendarModel right after the controls exist, so the
      // calendar starts from a model owned by this form.
      this.calendarView1.CalendarModel = new CalendarModel();

      this.ContextMenuHelper();
      _presenter = new MainPresenter(this);

      // Registers the quick-access undo and redo buttons, so that the open page enables them
      // through SubjectCommand.UpdateClient("Undo"/"Redo", ...). The registration is tied to
      // the instance resolved above, so assigning SubjectCommand later does not move these
      // observers.
      SubjectCommand.RegisterClient(new ObserverCommand(powersoftRibbonQATButton3, "Undo"));
      SubjectCommand.RegisterClient(new ObserverCommand(powersoftRibbonQATButton4, "Redo"));
      // Repositories are fetched after the presenter and the observers are set up. As readonly
      // fields they can be assigned only here.
      _cursoMateriaRepository = RepositoryFactory.GetCursoMateriaRepository();
      _cursoRepository = RepositoryFactory.GetCursoRepository();
      _storageRepository = RepositoryFactory.GetStorageRepository();

      // Stores the imported path before the tool setup, and the branch below reads it to pick the
      // starting enabled state.
      PathFile = path;
      // ToolsRegistrar and LabelsControls run on every start, whether or not a path was supplied,
      // and before the enable or disable branch.
      ToolsRegistrar();
      LabelsControls();
      // String.IsNullOrEmpty treats null and an empty string alike, so both lead to the fully
      // disabled state, while any other text, even whitespace, takes the first branch.
      if (!String.IsNullOrEmpty(PathFile))
      {
        RefreshListPath();
      }
      else
      {
        ButtonsTabSave(false);
        // Every flag passed to the tab methods is false. The counts here (16 for the record tab, 5
        // for attendance, 11 for grades, 8 for reports) must match the parameter lists of these
        // methods.
        ButtonsTabRegistro(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
        ButtonsTabTools(false, false, false, false, false);
        ButtonsPage(false, false, false, false, false, false, false, false, false, false, false);
        ButtonsFormatTab(false, false, false, false, false, false, false, false);

      }
    }

    /// <summary>
    /// As a MEF property import it is filled only after the constructor returns, so it is still
    /// null while the constructor runs and cannot be used there.
    /// </summary>
    [Import(typeof(IModuleHandler))]
    public IModuleHandler ModuleHandler
    {
      get { return _moduleHandler; }
      set { _moduleHandler = value; }
    }
    public ISubjectCommand SubjectCommand
    {
      get { return _subjectCommand; }
      set { _subjectCommand = value; }
    }
    public IProfile Profile
    {
      get { return _profile; }
      set { _profile = value; }
    }
    public IEventAggregator EventAggregator
    {
      get { return _eventAggregator; }
      set { _eventAggregator = value; }
    }
    public IMessageService MessageService
    {
      get { return _messageService; }
      set { _messageService = value; }
    }
    /// <summary>
    /// The setter only stores the value. Changing PathFile after construction does not rerun the
    /// enable or disable logic the constructor applied.
    /// </summary>
    public string PathFile
    {
      get { return _pathFile; }
      set { _pathFile = value; }
    }
    /// <summary>
    /// Write-only: each assignment clears the record tree and rebuilds it from the list in order,
    /// so an empty list leaves the tree empty, and a null list throws in the loop after the tree
    /// has already been cleared. Lookups by Name through the TreeNodeCollection indexer return null
    /// when no node has that key and ignore letter case.
    /// </summary>
    public IList<CursoMateria> CursosMateriasRegistro
    {
      set
      {
        this.materiasTreeViewRegistro.Nodes.Clear();
        this.ContextMenuHelper();
        foreach (CursoMateria item in value)
        {
          // Each course-subject also becomes an entry of the calendar's "add from course" menu,
          // added before that item's nodes are built.
          this.LoadItemCursoMateria(item);
          // The first item of each level creates the level node, keyed and labelled by the
          // abbreviation and tagged with the level object. Every later lookup in this pass then
          // finds it, so the indexing below never sees a missing level node.
          if (this.materiasTreeViewRegistro.Nodes[item.curso.nivel.abreviatura] == null)
          {
            TreeNode treeNode = new TreeNode()
            {
              Text = item.curso.nivel.abreviatura,
              Name = item.curso.nivel.abreviatura,
              Tag = item.curso.nivel,
              ImageIndex = 3,
              SelectedImageIndex = 3
            };
            this.materiasTreeViewRegistro.Nodes.Add(treeNode);
          }
          // Secondary items are nested two ways: technical-area items sit under a subject node
          // with course leaves, and the others sit under a course node with subject leaves.
          if (item.curso.nivel.abreviatura.Equals(Resources.SECUNDARIA))
          {
            if (item.AreaTecnica)
            {
              // The subject key joins id and abbreviation, so materia id 7 with abbreviation "MAT"
              // gives "7 - MAT", while the node shows the subject area. The key is what keeps two
              // subjects with the same area text apart.
              string materia_area = String.Concat(item.materia.id, " - ", item.materia.abreviatura);
              if (this.materiasTreeViewRegistro.Nodes[item.curso.nivel.abreviatura].Nodes[materia_area] == null)
              {
                TreeNode materiaNode = new TreeNode()
                {
                  Text = item.materia.area,
                  Name = materia_area,
                  Tag = item.materia,
                  ImageIndex = 2,
                  SelectedImageIndex = 2
                };
                this.materiasTreeViewRegistro.Nodes[item.curso.nivel.abreviatura].Nodes.Add(materiaNode);
              }
              // A leaf is always added, even when an equal leaf exists, so the same item twice
              // yields two leaves named "editar_" plus its id. For example, item id 42 in grade 3,
              // parallel "A" is named "editar_42" and shows "3 - A".
              TreeNode gradoNode = new TreeNode()
              {
                Text = item.curso.grado.ToString() + " - " + item.curso.paralelo,
                Name = "editar_" + item.id.ToString(),
                Tag = item,
                ImageIndex = 5,
                SelectedImageIndex = 5
              };
              this.materiasTreeViewRegistro.Nodes[item.curso.nivel.abreviatura].Nodes[materia_area].Nodes.Add(gradoNode);
            }
            else
            {
              // The course key joins course id, grade and parallel, so course 12, grade 2,
              // parallel "B" gives "12 - 2 - B" while the node shows only "2 - B". The id in the
              // key keeps two courses with the same grade and parallel separate.
              string item_area = String.Concat(item.curso.id, " - ", item.curso.grado, " - ", item.curso.paralelo);
              if (this.materiasTreeViewRegistro.Nodes[item.curso.nivel.abreviatura].Nodes[item_area] == null)
              {
                TreeNode treeNode = new TreeNode()
                {
                  Text = item.curso.grado.ToString() + " - " + item.curso.paralelo,
                  Name = item_area,
                  Tag = item.curso,
                  ImageIndex = 2,
                  SelectedImageIndex = 2
                };
                this.materiasTreeViewRegistro.Nodes[item.curso.nivel.abreviatura].Nodes.Add(treeNode);
              }
              // Each non-technical secondary item becomes a subject leaf under its course, showing
              // the subject area and tagged with the whole CursoMateria.
              TreeNode nodeSecundaria = new TreeNode()
              {
                Text = item.materia.area,
                Name = "editar_" + item.id.ToString(),
                Tag = item,
                ImageIndex = 5,
                SelectedImageIndex = 5
              };
              this.materiasTreeViewRegistro.Nodes[item.curso.nivel.abreviatura].Nodes[item_area].Nodes.Add(nodeSecundaria);
            }
          }
          else if (item.curso.nivel.abreviatura.Equals(Resources.INICIAL))
          {
            // Initial-level items are always grouped by subject and then course, with no
            // AreaTecnica check. The key has the same "id - abbreviation" form as the technical
            // secondary branch.
            String grade_init = String.Concat(item.materia.id, " - ", item.materia.abreviatura);
            if (this.materiasTreeViewRegistro.Nodes[item.curso.nivel.abreviatura].Nodes[grade_init] == null)
            {
              TreeNode gradeInit = new TreeNode()
              {
                Text = item.materia.area,
                Name = grade_init,
                Tag = item.materia,
                ImageIndex = 2,
                SelectedImageIndex = 2
              };
              this.materiasTreeViewRegistro.Nodes[item.curso.nivel.abreviatura].Nodes.Add(gradeInit);
            }
            TreeNode gradeInitN = new TreeNode()
            {
              Text = item.curso.grado.ToString() + " - " + item.curso.paralelo,
              Name = "editar_" + item.id.ToString(),
              Tag = item,
              ImageIndex = 5,
              SelectedImageIndex = 5
            };
            this.materiasTreeViewRegistro.Nodes[item.curso.nivel.abreviatura].Nodes[grade_init].Nodes.Add(gradeInitN);
          }
          else
          {
            // All other levels get one node per course and no subject children. Because the node
            // is created only when the key is missing, a course with several subjects keeps only
            // the first item as its Tag, and later items add nothing.
            String grade = String.Concat(item.curso.id, " - ", item.curso.grado, " - ", item.curso.paralelo);
            if (this.materiasTreeViewRegistro.Nodes[item.curso.nivel.abreviatura].Nodes[grade] == null)
            {
              TreeNode gradeNode = new TreeNode()
              {
                Text = item.curso.grado.ToString() + " - " + item.curso.paralelo,
                Name = grade,
                Tag = item,
                ImageIndex = 5,
                SelectedImageIndex = 5
              };
              this.materiasTreeViewRegistro.Nodes[item.curso.nivel.abreviatura].Nodes.Add(gradeNode);
            }
          }
        }
        // Expanded once after every node is in place, so the teacher sees the full tree without
        // opening each level.
        this.materiasTreeViewRegistro.ExpandAll();
      }
    }
    /// <summary>
    /// Write-only and rebuilt from scratch like the record tree, with the same null and empty
    /// behaviour and the same level nodes, but with different grouping rules per level.
    /// </summary>
    public IList<CursoMateria> CursosMateriasAsistencia
    {
      set
      {
        this.materiasTreeViewAsistencia.Nodes.Clear();
        foreach (CursoMateria item in value)
        {
          if (this.materiasTreeViewAsistencia.Nodes[item.curso.nivel.abreviatura] == null)
          {
            TreeNode treeNode = new TreeNode()
            {
              Text = item.curso.nivel.abreviatura,
              Name = item.curso.nivel.abreviatura,
              Tag = item.curso.nivel,
              ImageIndex = 3,
              SelectedImageIndex = 3
            };
            this.materiasTreeViewAsistencia.Nodes.Add(treeNode);
          }
          // Here initial and secondary levels share one rule set, unlike the record tree where
          // initial is always grouped by subject. Only the AreaTecnica flag picks between a
          // subject group with course leaves and a flat course node.
          if (item.curso.nivel.abreviatura.Equals(Resources.INICIAL) || item.curso.nivel.abreviatura.Equals(Resources.SECUNDARIA))
          {
            if (item.AreaTecnica)
            {
              string materia_area = String.Concat(item.materia.id, " - ", item.materia.abreviatura);
              if (this.materiasTreeViewAsistencia.Nodes[item.curso.nivel.abreviatura].Nodes[materia_area] == null)
              {
                TreeNode materiaNode = new TreeNode()
                {
                  Text = item.materia.area,
                  Name = materia_area,
                  Tag = item.materia,
                  ImageIndex = 2,
                  SelectedImageIndex = 2
                };
                this.materiasTreeViewAsistencia.Nodes[item.curso.nivel.abreviatura].Nodes.Add(materiaNode);
              }
              TreeNode gradoNode = new TreeNode()
              {
                Text = item.curso.grado.ToString() + " - " + item.curso.paralelo,
                Name = "editar_" + item.id.ToString(),
                Tag = item,
                ImageIndex = 5,
                SelectedImageIndex = 5
              };
              this.materiasTreeViewAsistencia.Nodes[item.curso.nivel.abreviatura].Nodes[materia_area].Nodes.Add(gradoNode);
            }
            else
            {
              // The flat course node uses "editar_" plus the course id, for example "editar_12"
              // for course 12. The first item of that course becomes the Tag, and later items of
              // the same course add nothing. This prefix matches the leaf names used elsewhere,
              // but the number is a course id, not a CursoMateria id.
              String item_area = String.Concat("editar_", item.curso.id);
              if (this.materiasTreeViewAsistencia.Nodes[item.curso.nivel.abreviatura].Nodes[item_area] == null)
              {
                TreeNode treeNode = new TreeNode()
                {
                  Text = item.curso.grado.ToString() + " - " + item.curso.paralelo,
                  Name = item_area,
                  Tag = item,
                  ImageIndex = 5,
                  SelectedImageIndex = 5
                };
                this.materiasTreeViewAsistencia.Nodes[item.curso.nivel.abreviatura].Nodes.Add(treeNode);
              }
            }
          }
          else
          {
            // All other levels are grouped by subject, keyed "id - abbreviation", and each item
            // adds a course leaf under it. This is the reverse of the record tree, where these
            // levels are flat course nodes.
            string item_area = String.Concat(item.materia.id, " - ", item.materia.abreviatura);
            if (this.materiasTreeViewAsistencia.Nodes[item.curso.nivel.abreviatura].Nodes[item_area] == null)
            {
              TreeNode treeNode = new TreeNode()
              {
                Text = item.materia.area,
                Name = item_area,
                Tag = item.materia,
                ImageIndex = 2,
                SelectedImageIndex = 2
              };
              this.materiasTreeViewAsistencia.Nodes[item.curso.nivel.abreviatura].Nodes.Add(treeNode);
            }
            // A leaf is added for every item without a duplicate check, named "editar_" plus the
            // CursoMateria id and showing "grade - parallel".
            TreeNode nodeNode = new TreeNode()
            {
              Text = item.curso.grado.ToString() + " - " + item.curso.paralelo,
              Name = "editar_" + item.id.ToString(),
              Tag = item,
              ImageIndex = 5,
              SelectedImageIndex = 5
            };
            this.materiasTreeViewAsistencia.Nodes[item.curso.nivel.abreviatura].Nodes[item_area].Nodes.Add(nodeNode);
          }
        }
        // Expanded once after the rebuild so every level, subject and course is visible right
        // away.
        this.materiasTreeViewAsistencia.ExpandAll();
      }
    }
  }
}
