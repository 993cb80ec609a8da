namespace JALVIVIK.Presentation.Views
{
    #region Requerimientos

    #pragma warning disable 1591

    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Resources;
    using Powersoft.Controls.Ribbon;
    using Powersoft.Controls.Toolkit;
    using Powersoft.Controls.Navigator;
    using Powersoft.Controls.Workspace;
    using Powersoft.Controls.Docking;
    using JALVIVIK.Presentation.Properties;

    #endregion
    #region MainView

    partial class MainView
    {
        private void InitializeComponent()
        {
            this.m_components = new System.ComponentModel.Container();
            #region Componentes
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainView));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode(Strings.Gd(-1759776738));
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode(Strings.Gd(-1759776716), new System.Windows.Forms.TreeNode[]
            {
            treeNode1});
            this.RibbonMain = new Powersoft.Controls.Ribbon.PowersoftRibbon();
            this.ButtonSpecAppWizard = new Powersoft.Controls.Toolkit.ButtonSpecAny();
            this.RibbonQATButtonSave = new Powersoft.Controls.Ribbon.PowersoftRibbonQATButton();
            this.RibbonQATButtonNew = new Powersoft.Controls.Ribbon.PowersoftRibbonQATButton();
            this.RibbonQATButtonUndo = new Powersoft.Controls.Ribbon.PowersoftRibbonQATButton();
            this.RibbonQATButtonRedo = new Powersoft.Controls.Ribbon.PowersoftRibbonQATButton();
            this.PowersoftContextMenuItem1 = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.PowersoftContextMenuItem2 = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.PowersoftContextMenuSeparator1 = new Powersoft.Controls.Toolkit.PowersoftContextMenuSeparator();
            this.PowersoftContextMenuItem3 = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.PowersoftContextMenuItem8 = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.PowersoftContextMenuSeparator2 = new Powersoft.Controls.Toolkit.PowersoftContextMenuSeparator();
            this.PowersoftContextMenuItem9 = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.PowersoftContextMenuItem4 = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.PowersoftContextMenuItem5 = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.PowersoftContextMenuItem6 = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.PowersoftContextMenuItem7 = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.PowersoftContextMenuItem10 = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.PowersoftContextMenuItem11 = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.RibbonTabHome = new Powersoft.Controls.Ribbon.PowersoftRibbonTab();
            this.RibbonGroupFile = new Powersoft.Controls.Ribbon.PowersoftRibbonGroup();
            this.RibbonGroupTripleNew = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupTriple();
            this.RibbonGroupButtonSave = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupButtonSaveNew = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupButtonImport = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupTripleEdit = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupTriple();
            this.RibbonGroupButtonEdit = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupTripleApply = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupTriple();
            this.RibbonGroupButtonApply = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupTripleAppend = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupTriple();
            this.RibbonGroupButtonAppend = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupButtonAppendIndex = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupPrint = new Powersoft.Controls.Ribbon.PowersoftRibbonGroup();
            this.RibbonGroupTriplePrint = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupTriple();
            this.RibbonGroupButtonPrint = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupButtonPrintTicket = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupView = new Powersoft.Controls.Ribbon.PowersoftRibbonGroup();
            this.RibbonGroupTripleView = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupTriple();
            this.RibbonGroupButtonExportExcel = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupButtonExportPDF = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupTripleViewExcel = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupTriple();
            this.RibbonGroupButtonExportExcelList = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupButtonExportExcelIndex = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupDownloadUpdate = new Powersoft.Controls.Ribbon.PowersoftRibbonGroup();
            this.RibbonGroupTripleDownloadUpdate = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupTriple();
            this.RibbonGroupButtonDownloadUpdate = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonTabDocuments = new Powersoft.Controls.Ribbon.PowersoftRibbonTab();
            this.RibbonGroupManage = new Powersoft.Controls.Ribbon.PowersoftRibbonGroup();
            this.RibbonGroupTripleManage = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupTriple();
            this.RibbonGroupButtonReject = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupButtonRestore = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupView2 = new Powersoft.Controls.Ribbon.PowersoftRibbonGroup();
            this.RibbonGroupTripleView2 = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupTriple();
            this.RibbonGroupButtonExportExcel2 = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupVoucher = new Powersoft.Controls.Ribbon.PowersoftRibbonGroup();
            this.RibbonGroupTripleVoucher = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupTriple();
            this.RibbonGroupButtonImportXML = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.PowersoftContextMenu3 = new Powersoft.Controls.Toolkit.PowersoftContextMenu();
            this.PowersoftContextMenuItems3 = new Powersoft.Controls.Toolkit.PowersoftContextMenuItems();
            this.PowersoftContextMenuItem24 = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.PowersoftContextMenuItem25 = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.RibbonGroupButtonImportXMLAccount = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.PowersoftContextMenu4 = new Powersoft.Controls.Toolkit.PowersoftContextMenu();
            this.PowersoftContextMenuItems1 = new Powersoft.Controls.Toolkit.PowersoftContextMenuItems();
            this.PowersoftContextMenuItem26 = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.PowersoftContextMenuItem27 = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.RibbonTabProduction = new Powersoft.Controls.Ribbon.PowersoftRibbonTab();
            this.RibbonGroupAddProduction = new Powersoft.Controls.Ribbon.PowersoftRibbonGroup();
            this.RibbonGroupTripleSaveProduction = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupTriple();
            this.RibbonGroupButtonSaveProduction = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupTripleAddProduction = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupTriple();
            this.RibbonGroupButtonPrinodorProduction = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupButtonProductionOptions = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupButtonImportProduction = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupPrintProduction = new Powersoft.Controls.Ribbon.PowersoftRibbonGroup();
            this.RibbonGroupTriplePrintProduction = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupTriple();
            this.RibbonGroupButtonPrintProduction = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupBoardOfProduction = new Powersoft.Controls.Ribbon.PowersoftRibbonGroup();
            this.RibbonGroupTripleBoardOfProduction = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupTriple();
            this.RibbonGroupButton1 = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupTripleBoardOfProductionOpen = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupTriple();
            this.RibbonGroupButton2 = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupViewBoardOfProduction = new Powersoft.Controls.Ribbon.PowersoftRibbonGroup();
            this.RibbonGroupTripleViewBoardOfProduction = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupTriple();
            this.RibbonGroupButtonExportExcelBoardOfProduction = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupButtonImportBoardOfProduction = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupDisplayReport = new Powersoft.Controls.Ribbon.PowersoftRibbonGroup();
            this.RibbonGroupTripleDisplayReport = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupTriple();
            this.RibbonGroupButtonDisplayPreview = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonTabAccounts = new Powersoft.Controls.Ribbon.PowersoftRibbonTab();
            this.RibbonGroupManageAccounts = new Powersoft.Controls.Ribbon.PowersoftRibbonGroup();
            this.RibbonGroupTripleManageAccounts = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupTriple();
            this.RibbonGroupButton4 = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupLinesManageAccounts = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupLines();
            this.RibbonGroupButtonDisplayEditable = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupButtonDisplayReport2 = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupManage2 = new Powersoft.Controls.Ribbon.PowersoftRibbonGroup();
            this.RibbonGroupDisplayAccess = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupTriple();
            this.RibbonGroupButton3 = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupView4 = new Powersoft.Controls.Ribbon.PowersoftRibbonGroup();
            this.RibbonGroupTripleView3 = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupTriple();
            this.RibbonGroupButton5 = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupButton6 = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupButton7 = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupTripleView4 = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupTriple();
            this.RibbonGroupButtonImport3 = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonTabAccounting = new Powersoft.Controls.Ribbon.PowersoftRibbonTab();
            this.RibbonGroupAddAccounting = new Powersoft.Controls.Ribbon.PowersoftRibbonGroup();
            this.RibbonGroupTripleSaveAccount = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupTriple();
            this.RibbonGroupButtonSaveAccount = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupTripleAddAccounting = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupTriple();
            this.RibbonGroupButtonImportAccount = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupButtonPrinodorAccounting = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupButtonPrinodorAccount = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupAccount = new Powersoft.Controls.Ribbon.PowersoftRibbonGroup();
            this.RibbonGroupTripleAccount = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupTriple();
            this.RibbonGroupButtonPrintAccount = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupButtonImport2 = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupViewAccount = new Powersoft.Controls.Ribbon.PowersoftRibbonGroup();
            this.RibbonGroupTripleViewAccount = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupTriple();
            this.RibbonGroupButtonExportExcelAccount = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonGroupButtonExportPDFAccount = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.RibbonTabReports = new Powersoft.Controls.Ribbon.PowersoftRibbonTab();
            this.RibbonGroupReportAccounting = new Powersoft.Controls.Ribbon.PowersoftRibbonGroup();
            this.RibbonGroupTripleReportAccounting = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupTriple();
            this.RibbonGroupButtonPrintReportFunctional = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton();
            this.PowersoftContextMenu5 = new Powersoft.Controls.Toolkit.PowersoftContextMenu();
            this.PowersoftContextMenuItems2 = new Powersoft.Controls.Toolkit.PowersoftContextMenuItems();
            this.PowersoftContextMenuItem30 = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.PowersoftContextMenuItem31 = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.PowersoftContextMenuItem32 = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.RibbonGroupReportOptions = new Powersoft.Controls.Ribbon.PowersoftRibbonGroup();
            this.RibbonGroupLinesReportOptions = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupLines();
            this.RibbonGroupLabel1 = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupLabel();
            this.RibbonGroupNumericUpDown1 = new Powersoft.Controls.Ribbon.PowersoftRibbonGroupNumericUpDown();
            this.PowersoftStatusStrip = new System.Windows.Forms.StatusStrip();
            this.StatusLabelKey = new System.Windows.Forms.ToolStripStatusLabel();
            this.PowersoftSplitContainer = new Powersoft.Controls.Toolkit.PowersoftSplitContainer();
            this.PowersoftNavigator = new Powersoft.Controls.Navigator.PowersoftNavigator();
            this.ButtonSpecNavigatorMenu = new Powersoft.Controls.Navigator.ButtonSpecNavigator();
            this.PowersoftPageMenuNavigation = new Powersoft.Controls.Navigator.PowersoftPage();
            this.TreeViewMenu = new Powersoft.Controls.Toolkit.PowersoftTreeView();
            this.PawersoftImageList = new System.Windows.Forms.ImageList(this.m_components);
            this.PowersoftPageEventsNavigation = new Powersoft.Controls.Navigator.PowersoftPage();
            this.TreeViewJournals = new Powersoft.Controls.Toolkit.PowersoftTreeView();
            this.PowersoftPageTelerik = new Powersoft.Controls.Navigator.PowersoftPage();
            this.TreeViewProduction = new Powersoft.Controls.Toolkit.PowersoftTreeView();
            this.PowersoftPageCalendar = new Powersoft.Controls.Navigator.PowersoftPage();
            this.PowersoftMonthCalendar1 = new Powersoft.Controls.Toolkit.PowersoftMonthCalendar();
            this.PowersoftPageMenuReporting = new Powersoft.Controls.Navigator.PowersoftPage();
            this.TreeViewReporting = new Powersoft.Controls.Toolkit.PowersoftTreeView();
            this.PowersoftPageAccountsReporting = new Powersoft.Controls.Navigator.PowersoftPage();
            this.TreeViewAccountsReport = new Powersoft.Controls.Toolkit.PowersoftTreeView();
            this.PowersoftNavigatorMain = new Powersoft.Controls.Navigator.PowersoftNavigator();
            this.PowersoftPageMenuZoom = new Powersoft.Controls.Navigator.PowersoftPage();
            this.PowersoftDockableWorkspaceMenu = new Powersoft.Controls.Docking.PowersoftDockableWorkspace();
            this.PowersoftPageJournals = new Powersoft.Controls.Navigator.PowersoftPage();
            this.PowersoftDockableWorkspaceJournals = new Powersoft.Controls.Docking.PowersoftDockableWorkspace();
            this.PowersoftPageProduction = new Powersoft.Controls.Navigator.PowersoftPage();
            this.PowersoftDockableWorkspaceProduction = new Powersoft.Controls.Docking.PowersoftDockableWorkspace();
            this.PowersoftPageAccounting = new Powersoft.Controls.Navigator.PowersoftPage();
            this.PowersoftPageReporting = new Powersoft.Controls.Navigator.PowersoftPage();
            this.PowersoftDockableWorkspaceReporting = new Powersoft.Controls.Docking.PowersoftDockableWorkspace();
            this.PowersoftPageAccountingReport = new Powersoft.Controls.Navigator.PowersoftPage();
            this.PowersoftDockableWorkspaceAccountingReport = new Powersoft.Controls.Docking.PowersoftDockableWorkspace();
            this.PanelCommercialReport = new Powersoft.Controls.Toolkit.PowersoftPanel();
            this.MyListControl = new JALVIVIK.Packages.ListControl.ListControl();
            this.PowersoftLabelToday = new Powersoft.Controls.Toolkit.PowersoftLabel();
            this.PowersoftLabelManager = new Powersoft.Controls.Toolkit.PowersoftLabel();
            this.PowersoftButtonDownloadDatabase = new Powersoft.Controls.Toolkit.PowersoftButton();
            this.PowersoftButtonEstablishmentsAudit = new Powersoft.Controls.Toolkit.PowersoftButton();
            this.PowersoftButtonDownloadUnitsOfMeasure = new Powersoft.Controls.Toolkit.PowersoftButton();
            this.PanelMain = new System.Windows.Forms.Panel();
            this.NavigatorMenu = new Powersoft.Controls.Workspace.PowersoftWorkspaceCell();
            this.PageRibbon2 = new Powersoft.Controls.Navigator.PowersoftPage();
            this.PageRibbon1 = new Powersoft.Controls.Navigator.PowersoftPage();
            this.NavigatorOperations = new Powersoft.Controls.Workspace.PowersoftWorkspaceCell();
            this.PageContainer1 = new Powersoft.Controls.Navigator.PowersoftPage();
            this.PageContainer2 = new Powersoft.Controls.Navigator.PowersoftPage();
            this.PowersoftNotifyIcon1 = new System.Windows.Forms.NotifyIcon(this.m_components);
            #endregion

            #region Inicializa  componentes

            this.RibbonMain.BeginInit();

            this.PowersoftStatusStrip.SuspendLayout();

            this.PowersoftSplitContainer.BeginInit();
            this.PowersoftSplitContainer.Panel1.BeginInit();
            this.PowersoftSplitContainer.Panel1.SuspendLayout();
            this.PowersoftSplitContainer.Panel2.BeginInit();
            this.PowersoftSplitContainer.Panel2.SuspendLayout();
            this.PowersoftSplitContainer.SuspendLayout();

            this.PowersoftNavigator.BeginInit();

            this.PowersoftPageMenuNavigation.BeginInit();
            this.PowersoftPageMenuNavigation.SuspendLayout();
            this.PowersoftPageEventsNavigation.BeginInit();
            this.PowersoftPageEventsNavigation.SuspendLayout();
            this.PowersoftPageTelerik.BeginInit();
            this.PowersoftPageTelerik.SuspendLayout();
            this.PowersoftPageCalendar.BeginInit();
            this.PowersoftPageCalendar.SuspendLayout();
            this.PowersoftPageMenuReporting.BeginInit();
            this.PowersoftPageMenuReporting.SuspendLayout();
            this.PowersoftPageAccountsReporting.BeginInit();
            this.PowersoftPageAccountsReporting.SuspendLayout();

            this.PowersoftNavigatorMain.BeginInit();
            this.PowersoftNavigatorMain.SuspendLayout();

            this.PowersoftPageMenuZoom.BeginInit();
            this.PowersoftPageMenuZoom.SuspendLayout();
            this.PowersoftDockableWorkspaceMenu.BeginInit();
            this.PowersoftPageJournals.BeginInit();
            this.PowersoftPageJournals.SuspendLayout();
            this.PowersoftDockableWorkspaceJournals.BeginInit();
            this.PowersoftPageProduction.BeginInit();
            this.PowersoftPageProduction.SuspendLayout();
            this.PowersoftDockableWorkspaceProduction.BeginInit();
            this.PowersoftPageAccounting.BeginInit();
            this.PowersoftPageReporting.BeginInit();
            this.PowersoftPageReporting.SuspendLayout();
            this.PowersoftDockableWorkspaceReporting.BeginInit();
            this.PowersoftPageAccountingReport.BeginInit();
            this.PowersoftPageAccountingReport.SuspendLayout();
            this.PowersoftDockableWorkspaceAccountingReport.BeginInit();

            this.PanelCommercialReport.BeginInit();
            this.PanelCommercialReport.SuspendLayout();
            this.PanelMain.SuspendLayout();

            this.NavigatorMenu.BeginInit();
            this.NavigatorMenu.SuspendLayout();
            this.PageRibbon2.BeginInit();
            this.PageRibbon1.BeginInit();

            this.NavigatorOperations.BeginInit();
            this.NavigatorOperations.SuspendLayout();
            this.PageContainer1.BeginInit();
            this.PageContainer2.BeginInit();
            this.SuspendLayout();

            #endregion

            #region Ribbon

            // RibbonMain
            // 
            this.RibbonMain.AllowFormIntegrate = false;
            this.RibbonMain.ButtonSpecs.AddRange
            (
                new Powersoft.Controls.Toolkit.ButtonSpecAny[]
                {
                    ButtonSpecAppWizard,
                }
            );
            this.RibbonMain.InDesignHelperMode = true;
            this.RibbonMain.Name = Strings.Gd(-1759776731);
            this.RibbonMain.QATButtons.AddRange
            (
                new System.ComponentModel.Component[]
                {
                    this.RibbonQATButtonSave,
                    this.RibbonQATButtonNew,
                    this.RibbonQATButtonUndo,
                    this.RibbonQATButtonRedo,
                }
            );
            this.RibbonMain.RibbonAppButton.AppButtonBaseColorDark = System.Drawing.Color.FromArgb(252, 161, 18);
            this.RibbonMain.RibbonAppButton.AppButtonBaseColorLight = System.Drawing.Color.FromArgb(251, 212, 46);
            this.RibbonMain.RibbonAppButton.AppButtonMenuItems.AddRange
            (
                new Powersoft.Controls.Toolkit.PowersoftContextMenuItemBase[]
                {
                    this.PowersoftContextMenuItem1,
                    this.PowersoftContextMenuItem2,
                    this.PowersoftContextMenuSeparator1,
                    this.PowersoftContextMenuItem3,
                    this.PowersoftContextMenuItem8,
                    this.PowersoftContextMenuSeparator2,
                    this.PowersoftContextMenuItem9,
                    this.PowersoftContextMenuItem4,
                    this.PowersoftContextMenuItem5,
                    this.PowersoftContextMenuItem6,
                    this.PowersoftContextMenuItem7,
                    this.PowersoftContextMenuItem10,
                    this.PowersoftContextMenuItem11,
                }
            );
            this.RibbonMain.RibbonAppButton.AppButtonMinRecentSize = new System.Drawing.Size(300, 250);
            this.RibbonMain.RibbonAppButton.AppButtonText = Strings.Gd(-1759776725);
            this.RibbonMain.RibbonStrings.CustomizeQuickAccessToolbar = Strings.Gd(-1759776679);
            this.RibbonMain.RibbonStrings.Minimize = Strings.Gd(-1759774817);
            this.RibbonMain.RibbonStrings.MoreColors = Strings.Gd(-1759774799);
            this.RibbonMain.RibbonStrings.RecentColors = Strings.Gd(-1759774802);
            this.RibbonMain.RibbonStrings.RecentDocuments = Strings.Gd(-1759774783);
            this.RibbonMain.RibbonStrings.ShowAboveRibbon = Strings.Gd(-1759774726);
            this.RibbonMain.RibbonStrings.ShowBelowRibbon = Strings.Gd(-1759774969);
            this.RibbonMain.RibbonStrings.ShowQATAboveRibbon = Strings.Gd(-1759774944);
            this.RibbonMain.RibbonStrings.ShowQATBelowRibbon = Strings.Gd(-1759775081);
            this.RibbonMain.RibbonStrings.StandardColors = Strings.Gd(-1759775015);
            this.RibbonMain.RibbonStrings.ThemeColors = Strings.Gd(-1759774992);
            this.RibbonMain.RibbonTabs.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonTab[]
                {
                    this.RibbonTabHome,
                    this.RibbonTabDocuments,
                    this.RibbonTabProduction,
                    this.RibbonTabAccounts,
                    this.RibbonTabAccounting,
                    this.RibbonTabReports,
                }
            );
            this.RibbonMain.SelectedContext = null;
            this.RibbonMain.SelectedTab = this.RibbonTabHome;
            this.RibbonMain.Size = new System.Drawing.Size(1291, 115);
            this.RibbonMain.TabIndex = 0;
            // 
            // ButtonSpecAppWizard
            // 
            this.ButtonSpecAppWizard.Checked = Powersoft.Controls.Toolkit.ButtonCheckState.Unchecked;
            this.ButtonSpecAppWizard.Image = global::JALVIVIK.Presentation.Properties.Resources.cloud_download16;
            this.ButtonSpecAppWizard.Text = Strings.Gd(-1759775000);
            this.ButtonSpecAppWizard.UniqueName = Strings.Gd(-1759775223);
            this.ButtonSpecAppWizard.Visible = false;
            this.ButtonSpecAppWizard.Click += new System.EventHandler(this.ButtonSpecAppWizard_Click);
            // 
            // RibbonQATButtonSave
            // 
            this.RibbonQATButtonSave.Image = global::JALVIVIK.Presentation.Properties.Resources.save16;
            this.RibbonQATButtonSave.Text = Strings.Gd(-1759775146);
            this.RibbonQATButtonSave.ToolTipTitle = Strings.Gd(-1759775166);
            this.RibbonQATButtonSave.Click += new System.EventHandler(this.RibbonQATButtonSave_Click);
            // 
            // RibbonQATButtonNew
            // 
            this.RibbonQATButtonNew.Image = global::JALVIVIK.Presentation.Properties.Resources.save16;
            this.RibbonQATButtonNew.Text = Strings.Gd(-1759793163);
            this.RibbonQATButtonNew.ToolTipTitle = Strings.Gd(-1759793163);
            this.RibbonQATButtonNew.Visible = false;
            this.RibbonQATButtonNew.Click += new System.EventHandler(this.RibbonQATButtonNew_Click);
            // 
            // RibbonQATButtonUndo
            // 
            this.RibbonQATButtonUndo.Enabled = false;
            this.RibbonQATButtonUndo.Image = global::JALVIVIK.Presentation.Properties.Resources.undo16;
            this.RibbonQATButtonUndo.ToolTipTitle = Strings.Gd(-1759775105);
            this.RibbonQATButtonUndo.Click += new System.EventHandler(this.RibbonQATButtonUndo_Click);
            // 
            // RibbonQATButtonRedo
            // 
            this.RibbonQATButtonRedo.Enabled = false;
            this.RibbonQATButtonRedo.Image = global::JALVIVIK.Presentation.Properties.Resources.redo16;
            this.RibbonQATButtonRedo.ToolTipTitle = Strings.Gd(-1759775124);
            this.RibbonQATButtonRedo.Click += new System.EventHandler(this.RibbonQATButtonRedo_Click);
            // 
            // PowersoftContextMenuItem1
            // 
            this.PowersoftContextMenuItem1.Image = global::JALVIVIK.Presentation.Properties.Resources.address_book_new;
            this.PowersoftContextMenuItem1.Text = Strings.Gd(-1759775342);
            this.PowersoftContextMenuItem1.Click += new System.EventHandler(this.PowersoftContextMenuItem1_Click);
            // 
            // PowersoftContextMenuItem2
            // 
            this.PowersoftContextMenuItem2.Image = global::JALVIVIK.Presentation.Properties.Resources.folder_open;
            this.PowersoftContextMenuItem2.Text = Strings.Gd(-1759775352);
            this.PowersoftContextMenuItem2.Click += new System.EventHandler(this.PowersoftContextMenuItem2_Click);
            // 
            // PowersoftContextMenuItem3
            // 
            this.PowersoftContextMenuItem3.Image = global::JALVIVIK.Presentation.Properties.Resources.menu_storage_floppy;
            this.PowersoftContextMenuItem3.Text = Strings.Gd(-1759775322);
            this.PowersoftContextMenuItem3.Visible = false;
            this.PowersoftContextMenuItem3.Click += new System.EventHandler(this.PowersoftContextMenuItem3_Click);
            // 
            // PowersoftContextMenuItem8
            // 
            this.PowersoftContextMenuItem8.Image = global::JALVIVIK.Presentation.Properties.Resources.menu_storage_floppy;
            this.PowersoftContextMenuItem8.Text = Strings.Gd(-1759775322);
            this.PowersoftContextMenuItem8.Click += new System.EventHandler(this.PowersoftContextMenuItem8_Click);
            // 
            // PowersoftContextMenuItem9
            // 
            this.PowersoftContextMenuItem9.Image = global::JALVIVIK.Presentation.Properties.Resources.application_tools;
            this.PowersoftContextMenuItem9.Text = Strings.Gd(-1759775273);
            this.PowersoftContextMenuItem9.Click += new System.EventHandler(this.PowersoftContextMenuItem9_Click);
            // 
            // PowersoftContextMenuItem4
            // 
            this.PowersoftContextMenuItem4.Image = global::JALVIVIK.Presentation.Properties.Resources.datasheet_export;
            this.PowersoftContextMenuItem4.Text = Strings.Gd(-1759775289);
            this.PowersoftContextMenuItem4.Click += new System.EventHandler(this.PowersoftContextMenuItem4_Click);
            // 
            // PowersoftContextMenuItem5
            // 
            this.PowersoftContextMenuItem5.Image = global::JALVIVIK.Presentation.Properties.Resources.datasheet_import;
            this.PowersoftContextMenuItem5.Text = Strings.Gd(-1759775252);
            this.PowersoftContextMenuItem5.Click += new System.EventHandler(this.PowersoftContextMenuItem5_Click);
            // 
            // PowersoftContextMenuItem6
            // 
            this.PowersoftContextMenuItem6.Image = global::JALVIVIK.Presentation.Properties.Resources.home_delete2;
            this.PowersoftContextMenuItem6.Text = Strings.Gd(-1759775434);
            this.PowersoftContextMenuItem6.Click += new System.EventHandler(this.PowersoftContextMenuItem6_Click);
            // 
            // PowersoftContextMenuItem7
            // 
            this.PowersoftContextMenuItem7.Image = global::JALVIVIK.Presentation.Properties.Resources.info;
            this.PowersoftContextMenuItem7.Text = Strings.Gd(-1759775402);
            this.PowersoftContextMenuItem7.Click += new System.EventHandler(this.PowersoftContextMenuItem7_Click);
            // 
            // PowersoftContextMenuItem10
            // 
            this.PowersoftContextMenuItem10.Image = global::JALVIVIK.Presentation.Properties.Resources.internet_download;
            this.PowersoftContextMenuItem10.Text = Strings.Gd(-1759775422);
            this.PowersoftContextMenuItem10.Click += new System.EventHandler(this.PowersoftContextMenuItem10_Click);
            // 
            // PowersoftContextMenuItem11
            // 
            this.PowersoftContextMenuItem11.Image = global::JALVIVIK.Presentation.Properties.Resources.close_window;
            this.PowersoftContextMenuItem11.Text = Strings.Gd(-1759775389);
            this.PowersoftContextMenuItem11.Click += new System.EventHandler(this.PowersoftContextMenuItem11_Click);
            // 
            // RibbonTabHome
            // 
            this.RibbonTabHome.Groups.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroup[]
                {
                    this.RibbonGroupFile,
                    this.RibbonGroupPrint,
                    this.RibbonGroupView,
                    this.RibbonGroupDownloadUpdate,
                }
            );
            this.RibbonTabHome.Text = Strings.Gd(-1759775594);
            // 
            // RibbonGroupFile
            // 
            this.RibbonGroupFile.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupContainer[]
                {
                    this.RibbonGroupTripleNew,
                    this.RibbonGroupTripleEdit,
                    this.RibbonGroupTripleApply,
                    this.RibbonGroupTripleAppend,
                }
            );
            this.RibbonGroupFile.TextLine1 = Strings.Gd(-1759775609);
            // 
            // RibbonGroupTripleNew
            // 
            this.RibbonGroupTripleNew.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupButtonSave,
                    this.RibbonGroupButtonSaveNew,
                    this.RibbonGroupButtonImport,
                }
            );
            // 
            // RibbonGroupButtonSave
            // 
            this.RibbonGroupButtonSave.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.menu_storage_floppy;
            this.RibbonGroupButtonSave.KeyTip = Strings.Gd(-1759803070);
            this.RibbonGroupButtonSave.TextLine1 = Strings.Gd(-1759793163);
            this.RibbonGroupButtonSave.TextLine2 = Strings.Gd(-1759775606);
            this.RibbonGroupButtonSave.Click += new System.EventHandler(this.RibbonGroupButtonSave_Click);
            // 
            // RibbonGroupButtonSaveNew
            // 
            this.RibbonGroupButtonSaveNew.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.account_book_add2;
            this.RibbonGroupButtonSaveNew.KeyTip = Strings.Gd(-1759803094);
            this.RibbonGroupButtonSaveNew.TextLine1 = Strings.Gd(-1759803264);
            this.RibbonGroupButtonSaveNew.Click += new System.EventHandler(this.RibbonGroupButtonSaveNew_Click);
            // 
            // RibbonGroupButtonImport
            // 
            this.RibbonGroupButtonImport.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.account_book_import;
            this.RibbonGroupButtonImport.KeyTip = Strings.Gd(-1759775557);
            this.RibbonGroupButtonImport.TextLine1 = Strings.Gd(-1759787139);
            this.RibbonGroupButtonImport.TextLine2 = Strings.Gd(-1759775581);
            this.RibbonGroupButtonImport.Click += new System.EventHandler(this.RibbonGroupButtonImport_Click);
            // 
            // RibbonGroupTripleEdit
            // 
            this.RibbonGroupTripleEdit.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupButtonEdit,
                }
            );
            // 
            // RibbonGroupButtonEdit
            // 
            this.RibbonGroupButtonEdit.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.account_book_ok2;
            this.RibbonGroupButtonEdit.TextLine1 = Strings.Gd(-1759774141);
            this.RibbonGroupButtonEdit.TextLine2 = Strings.Gd(-1759775523);
            this.RibbonGroupButtonEdit.Click += new System.EventHandler(this.RibbonGroupButtonEdit_Click);
            // 
            // RibbonGroupTripleApply
            // 
            this.RibbonGroupTripleApply.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupButtonApply,
                }
            );
            // 
            // RibbonGroupButtonApply
            // 
            this.RibbonGroupButtonApply.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.cells_column_insert;
            this.RibbonGroupButtonApply.KeyTip = Strings.Gd(-1759803046);
            this.RibbonGroupButtonApply.TextLine1 = Strings.Gd(-1759775538);
            this.RibbonGroupButtonApply.TextLine2 = Strings.Gd(-1759775513);
            this.RibbonGroupButtonApply.Click += new System.EventHandler(this.RibbonGroupButtonApply_Click);
            // 
            // RibbonGroupTripleAppend
            // 
            this.RibbonGroupTripleAppend.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupButtonAppend,
                    this.RibbonGroupButtonAppendIndex,
                }
            );
            // 
            // RibbonGroupButtonAppend
            // 
            this.RibbonGroupButtonAppend.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.book_open_edit;
            this.RibbonGroupButtonAppend.KeyTip = Strings.Gd(-1759775557);
            this.RibbonGroupButtonAppend.TextLine1 = Strings.Gd(-1759775725);
            this.RibbonGroupButtonAppend.Click += new System.EventHandler(this.RibbonGroupButtonAppend_Click);
            // 
            // RibbonGroupButtonAppendIndex
            // 
            this.RibbonGroupButtonAppendIndex.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.list_numbers;
            this.RibbonGroupButtonAppendIndex.KeyTip = Strings.Gd(-1759801096);
            this.RibbonGroupButtonAppendIndex.TextLine1 = Strings.Gd(-1759775731);
            this.RibbonGroupButtonAppendIndex.TextLine2 = Strings.Gd(-1759775694);
            this.RibbonGroupButtonAppendIndex.Click += new System.EventHandler(this.RibbonGroupButtonAppendIndex_Click);
            // 
            // RibbonGroupPrint
            // 
            this.RibbonGroupPrint.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupContainer[]
                {
                    this.RibbonGroupTriplePrint,
                }
            );
            this.RibbonGroupPrint.TextLine1 = Strings.Gd(-1759775711);
            // 
            // RibbonGroupTriplePrint
            // 
            this.RibbonGroupTriplePrint.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupButtonPrint,
                    this.RibbonGroupButtonPrintTicket,
                }
            );
            // 
            // RibbonGroupButtonPrint
            // 
            this.RibbonGroupButtonPrint.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.printer;
            this.RibbonGroupButtonPrint.KeyTip = Strings.Gd(-1759775658);
            this.RibbonGroupButtonPrint.TextLine1 = Strings.Gd(-1759775711);
            this.RibbonGroupButtonPrint.TextLine2 = Strings.Gd(-1759775655);
            this.RibbonGroupButtonPrint.Click += new System.EventHandler(this.RibbonGroupButtonPrint_Click);
            // 
            // RibbonGroupButtonPrintTicket
            // 
            this.RibbonGroupButtonPrintTicket.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.printer;
            this.RibbonGroupButtonPrintTicket.KeyTip = Strings.Gd(-1759775625);
            this.RibbonGroupButtonPrintTicket.TextLine1 = Strings.Gd(-1759775711);
            this.RibbonGroupButtonPrintTicket.TextLine2 = Strings.Gd(-1759775617);
            this.RibbonGroupButtonPrintTicket.Click += new System.EventHandler(this.RibbonGroupButtonPrintTicket_Click);
            // 
            // RibbonGroupView
            // 
            this.RibbonGroupView.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupContainer[]
                {
                    this.RibbonGroupTripleView,
                    this.RibbonGroupTripleViewExcel,
                }
            );
            this.RibbonGroupView.TextLine1 = Strings.Gd(-1759785204);
            // 
            // RibbonGroupTripleView
            // 
            this.RibbonGroupTripleView.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupButtonExportExcel,
                    this.RibbonGroupButtonExportPDF,
                }
            );
            // 
            // RibbonGroupButtonExportExcel
            // 
            this.RibbonGroupButtonExportExcel.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.export_to_excel;
            this.RibbonGroupButtonExportExcel.KeyTip = Strings.Gd(-1759775636);
            this.RibbonGroupButtonExportExcel.TextLine1 = Strings.Gd(-1759777897);
            this.RibbonGroupButtonExportExcel.Click += new System.EventHandler(this.RibbonGroupButtonExportExcel_Click);
            // 
            // RibbonGroupButtonExportPDF
            // 
            this.RibbonGroupButtonExportPDF.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.export_pdf;
            this.RibbonGroupButtonExportPDF.KeyTip = Strings.Gd(-1759777919);
            this.RibbonGroupButtonExportPDF.TextLine1 = Strings.Gd(-1759777912);
            this.RibbonGroupButtonExportPDF.TextLine2 = Strings.Gd(-1759777864);
            this.RibbonGroupButtonExportPDF.Click += new System.EventHandler(this.RibbonGroupButtonExportPDF_Click);
            // 
            // RibbonGroupTripleViewExcel
            // 
            this.RibbonGroupTripleViewExcel.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupButtonExportExcelList,
                    this.RibbonGroupButtonExportExcelIndex,
                }
            );
            // 
            // RibbonGroupButtonExportExcelList
            // 
            this.RibbonGroupButtonExportExcelList.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.export_to_excel;
            this.RibbonGroupButtonExportExcelList.TextLine1 = Strings.Gd(-1759777912);
            this.RibbonGroupButtonExportExcelList.TextLine2 = Strings.Gd(-1759777864);
            this.RibbonGroupButtonExportExcelList.Click += new System.EventHandler(this.RibbonGroupButtonExportExcelList_Click);
            // 
            // RibbonGroupButtonExportExcelIndex
            // 
            this.RibbonGroupButtonExportExcelIndex.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.export_to_excel;
            this.RibbonGroupButtonExportExcelIndex.TextLine1 = Strings.Gd(-1759775731);
            this.RibbonGroupButtonExportExcelIndex.TextLine2 = Strings.Gd(-1759777839);
            this.RibbonGroupButtonExportExcelIndex.Click += new System.EventHandler(this.RibbonGroupButtonExportExcelIndex_Click);
            // 
            // RibbonGroupDownloadUpdate
            // 
            this.RibbonGroupDownloadUpdate.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupContainer[]
                {
                    this.RibbonGroupTripleDownloadUpdate,
                }
            );
            this.RibbonGroupDownloadUpdate.TextLine1 = Strings.Gd(-1759787139);
            // 
            // RibbonGroupTripleDownloadUpdate
            // 
            this.RibbonGroupTripleDownloadUpdate.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupButtonDownloadUpdate,
                }
            );
            // 
            // RibbonGroupButtonDownloadUpdate
            // 
            this.RibbonGroupButtonDownloadUpdate.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.import_from_excel;
            this.RibbonGroupButtonDownloadUpdate.TextLine1 = Strings.Gd(-1759777852);
            this.RibbonGroupButtonDownloadUpdate.TextLine2 = Strings.Gd(-1759805359);
            this.RibbonGroupButtonDownloadUpdate.Click += new System.EventHandler(this.RibbonGroupButtonDownloadUpdate_Click);
            // 
            // RibbonTabDocuments
            // 
            this.RibbonTabDocuments.Groups.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroup[]
                {
                    this.RibbonGroupManage,
                    this.RibbonGroupView2,
                    this.RibbonGroupVoucher,
                }
            );
            this.RibbonTabDocuments.Text = Strings.Gd(-1759790356);
            // 
            // RibbonGroupManage
            // 
            this.RibbonGroupManage.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupContainer[]
                {
                    this.RibbonGroupTripleManage,
                }
            );
            this.RibbonGroupManage.TextLine1 = Strings.Gd(-1759775609);
            // 
            // RibbonGroupTripleManage
            // 
            this.RibbonGroupTripleManage.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupButtonReject,
                    this.RibbonGroupButtonRestore,
                }
            );
            // 
            // RibbonGroupButtonReject
            // 
            this.RibbonGroupButtonReject.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.menu_storage_floppy;
            this.RibbonGroupButtonReject.TextLine1 = Strings.Gd(-1759793163);
            this.RibbonGroupButtonReject.TextLine2 = Strings.Gd(-1759775606);
            this.RibbonGroupButtonReject.Click += new System.EventHandler(this.RibbonGroupButtonReject_Click);
            // 
            // RibbonGroupButtonRestore
            // 
            this.RibbonGroupButtonRestore.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.calendar_add2;
            this.RibbonGroupButtonRestore.TextLine1 = Strings.Gd(-1759777804);
            this.RibbonGroupButtonRestore.TextLine2 = Strings.Gd(-1759777798);
            this.RibbonGroupButtonRestore.Click += new System.EventHandler(this.RibbonGroupButtonRestore_Click);
            // 
            // RibbonGroupView2
            // 
            this.RibbonGroupView2.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupContainer[]
                {
                    this.RibbonGroupTripleView2,
                }
            );
            this.RibbonGroupView2.TextLine1 = Strings.Gd(-1759775711);
            // 
            // RibbonGroupTripleView2
            // 
            this.RibbonGroupTripleView2.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupButtonExportExcel2,
                }
            );
            // 
            // RibbonGroupButtonExportExcel2
            // 
            this.RibbonGroupButtonExportExcel2.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.printer;
            this.RibbonGroupButtonExportExcel2.TextLine1 = Strings.Gd(-1759775711);
            this.RibbonGroupButtonExportExcel2.TextLine2 = Strings.Gd(-1759775617);
            this.RibbonGroupButtonExportExcel2.Click += new System.EventHandler(this.RibbonGroupButtonExportExcel2_Click);
            // 
            // RibbonGroupVoucher
            // 
            this.RibbonGroupVoucher.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupContainer[]
                {
                    this.RibbonGroupTripleVoucher,
                }
            );
            this.RibbonGroupVoucher.TextLine1 = Strings.Gd(-1759785204);
            // 
            // RibbonGroupTripleVoucher
            // 
            this.RibbonGroupTripleVoucher.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupButtonImportXML,
                    this.RibbonGroupButtonImportXMLAccount,
                }
            );
            // 
            // RibbonGroupButtonImportXML
            // 
            this.RibbonGroupButtonImportXML.ButtonType = Powersoft.Controls.Ribbon.GroupButtonType.DropDown;
            this.RibbonGroupButtonImportXML.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.export_pdf;
            this.RibbonGroupButtonImportXML.PowersoftContextMenu = this.PowersoftContextMenu3;
            this.RibbonGroupButtonImportXML.TextLine1 = Strings.Gd(-1759777912);
            this.RibbonGroupButtonImportXML.TextLine2 = Strings.Gd(-1759777813);
            // 
            // PowersoftContextMenu3
            // 
            this.PowersoftContextMenu3.Items.AddRange
            (
                new Powersoft.Controls.Toolkit.PowersoftContextMenuItemBase[]
                {
                    this.PowersoftContextMenuItems3,
                }
            );
            // 
            // PowersoftContextMenuItems3
            // 
            this.PowersoftContextMenuItems3.Items.AddRange
            (
                new Powersoft.Controls.Toolkit.PowersoftContextMenuItemBase[]
                {
                    this.PowersoftContextMenuItem24,
                    this.PowersoftContextMenuItem25,
                }
            );
            // 
            // PowersoftContextMenuItem24
            // 
            this.PowersoftContextMenuItem24.Text = Strings.Gd(-1759778041);
            this.PowersoftContextMenuItem24.Click += new System.EventHandler(this.PowersoftContextMenuItem24_Click);
            // 
            // PowersoftContextMenuItem25
            // 
            this.PowersoftContextMenuItem25.Text = Strings.Gd(-1759778012);
            this.PowersoftContextMenuItem25.Click += new System.EventHandler(this.PowersoftContextMenuItem25_Click);
            // 
            // RibbonGroupButtonImportXMLAccount
            // 
            this.RibbonGroupButtonImportXMLAccount.ButtonType = Powersoft.Controls.Ribbon.GroupButtonType.DropDown;
            this.RibbonGroupButtonImportXMLAccount.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.export_to_excel;
            this.RibbonGroupButtonImportXMLAccount.PowersoftContextMenu = this.PowersoftContextMenu4;
            this.RibbonGroupButtonImportXMLAccount.TextLine1 = Strings.Gd(-1759777912);
            this.RibbonGroupButtonImportXMLAccount.TextLine2 = Strings.Gd(-1759777813);
            // 
            // PowersoftContextMenu4
            // 
            this.PowersoftContextMenu4.Items.AddRange
(
    new Powersoft.Controls.Toolkit.PowersoftContextMenuItemBase[]
    {
        this.PowersoftContextMenuItems1,
    }
);
            // 
            // PowersoftContextMenuItems1
            // 
            this.PowersoftContextMenuItems1.Items.AddRange
(
    new Powersoft.Controls.Toolkit.PowersoftContextMenuItemBase[]
    {
        this.PowersoftContextMenuItem26,
        this.PowersoftContextMenuItem27,
    }
);
            // 
            // PowersoftContextMenuItem26
            // 
            this.PowersoftContextMenuItem26.Text = Strings.Gd(-1759778041);
            this.PowersoftContextMenuItem26.Click += new System.EventHandler(this.PowersoftContextMenuItem26_Click);
            // 
            // PowersoftContextMenuItem27
            // 
            this.PowersoftContextMenuItem27.Text = Strings.Gd(-1759778012);
            this.PowersoftContextMenuItem27.Click += new System.EventHandler(this.PowersoftContextMenuItem27_Click);
            // 
            // RibbonTabProduction
            // 
            this.RibbonTabProduction.Groups.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroup[]
                {
                    this.RibbonGroupAddProduction,
                    this.RibbonGroupPrintProduction,
                    this.RibbonGroupBoardOfProduction,
                    this.RibbonGroupViewBoardOfProduction,
                    this.RibbonGroupDisplayReport,
                }
            );
            this.RibbonTabProduction.Text = Strings.Gd(-1759777955);
            // 
            // RibbonGroupAddProduction
            // 
            this.RibbonGroupAddProduction.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupContainer[]
                {
                    this.RibbonGroupTripleSaveProduction,
                    this.RibbonGroupTripleAddProduction,
                }
            );
            this.RibbonGroupAddProduction.TextLine1 = Strings.Gd(-1759777971);
            // 
            // RibbonGroupTripleSaveProduction
            // 
            this.RibbonGroupTripleSaveProduction.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupButtonSaveProduction,
                }
            );
            // 
            // RibbonGroupButtonSaveProduction
            // 
            this.RibbonGroupButtonSaveProduction.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.menu_storage_floppy;
            this.RibbonGroupButtonSaveProduction.TextLine1 = Strings.Gd(-1759793163);
            this.RibbonGroupButtonSaveProduction.TextLine2 = Strings.Gd(-1759775606);
            this.RibbonGroupButtonSaveProduction.Click += new System.EventHandler(this.RibbonGroupButtonSaveProduction_Click);
            // 
            // RibbonGroupTripleAddProduction
            // 
            this.RibbonGroupTripleAddProduction.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupButtonPrinodorProduction,
                    this.RibbonGroupButtonProductionOptions,
                    this.RibbonGroupButtonImportProduction,
                }
            );
            // 
            // RibbonGroupButtonPrinodorProduction
            // 
            this.RibbonGroupButtonPrinodorProduction.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.LOGO_PRINODOR_1__03;
            this.RibbonGroupButtonPrinodorProduction.TextLine1 = Strings.Gd(-1759777947);
            this.RibbonGroupButtonPrinodorProduction.TextLine2 = Strings.Gd(-1759802386);
            this.RibbonGroupButtonPrinodorProduction.Click += new System.EventHandler(this.RibbonGroupButtonPrinodorProduction_Click);
            // 
            // RibbonGroupButtonProductionOptions
            // 
            this.RibbonGroupButtonProductionOptions.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.employees_option;
            this.RibbonGroupButtonProductionOptions.TextLine1 = Strings.Gd(-1759778159);
            this.RibbonGroupButtonProductionOptions.TextLine2 = Strings.Gd(-1759778169);
            this.RibbonGroupButtonProductionOptions.Click += new System.EventHandler(this.RibbonGroupButtonProductionOptions_Click);
            // 
            // RibbonGroupButtonImportProduction
            // 
            this.RibbonGroupButtonImportProduction.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.clipboard_import;
            this.RibbonGroupButtonImportProduction.TextLine1 = Strings.Gd(-1759787139);
            this.RibbonGroupButtonImportProduction.TextLine2 = Strings.Gd(-1759778113);
            this.RibbonGroupButtonImportProduction.Click += new System.EventHandler(this.RibbonGroupButtonImportProduction_Click);
            // 
            // RibbonGroupPrintProduction
            // 
            this.RibbonGroupPrintProduction.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupContainer[]
                {
                    this.RibbonGroupTriplePrintProduction,
                }
            );
            this.RibbonGroupPrintProduction.TextLine1 = Strings.Gd(-1759775711);
            // 
            // RibbonGroupTriplePrintProduction
            // 
            this.RibbonGroupTriplePrintProduction.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupButtonPrintProduction,
                }
            );
            // 
            // RibbonGroupButtonPrintProduction
            // 
            this.RibbonGroupButtonPrintProduction.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.printer;
            this.RibbonGroupButtonPrintProduction.TextLine1 = Strings.Gd(-1759775711);
            this.RibbonGroupButtonPrintProduction.TextLine2 = Strings.Gd(-1759775617);
            this.RibbonGroupButtonPrintProduction.Click += new System.EventHandler(this.RibbonGroupButtonPrintProduction_Click);
            // 
            // RibbonGroupBoardOfProduction
            // 
            this.RibbonGroupBoardOfProduction.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupContainer[]
                {
                    this.RibbonGroupTripleBoardOfProduction,
                    this.RibbonGroupTripleBoardOfProductionOpen,
                }
            );
            this.RibbonGroupBoardOfProduction.TextLine1 = Strings.Gd(-1759778136);
            // 
            // RibbonGroupTripleBoardOfProduction
            // 
            this.RibbonGroupTripleBoardOfProduction.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupButton1,
                }
            );
            // 
            // RibbonGroupButton1
            // 
            this.RibbonGroupButton1.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.organization_vendor;
            this.RibbonGroupButton1.TextLine1 = Strings.Gd(-1759788890);
            this.RibbonGroupButton1.TextLine2 = Strings.Gd(-1759778107);
            this.RibbonGroupButton1.Click += new System.EventHandler(this.RibbonGroupButtonBoardOfProductionNew_Click);
            // 
            // RibbonGroupTripleBoardOfProductionOpen
            // 
            this.RibbonGroupTripleBoardOfProductionOpen.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupButton2,
                }
            );
            // 
            // RibbonGroupButton2
            // 
            this.RibbonGroupButton2.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.book;
            this.RibbonGroupButton2.TextLine1 = Strings.Gd(-1759778159);
            this.RibbonGroupButton2.TextLine2 = Strings.Gd(-1759778103);
            this.RibbonGroupButton2.Click += new System.EventHandler(this.RibbonGroupButtonBoardOfProductionOpen_Click);
            // 
            // RibbonGroupViewBoardOfProduction
            // 
            this.RibbonGroupViewBoardOfProduction.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupContainer[]
                {
                    this.RibbonGroupTripleViewBoardOfProduction,
                }
            );
            this.RibbonGroupViewBoardOfProduction.TextLine1 = Strings.Gd(-1759785204);
            // 
            // RibbonGroupTripleViewBoardOfProduction
            // 
            this.RibbonGroupTripleViewBoardOfProduction.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupButtonExportExcelBoardOfProduction,
                    this.RibbonGroupButtonImportBoardOfProduction,
                }
            );
            // 
            // RibbonGroupButtonExportExcelBoardOfProduction
            // 
            this.RibbonGroupButtonExportExcelBoardOfProduction.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.export_to_excel;
            this.RibbonGroupButtonExportExcelBoardOfProduction.TextLine1 = Strings.Gd(-1759777955);
            this.RibbonGroupButtonExportExcelBoardOfProduction.Click += new System.EventHandler(this.RibbonGroupButtonExportExcelBoardOfProduction_Click);
            // 
            // RibbonGroupButtonImportBoardOfProduction
            // 
            this.RibbonGroupButtonImportBoardOfProduction.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.export_to_excel;
            this.RibbonGroupButtonImportBoardOfProduction.TextLine1 = Strings.Gd(-1759777852);
            this.RibbonGroupButtonImportBoardOfProduction.TextLine2 = Strings.Gd(-1759805359);
            this.RibbonGroupButtonImportBoardOfProduction.Click += new System.EventHandler(this.RibbonGroupButtonImportBoardOfProduction_Click);
            // 
            // RibbonGroupDisplayReport
            // 
            this.RibbonGroupDisplayReport.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupContainer[]
                {
                    this.RibbonGroupTripleDisplayReport,
                }
            );
            this.RibbonGroupDisplayReport.TextLine1 = Strings.Gd(-1759778050);
            // 
            // RibbonGroupTripleDisplayReport
            // 
            this.RibbonGroupTripleDisplayReport.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupButtonDisplayPreview,
                }
            );
            // 
            // RibbonGroupButtonDisplayPreview
            // 
            this.RibbonGroupButtonDisplayPreview.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.table_field;
            this.RibbonGroupButtonDisplayPreview.TextLine1 = Strings.Gd(-1759778078);
            this.RibbonGroupButtonDisplayPreview.TextLine2 = Strings.Gd(-1759778287);
            this.RibbonGroupButtonDisplayPreview.Click += new System.EventHandler(this.RibbonGroupButtonDisplayPreview_Click);
            // 
            // RibbonTabAccounts
            // 
            this.RibbonTabAccounts.Groups.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroup[]
                {
                    this.RibbonGroupManageAccounts,
                    this.RibbonGroupManage2,
                    this.RibbonGroupView4,
                }
            );
            this.RibbonTabAccounts.Text = Strings.Gd(-1759778298);
            // 
            // RibbonGroupManageAccounts
            // 
            this.RibbonGroupManageAccounts.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupContainer[]
                {
                    this.RibbonGroupTripleManageAccounts,
                    this.RibbonGroupLinesManageAccounts,
                }
            );
            this.RibbonGroupManageAccounts.TextLine1 = Strings.Gd(-1759775609);
            // 
            // RibbonGroupTripleManageAccounts
            // 
            this.RibbonGroupTripleManageAccounts.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupButton4,
                }
            );
            // 
            // RibbonGroupButton4
            // 
            this.RibbonGroupButton4.TextLine1 = Strings.Gd(-1759788890);
            // 
            // RibbonGroupLinesManageAccounts
            // 
            this.RibbonGroupLinesManageAccounts.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupButtonDisplayEditable,
                    this.RibbonGroupButtonDisplayReport2,
                }
            );
            // 
            // RibbonGroupButtonDisplayEditable
            // 
            this.RibbonGroupButtonDisplayEditable.TextLine1 = Strings.Gd(-1759778255);
            // 
            // RibbonGroupButtonDisplayReport2
            // 
            this.RibbonGroupButtonDisplayReport2.TextLine1 = Strings.Gd(-1759796019);
            // 
            // RibbonGroupManage2
            // 
            this.RibbonGroupManage2.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupContainer[]
                {
                    this.RibbonGroupDisplayAccess,
                }
            );
            this.RibbonGroupManage2.TextLine1 = Strings.Gd(-1759775711);
            // 
            // RibbonGroupDisplayAccess
            // 
            this.RibbonGroupDisplayAccess.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupButton3,
                }
            );
            // 
            // RibbonGroupButton3
            // 
            this.RibbonGroupButton3.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.printer;
            this.RibbonGroupButton3.TextLine1 = Strings.Gd(-1759775711);
            // 
            // RibbonGroupView4
            // 
            this.RibbonGroupView4.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupContainer[]
                {
                    this.RibbonGroupTripleView3,
                    this.RibbonGroupTripleView4,
                }
            );
            this.RibbonGroupView4.TextLine1 = Strings.Gd(-1759778268);
            // 
            // RibbonGroupTripleView3
            // 
            this.RibbonGroupTripleView3.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupButton5,
                    this.RibbonGroupButton6,
                    this.RibbonGroupButton7,
                }
            );
            // 
            // RibbonGroupButton5
            // 
            this.RibbonGroupButton5.TextLine1 = Strings.Gd(-1759778211);
            // 
            // RibbonGroupButton6
            // 
            this.RibbonGroupButton6.TextLine1 = Strings.Gd(-1759778233);
            // 
            // RibbonGroupButton7
            // 
            this.RibbonGroupButton7.TextLine1 = Strings.Gd(-1759778230);
            // 
            // RibbonGroupTripleView4
            // 
            this.RibbonGroupTripleView4.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupButtonImport3,
                }
            );
            // 
            // RibbonGroupButtonImport3
            // 
            this.RibbonGroupButtonImport3.TextLine1 = Strings.Gd(-1759778180);
            // 
            // RibbonTabAccounting
            // 
            this.RibbonTabAccounting.Groups.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroup[]
                {
                    this.RibbonGroupAddAccounting,
                    this.RibbonGroupAccount,
                    this.RibbonGroupViewAccount,
                }
            );
            this.RibbonTabAccounting.Text = Strings.Gd(-1759797045);
            // 
            // RibbonGroupAddAccounting
            // 
            this.RibbonGroupAddAccounting.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupContainer[]
                {
                    this.RibbonGroupTripleSaveAccount,
                    this.RibbonGroupTripleAddAccounting,
                }
            );
            this.RibbonGroupAddAccounting.TextLine1 = Strings.Gd(-1759775609);
            // 
            // RibbonGroupTripleSaveAccount
            // 
            this.RibbonGroupTripleSaveAccount.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupButtonSaveAccount,
                }
            );
            // 
            // RibbonGroupButtonSaveAccount
            // 
            this.RibbonGroupButtonSaveAccount.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.menu_storage_floppy;
            this.RibbonGroupButtonSaveAccount.TextLine1 = Strings.Gd(-1759793163);
            this.RibbonGroupButtonSaveAccount.TextLine2 = Strings.Gd(-1759775606);
            this.RibbonGroupButtonSaveAccount.Click += new System.EventHandler(this.RibbonGroupButtonSaveAccount_Click);
            // 
            // RibbonGroupTripleAddAccounting
            // 
            this.RibbonGroupTripleAddAccounting.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupButtonImportAccount,
                    this.RibbonGroupButtonPrinodorAccounting,
                    this.RibbonGroupButtonPrinodorAccount,
                }
            );
            // 
            // RibbonGroupButtonImportAccount
            // 
            this.RibbonGroupButtonImportAccount.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.import_from_excel;
            this.RibbonGroupButtonImportAccount.TextLine1 = Strings.Gd(-1759787139);
            this.RibbonGroupButtonImportAccount.TextLine2 = Strings.Gd(-1759778206);
            this.RibbonGroupButtonImportAccount.Click += new System.EventHandler(this.RibbonGroupButtonImportAccount_Click);
            // 
            // RibbonGroupButtonPrinodorAccounting
            // 
            this.RibbonGroupButtonPrinodorAccounting.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.LOGO_PRINODOR_1__03;
            this.RibbonGroupButtonPrinodorAccounting.TextLine1 = Strings.Gd(-1759778414);
            this.RibbonGroupButtonPrinodorAccounting.TextLine2 = Strings.Gd(-1759802386);
            this.RibbonGroupButtonPrinodorAccounting.Click += new System.EventHandler(this.RibbonGroupButtonPrinodorAccounting_Click);
            // 
            // RibbonGroupButtonPrinodorAccount
            // 
            this.RibbonGroupButtonPrinodorAccount.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.LOGO_PRINODOR_1__03;
            this.RibbonGroupButtonPrinodorAccount.TextLine1 = Strings.Gd(-1759778417);
            this.RibbonGroupButtonPrinodorAccount.TextLine2 = Strings.Gd(-1759802386);
            this.RibbonGroupButtonPrinodorAccount.Click += new System.EventHandler(this.RibbonGroupButtonPrinodorAccount_Click);
            // 
            // RibbonGroupAccount
            // 
            this.RibbonGroupAccount.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupContainer[]
                {
                    this.RibbonGroupTripleAccount,
                }
            );
            this.RibbonGroupAccount.TextLine1 = Strings.Gd(-1759775711);
            // 
            // RibbonGroupTripleAccount
            // 
            this.RibbonGroupTripleAccount.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupButtonPrintAccount,
                    this.RibbonGroupButtonImport2,
                }
            );
            // 
            // RibbonGroupButtonPrintAccount
            // 
            this.RibbonGroupButtonPrintAccount.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.printer;
            this.RibbonGroupButtonPrintAccount.TextLine1 = Strings.Gd(-1759775711);
            this.RibbonGroupButtonPrintAccount.TextLine2 = Strings.Gd(-1759775617);
            this.RibbonGroupButtonPrintAccount.Click += new System.EventHandler(this.RibbonGroupButtonPrintAccount_Click);
            // 
            // RibbonGroupButtonImport2
            // 
            this.RibbonGroupButtonImport2.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.check_print;
            this.RibbonGroupButtonImport2.TextLine1 = Strings.Gd(-1759778394);
            this.RibbonGroupButtonImport2.TextLine2 = Strings.Gd(-1759778346);
            this.RibbonGroupButtonImport2.Click += new System.EventHandler(this.RibbonGroupButtonImport2_Click);
            // 
            // RibbonGroupViewAccount
            // 
            this.RibbonGroupViewAccount.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupContainer[]
                {
                    this.RibbonGroupTripleViewAccount,
                }
            );
            this.RibbonGroupViewAccount.TextLine1 = Strings.Gd(-1759785204);
            // 
            // RibbonGroupTripleViewAccount
            // 
            this.RibbonGroupTripleViewAccount.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupButtonExportExcelAccount,
                    this.RibbonGroupButtonExportPDFAccount,
                }
            );
            // 
            // RibbonGroupButtonExportExcelAccount
            // 
            this.RibbonGroupButtonExportExcelAccount.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.export_to_excel;
            this.RibbonGroupButtonExportExcelAccount.TextLine1 = Strings.Gd(-1759797045);
            this.RibbonGroupButtonExportExcelAccount.TextLine2 = Strings.Gd(-1759778368);
            this.RibbonGroupButtonExportExcelAccount.Click += new System.EventHandler(this.RibbonGroupButtonExportExcelAccount_Click);
            // 
            // RibbonGroupButtonExportPDFAccount
            // 
            this.RibbonGroupButtonExportPDFAccount.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.export_pdf;
            this.RibbonGroupButtonExportPDFAccount.TextLine1 = Strings.Gd(-1759797045);
            this.RibbonGroupButtonExportPDFAccount.TextLine2 = Strings.Gd(-1759778368);
            this.RibbonGroupButtonExportPDFAccount.Click += new System.EventHandler(this.RibbonGroupButtonExportPDFAccount_Click);
            // 
            // RibbonTabReports
            // 
            this.RibbonTabReports.Groups.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroup[]
                {
                    this.RibbonGroupReportAccounting,
                    this.RibbonGroupReportOptions,
                }
            );
            this.RibbonTabReports.Text = Strings.Gd(-1759778315);
            // 
            // RibbonGroupReportAccounting
            // 
            this.RibbonGroupReportAccounting.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupContainer[]
                {
                    this.RibbonGroupTripleReportAccounting,
                }
            );
            this.RibbonGroupReportAccounting.TextLine1 = Strings.Gd(-1759775711);
            // 
            // RibbonGroupTripleReportAccounting
            // 
            this.RibbonGroupTripleReportAccounting.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupButtonPrintReportFunctional,
                }
            );
            // 
            // RibbonGroupButtonPrintReportFunctional
            // 
            this.RibbonGroupButtonPrintReportFunctional.ButtonType = Powersoft.Controls.Ribbon.GroupButtonType.DropDown;
            this.RibbonGroupButtonPrintReportFunctional.ImageLarge = global::JALVIVIK.Presentation.Properties.Resources.printer;
            this.RibbonGroupButtonPrintReportFunctional.PowersoftContextMenu = this.PowersoftContextMenu5;
            this.RibbonGroupButtonPrintReportFunctional.TextLine1 = Strings.Gd(-1759775711);
            // 
            // PowersoftContextMenu5
            // 
            this.PowersoftContextMenu5.Items.AddRange
(
    new Powersoft.Controls.Toolkit.PowersoftContextMenuItemBase[]
    {
        this.PowersoftContextMenuItems2,
    }
);
            // 
            // PowersoftContextMenuItems2
            // 
            this.PowersoftContextMenuItems2.Items.AddRange
(
    new Powersoft.Controls.Toolkit.PowersoftContextMenuItemBase[]
    {
        this.PowersoftContextMenuItem30,
        this.PowersoftContextMenuItem31,
        this.PowersoftContextMenuItem32,
    }
);
            // 
            // PowersoftContextMenuItem30
            // 
            this.PowersoftContextMenuItem30.Text = Strings.Gd(-1759778310);
            this.PowersoftContextMenuItem30.Click += new System.EventHandler(this.PowersoftContextMenuItem30_Click);
            // 
            // PowersoftContextMenuItem31
            // 
            this.PowersoftContextMenuItem31.Text = Strings.Gd(-1759778538);
            this.PowersoftContextMenuItem31.Click += new System.EventHandler(this.PowersoftContextMenuItem31_Click);
            // 
            // PowersoftContextMenuItem32
            // 
            this.PowersoftContextMenuItem32.Text = Strings.Gd(-1759778559);
            this.PowersoftContextMenuItem32.Click += new System.EventHandler(this.PowersoftContextMenuItem32_Click);
            // 
            // RibbonGroupReportOptions
            // 
            this.RibbonGroupReportOptions.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupContainer[]
                {
                    this.RibbonGroupLinesReportOptions,
                }
            );
            this.RibbonGroupReportOptions.TextLine1 = Strings.Gd(-1759775609);
            // 
            // RibbonGroupLinesReportOptions
            // 
            this.RibbonGroupLinesReportOptions.Items.AddRange
            (
                new Powersoft.Controls.Ribbon.PowersoftRibbonGroupItem[]
                {
                    this.RibbonGroupLabel1,
                    this.RibbonGroupNumericUpDown1,
                }
            );
            // 
            // RibbonGroupLabel1
            // 
            this.RibbonGroupLabel1.TextLine1 = Strings.Gd(-1759778505);
            // 
            // RibbonGroupNumericUpDown1
            // 
            this.RibbonGroupNumericUpDown1.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.RibbonGroupNumericUpDown1.MaximumSize = new System.Drawing.Size(80, 0);
            this.RibbonGroupNumericUpDown1.MinimumSize = new System.Drawing.Size(80, 0);
            this.RibbonGroupNumericUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.RibbonGroupNumericUpDown1.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.RibbonGroupNumericUpDown1.ValueChanged += new System.EventHandler(this.RibbonGroupNumericUpDown1_ValueChanged);
            #endregion

            #region Windows

            // PowersoftStatusStrip
            // 
            this.PowersoftStatusStrip.Font = new System.Drawing.Font(Strings.Gd(-1759789844), 9F);
            this.PowersoftStatusStrip.Items.AddRange
            (
                new System.Windows.Forms.ToolStripItem[]
                {
                    this.StatusLabelKey,
                }
            );
            this.PowersoftStatusStrip.Location = new System.Drawing.Point(0, 667);
            this.PowersoftStatusStrip.Name = Strings.Gd(-1759778520);
            this.PowersoftStatusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.PowersoftStatusStrip.Size = new System.Drawing.Size(1291, 22);
            this.PowersoftStatusStrip.TabIndex = 1;
            this.PowersoftStatusStrip.Text = Strings.Gd(-1759778466);
            // 
            // StatusLabelKey
            // 
            this.StatusLabelKey.Name = Strings.Gd(-1759778485);
            this.StatusLabelKey.Size = new System.Drawing.Size(16, 17);
            this.StatusLabelKey.Text = Strings.Gd(-1759778457);
            // 
            // PowersoftSplitContainer
            // 
            this.PowersoftSplitContainer.Cursor = System.Windows.Forms.Cursors.Default;
            this.PowersoftSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PowersoftSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.PowersoftSplitContainer.Name = Strings.Gd(-1759778455);
            // 
            // PowersoftSplitContainer.Panel1
            // 
            this.PowersoftSplitContainer.Panel1.Controls.Add(this.PowersoftNavigator);
            // 
            // PowersoftSplitContainer.Panel2
            // 
            this.PowersoftSplitContainer.Panel2.Controls.Add(this.PowersoftNavigatorMain);
            this.PowersoftSplitContainer.Size = new System.Drawing.Size(1291, 552);
            this.PowersoftSplitContainer.SplitterDistance = 231;
            this.PowersoftSplitContainer.TabIndex = 2;
            // 
            // PowersoftNavigator
            // 
            this.PowersoftNavigator.Button.ButtonDisplayLogic = Powersoft.Controls.Navigator.ButtonDisplayLogic.None;
            this.PowersoftNavigator.Button.ButtonSpecs.AddRange
            (
                new Powersoft.Controls.Navigator.ButtonSpecNavigator[]
                {
                    this.ButtonSpecNavigatorMenu,
                }
            );
            this.PowersoftNavigator.Button.CloseButtonDisplay = Powersoft.Controls.Navigator.ButtonDisplay.Hide;
            this.PowersoftNavigator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PowersoftNavigator.Header.HeaderValuesPrimary.MapImage = Powersoft.Controls.Navigator.MapPowersoftPageImage.Small;
            this.PowersoftNavigator.Location = new System.Drawing.Point(0, 0);
            this.PowersoftNavigator.Name = Strings.Gd(-1759778682);
            this.PowersoftNavigator.NavigatorMode = Powersoft.Controls.Navigator.NavigatorMode.OutlookFull;
            this.PowersoftNavigator.Pages.AddRange
            (
                new Powersoft.Controls.Navigator.PowersoftPage[]
                {
                    this.PowersoftPageMenuNavigation,
                    this.PowersoftPageEventsNavigation,
                    this.PowersoftPageTelerik,
                    this.PowersoftPageCalendar,
                    this.PowersoftPageMenuReporting,
                    this.PowersoftPageAccountsReporting,
                }
            );
            this.PowersoftNavigator.SelectedIndex = 0;
            this.PowersoftNavigator.Size = new System.Drawing.Size(231, 552);
            this.PowersoftNavigator.TabIndex = 0;
            this.PowersoftNavigator.Text = Strings.Gd(-1759782388);
            this.PowersoftNavigator.SelectedPageChanged += new System.EventHandler(this.PowersoftNavigator_SelectedPageChanged);
            // 
            // ButtonSpecNavigatorMenu
            // 
            this.ButtonSpecNavigatorMenu.Type = Powersoft.Controls.Toolkit.PaletteButtonSpecStyle.ArrowLeft;
            this.ButtonSpecNavigatorMenu.TypeRestricted = Powersoft.Controls.Navigator.PaletteNavButtonSpecStyle.ArrowLeft;
            this.ButtonSpecNavigatorMenu.UniqueName = Strings.Gd(-1759778639);
            this.ButtonSpecNavigatorMenu.Click += new System.EventHandler(this.ButtonSpecNavigatorMenu_Click);
            // 
            // PowersoftPageMenuNavigation
            // 
            this.PowersoftPageMenuNavigation.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.PowersoftPageMenuNavigation.Controls.Add(this.TreeViewMenu);
            this.PowersoftPageMenuNavigation.Flags = 65534;
            this.PowersoftPageMenuNavigation.ImageMedium = global::JALVIVIK.Presentation.Properties.Resources.address_book_open_list;
            this.PowersoftPageMenuNavigation.ImageSmall = global::JALVIVIK.Presentation.Properties.Resources.address_book_open_list;
            this.PowersoftPageMenuNavigation.LastVisibleSet = true;
            this.PowersoftPageMenuNavigation.MinimumSize = new System.Drawing.Size(200, 250);
            this.PowersoftPageMenuNavigation.Name = Strings.Gd(-1759773120);
            this.PowersoftPageMenuNavigation.Size = new System.Drawing.Size(229, 295);
            this.PowersoftPageMenuNavigation.Text = Strings.Gd(-1759778594);
            this.PowersoftPageMenuNavigation.TextDescription = Strings.Gd(-1759778572);
            this.PowersoftPageMenuNavigation.TextTitle = Strings.Gd(-1759794965);
            this.PowersoftPageMenuNavigation.ToolTipTitle = Strings.Gd(-1759782330);
            this.PowersoftPageMenuNavigation.UniqueName = Strings.Gd(-1759778578);
            // 
            // TreeViewMenu
            // 
            this.TreeViewMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeViewMenu.HideSelection = false;
            this.TreeViewMenu.ImageIndex = 3;
            this.TreeViewMenu.ImageList = this.PawersoftImageList;
            this.TreeViewMenu.Location = new System.Drawing.Point(0, 0);
            this.TreeViewMenu.Name = Strings.Gd(-1759778761);
            this.TreeViewMenu.SelectedImageIndex = 3;
            this.TreeViewMenu.Size = new System.Drawing.Size(229, 295);
            this.TreeViewMenu.TabIndex = 1;
            this.TreeViewMenu.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewMenu_AfterSelect);
            this.TreeViewMenu.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.OpenForm);
            // 
            // PawersoftImageList
            // 
            this.PawersoftImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject(Strings.Gd(-1759778783)));
            this.PawersoftImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.PawersoftImageList.Images.SetKeyName(0, Strings.Gd(-1759778725));
            this.PawersoftImageList.Images.SetKeyName(1, Strings.Gd(-1759778698));
            this.PawersoftImageList.Images.SetKeyName(2, Strings.Gd(-1759778712));
            this.PawersoftImageList.Images.SetKeyName(3, Strings.Gd(-1759776883));
            this.PawersoftImageList.Images.SetKeyName(4, Strings.Gd(-1759776834));
            this.PawersoftImageList.Images.SetKeyName(5, Strings.Gd(-1759776815));
            // 
            // PowersoftPageEventsNavigation
            // 
            this.PowersoftPageEventsNavigation.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.PowersoftPageEventsNavigation.Controls.Add(this.TreeViewJournals);
            this.PowersoftPageEventsNavigation.Flags = 65534;
            this.PowersoftPageEventsNavigation.ImageMedium = global::JALVIVIK.Presentation.Properties.Resources.calendar_group24;
            this.PowersoftPageEventsNavigation.ImageSmall = global::JALVIVIK.Presentation.Properties.Resources.calendar_group24;
            this.PowersoftPageEventsNavigation.LastVisibleSet = true;
            this.PowersoftPageEventsNavigation.MinimumSize = new System.Drawing.Size(50, 50);
            this.PowersoftPageEventsNavigation.Name = Strings.Gd(-1759773059);
            this.PowersoftPageEventsNavigation.Size = new System.Drawing.Size(229, 295);
            this.PowersoftPageEventsNavigation.Text = Strings.Gd(-1759793594);
            this.PowersoftPageEventsNavigation.TextDescription = Strings.Gd(-1759776831);
            this.PowersoftPageEventsNavigation.TextTitle = Strings.Gd(-1759793594);
            this.PowersoftPageEventsNavigation.ToolTipTitle = Strings.Gd(-1759782330);
            this.PowersoftPageEventsNavigation.UniqueName = Strings.Gd(-1759776796);
            // 
            // TreeViewJournals
            // 
            this.TreeViewJournals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeViewJournals.HideSelection = false;
            this.TreeViewJournals.ImageIndex = 2;
            this.TreeViewJournals.ImageList = this.PawersoftImageList;
            this.TreeViewJournals.Location = new System.Drawing.Point(0, 0);
            this.TreeViewJournals.Name = Strings.Gd(-1759777011);
            this.TreeViewJournals.SelectedImageIndex = 2;
            this.TreeViewJournals.Size = new System.Drawing.Size(229, 295);
            this.TreeViewJournals.TabIndex = 2;
            this.TreeViewJournals.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewJournals_AfterSelect);
            this.TreeViewJournals.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TreeViewJournals_NodeMouseDoubleClick);
            // 
            // PowersoftPageTelerik
            // 
            this.PowersoftPageTelerik.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.PowersoftPageTelerik.Controls.Add(this.TreeViewProduction);
            this.PowersoftPageTelerik.Flags = 65534;
            this.PowersoftPageTelerik.ImageMedium = global::JALVIVIK.Presentation.Properties.Resources.employees_list24;
            this.PowersoftPageTelerik.ImageSmall = global::JALVIVIK.Presentation.Properties.Resources.employees_list24;
            this.PowersoftPageTelerik.LastVisibleSet = true;
            this.PowersoftPageTelerik.MinimumSize = new System.Drawing.Size(50, 50);
            this.PowersoftPageTelerik.Name = Strings.Gd(-1759773080);
            this.PowersoftPageTelerik.Size = new System.Drawing.Size(229, 295);
            this.PowersoftPageTelerik.Text = Strings.Gd(-1759776967);
            this.PowersoftPageTelerik.TextDescription = Strings.Gd(-1759776982);
            this.PowersoftPageTelerik.TextTitle = Strings.Gd(-1759776949);
            this.PowersoftPageTelerik.ToolTipTitle = Strings.Gd(-1759782330);
            this.PowersoftPageTelerik.UniqueName = Strings.Gd(-1759776923);
            // 
            // TreeViewProduction
            // 
            this.TreeViewProduction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeViewProduction.HideSelection = false;
            this.TreeViewProduction.ImageIndex = 2;
            this.TreeViewProduction.ImageList = this.PawersoftImageList;
            this.TreeViewProduction.Location = new System.Drawing.Point(0, 0);
            this.TreeViewProduction.Name = Strings.Gd(-1759777150);
            this.TreeViewProduction.SelectedImageIndex = 2;
            this.TreeViewProduction.Size = new System.Drawing.Size(229, 295);
            this.TreeViewProduction.TabIndex = 0;
            this.TreeViewProduction.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewProduction_AfterSelect);
            this.TreeViewProduction.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TreeViewProduction_NodeMouseDoubleClick);
            // 
            // PowersoftPageCalendar
            // 
            this.PowersoftPageCalendar.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.PowersoftPageCalendar.Controls.Add(this.PowersoftMonthCalendar1);
            this.PowersoftPageCalendar.Flags = 65534;
            this.PowersoftPageCalendar.ImageMedium = global::JALVIVIK.Presentation.Properties.Resources.calendar24;
            this.PowersoftPageCalendar.ImageSmall = global::JALVIVIK.Presentation.Properties.Resources.calendar24;
            this.PowersoftPageCalendar.LastVisibleSet = true;
            this.PowersoftPageCalendar.MinimumSize = new System.Drawing.Size(50, 50);
            this.PowersoftPageCalendar.Name = Strings.Gd(-1759773224);
            this.PowersoftPageCalendar.Size = new System.Drawing.Size(231, 357);
            this.PowersoftPageCalendar.Text = Strings.Gd(-1759777095);
            this.PowersoftPageCalendar.TextDescription = Strings.Gd(-1759778298);
            this.PowersoftPageCalendar.TextTitle = Strings.Gd(-1759778298);
            this.PowersoftPageCalendar.ToolTipTitle = Strings.Gd(-1759782330);
            this.PowersoftPageCalendar.UniqueName = Strings.Gd(-1759777109);
            this.PowersoftPageCalendar.Visible = false;
            // 
            // PowersoftMonthCalendar1
            // 
            this.PowersoftMonthCalendar1.CalendarDimensions = new System.Drawing.Size(1, 2);
            this.PowersoftMonthCalendar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.PowersoftMonthCalendar1.Location = new System.Drawing.Point(0, 0);
            this.PowersoftMonthCalendar1.Name = Strings.Gd(-1759777040);
            this.PowersoftMonthCalendar1.Size = new System.Drawing.Size(314, 338);
            this.PowersoftMonthCalendar1.TabIndex = 0;
            // 
            // PowersoftPageMenuReporting
            // 
            this.PowersoftPageMenuReporting.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.PowersoftPageMenuReporting.Controls.Add(this.TreeViewReporting);
            this.PowersoftPageMenuReporting.Flags = 65534;
            this.PowersoftPageMenuReporting.ImageMedium = global::JALVIVIK.Presentation.Properties.Resources.sheet_cross_reference24;
            this.PowersoftPageMenuReporting.ImageSmall = global::JALVIVIK.Presentation.Properties.Resources.sheet_cross_reference24;
            this.PowersoftPageMenuReporting.LastVisibleSet = true;
            this.PowersoftPageMenuReporting.MinimumSize = new System.Drawing.Size(50, 50);
            this.PowersoftPageMenuReporting.Name = Strings.Gd(-1759773306);
            this.PowersoftPageMenuReporting.Size = new System.Drawing.Size(229, 295);
            this.PowersoftPageMenuReporting.Text = Strings.Gd(-1759777258);
            this.PowersoftPageMenuReporting.TextDescription = Strings.Gd(-1759777268);
            this.PowersoftPageMenuReporting.TextTitle = Strings.Gd(-1759777258);
            this.PowersoftPageMenuReporting.ToolTipTitle = Strings.Gd(-1759782330);
            this.PowersoftPageMenuReporting.UniqueName = Strings.Gd(-1759777247);
            // 
            // TreeViewReporting
            // 
            this.TreeViewReporting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeViewReporting.HideSelection = false;
            this.TreeViewReporting.ImageIndex = 2;
            this.TreeViewReporting.ImageList = this.PawersoftImageList;
            this.TreeViewReporting.Location = new System.Drawing.Point(0, 0);
            this.TreeViewReporting.Name = Strings.Gd(-1759777202);
            this.TreeViewReporting.SelectedImageIndex = 2;
            this.TreeViewReporting.Size = new System.Drawing.Size(229, 295);
            this.TreeViewReporting.TabIndex = 1;
            this.TreeViewReporting.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewReporting_AfterSelect);
            this.TreeViewReporting.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TreeViewReporting_NodeMouseDoubleClick);
            // 
            // PowersoftPageAccountsReporting
            // 
            this.PowersoftPageAccountsReporting.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.PowersoftPageAccountsReporting.Controls.Add(this.TreeViewAccountsReport);
            this.PowersoftPageAccountsReporting.Flags = 65534;
            this.PowersoftPageAccountsReporting.ImageMedium = global::JALVIVIK.Presentation.Properties.Resources.report_table;
            this.PowersoftPageAccountsReporting.ImageSmall = global::JALVIVIK.Presentation.Properties.Resources.report_table;
            this.PowersoftPageAccountsReporting.LastVisibleSet = true;
            this.PowersoftPageAccountsReporting.MinimumSize = new System.Drawing.Size(50, 50);
            this.PowersoftPageAccountsReporting.Name = Strings.Gd(-1759773193);
            this.PowersoftPageAccountsReporting.Size = new System.Drawing.Size(229, 295);
            this.PowersoftPageAccountsReporting.Text = Strings.Gd(-1759778315);
            this.PowersoftPageAccountsReporting.TextDescription = Strings.Gd(-1759777177);
            this.PowersoftPageAccountsReporting.TextTitle = Strings.Gd(-1759778315);
            this.PowersoftPageAccountsReporting.ToolTipTitle = Strings.Gd(-1759782330);
            this.PowersoftPageAccountsReporting.UniqueName = Strings.Gd(-1759777378);
            // 
            // TreeViewAccountsReport
            // 
            this.TreeViewAccountsReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeViewAccountsReport.HideSelection = false;
            this.TreeViewAccountsReport.ImageIndex = 2;
            this.TreeViewAccountsReport.ImageList = this.PawersoftImageList;
            this.TreeViewAccountsReport.Location = new System.Drawing.Point(0, 0);
            this.TreeViewAccountsReport.Name = Strings.Gd(-1759777369);
            treeNode1.Name = Strings.Gd(-1759777322);
            treeNode1.Tag = Strings.Gd(-1759777338);
            treeNode1.Text = Strings.Gd(-1759776738);
            treeNode2.Name = Strings.Gd(-1759777296);
            treeNode2.Text = Strings.Gd(-1759776716);
            this.TreeViewAccountsReport.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode2});
            this.TreeViewAccountsReport.SelectedImageIndex = 2;
            this.TreeViewAccountsReport.Size = new System.Drawing.Size(229, 295);
            this.TreeViewAccountsReport.TabIndex = 3;
            this.TreeViewAccountsReport.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TreeViewAccounts_NodeMouseDoubleClick);
            // 
            // PowersoftNavigatorMain
            // 
            this.PowersoftNavigatorMain.Button.ButtonDisplayLogic = Powersoft.Controls.Navigator.ButtonDisplayLogic.None;
            this.PowersoftNavigatorMain.Button.CloseButtonDisplay = Powersoft.Controls.Navigator.ButtonDisplay.Hide;
            this.PowersoftNavigatorMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PowersoftNavigatorMain.Header.HeaderVisibleSecondary = false;
            this.PowersoftNavigatorMain.Location = new System.Drawing.Point(0, 0);
            this.PowersoftNavigatorMain.Name = Strings.Gd(-1759777310);
            this.PowersoftNavigatorMain.NavigatorMode = Powersoft.Controls.Navigator.NavigatorMode.StackCheckButtonGroup;
            this.PowersoftNavigatorMain.Pages.AddRange
            (
                new Powersoft.Controls.Navigator.PowersoftPage[]
                {
                    this.PowersoftPageMenuZoom,
                    this.PowersoftPageJournals,
                    this.PowersoftPageProduction,
                    this.PowersoftPageAccounting,
                    this.PowersoftPageReporting,
                    this.PowersoftPageAccountingReport,
                }
            );
            this.PowersoftNavigatorMain.SelectedIndex = 0;
            this.PowersoftNavigatorMain.Size = new System.Drawing.Size(1055, 552);
            this.PowersoftNavigatorMain.StateCommon.HeaderGroup.HeaderPrimary.Content.Image.ImageH = Powersoft.Controls.Toolkit.PaletteRelativeAlign.Far;
            this.PowersoftNavigatorMain.TabIndex = 1;
            this.PowersoftNavigatorMain.Text = Strings.Gd(-1759777505);
            // 
            // PowersoftPageMenuZoom
            // 
            this.PowersoftPageMenuZoom.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.PowersoftPageMenuZoom.Controls.Add(this.PowersoftDockableWorkspaceMenu);
            this.PowersoftPageMenuZoom.Flags = 65534;
            this.PowersoftPageMenuZoom.ImageMedium = global::JALVIVIK.Presentation.Properties.Resources.address_book_open_list;
            this.PowersoftPageMenuZoom.LastVisibleSet = true;
            this.PowersoftPageMenuZoom.MinimumSize = new System.Drawing.Size(50, 50);
            this.PowersoftPageMenuZoom.Name = Strings.Gd(-1759773216);
            this.PowersoftPageMenuZoom.Size = new System.Drawing.Size(1053, 520);
            this.PowersoftPageMenuZoom.Text = Strings.Gd(-1759794965);
            this.PowersoftPageMenuZoom.TextDescription = Strings.Gd(-1759777524);
            this.PowersoftPageMenuZoom.TextTitle = Strings.Gd(-1759794965);
            this.PowersoftPageMenuZoom.ToolTipTitle = Strings.Gd(-1759782330);
            this.PowersoftPageMenuZoom.UniqueName = Strings.Gd(-1759777489);
            // 
            // PowersoftDockableWorkspaceMenu
            // 
            this.PowersoftDockableWorkspaceMenu.AutoHiddenHost = false;
            this.PowersoftDockableWorkspaceMenu.CompactFlags = Powersoft.Controls.Workspace.CompactFlags.RemoveEmptyCells | Powersoft.Controls.Workspace.CompactFlags.RemoveEmptySequences | Powersoft.Controls.Workspace.CompactFlags.PromoteLeafs;
            this.PowersoftDockableWorkspaceMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PowersoftDockableWorkspaceMenu.Location = new System.Drawing.Point(0, 0);
            this.PowersoftDockableWorkspaceMenu.Name = Strings.Gd(-1759777420);
            this.PowersoftDockableWorkspaceMenu.Root.UniqueName = Strings.Gd(-1759777428);
            this.PowersoftDockableWorkspaceMenu.Root.WorkspaceControl = this.PowersoftDockableWorkspaceMenu;
            this.PowersoftDockableWorkspaceMenu.ShowMaximizeButton = false;
            this.PowersoftDockableWorkspaceMenu.Size = new System.Drawing.Size(1053, 520);
            this.PowersoftDockableWorkspaceMenu.TabIndex = 0;
            this.PowersoftDockableWorkspaceMenu.TabStop = true;
            this.PowersoftDockableWorkspaceMenu.ActivePageChanged += new System.EventHandler<Powersoft.Controls.Workspace.ActivePageChangedEventArgs>(this.PowersoftDockableWorkspaceMenu_ActivePageChanged);
            // 
            // PowersoftPageJournals
            // 
            this.PowersoftPageJournals.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.PowersoftPageJournals.Controls.Add(this.PowersoftDockableWorkspaceJournals);
            this.PowersoftPageJournals.Flags = 65534;
            this.PowersoftPageJournals.ImageMedium = global::JALVIVIK.Presentation.Properties.Resources.calendar_group24;
            this.PowersoftPageJournals.LastVisibleSet = true;
            this.PowersoftPageJournals.MinimumSize = new System.Drawing.Size(50, 50);
            this.PowersoftPageJournals.Name = Strings.Gd(-1759773413);
            this.PowersoftPageJournals.Size = new System.Drawing.Size(785, 271);
            this.PowersoftPageJournals.Text = Strings.Gd(-1759793594);
            this.PowersoftPageJournals.TextDescription = Strings.Gd(-1759803746);
            this.PowersoftPageJournals.TextTitle = Strings.Gd(-1759793594);
            this.PowersoftPageJournals.ToolTipTitle = Strings.Gd(-1759782330);
            this.PowersoftPageJournals.UniqueName = Strings.Gd(-1759777611);
            // 
            // PowersoftDockableWorkspaceJournals
            // 
            this.PowersoftDockableWorkspaceJournals.AutoHiddenHost = false;
            this.PowersoftDockableWorkspaceJournals.CompactFlags = Powersoft.Controls.Workspace.CompactFlags.RemoveEmptyCells | Powersoft.Controls.Workspace.CompactFlags.RemoveEmptySequences | Powersoft.Controls.Workspace.CompactFlags.PromoteLeafs;
            this.PowersoftDockableWorkspaceJournals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PowersoftDockableWorkspaceJournals.Location = new System.Drawing.Point(0, 0);
            this.PowersoftDockableWorkspaceJournals.Name = Strings.Gd(-1759777582);
            this.PowersoftDockableWorkspaceJournals.Root.UniqueName = Strings.Gd(-1759777428);
            this.PowersoftDockableWorkspaceJournals.Root.WorkspaceControl = this.PowersoftDockableWorkspaceJournals;
            this.PowersoftDockableWorkspaceJournals.ShowMaximizeButton = false;
            this.PowersoftDockableWorkspaceJournals.Size = new System.Drawing.Size(785, 271);
            this.PowersoftDockableWorkspaceJournals.TabIndex = 2;
            this.PowersoftDockableWorkspaceJournals.TabStop = true;
            this.PowersoftDockableWorkspaceJournals.ActivePageChanged += new System.EventHandler<Powersoft.Controls.Workspace.ActivePageChangedEventArgs>(this.PowersoftDockableWorkspaceJournals_ActivePageChanged);
            // 
            // PowersoftPageProduction
            // 
            this.PowersoftPageProduction.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.PowersoftPageProduction.Controls.Add(this.PowersoftDockableWorkspaceProduction);
            this.PowersoftPageProduction.Flags = 65534;
            this.PowersoftPageProduction.ImageMedium = global::JALVIVIK.Presentation.Properties.Resources.employees_list24;
            this.PowersoftPageProduction.LastVisibleSet = true;
            this.PowersoftPageProduction.MinimumSize = new System.Drawing.Size(50, 50);
            this.PowersoftPageProduction.Name = Strings.Gd(-1759773380);
            this.PowersoftPageProduction.Size = new System.Drawing.Size(1053, 520);
            this.PowersoftPageProduction.Text = Strings.Gd(-1759776949);
            this.PowersoftPageProduction.TextDescription = Strings.Gd(-1759776982);
            this.PowersoftPageProduction.TextTitle = Strings.Gd(-1759776949);
            this.PowersoftPageProduction.ToolTipTitle = Strings.Gd(-1759782330);
            this.PowersoftPageProduction.UniqueName = Strings.Gd(-1759777548);
            // 
            // PowersoftDockableWorkspaceProduction
            // 
            this.PowersoftDockableWorkspaceProduction.AutoHiddenHost = false;
            this.PowersoftDockableWorkspaceProduction.CompactFlags = Powersoft.Controls.Workspace.CompactFlags.RemoveEmptyCells | Powersoft.Controls.Workspace.CompactFlags.RemoveEmptySequences | Powersoft.Controls.Workspace.CompactFlags.PromoteLeafs;
            this.PowersoftDockableWorkspaceProduction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PowersoftDockableWorkspaceProduction.Location = new System.Drawing.Point(0, 0);
            this.PowersoftDockableWorkspaceProduction.Name = Strings.Gd(-1759777763);
            this.PowersoftDockableWorkspaceProduction.Root.UniqueName = Strings.Gd(-1759777428);
            this.PowersoftDockableWorkspaceProduction.Root.WorkspaceControl = this.PowersoftDockableWorkspaceProduction;
            this.PowersoftDockableWorkspaceProduction.ShowMaximizeButton = false;
            this.PowersoftDockableWorkspaceProduction.Size = new System.Drawing.Size(1053, 520);
            this.PowersoftDockableWorkspaceProduction.TabIndex = 2;
            this.PowersoftDockableWorkspaceProduction.TabStop = true;
            this.PowersoftDockableWorkspaceProduction.ActivePageChanged += new System.EventHandler<Powersoft.Controls.Workspace.ActivePageChangedEventArgs>(this.PowersoftDockableWorkspaceProduction_ActivePageChanged);
            // 
            // PowersoftPageAccounting
            // 
            this.PowersoftPageAccounting.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.PowersoftPageAccounting.Flags = 65534;
            this.PowersoftPageAccounting.ImageMedium = global::JALVIVIK.Presentation.Properties.Resources.calendar24;
            this.PowersoftPageAccounting.LastVisibleSet = true;
            this.PowersoftPageAccounting.MinimumSize = new System.Drawing.Size(50, 50);
            this.PowersoftPageAccounting.Name = Strings.Gd(-1759773360);
            this.PowersoftPageAccounting.Size = new System.Drawing.Size(1053, 520);
            this.PowersoftPageAccounting.Text = Strings.Gd(-1759777737);
            this.PowersoftPageAccounting.TextDescription = Strings.Gd(-1759777706);
            this.PowersoftPageAccounting.TextTitle = Strings.Gd(-1759777737);
            this.PowersoftPageAccounting.ToolTipTitle = Strings.Gd(-1759782330);
            this.PowersoftPageAccounting.UniqueName = Strings.Gd(-1759777719);
            // 
            // PowersoftPageReporting
            // 
            this.PowersoftPageReporting.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.PowersoftPageReporting.Controls.Add(this.PowersoftDockableWorkspaceReporting);
            this.PowersoftPageReporting.Flags = 65534;
            this.PowersoftPageReporting.ImageMedium = global::JALVIVIK.Presentation.Properties.Resources.sheet_cross_reference24;
            this.PowersoftPageReporting.LastVisibleSet = true;
            this.PowersoftPageReporting.MinimumSize = new System.Drawing.Size(50, 50);
            this.PowersoftPageReporting.Name = Strings.Gd(-1759773323);
            this.PowersoftPageReporting.Size = new System.Drawing.Size(1053, 520);
            this.PowersoftPageReporting.Text = Strings.Gd(-1759777258);
            this.PowersoftPageReporting.TextDescription = Strings.Gd(-1759779946);
            this.PowersoftPageReporting.TextTitle = Strings.Gd(-1759777258);
            this.PowersoftPageReporting.ToolTipTitle = Strings.Gd(-1759782330);
            this.PowersoftPageReporting.UniqueName = Strings.Gd(-1759779919);
            // 
            // PowersoftDockableWorkspaceReporting
            // 
            this.PowersoftDockableWorkspaceReporting.AutoHiddenHost = false;
            this.PowersoftDockableWorkspaceReporting.CompactFlags = Powersoft.Controls.Workspace.CompactFlags.RemoveEmptyCells | Powersoft.Controls.Workspace.CompactFlags.RemoveEmptySequences | Powersoft.Controls.Workspace.CompactFlags.PromoteLeafs;
            this.PowersoftDockableWorkspaceReporting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PowersoftDockableWorkspaceReporting.Location = new System.Drawing.Point(0, 0);
            this.PowersoftDockableWorkspaceReporting.Name = Strings.Gd(-1759779874);
            this.PowersoftDockableWorkspaceReporting.Root.UniqueName = Strings.Gd(-1759777428);
            this.PowersoftDockableWorkspaceReporting.Root.WorkspaceControl = this.PowersoftDockableWorkspaceReporting;
            this.PowersoftDockableWorkspaceReporting.ShowMaximizeButton = false;
            this.PowersoftDockableWorkspaceReporting.Size = new System.Drawing.Size(1053, 520);
            this.PowersoftDockableWorkspaceReporting.TabIndex = 4;
            this.PowersoftDockableWorkspaceReporting.TabStop = true;
            this.PowersoftDockableWorkspaceReporting.ActivePageChanged += new System.EventHandler<Powersoft.Controls.Workspace.ActivePageChangedEventArgs>(this.Reporting);
            // 
            // PowersoftPageAccountingReport
            // 
            this.PowersoftPageAccountingReport.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.PowersoftPageAccountingReport.Controls.Add(this.PowersoftDockableWorkspaceAccountingReport);
            this.PowersoftPageAccountingReport.Flags = 65534;
            this.PowersoftPageAccountingReport.LastVisibleSet = true;
            this.PowersoftPageAccountingReport.MinimumSize = new System.Drawing.Size(50, 50);
            this.PowersoftPageAccountingReport.Name = Strings.Gd(-1759773333);
            this.PowersoftPageAccountingReport.Size = new System.Drawing.Size(1053, 520);
            this.PowersoftPageAccountingReport.Text = Strings.Gd(-1759778315);
            this.PowersoftPageAccountingReport.TextDescription = Strings.Gd(-1759779843);
            this.PowersoftPageAccountingReport.TextTitle = Strings.Gd(-1759778315);
            this.PowersoftPageAccountingReport.ToolTipTitle = Strings.Gd(-1759782330);
            this.PowersoftPageAccountingReport.UniqueName = Strings.Gd(-1759780067);
            // 
            // PowersoftDockableWorkspaceAccountingReport
            // 
            this.PowersoftDockableWorkspaceAccountingReport.AutoHiddenHost = false;
            this.PowersoftDockableWorkspaceAccountingReport.CompactFlags = Powersoft.Controls.Workspace.CompactFlags.RemoveEmptyCells | Powersoft.Controls.Workspace.CompactFlags.RemoveEmptySequences | Powersoft.Controls.Workspace.CompactFlags.PromoteLeafs;
            this.PowersoftDockableWorkspaceAccountingReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PowersoftDockableWorkspaceAccountingReport.Location = new System.Drawing.Point(0, 0);
            this.PowersoftDockableWorkspaceAccountingReport.Name = Strings.Gd(-1759780038);
            this.PowersoftDockableWorkspaceAccountingReport.Root.UniqueName = Strings.Gd(-1759777428);
            this.PowersoftDockableWorkspaceAccountingReport.Root.WorkspaceControl = this.PowersoftDockableWorkspaceAccountingReport;
            this.PowersoftDockableWorkspaceAccountingReport.ShowMaximizeButton = false;
            this.PowersoftDockableWorkspaceAccountingReport.Size = new System.Drawing.Size(1053, 520);
            this.PowersoftDockableWorkspaceAccountingReport.TabIndex = 2;
            this.PowersoftDockableWorkspaceAccountingReport.TabStop = true;
            // 
            // PanelCommercialReport
            // 
            this.PanelCommercialReport.Controls.Add(this.MyListControl);
            this.PanelCommercialReport.Controls.Add(this.PowersoftLabelToday);
            this.PanelCommercialReport.Controls.Add(this.PowersoftLabelManager);
            this.PanelCommercialReport.Controls.Add(this.PowersoftButtonDownloadDatabase);
            this.PanelCommercialReport.Controls.Add(this.PowersoftButtonEstablishmentsAudit);
            this.PanelCommercialReport.Controls.Add(this.PowersoftButtonDownloadUnitsOfMeasure);
            this.PanelCommercialReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelCommercialReport.Location = new System.Drawing.Point(0, 0);
            this.PanelCommercialReport.Name = Strings.Gd(-1759780014);
            this.PanelCommercialReport.Size = new System.Drawing.Size(1291, 552);
            this.PanelCommercialReport.TabIndex = 1;
            // 
            // MyListControl
            // 
            this.MyListControl.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MyListControl.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.MyListControl.Location = new System.Drawing.Point(37, 96);
            this.MyListControl.Margin = new System.Windows.Forms.Padding(0);
            this.MyListControl.Name = Strings.Gd(-1759788590);
            this.MyListControl.Size = new System.Drawing.Size(853, 410);
            this.MyListControl.TabIndex = 5;
            this.MyListControl.ItemClick += new JALVIVIK.Packages.ListControl.ListControl.ItemClickEventHandler(this.MyListControl_ItemClick);
            // 
            // PowersoftLabelToday
            // 
            this.PowersoftLabelToday.Location = new System.Drawing.Point(37, 63);
            this.PowersoftLabelToday.Name = Strings.Gd(-1759788595);
            this.PowersoftLabelToday.Size = new System.Drawing.Size(168, 26);
            this.PowersoftLabelToday.StateCommon.ShortText.Font = new System.Drawing.Font(Strings.Gd(-1759789844), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.PowersoftLabelToday.TabIndex = 4;
            this.PowersoftLabelToday.Values.Text = Strings.Gd(-1759788548);
            // 
            // PowersoftLabelManager
            // 
            this.PowersoftLabelManager.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PowersoftLabelManager.Location = new System.Drawing.Point(953, 64);
            this.PowersoftLabelManager.Name = Strings.Gd(-1759788778);
            this.PowersoftLabelManager.Size = new System.Drawing.Size(78, 26);
            this.PowersoftLabelManager.StateCommon.ShortText.Font = new System.Drawing.Font(Strings.Gd(-1759789844), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.PowersoftLabelManager.TabIndex = 3;
            this.PowersoftLabelManager.Values.Text = Strings.Gd(-1759788793);
            // 
            // PowersoftButtonDownloadDatabase
            // 
            this.PowersoftButtonDownloadDatabase.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PowersoftButtonDownloadDatabase.AutoSize = true;
            this.PowersoftButtonDownloadDatabase.Location = new System.Drawing.Point(953, 258);
            this.PowersoftButtonDownloadDatabase.Name = Strings.Gd(-1759788747);
            this.PowersoftButtonDownloadDatabase.Size = new System.Drawing.Size(270, 75);
            this.PowersoftButtonDownloadDatabase.StateCommon.Content.AdjacentGap = 10;
            this.PowersoftButtonDownloadDatabase.StateCommon.Content.Image.Effect = Powersoft.Controls.Toolkit.PaletteImageEffect.LightLight;
            this.PowersoftButtonDownloadDatabase.StateCommon.Content.Image.ImageH = Powersoft.Controls.Toolkit.PaletteRelativeAlign.Near;
            this.PowersoftButtonDownloadDatabase.StateCommon.Content.Image.ImageV = Powersoft.Controls.Toolkit.PaletteRelativeAlign.Center;
            this.PowersoftButtonDownloadDatabase.StateCommon.Content.LongText.TextH = Powersoft.Controls.Toolkit.PaletteRelativeAlign.Near;
            this.PowersoftButtonDownloadDatabase.StateCommon.Content.LongText.TextV = Powersoft.Controls.Toolkit.PaletteRelativeAlign.Far;
            this.PowersoftButtonDownloadDatabase.StateCommon.Content.Padding = new System.Windows.Forms.Padding(10);
            this.PowersoftButtonDownloadDatabase.StateCommon.Content.ShortText.Font = new System.Drawing.Font(Strings.Gd(-1759789844), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.PowersoftButtonDownloadDatabase.StateCommon.Content.ShortText.TextH = Powersoft.Controls.Toolkit.PaletteRelativeAlign.Near;
            this.PowersoftButtonDownloadDatabase.StateCommon.Content.ShortText.TextV = Powersoft.Controls.Toolkit.PaletteRelativeAlign.Center;
            this.PowersoftButtonDownloadDatabase.TabIndex = 2;
            this.PowersoftButtonDownloadDatabase.Values.ExtraText = Strings.Gd(-1759788762);
            this.PowersoftButtonDownloadDatabase.Values.Image = global::JALVIVIK.Presentation.Properties.Resources.computer_help;
            this.PowersoftButtonDownloadDatabase.Values.Text = Strings.Gd(-1759788675);
            this.PowersoftButtonDownloadDatabase.Click += new System.EventHandler(this.PowersoftButton3_Click);
            // 
            // PowersoftButtonEstablishmentsAudit
            // 
            this.PowersoftButtonEstablishmentsAudit.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PowersoftButtonEstablishmentsAudit.AutoSize = true;
            this.PowersoftButtonEstablishmentsAudit.Location = new System.Drawing.Point(953, 177);
            this.PowersoftButtonEstablishmentsAudit.Name = Strings.Gd(-1759788695);
            this.PowersoftButtonEstablishmentsAudit.Size = new System.Drawing.Size(270, 75);
            this.PowersoftButtonEstablishmentsAudit.StateCommon.Content.AdjacentGap = 10;
            this.PowersoftButtonEstablishmentsAudit.StateCommon.Content.Image.Effect = Powersoft.Controls.Toolkit.PaletteImageEffect.LightLight;
            this.PowersoftButtonEstablishmentsAudit.StateCommon.Content.Image.ImageH = Powersoft.Controls.Toolkit.PaletteRelativeAlign.Near;
            this.PowersoftButtonEstablishmentsAudit.StateCommon.Content.Image.ImageV = Powersoft.Controls.Toolkit.PaletteRelativeAlign.Center;
            this.PowersoftButtonEstablishmentsAudit.StateCommon.Content.LongText.TextH = Powersoft.Controls.Toolkit.PaletteRelativeAlign.Near;
            this.PowersoftButtonEstablishmentsAudit.StateCommon.Content.LongText.TextV = Powersoft.Controls.Toolkit.PaletteRelativeAlign.Far;
            this.PowersoftButtonEstablishmentsAudit.StateCommon.Content.Padding = new System.Windows.Forms.Padding(10);
            this.PowersoftButtonEstablishmentsAudit.StateCommon.Content.ShortText.Font = new System.Drawing.Font(Strings.Gd(-1759789844), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.PowersoftButtonEstablishmentsAudit.StateCommon.Content.ShortText.TextH = Powersoft.Controls.Toolkit.PaletteRelativeAlign.Near;
            this.PowersoftButtonEstablishmentsAudit.StateCommon.Content.ShortText.TextV = Powersoft.Controls.Toolkit.PaletteRelativeAlign.Center;
            this.PowersoftButtonEstablishmentsAudit.TabIndex = 1;
            this.PowersoftButtonEstablishmentsAudit.Values.ExtraText = Strings.Gd(-1759788900);
            this.PowersoftButtonEstablishmentsAudit.Values.Image = global::JALVIVIK.Presentation.Properties.Resources.address_book_new;
            this.PowersoftButtonEstablishmentsAudit.Values.Text = Strings.Gd(-1759788890);
            this.PowersoftButtonEstablishmentsAudit.Click += new System.EventHandler(this.PowersoftButton2_Click);
            // 
            // PowersoftButtonDownloadUnitsOfMeasure
            // 
            this.PowersoftButtonDownloadUnitsOfMeasure.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PowersoftButtonDownloadUnitsOfMeasure.AutoSize = true;
            this.PowersoftButtonDownloadUnitsOfMeasure.Location = new System.Drawing.Point(953, 96);
            this.PowersoftButtonDownloadUnitsOfMeasure.Name = Strings.Gd(-1759788886);
            this.PowersoftButtonDownloadUnitsOfMeasure.Size = new System.Drawing.Size(270, 75);
            this.PowersoftButtonDownloadUnitsOfMeasure.StateCommon.Content.AdjacentGap = 10;
            this.PowersoftButtonDownloadUnitsOfMeasure.StateCommon.Content.Image.Effect = Powersoft.Controls.Toolkit.PaletteImageEffect.LightLight;
            this.PowersoftButtonDownloadUnitsOfMeasure.StateCommon.Content.Image.ImageH = Powersoft.Controls.Toolkit.PaletteRelativeAlign.Near;
            this.PowersoftButtonDownloadUnitsOfMeasure.StateCommon.Content.Image.ImageV = Powersoft.Controls.Toolkit.PaletteRelativeAlign.Center;
            this.PowersoftButtonDownloadUnitsOfMeasure.StateCommon.Content.LongText.TextH = Powersoft.Controls.Toolkit.PaletteRelativeAlign.Near;
            this.PowersoftButtonDownloadUnitsOfMeasure.StateCommon.Content.LongText.TextV = Powersoft.Controls.Toolkit.PaletteRelativeAlign.Far;
            this.PowersoftButtonDownloadUnitsOfMeasure.StateCommon.Content.Padding = new System.Windows.Forms.Padding(10);
            this.PowersoftButtonDownloadUnitsOfMeasure.StateCommon.Content.ShortText.Font = new System.Drawing.Font(Strings.Gd(-1759789844), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.PowersoftButtonDownloadUnitsOfMeasure.StateCommon.Content.ShortText.TextH = Powersoft.Controls.Toolkit.PaletteRelativeAlign.Near;
            this.PowersoftButtonDownloadUnitsOfMeasure.StateCommon.Content.ShortText.TextV = Powersoft.Controls.Toolkit.PaletteRelativeAlign.Center;
            this.PowersoftButtonDownloadUnitsOfMeasure.TabIndex = 0;
            this.PowersoftButtonDownloadUnitsOfMeasure.Values.ExtraText = Strings.Gd(-1759788840);
            this.PowersoftButtonDownloadUnitsOfMeasure.Values.Image = global::JALVIVIK.Presentation.Properties.Resources.folder_open;
            this.PowersoftButtonDownloadUnitsOfMeasure.Values.Text = Strings.Gd(-1759788830);
            this.PowersoftButtonDownloadUnitsOfMeasure.Click += new System.EventHandler(this.PowersoftButton1_Click);
            // 
            // PanelMain
            // 
            this.PanelMain.Controls.Add(this.PanelCommercialReport);
            this.PanelMain.Controls.Add(this.PowersoftSplitContainer);
            this.PanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelMain.Location = new System.Drawing.Point(0, 115);
            this.PanelMain.Name = Strings.Gd(-1759780032);
            this.PanelMain.Size = new System.Drawing.Size(1291, 552);
            this.PanelMain.TabIndex = 2;
            // 
            // NavigatorMenu
            // 
            this.NavigatorMenu.AllowPageDrag = true;
            this.NavigatorMenu.AllowTabFocus = false;
            this.NavigatorMenu.Name = Strings.Gd(-1759779977);
            this.NavigatorMenu.Pages.AddRange
            (
                new Powersoft.Controls.Navigator.PowersoftPage[]
                {
                    this.PageRibbon2,
                    this.PageRibbon1,
                }
            );
            this.NavigatorMenu.SelectedIndex = 0;
            this.NavigatorMenu.UniqueName = Strings.Gd(-1759780203);
            // 
            // PageRibbon2
            // 
            this.PageRibbon2.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.PageRibbon2.Flags = 65534;
            this.PageRibbon2.LastVisibleSet = true;
            this.PageRibbon2.MinimumSize = new System.Drawing.Size(50, 50);
            this.PageRibbon2.Name = Strings.Gd(-1759780174);
            this.PageRibbon2.Size = new System.Drawing.Size(248, 123);
            this.PageRibbon2.Text = Strings.Gd(-1759780174);
            this.PageRibbon2.ToolTipTitle = Strings.Gd(-1759782330);
            this.PageRibbon2.UniqueName = Strings.Gd(-1759780183);
            // 
            // PageRibbon1
            // 
            this.PageRibbon1.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.PageRibbon1.Flags = 65534;
            this.PageRibbon1.LastVisibleSet = true;
            this.PageRibbon1.MinimumSize = new System.Drawing.Size(50, 50);
            this.PageRibbon1.Name = Strings.Gd(-1759780106);
            this.PageRibbon1.Size = new System.Drawing.Size(100, 100);
            this.PageRibbon1.Text = Strings.Gd(-1759780106);
            this.PageRibbon1.ToolTipTitle = Strings.Gd(-1759782330);
            this.PageRibbon1.UniqueName = Strings.Gd(-1759780115);
            // 
            // NavigatorOperations
            // 
            this.NavigatorOperations.AllowPageDrag = true;
            this.NavigatorOperations.AllowTabFocus = false;
            this.NavigatorOperations.Name = Strings.Gd(-1759780342);
            this.NavigatorOperations.Pages.AddRange
            (
                new Powersoft.Controls.Navigator.PowersoftPage[]
                {
                    this.PageContainer1,
                    this.PageContainer2,
                }
            );
            this.NavigatorOperations.SelectedIndex = 0;
            this.NavigatorOperations.UniqueName = Strings.Gd(-1759780312);
            // 
            // PageContainer1
            // 
            this.PageContainer1.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.PageContainer1.Flags = 65534;
            this.PageContainer1.LastVisibleSet = true;
            this.PageContainer1.MinimumSize = new System.Drawing.Size(50, 50);
            this.PageContainer1.Name = Strings.Gd(-1759780239);
            this.PageContainer1.Size = new System.Drawing.Size(248, 123);
            this.PageContainer1.Text = Strings.Gd(-1759780239);
            this.PageContainer1.ToolTipTitle = Strings.Gd(-1759782330);
            this.PageContainer1.UniqueName = Strings.Gd(-1759780244);
            // 
            // PageContainer2
            // 
            this.PageContainer2.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.PageContainer2.Flags = 65534;
            this.PageContainer2.LastVisibleSet = true;
            this.PageContainer2.MinimumSize = new System.Drawing.Size(50, 50);
            this.PageContainer2.Name = Strings.Gd(-1759780427);
            this.PageContainer2.Size = new System.Drawing.Size(100, 100);
            this.PageContainer2.Text = Strings.Gd(-1759780427);
            this.PageContainer2.ToolTipTitle = Strings.Gd(-1759782330);
            this.PageContainer2.UniqueName = Strings.Gd(-1759780448);
            // 
            // PowersoftNotifyIcon1
            // 
            this.PowersoftNotifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject(Strings.Gd(-1759780407))));
            this.PowersoftNotifyIcon1.Text = Strings.Gd(-1759780377);
            this.PowersoftNotifyIcon1.Visible = true;
            // 
            // MainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1291, 689);
            this.Controls.Add(this.PanelMain);
            this.Controls.Add(this.PowersoftStatusStrip);
            this.Controls.Add(this.RibbonMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(Strings.Gd(-1759794881))));
            this.KeyPreview = true;
            this.Name = Strings.Gd(-1759780580);
            this.StateCommon.Header.Content.LongText.TextV = Powersoft.Controls.Toolkit.PaletteRelativeAlign.Center;
            this.StateCommon.Header.Content.ShortText.TextH = Powersoft.Controls.Toolkit.PaletteRelativeAlign.Center;
            this.Text = Strings.Gd(-1759780595);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainView_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainView_FormClosed);
            this.Load += new System.EventHandler(this.MainView_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainView_KeyDown);
            this.RibbonMain.EndInit();
            this.PowersoftStatusStrip.ResumeLayout(false);
            this.PowersoftStatusStrip.PerformLayout();
            this.PowersoftSplitContainer.Panel1.EndInit();
            this.PowersoftSplitContainer.Panel1.ResumeLayout(false);
            this.PowersoftSplitContainer.Panel2.EndInit();
            this.PowersoftSplitContainer.Panel2.ResumeLayout(false);
            this.PowersoftSplitContainer.EndInit();
            this.PowersoftSplitContainer.ResumeLayout(false);
            this.PowersoftNavigator.EndInit();
            this.PowersoftPageMenuNavigation.EndInit();
            this.PowersoftPageMenuNavigation.ResumeLayout(false);
            this.PowersoftPageEventsNavigation.EndInit();
            this.PowersoftPageEventsNavigation.ResumeLayout(false);
            this.PowersoftPageTelerik.EndInit();
            this.PowersoftPageTelerik.ResumeLayout(false);
            this.PowersoftPageCalendar.EndInit();
            this.PowersoftPageCalendar.ResumeLayout(false);
            this.PowersoftPageMenuReporting.EndInit();
            this.PowersoftPageMenuReporting.ResumeLayout(false);
            this.PowersoftPageAccountsReporting.EndInit();
            this.PowersoftPageAccountsReporting.ResumeLayout(false);
            this.PowersoftNavigatorMain.EndInit();
            this.PowersoftNavigatorMain.ResumeLayout(false);
            this.PowersoftPageMenuZoom.EndInit();
            this.PowersoftPageMenuZoom.ResumeLayout(false);
            this.PowersoftDockableWorkspaceMenu.EndInit();
            this.PowersoftPageJournals.EndInit();
            this.PowersoftPageJournals.ResumeLayout(false);
            this.PowersoftDockableWorkspaceJournals.EndInit();
            this.PowersoftPageProduction.EndInit();
            this.PowersoftPageProduction.ResumeLayout(false);
            this.PowersoftDockableWorkspaceProduction.EndInit();
            this.PowersoftPageAccounting.EndInit();
            this.PowersoftPageReporting.EndInit();
            this.PowersoftPageReporting.ResumeLayout(false);
            this.PowersoftDockableWorkspaceReporting.EndInit();
            this.PowersoftPageAccountingReport.EndInit();
            this.PowersoftPageAccountingReport.ResumeLayout(false);
            this.PowersoftDockableWorkspaceAccountingReport.EndInit();
            this.PanelCommercialReport.EndInit();
            this.PanelCommercialReport.ResumeLayout(false);
            this.PanelCommercialReport.PerformLayout();
            this.PanelMain.ResumeLayout(false);
            this.NavigatorMenu.EndInit();
            this.NavigatorMenu.ResumeLayout(false);
            this.PageRibbon2.EndInit();
            this.PageRibbon1.EndInit();
            this.NavigatorOperations.EndInit();
            this.NavigatorOperations.ResumeLayout(false);
            this.PageContainer1.EndInit();
            this.PageContainer2.EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
            #endregion
        }
    }

    #pragma warning restore 1591

    #endregion
}
