/*
 * Builds the whole main window in code: a ribbon with six tabs, an application-button menu and a
 * quick-access toolbar across the top, a status strip at the bottom, and between them a host
 * panel. The host panel holds a split container and a start panel. The split container pairs a
 * left navigator of six pages, mostly tree views, with a right navigator of six pages, mostly
 * dockable workspaces, matched by position and by shared images and captions. The start panel
 * holds a list and three large buttons. Every visible text is set through an ad.he call with a
 * numeric argument, and every image comes from Properties.Resources. The method holds no logic of
 * its own beyond wiring clicks, selections and form events to the class's handler methods. It runs
 * in three strict phases: create every object, suspend layout and initialization, then configure,
 * parent and resume.
 */
namespace JALVIVIK.Presentation.Views {
    using JALVIVIK.Controllers;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Powersoft.Controls.Ribbon;
    using Powersoft.Controls.Toolkit;
    using Powersoft.Controls.Docking;
    using Powersoft.Controls.Workspace;
    using System.ComponentModel.Composition;
    using JALVIVIK.Core.Interfaces;
    using JALVIVIK.Presentation.Views.ViewContracts;
    using System.Data.OleDb;
    using Powersoft.Controls.Navigator;
    using JALVIVIK.Models;
    using JALVIVIK.Packages.ListControl;
    using DevComponents.DotNetBar.Schedule;

    public partial class MainView : PowersoftForm, IMainView, IBaseView, IServiceProvider, IHost {
        /// <summary>
        /// Assigns every UI field of the form, so any field read before this runs is still null. A
        /// second call would add a second panel1, statusStrip1 and powersoftRibbon1 to Controls and subscribe every handler
        /// again, because nothing here removes the first set. Each BeginInit or SuspendLayout
        /// opened below is closed near the end; a new container control needs both halves, or its
        /// layout stays suspended.
        /// </summary>
        private void InitializeComponent() {
            // components is passed only to the ImageList imageList1 and the NotifyIcon notifyIcon1. A component built
            // with a container adds itself to that container, so disposing components disposes both.
            // Every other object here is owned through the control tree or through the ribbon
            // collections it is added to.
            components = new Container();
            // Reads the resources embedded for the MainView type. It is used three times below:
            // for imageList1's image stream, for the tray icon notifyIcon1 and for the form icon. Every key goes
            // through ad.he, so each resulting key must match an embedded resource name exactly.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainView));
            // treeNode4 must exist before treeNode5, because treeNode5's constructor takes it as
            // its only child. Their Name, Tag and Text values are set much later, just before the
            // pair is added to powersoftTreeView3; this is the only tree content created anywhere in this method.
            TreeNode treeNode4 = new TreeNode(ad.he(-952767306));
            TreeNode treeNode5 = new TreeNode(ad.he(-952767268), new TreeNode[] {treeNode4});
            // From here to the suspend block, objects are only constructed: nothing is parented or
            // configured yet, so this order does not decide any display order. The AddRange calls
            // further down decide that. A field only needs to be constructed here before the first
            // line that sets one of its properties.
            powersoftRibbon1 = new PowersoftRibbon();
            // buttonSpecAny1 is a button spec that sits on the ribbon itself rather than inside a tab. powersoftRibbonQATButton1,
            // powersoftRibbonQATButton2, powersoftRibbonQATButton3 and powersoftRibbonQATButton4 become the quick-access toolbar buttons, in the order given to
            // QATButtons.
            buttonSpecAny1 = new ButtonSpecAny();
            powersoftRibbonQATButton1 = new PowersoftRibbonQATButton();
            powersoftRibbonQATButton2 = new PowersoftRibbonQATButton();
            powersoftRibbonQATButton3 = new PowersoftRibbonQATButton();
            powersoftRibbonQATButton4 = new PowersoftRibbonQATButton();
            // powersoftContextMenuItem1 through powersoftContextMenuItem8 form the application-button menu. powersoftContextMenuSeparator1 and powersoftContextMenuSeparator2 are separators, and
            // powersoftContextMenuItems5, powersoftContextMenuItems6 and powersoftContextMenuItems7 are item collections that later become the submenus of powersoftContextMenuItem10, powersoftContextMenuItem11 and
            // powersoftContextMenuItem12.
            powersoftContextMenuItem1 = new PowersoftContextMenuItem();
            powersoftContextMenuItem2 = new PowersoftContextMenuItem();
            powersoftContextMenuSeparator1 = new PowersoftContextMenuSeparator();
            powersoftContextMenuItem3 = new PowersoftContextMenuItem();
            powersoftContextMenuItem4 = new PowersoftContextMenuItem();
            powersoftContextMenuSeparator2 = new PowersoftContextMenuSeparator();
            powersoftContextMenuItem5 = new PowersoftContextMenuItem();
            powersoftContextMenuItem10 = new PowersoftContextMenuItem();
            // Each of the three submenu collections is built the same way: one
            // PowersoftContextMenuItems holding a PowersoftContextMenuHeading followed by plain
            // items. powersoftContextMenuItems5 is paired with powersoftContextMenuHeading3, powersoftContextMenuItems6 with powersoftContextMenuHeading4, and powersoftContextMenuItems7 with powersoftContextMenuHeading5.
            powersoftContextMenuItems5 = new PowersoftContextMenuItems();
            powersoftContextMenuHeading3 = new PowersoftContextMenuHeading();
            powersoftContextMenuItem21 = new PowersoftContextMenuItem();
            powersoftContextMenuItem22 = new PowersoftContextMenuItem();
            powersoftContextMenuItem23 = new PowersoftContextMenuItem();
            powersoftContextMenuItem11 = new PowersoftContextMenuItem();
            powersoftContextMenuItems6 = new PowersoftContextMenuItems();
            powersoftContextMenuHeading4 = new PowersoftContextMenuHeading();
            powersoftContextMenuItem24 = new PowersoftContextMenuItem();
            powersoftContextMenuItem25 = new PowersoftContextMenuItem();
            powersoftContextMenuItem26 = new PowersoftContextMenuItem();
            powersoftContextMenuItem12 = new PowersoftContextMenuItem();
            powersoftContextMenuItems7 = new PowersoftContextMenuItems();
            powersoftContextMenuHeading5 = new PowersoftContextMenuHeading();
            powersoftContextMenuItem27 = new PowersoftContextMenuItem();
            powersoftContextMenuItem28 = new PowersoftContextMenuItem();
            powersoftContextMenuItem9 = new PowersoftContextMenuItem();
            powersoftContextMenuItem6 = new PowersoftContextMenuItem();
            powersoftContextMenuItem7 = new PowersoftContextMenuItem();
            powersoftContextMenuItem8 = new PowersoftContextMenuItem();
            // Ribbon objects nest three levels deep: a tab holds groups, a group holds containers
            // (GroupTriple or GroupLines), and a container holds buttons, labels or a numeric box.
            // The nesting is set only by the Groups.AddRange and Items.AddRange calls below, not
            // by the construction order.
            powersoftRibbonTab1 = new PowersoftRibbonTab();
            powersoftRibbonGroup2 = new PowersoftRibbonGroup();
            powersoftRibbonGroupTriple1 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton38 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupButton29 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupButton30 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupTriple26 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton43 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupTriple21 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton31 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupTriple20 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton26 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupButton27 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroup3 = new PowersoftRibbonGroup();
            powersoftRibbonGroupTriple2 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton37 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupButton1 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroup10 = new PowersoftRibbonGroup();
            powersoftRibbonGroupTriple10 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton13 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupButton17 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupTriple23 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton33 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupButton42 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroup20 = new PowersoftRibbonGroup();
            powersoftRibbonGroupTriple27 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton46 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupButton51 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroup21 = new PowersoftRibbonGroup();
            powersoftRibbonGroupTriple30 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton50 = new PowersoftRibbonGroupButton();
            powersoftRibbonTab4 = new PowersoftRibbonTab();
            powersoftRibbonGroup17 = new PowersoftRibbonGroup();
            powersoftRibbonGroupTriple17 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton39 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupButton22 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroup9 = new PowersoftRibbonGroup();
            powersoftRibbonGroupTriple9 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton12 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroup13 = new PowersoftRibbonGroup();
            powersoftRibbonGroupTriple13 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton18 = new PowersoftRibbonGroupButton();
            // powersoftContextMenu2, powersoftContextMenu3, powersoftContextMenu4 and powersoftContextMenu1 are drop-down menus. Each is later attached to a DropDown-type
            // ribbon button through its PowersoftContextMenu property.
            powersoftContextMenu2 = new PowersoftContextMenu();
            powersoftContextMenuItems2 = new PowersoftContextMenuItems();
            powersoftContextMenuItem16 = new PowersoftContextMenuItem();
            powersoftContextMenuItem17 = new PowersoftContextMenuItem();
            powersoftRibbonGroupButton34 = new PowersoftRibbonGroupButton();
            powersoftContextMenu3 = new PowersoftContextMenu();
            powersoftContextMenuItems3 = new PowersoftContextMenuItems();
            powersoftContextMenuItem18 = new PowersoftContextMenuItem();
            powersoftContextMenuItem19 = new PowersoftContextMenuItem();
            powersoftRibbonTab2 = new PowersoftRibbonTab();
            powersoftRibbonGroup1 = new PowersoftRibbonGroup();
            powersoftRibbonGroupTriple25 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton40 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupTriple18 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton23 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupButton35 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupButton36 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupTriple28 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton47 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupButton49 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroup4 = new PowersoftRibbonGroup();
            powersoftRibbonGroupTriple3 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton2 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroup8 = new PowersoftRibbonGroup();
            powersoftRibbonGroupTriple8 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton8 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupTriple16 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton21 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroup18 = new PowersoftRibbonGroup();
            powersoftRibbonGroupTriple19 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton25 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupButton45 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroup19 = new PowersoftRibbonGroup();
            powersoftRibbonGroupTriple22 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton32 = new PowersoftRibbonGroupButton();
            powersoftRibbonTab3 = new PowersoftRibbonTab();
            powersoftRibbonGroup5 = new PowersoftRibbonGroup();
            powersoftRibbonGroupTriple4 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton9 = new PowersoftRibbonGroupButton();
            powersoftContextMenu4 = new PowersoftContextMenu();
            powersoftContextMenuItems4 = new PowersoftContextMenuItems();
            powersoftContextMenuHeading2 = new PowersoftContextMenuHeading();
            powersoftContextMenuItem20 = new PowersoftContextMenuItem();
            powersoftContextMenuHeading1 = new PowersoftContextMenuHeading();
            powersoftRibbonGroupLines1 = new PowersoftRibbonGroupLines();
            powersoftRibbonGroupButton10 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupButton11 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupTriple29 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton48 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroup6 = new PowersoftRibbonGroup();
            powersoftRibbonGroupTriple5 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton3 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroup7 = new PowersoftRibbonGroup();
            powersoftRibbonGroupTriple6 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton4 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupButton5 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupButton6 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupTriple7 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton7 = new PowersoftRibbonGroupButton();
            powersoftRibbonTab5 = new PowersoftRibbonTab();
            powersoftRibbonGroup11 = new PowersoftRibbonGroup();
            powersoftRibbonGroupTriple24 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton41 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupTriple11 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton14 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupButton16 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupButton28 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroup12 = new PowersoftRibbonGroup();
            powersoftRibbonGroupTriple12 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton15 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupButton24 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroup15 = new PowersoftRibbonGroup();
            powersoftRibbonGroupTriple15 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton20 = new PowersoftRibbonGroupButton();
            powersoftRibbonGroupButton44 = new PowersoftRibbonGroupButton();
            powersoftRibbonTab6 = new PowersoftRibbonTab();
            powersoftRibbonGroup14 = new PowersoftRibbonGroup();
            powersoftRibbonGroupTriple14 = new PowersoftRibbonGroupTriple();
            powersoftRibbonGroupButton19 = new PowersoftRibbonGroupButton();
            powersoftContextMenu1 = new PowersoftContextMenu();
            powersoftContextMenuItems1 = new PowersoftContextMenuItems();
            powersoftContextMenuItem13 = new PowersoftContextMenuItem();
            powersoftContextMenuItem14 = new PowersoftContextMenuItem();
            powersoftContextMenuItem15 = new PowersoftContextMenuItem();
            powersoftRibbonGroup16 = new PowersoftRibbonGroup();
            powersoftRibbonGroupLines2 = new PowersoftRibbonGroupLines();
            powersoftRibbonGroupLabel1 = new PowersoftRibbonGroupLabel();
            powersoftRibbonGroupNumericUpDown1 = new PowersoftRibbonGroupNumericUpDown();
            // From here on come the body controls: the status strip and its label, the split
            // container, the two navigators with their pages, the tree views, the MonthCalendar,
            // the five workspaces, the calendar view and date navigator, the start panel powersoftPanel1 with
            // its children, the host panel panel1 and the tray icon.
            statusStrip1 = new StatusStrip();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            powersoftSplitContainer1 = new PowersoftSplitContainer();
            powersoftNavigator1 = new PowersoftNavigator();
            buttonSpecNavigator1 = new ButtonSpecNavigator();
            powersoftPage1 = new PowersoftPage();
            materiasTreeViewRegistro = new PowersoftTreeView();
            // imageList1 is shared by all five tree views below. Which picture each tree shows is chosen
            // only by the ImageIndex values set on each tree.
            imageList1 = new ImageList(components);
            powersoftPage7 = new PowersoftPage();
            materiasTreeViewAsistencia = new PowersoftTreeView();
            powersoftPage2 = new PowersoftPage();
            powersoftTreeView1 = new PowersoftTreeView();
            powersoftPage3 = new PowersoftPage();
            monthCalendar1 = new MonthCalendar();
            powersoftPage9 = new PowersoftPage();
            powersoftTreeView2 = new PowersoftTreeView();
            powersoftPage11 = new PowersoftPage();
            powersoftTreeView3 = new PowersoftTreeView();
            // powersoftNavigator2 is the right-hand navigator. Its six pages powersoftPage4, powersoftPage8, powersoftPage5, powersoftPage6, powersoftPage10 and powersoftPage12 line
            // up position by position with the six left pages of powersoftNavigator1.
            powersoftNavigator2 = new PowersoftNavigator();
            powersoftPage4 = new PowersoftPage();
            powersoftDockableWorkspace1 = new PowersoftDockableWorkspace();
            powersoftPage8 = new PowersoftPage();
            powersoftDockableWorkspace2 = new PowersoftDockableWorkspace();
            powersoftPage5 = new PowersoftPage();
            powersoftDockableWorkspace3 = new PowersoftDockableWorkspace();
            powersoftPage6 = new PowersoftPage();
            calendarView1 = new CalendarView();
            dateNavigator1 = new DateNavigator();
            powersoftPage10 = new PowersoftPage();
            powersoftDockableWorkspace4 = new PowersoftDockableWorkspace();
            powersoftPage12 = new PowersoftPage();
            powersoftDockableWorkspace5 = new PowersoftDockableWorkspace();
            // powersoftPanel1 is a second full-size panel that shares panel1 with the split container powersoftSplitContainer1; see
            // the z-order note at panel1 below.
            powersoftPanel1 = new PowersoftPanel();
            listControl1 = new JALVIVIK.Packages.ListControl.ListControl();
            powersoftLabel1 = new PowersoftLabel();
            powersoftLabel2 = new PowersoftLabel();
            powersoftButton1 = new PowersoftButton();
            powersoftButton2 = new PowersoftButton();
            powersoftButton3 = new PowersoftButton();
            panel1 = new Panel();
            // The tray icon is created with components, so it is released when components is disposed, not when
            // the form's controls are.
            notifyIcon1 = new NotifyIcon(components);
            ((ISupportInitialize)(powersoftRibbon1)).BeginInit();
            // The suspend phase switches every component that later receives children or many
            // properties into an initializing or suspended state, so layout runs once at the end
            // instead of after each setting. The navigator powersoftNavigator1 and the five workspaces get
            // BeginInit only, while the pages and panels also get SuspendLayout. This asymmetry is
            // mirrored exactly in the resume phase.
            statusStrip1.SuspendLayout();
            ((ISupportInitialize)(powersoftSplitContainer1)).BeginInit();
            ((ISupportInitialize)(powersoftSplitContainer1.Panel1)).BeginInit();
            powersoftSplitContainer1.Panel1.SuspendLayout();
            ((ISupportInitialize)(powersoftSplitContainer1.Panel2)).BeginInit();
            powersoftSplitContainer1.Panel2.SuspendLayout();
            powersoftSplitContainer1.SuspendLayout();
            ((ISupportInitialize)(powersoftNavigator1)).BeginInit();
            ((ISupportInitialize)(powersoftPage1)).BeginInit();
            powersoftPage1.SuspendLayout();
            ((ISupportInitialize)(powersoftPage7)).BeginInit();
            powersoftPage7.SuspendLayout();
            ((ISupportInitialize)(powersoftPage2)).BeginInit();
            powersoftPage2.SuspendLayout();
            ((ISupportInitialize)(powersoftPage3)).BeginInit();
            powersoftPage3.SuspendLayout();
            ((ISupportInitialize)(powersoftPage9)).BeginInit();
            powersoftPage9.SuspendLayout();
            ((ISupportInitialize)(powersoftPage11)).BeginInit();
            powersoftPage11.SuspendLayout();
            ((ISupportInitialize)(powersoftNavigator2)).BeginInit();
            powersoftNavigator2.SuspendLayout();
            ((ISupportInitialize)(powersoftPage4)).BeginInit();
            powersoftPage4.SuspendLayout();
            ((ISupportInitialize)(powersoftDockableWorkspace1)).BeginInit();
            ((ISupportInitialize)(powersoftPage8)).BeginInit();
            powersoftPage8.SuspendLayout();
            ((ISupportInitialize)(powersoftDockableWorkspace2)).BeginInit();
            ((ISupportInitialize)(powersoftPage5)).BeginInit();
            powersoftPage5.SuspendLayout();
            ((ISupportInitialize)(powersoftDockableWorkspace3)).BeginInit();
            ((ISupportInitialize)(powersoftPage6)).BeginInit();
            powersoftPage6.SuspendLayout();
            ((ISupportInitialize)(powersoftPage10)).BeginInit();
            powersoftPage10.SuspendLayout();
            ((ISupportInitialize)(powersoftDockableWorkspace4)).BeginInit();
            ((ISupportInitialize)(powersoftPage12)).BeginInit();
            powersoftPage12.SuspendLayout();
            ((ISupportInitialize)(powersoftDockableWorkspace5)).BeginInit();
            ((ISupportInitialize)(powersoftPanel1)).BeginInit();
            powersoftPanel1.SuspendLayout();
            panel1.SuspendLayout();
            // The form suspends itself last, so its own layout waits until every child has been
            // configured; it is resumed last, with a PerformLayout.
            SuspendLayout();
            // 
            // powersoftRibbon1
            // 
            powersoftRibbon1.AllowFormIntegrate = false;
            // buttonSpecAny1 is the ribbon's only button spec. It is hidden when configured below, so the
            // ribbon shows no extra button until code sets buttonSpecAny1.Visible.
            powersoftRibbon1.ButtonSpecs.AddRange(new ButtonSpecAny[] {
            buttonSpecAny1});
            powersoftRibbon1.ImeMode = ImeMode.NoControl;
            powersoftRibbon1.InDesignHelperMode = true;
            powersoftRibbon1.Name = ad.he(-952767285);
            // Quick-access order is powersoftRibbonQATButton1, powersoftRibbonQATButton2, powersoftRibbonQATButton3, powersoftRibbonQATButton4. powersoftRibbonQATButton2 is hidden and powersoftRibbonQATButton3 and powersoftRibbonQATButton4 start
            // disabled, so at startup only powersoftRibbonQATButton1 is clickable.
            powersoftRibbon1.QATButtons.AddRange(new Component[] {
            powersoftRibbonQATButton1,
            powersoftRibbonQATButton2,
            powersoftRibbonQATButton3,
            powersoftRibbonQATButton4});
            // 
            // powersoftRibbon1.RibbonAppButton
            // 
            powersoftRibbon1.RibbonAppButton.AppButtonBaseColorDark = Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(161)))), ((int)(((byte)(18)))));
            powersoftRibbon1.RibbonAppButton.AppButtonBaseColorLight = Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(212)))), ((int)(((byte)(46)))));
            // Menu order, top to bottom: powersoftContextMenuItem1, powersoftContextMenuItem2, separator, powersoftContextMenuItem3, powersoftContextMenuItem4, separator, powersoftContextMenuItem5, then the
            // three submenus powersoftContextMenuItem10, powersoftContextMenuItem11 and powersoftContextMenuItem12, then powersoftContextMenuItem9, powersoftContextMenuItem6, powersoftContextMenuItem7 and powersoftContextMenuItem8. powersoftContextMenuItem3 and powersoftContextMenuItem4 share the
            // same image and the same ad.he text value, but powersoftContextMenuItem3 is hidden; the visible entry
            // therefore runs powersoftContextMenuItem4's handler OnSaveAllClick, not powersoftContextMenuItem3's OnSaveClick.
            powersoftRibbon1.RibbonAppButton.AppButtonMenuItems.AddRange(new PowersoftContextMenuItemBase[] {
            powersoftContextMenuItem1,
            powersoftContextMenuItem2,
            powersoftContextMenuSeparator1,
            powersoftContextMenuItem3,
            powersoftContextMenuItem4,
            powersoftContextMenuSeparator2,
            powersoftContextMenuItem5,
            powersoftContextMenuItem10,
            powersoftContextMenuItem11,
            powersoftContextMenuItem12,
            powersoftContextMenuItem9,
            powersoftContextMenuItem6,
            powersoftContextMenuItem7,
            powersoftContextMenuItem8});
            // Minimum size of the recent-documents area of the application menu: 300 by 250
            // pixels.
            powersoftRibbon1.RibbonAppButton.AppButtonMinRecentSize = new Size(300, 250);
            powersoftRibbon1.RibbonAppButton.AppButtonText = ad.he(-952767239);
            // Each built-in ribbon caption, such as the Minimize command or the color picker
            // headings, is replaced through an ad.he call, the same way as every other visible
            // text in this method.
            powersoftRibbon1.RibbonStrings.CustomizeQuickAccessToolbar = ad.he(-952767241);
            powersoftRibbon1.RibbonStrings.Minimize = ad.he(-952767179);
            powersoftRibbon1.RibbonStrings.MoreColors = ad.he(-952767137);
            powersoftRibbon1.RibbonStrings.RecentColors = ad.he(-952767162);
            powersoftRibbon1.RibbonStrings.RecentDocuments = ad.he(-952767121);
            powersoftRibbon1.RibbonStrings.ShowAboveRibbon = ad.he(-952767094);
            powersoftRibbon1.RibbonStrings.ShowBelowRibbon = ad.he(-952767059);
            powersoftRibbon1.RibbonStrings.ShowQATAboveRibbon = ad.he(-952767040);
            powersoftRibbon1.RibbonStrings.ShowQATBelowRibbon = ad.he(-952766915);
            powersoftRibbon1.RibbonStrings.StandardColors = ad.he(-952766857);
            powersoftRibbon1.RibbonStrings.ThemeColors = ad.he(-952766832);
            // Tab order is powersoftRibbonTab1, powersoftRibbonTab4, powersoftRibbonTab2, powersoftRibbonTab3, powersoftRibbonTab5, powersoftRibbonTab6. The selected tab is set to the first one,
            // powersoftRibbonTab1, so the window opens on that tab.
            powersoftRibbon1.RibbonTabs.AddRange(new PowersoftRibbonTab[] {
            powersoftRibbonTab1,
            powersoftRibbonTab4,
            powersoftRibbonTab2,
            powersoftRibbonTab3,
            powersoftRibbonTab5,
            powersoftRibbonTab6});
            powersoftRibbon1.SelectedContext = null;
            powersoftRibbon1.SelectedTab = powersoftRibbonTab1;
            // The ribbon is 1291 by 115. The 115 matches the y position of the host panel panel1, and
            // 1291 is the client width of the form.
            powersoftRibbon1.Size = new Size(1291, 115);
            powersoftRibbon1.TabIndex = 0;
            // 
            // buttonSpecAny1
            // 
            buttonSpecAny1.Checked = ButtonCheckState.Unchecked;
            // buttonSpecAny1 is hidden at the end of this block. While hidden it cannot be clicked, so its
            // handler OnActualizarBarraClick is reached only after code makes it visible.
            buttonSpecAny1.Image = Properties.Resources.cloud_download16;
            buttonSpecAny1.Text = ad.he(-952766792);
            buttonSpecAny1.UniqueName = ad.he(-952766809);
            buttonSpecAny1.Visible = false;
            buttonSpecAny1.Click += new EventHandler(OnActualizarBarraClick);
            // 
            // powersoftRibbonQATButton1
            // 
            powersoftRibbonQATButton1.Image = Properties.Resources.save16;
            powersoftRibbonQATButton1.Text = ad.he(-952766722);
            powersoftRibbonQATButton1.ToolTipTitle = ad.he(-952766750);
            powersoftRibbonQATButton1.Click += new EventHandler(ribsaveSheetALl_Click);
            // 
            // powersoftRibbonQATButton2
            // 
            powersoftRibbonQATButton2.Image = Properties.Resources.save16;
            // powersoftRibbonQATButton2 uses the same ad.he value for both its text and its tooltip. That same value is
            // also used as TextLine1 on the save buttons powersoftRibbonGroupButton38, powersoftRibbonGroupButton39, powersoftRibbonGroupButton40 and powersoftRibbonGroupButton41. powersoftRibbonQATButton2 stays hidden,
            // and its handler is downsaveFiles_DownClick.
            powersoftRibbonQATButton2.Text = ad.he(-952783766);
            powersoftRibbonQATButton2.ToolTipTitle = ad.he(-952783766);
            powersoftRibbonQATButton2.Visible = false;
            powersoftRibbonQATButton2.Click += new EventHandler(downsaveFiles_DownClick);
            // 
            // powersoftRibbonQATButton3
            // 
            powersoftRibbonQATButton3.Enabled = false;
            powersoftRibbonQATButton3.Image = Properties.Resources.undo16;
            powersoftRibbonQATButton3.ToolTipTitle = ad.he(-952766699);
            powersoftRibbonQATButton3.Click += new EventHandler(OnClickUndoCambios);
            // 
            // powersoftRibbonQATButton4
            // 
            powersoftRibbonQATButton4.Enabled = false;
            powersoftRibbonQATButton4.Image = Properties.Resources.redo16;
            powersoftRibbonQATButton4.ToolTipTitle = ad.he(-952766716);
            powersoftRibbonQATButton4.Click += new EventHandler(PowersoftContextMenuRedo);
            // 
            // powersoftContextMenuItem1
            // 
            powersoftContextMenuItem1.Image = Properties.Resources.address_book_new;
            powersoftContextMenuItem1.Text = ad.he(-952766670);
            powersoftContextMenuItem1.Click += new EventHandler(OnNewDocumentClick);
            // 
            // powersoftContextMenuItem2
            // 
            powersoftContextMenuItem2.Image = Properties.Resources.folder_open;
            powersoftContextMenuItem2.Text = ad.he(-952766632);
            powersoftContextMenuItem2.Click += new EventHandler(OnOpenClick);
            // 
            // powersoftContextMenuItem3
            // 
            powersoftContextMenuItem3.Image = Properties.Resources.menu_storage_floppy;
            // This entry is hidden; its twin powersoftContextMenuItem4 directly below carries the same text and image
            // and is the one users see.
            powersoftContextMenuItem3.Text = ad.he(-952766642);
            powersoftContextMenuItem3.Visible = false;
            powersoftContextMenuItem3.Click += new EventHandler(OnSaveClick);
            // 
            // powersoftContextMenuItem4
            // 
            powersoftContextMenuItem4.Image = Properties.Resources.menu_storage_floppy;
            powersoftContextMenuItem4.Text = ad.he(-952766642);
            powersoftContextMenuItem4.Click += new EventHandler(OnSaveAllClick);
            // 
            // powersoftContextMenuItem5
            // 
            powersoftContextMenuItem5.Image = Properties.Resources.application_tools;
            // powersoftContextMenuItem5 calls OnSettingsClick.
            powersoftContextMenuItem5.Text = ad.he(-952766595);
            powersoftContextMenuItem5.Click += new EventHandler(OnSettingsClick);
            // 
            // powersoftContextMenuItem10
            // 
            powersoftContextMenuItem10.Image = Properties.Resources.datasheet_export;
            // powersoftContextMenuItem10 has no Click handler of its own. Its actions come only from the entries of its
            // split submenu powersoftContextMenuItems5.
            powersoftContextMenuItem10.Items.AddRange(new PowersoftContextMenuItemBase[] {
            powersoftContextMenuItems5});
            powersoftContextMenuItem10.SplitSubMenu = true;
            powersoftContextMenuItem10.Text = ad.he(-952766611);
            // 
            // powersoftContextMenuItems5
            // 
            powersoftContextMenuItems5.Items.AddRange(new PowersoftContextMenuItemBase[] {
            powersoftContextMenuHeading3,
            powersoftContextMenuItem21,
            powersoftContextMenuItem22,
            powersoftContextMenuItem23});
            // 
            // powersoftContextMenuHeading3
            // 
            powersoftContextMenuHeading3.ExtraText = string.Empty;
            powersoftContextMenuHeading3.Text = ad.he(-952766611);
            // 
            // powersoftContextMenuItem21
            // 
            powersoftContextMenuItem21.Text = ad.he(-952766588);
            // First export choice calls PowersoftContextMenuExportListasEstudiantesFirstPeriod; the matching import choice powersoftContextMenuItem24 calls PowersoftContextMenuExportListasCalificacionesFirstPeriod. The second
            // and third pairs follow the same pattern: PowersoftContextMenuExportListasEstudiantesSecondPeriod and PowersoftContextMenuExportListasCalificacionesSecondPeriod, then PowersoftContextMenuExportListasEstudiantesThirdPeriod and PowersoftContextMenuExportListasCalificacionesThirdPeriod.
            powersoftContextMenuItem21.Click += new EventHandler(PowersoftContextMenuExportListasEstudiantesFirstPeriod);
            // 
            // powersoftContextMenuItem22
            // 
            powersoftContextMenuItem22.Text = ad.he(-952766549);
            powersoftContextMenuItem22.Click += new EventHandler(PowersoftContextMenuExportListasEstudiantesSecondPeriod);
            // 
            // powersoftContextMenuItem23
            // 
            powersoftContextMenuItem23.Text = ad.he(-952766509);
            powersoftContextMenuItem23.Click += new EventHandler(PowersoftContextMenuExportListasEstudiantesThirdPeriod);
            // 
            // powersoftContextMenuItem11
            // 
            powersoftContextMenuItem11.Image = Properties.Resources.datasheet_import;
            // powersoftContextMenuItem11 mirrors powersoftContextMenuItem10. It has no Click handler, its submenu powersoftContextMenuItems6 repeats the heading text
            // as powersoftContextMenuItem11's own text, and its three entries call PowersoftContextMenuExportListasCalificacionesFirstPeriod, PowersoftContextMenuExportListasCalificacionesSecondPeriod and PowersoftContextMenuExportListasCalificacionesThirdPeriod.
            powersoftContextMenuItem11.Items.AddRange(new PowersoftContextMenuItemBase[] {
            powersoftContextMenuItems6});
            powersoftContextMenuItem11.SplitSubMenu = true;
            powersoftContextMenuItem11.Text = ad.he(-952766470);
            // 
            // powersoftContextMenuItems6
            // 
            powersoftContextMenuItems6.Items.AddRange(new PowersoftContextMenuItemBase[] {
            powersoftContextMenuHeading4,
            powersoftContextMenuItem24,
            powersoftContextMenuItem25,
            powersoftContextMenuItem26});
            // 
            // powersoftContextMenuHeading4
            // 
            powersoftContextMenuHeading4.ExtraText = string.Empty;
            powersoftContextMenuHeading4.Text = ad.he(-952766470);
            // 
            // powersoftContextMenuItem24
            // 
            powersoftContextMenuItem24.Text = ad.he(-952766588);
            powersoftContextMenuItem24.Click += new EventHandler(PowersoftContextMenuExportListasCalificacionesFirstPeriod);
            // 
            // powersoftContextMenuItem25
            // 
            powersoftContextMenuItem25.Text = ad.he(-952766549);
            powersoftContextMenuItem25.Click += new EventHandler(PowersoftContextMenuExportListasCalificacionesSecondPeriod);
            // 
            // powersoftContextMenuItem26
            // 
            powersoftContextMenuItem26.Text = ad.he(-952766509);
            powersoftContextMenuItem26.Click += new EventHandler(PowersoftContextMenuExportListasCalificacionesThirdPeriod);
            // 
            // powersoftContextMenuItem12
            // 
            powersoftContextMenuItem12.Image = Properties.Resources.microsoft_word_icon;
            // powersoftContextMenuItem12's submenu powersoftContextMenuItems7 has a heading and two entries, powersoftContextMenuItem27 and powersoftContextMenuItem28; the first calls
            // OnIndicadoresEducacionInicial, the second's handler is in no file. powersoftContextMenuItem12 itself has no handler.
            powersoftContextMenuItem12.Items.AddRange(new PowersoftContextMenuItemBase[] {
            powersoftContextMenuItems7});
            powersoftContextMenuItem12.SplitSubMenu = true;
            powersoftContextMenuItem12.Text = ad.he(-952823788);
            // 
            // powersoftContextMenuItems7
            // 
            powersoftContextMenuItems7.Items.AddRange(new PowersoftContextMenuItemBase[] {
            powersoftContextMenuHeading5,
            powersoftContextMenuItem27,
            powersoftContextMenuItem28});
            // 
            // powersoftContextMenuHeading5
            // 
            powersoftContextMenuHeading5.ExtraText = string.Empty;
            powersoftContextMenuHeading5.Text = ad.he(-952823788);
            // 
            // powersoftContextMenuItem27
            // 
            powersoftContextMenuItem27.Text = ad.he(-952767385);
            powersoftContextMenuItem27.Click += new EventHandler(OnIndicadoresEducacionInicial);
            // 
            // powersoftContextMenuItem28
            // 
            powersoftContextMenuItem28.Text = ad.he(-952823750);
            // 
            // powersoftContextMenuItem9
            // 
            powersoftContextMenuItem9.Image = Properties.Resources.home_delete2;
            powersoftContextMenuItem9.Text = ad.he(-952823718);
            powersoftContextMenuItem9.Click += new EventHandler(OnEliminarCurso);
            // 
            // powersoftContextMenuItem6
            // 
            powersoftContextMenuItem6.Image = Properties.Resources.info;
            powersoftContextMenuItem6.Text = ad.he(-952823686);
            powersoftContextMenuItem6.Click += new EventHandler(OnAboutClick);
            // 
            // powersoftContextMenuItem7
            // 
            powersoftContextMenuItem7.Image = Properties.Resources.internet_download;
            powersoftContextMenuItem7.Text = ad.he(-952823698);
            powersoftContextMenuItem7.Click += new EventHandler(UpdateSoftClick);
            // 
            // powersoftContextMenuItem8
            // 
            powersoftContextMenuItem8.Image = Properties.Resources.close_window;
            powersoftContextMenuItem8.Text = ad.he(-952823667);
            powersoftContextMenuItem8.Click += new EventHandler(ExitToolStripMenuItemClick);
            // 
            // powersoftRibbonTab1
            // 
            powersoftRibbonTab1.Groups.AddRange(new PowersoftRibbonGroup[] {
            powersoftRibbonGroup2,
            powersoftRibbonGroup3,
            powersoftRibbonGroup10,
            powersoftRibbonGroup20,
            powersoftRibbonGroup21});
            powersoftRibbonTab1.Text = ad.he(-952823622);
            // 
            // powersoftRibbonGroup2
            // 
            powersoftRibbonGroup2.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            powersoftRibbonGroupTriple1,
            powersoftRibbonGroupTriple26,
            powersoftRibbonGroupTriple21,
            powersoftRibbonGroupTriple20});
            powersoftRibbonGroup2.TextLine1 = ad.he(-952823639);
            // 
            // powersoftRibbonGroupTriple1
            // 
            powersoftRibbonGroupTriple1.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton38,
            powersoftRibbonGroupButton29,
            powersoftRibbonGroupButton30});
            // 
            // powersoftRibbonGroupButton38
            // 
            powersoftRibbonGroupButton38.ImageLarge = Properties.Resources.menu_storage_floppy;
            // Only some buttons on this tab set a KeyTip: powersoftRibbonGroupButton38, powersoftRibbonGroupButton29, powersoftRibbonGroupButton30, powersoftRibbonGroupButton31, powersoftRibbonGroupButton26, powersoftRibbonGroupButton27, powersoftRibbonGroupButton37, powersoftRibbonGroupButton1,
            // powersoftRibbonGroupButton13 and powersoftRibbonGroupButton17. The others can only be reached by mouse or by the default key handling
            // of the ribbon.
            powersoftRibbonGroupButton38.KeyTip = ad.he(-952794427);
            powersoftRibbonGroupButton38.TextLine1 = ad.he(-952783766);
            powersoftRibbonGroupButton38.TextLine2 = ad.he(-952823642);
            powersoftRibbonGroupButton38.Click += new EventHandler(PowersoftMainAddRow);
            // 
            // powersoftRibbonGroupButton29
            // 
            powersoftRibbonGroupButton29.ImageLarge = Properties.Resources.account_book_add2;
            powersoftRibbonGroupButton29.KeyTip = ad.he(-952794403);
            powersoftRibbonGroupButton29.TextLine1 = ad.he(-952794365);
            powersoftRibbonGroupButton29.Click += new EventHandler(EditCriterios_Click);
            // 
            // powersoftRibbonGroupButton30
            // 
            powersoftRibbonGroupButton30.ImageLarge = Properties.Resources.account_book_import;
            // powersoftRibbonGroupButton30 and powersoftRibbonGroupButton26 use the same KeyTip value; powersoftRibbonGroupButton26 is hidden below.
            powersoftRibbonGroupButton30.KeyTip = ad.he(-952823595);
            powersoftRibbonGroupButton30.TextLine1 = ad.he(-952764700);
            powersoftRibbonGroupButton30.TextLine2 = ad.he(-952823603);
            powersoftRibbonGroupButton30.Click += new EventHandler(ImportCriterios_Click);
            // 
            // powersoftRibbonGroupTriple26
            // 
            powersoftRibbonGroupTriple26.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton43});
            // 
            // powersoftRibbonGroupButton43
            // 
            powersoftRibbonGroupButton43.ImageLarge = Properties.Resources.account_book_ok2;
            // powersoftRibbonGroupButton43 is the only item in triple powersoftRibbonGroupTriple26 and it is hidden, so powersoftRibbonGroupTriple26 shows nothing and PowersoftMainEditCriteriosCantidad is
            // reached only after powersoftRibbonGroupButton43 is made visible.
            powersoftRibbonGroupButton43.TextLine1 = ad.he(-952762591);
            powersoftRibbonGroupButton43.TextLine2 = ad.he(-952823553);
            powersoftRibbonGroupButton43.Visible = false;
            powersoftRibbonGroupButton43.Click += new EventHandler(PowersoftMainEditCriteriosCantidad);
            // 
            // powersoftRibbonGroupTriple21
            // 
            powersoftRibbonGroupTriple21.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton31});
            // 
            // powersoftRibbonGroupButton31
            // 
            powersoftRibbonGroupButton31.ImageLarge = Properties.Resources.cells_column_insert;
            powersoftRibbonGroupButton31.KeyTip = ad.he(-952794419);
            powersoftRibbonGroupButton31.TextLine1 = ad.he(-952823582);
            powersoftRibbonGroupButton31.TextLine2 = ad.he(-952823543);
            powersoftRibbonGroupButton31.Click += new EventHandler(PuntosExtras_Click);
            // 
            // powersoftRibbonGroupTriple20
            // 
            powersoftRibbonGroupTriple20.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton26,
            powersoftRibbonGroupButton27});
            // 
            // powersoftRibbonGroupButton26
            // 
            powersoftRibbonGroupButton26.ImageLarge = Properties.Resources.book_open_edit;
            powersoftRibbonGroupButton26.KeyTip = ad.he(-952823595);
            powersoftRibbonGroupButton26.TextLine1 = ad.he(-952823491);
            powersoftRibbonGroupButton26.Visible = false;
            powersoftRibbonGroupButton26.Click += new EventHandler(OnCopiarRangoTrimestre);
            // 
            // powersoftRibbonGroupButton27
            // 
            powersoftRibbonGroupButton27.ImageLarge = Properties.Resources.list_numbers;
            // powersoftRibbonGroupButton27 calls OnClickCarpetaUtilesEscolares. Its TextLine1 value is reused on powersoftRibbonGroupButton42 further down this tab.
            powersoftRibbonGroupButton27.KeyTip = ad.he(-952788066);
            powersoftRibbonGroupButton27.TextLine1 = ad.he(-952823505);
            powersoftRibbonGroupButton27.TextLine2 = ad.he(-952823458);
            powersoftRibbonGroupButton27.Click += new EventHandler(OnClickCarpetaUtilesEscolares);
            // 
            // powersoftRibbonGroup3
            // 
            powersoftRibbonGroup3.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            powersoftRibbonGroupTriple2});
            powersoftRibbonGroup3.TextLine1 = ad.he(-952823477);
            // 
            // powersoftRibbonGroupTriple2
            // 
            powersoftRibbonGroupTriple2.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton37,
            powersoftRibbonGroupButton1});
            // 
            // powersoftRibbonGroupButton37
            // 
            powersoftRibbonGroupButton37.ImageLarge = Properties.Resources.printer;
            powersoftRibbonGroupButton37.KeyTip = ad.he(-952823430);
            powersoftRibbonGroupButton37.TextLine1 = ad.he(-952823477);
            powersoftRibbonGroupButton37.TextLine2 = ad.he(-952823437);
            powersoftRibbonGroupButton37.Click += new EventHandler(PowersoftContextMenuPrintListUtilsInicial);
            // 
            // powersoftRibbonGroupButton1
            // 
            powersoftRibbonGroupButton1.ImageLarge = Properties.Resources.printer;
            powersoftRibbonGroupButton1.KeyTip = ad.he(-952823399);
            powersoftRibbonGroupButton1.TextLine1 = ad.he(-952823477);
            powersoftRibbonGroupButton1.TextLine2 = ad.he(-952823407);
            powersoftRibbonGroupButton1.Click += new EventHandler(OnPdfRegistroClick);
            // 
            // powersoftRibbonGroup10
            // 
            powersoftRibbonGroup10.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            powersoftRibbonGroupTriple10,
            powersoftRibbonGroupTriple23});
            powersoftRibbonGroup10.TextLine1 = ad.he(-952775324);
            // 
            // powersoftRibbonGroupTriple10
            // 
            powersoftRibbonGroupTriple10.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton13,
            powersoftRibbonGroupButton17});
            // 
            // powersoftRibbonGroupButton13
            // 
            powersoftRibbonGroupButton13.ImageLarge = Properties.Resources.export_to_excel;
            powersoftRibbonGroupButton13.KeyTip = ad.he(-952823424);
            powersoftRibbonGroupButton13.TextLine1 = ad.he(-952823367);
            powersoftRibbonGroupButton13.Click += new EventHandler(OnExportarBoletinExcelClick);
            // 
            // powersoftRibbonGroupButton17
            // 
            powersoftRibbonGroupButton17.ImageLarge = Properties.Resources.export_pdf;
            powersoftRibbonGroupButton17.KeyTip = ad.he(-952823381);
            powersoftRibbonGroupButton17.TextLine1 = ad.he(-952823388);
            powersoftRibbonGroupButton17.TextLine2 = ad.he(-952823340);
            powersoftRibbonGroupButton17.Click += new EventHandler(OnExportarCalificacionPdfClick);
            // 
            // powersoftRibbonGroupTriple23
            // 
            powersoftRibbonGroupTriple23.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton33,
            powersoftRibbonGroupButton42});
            // 
            // powersoftRibbonGroupButton33
            // 
            powersoftRibbonGroupButton33.ImageLarge = Properties.Resources.export_to_excel;
            powersoftRibbonGroupButton33.TextLine1 = ad.he(-952823388);
            powersoftRibbonGroupButton33.TextLine2 = ad.he(-952823340);
            powersoftRibbonGroupButton33.Click += new EventHandler(PowersoftContextExportGradeExcelMenu);
            // 
            // powersoftRibbonGroupButton42
            // 
            powersoftRibbonGroupButton42.ImageLarge = Properties.Resources.export_to_excel;
            powersoftRibbonGroupButton42.TextLine1 = ad.he(-952823505);
            powersoftRibbonGroupButton42.TextLine2 = ad.he(-952823301);
            powersoftRibbonGroupButton42.Click += new EventHandler(PowersoftMainMenuExportListUtilsExcelInicial);
            // 
            // powersoftRibbonGroup20
            // 
            powersoftRibbonGroup20.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            powersoftRibbonGroupTriple27});
            powersoftRibbonGroup20.TextLine1 = ad.he(-952764700);
            // 
            // powersoftRibbonGroupTriple27
            // 
            powersoftRibbonGroupTriple27.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton46,
            powersoftRibbonGroupButton51});
            // 
            // powersoftRibbonGroupButton46
            // 
            powersoftRibbonGroupButton46.ImageLarge = Properties.Resources.import_from_excel;
            powersoftRibbonGroupButton46.TextLine1 = ad.he(-952823320);
            powersoftRibbonGroupButton46.TextLine2 = ad.he(-952792128);
            powersoftRibbonGroupButton46.Click += new EventHandler(PowersoftContextMenuImportExpoferia);
            // 
            // powersoftRibbonGroupButton51
            // 
            powersoftRibbonGroupButton51.ImageLarge = Properties.Resources.import_from_excel;
            powersoftRibbonGroupButton51.TextLine1 = ad.he(-952823272);
            powersoftRibbonGroupButton51.TextLine2 = ad.he(-952768945);
            powersoftRibbonGroupButton51.Click += new EventHandler(PowersoftContextMenuImportarPromedioDimensiones);
            // 
            // powersoftRibbonGroup21
            // 
            powersoftRibbonGroup21.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            powersoftRibbonGroupTriple30});
            powersoftRibbonGroup21.TextLine1 = ad.he(-952823286);
            // 
            // powersoftRibbonGroupTriple30
            // 
            powersoftRibbonGroupTriple30.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton50});
            // 
            // powersoftRibbonGroupButton50
            // 
            powersoftRibbonGroupButton50.ImageLarge = Properties.Resources.chart_pie_3d;
            // powersoftRibbonGroupButton50 is the only button of the last group powersoftRibbonGroup21 on this tab and calls OnExportExcelRegistro.
            powersoftRibbonGroupButton50.TextLine1 = ad.he(-952823239);
            powersoftRibbonGroupButton50.Click += new EventHandler(OnExportExcelRegistro);
            // 
            // powersoftRibbonTab4
            // 
            powersoftRibbonTab4.Groups.AddRange(new PowersoftRibbonGroup[] {
            powersoftRibbonGroup17,
            powersoftRibbonGroup9,
            powersoftRibbonGroup13});
            powersoftRibbonTab4.Text = ad.he(-952781522);
            // 
            // powersoftRibbonGroup17
            // 
            powersoftRibbonGroup17.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            powersoftRibbonGroupTriple17});
            powersoftRibbonGroup17.TextLine1 = ad.he(-952823639);
            // 
            // powersoftRibbonGroupTriple17
            // 
            powersoftRibbonGroupTriple17.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton39,
            powersoftRibbonGroupButton22});
            // 
            // powersoftRibbonGroupButton39
            // 
            powersoftRibbonGroupButton39.ImageLarge = Properties.Resources.menu_storage_floppy;
            powersoftRibbonGroupButton39.TextLine1 = ad.he(-952783766);
            powersoftRibbonGroupButton39.TextLine2 = ad.he(-952823642);
            powersoftRibbonGroupButton39.Click += new EventHandler(PowersoftMainRemoveRow);
            // 
            // powersoftRibbonGroupButton22
            // 
            powersoftRibbonGroupButton22.ImageLarge = Properties.Resources.calendar_add2;
            powersoftRibbonGroupButton22.TextLine1 = ad.he(-952823253);
            powersoftRibbonGroupButton22.TextLine2 = ad.he(-952823207);
            powersoftRibbonGroupButton22.Click += new EventHandler(OnEditarAsistenciaMesActual);
            // 
            // powersoftRibbonGroup9
            // 
            powersoftRibbonGroup9.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            powersoftRibbonGroupTriple9});
            powersoftRibbonGroup9.TextLine1 = ad.he(-952823477);
            // 
            // powersoftRibbonGroupTriple9
            // 
            powersoftRibbonGroupTriple9.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton12});
            // 
            // powersoftRibbonGroupButton12
            // 
            powersoftRibbonGroupButton12.ImageLarge = Properties.Resources.printer;
            powersoftRibbonGroupButton12.TextLine1 = ad.he(-952823477);
            powersoftRibbonGroupButton12.TextLine2 = ad.he(-952823407);
            powersoftRibbonGroupButton12.Click += new EventHandler(OnImportarRegistroClick);
            // 
            // powersoftRibbonGroup13
            // 
            powersoftRibbonGroup13.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            powersoftRibbonGroupTriple13});
            powersoftRibbonGroup13.TextLine1 = ad.he(-952775324);
            // 
            // powersoftRibbonGroupTriple13
            // 
            powersoftRibbonGroupTriple13.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton18,
            powersoftRibbonGroupButton34});
            // 
            // powersoftRibbonGroupButton18
            // 
            powersoftRibbonGroupButton18.ButtonType = GroupButtonType.DropDown;
            // A DropDown-type button has no Click handler here; its work is done by the entries of
            // the menu given in PowersoftContextMenu. For powersoftRibbonGroupButton18 that is powersoftContextMenu2, whose entries powersoftContextMenuItem16 and
            // powersoftContextMenuItem17 call OnExportarAsistenciaPdfPI and OnExportarAsistenciaPdf.
            powersoftRibbonGroupButton18.ImageLarge = Properties.Resources.export_pdf;
            powersoftRibbonGroupButton18.PowersoftContextMenu = powersoftContextMenu2;
            powersoftRibbonGroupButton18.TextLine1 = ad.he(-952823388);
            powersoftRibbonGroupButton18.TextLine2 = ad.he(-952823224);
            // 
            // powersoftContextMenu2
            // 
            powersoftContextMenu2.Items.AddRange(new PowersoftContextMenuItemBase[] {
            powersoftContextMenuItems2});
            // 
            // powersoftContextMenuItems2
            // 
            powersoftContextMenuItems2.Items.AddRange(new PowersoftContextMenuItemBase[] {
            powersoftContextMenuItem16,
            powersoftContextMenuItem17});
            // 
            // powersoftContextMenuItem16
            // 
            powersoftContextMenuItem16.Text = ad.he(-952823172);
            powersoftContextMenuItem16.Click += new EventHandler(OnExportarAsistenciaPdfPI);
            // 
            // powersoftContextMenuItem17
            // 
            powersoftContextMenuItem17.Text = ad.he(-952823141);
            powersoftContextMenuItem17.Click += new EventHandler(OnExportarAsistenciaPdf);
            // 
            // powersoftRibbonGroupButton34
            // 
            powersoftRibbonGroupButton34.ButtonType = GroupButtonType.DropDown;
            // powersoftRibbonGroupButton34 is built the same way as powersoftRibbonGroupButton18 but with the powersoftContextMenu3 menu. Its entries powersoftContextMenuItem18 and powersoftContextMenuItem19
            // reuse powersoftContextMenuItem16's and powersoftContextMenuItem17's text values and call PowersoftContextExportAsistenciaExcelPI and PowersoftContextMenuExportAsistenciaExcel.
            powersoftRibbonGroupButton34.ImageLarge = Properties.Resources.export_to_excel;
            powersoftRibbonGroupButton34.PowersoftContextMenu = powersoftContextMenu3;
            powersoftRibbonGroupButton34.TextLine1 = ad.he(-952823388);
            powersoftRibbonGroupButton34.TextLine2 = ad.he(-952823224);
            // 
            // powersoftContextMenu3
            // 
            powersoftContextMenu3.Items.AddRange(new PowersoftContextMenuItemBase[] {
            powersoftContextMenuItems3});
            // 
            // powersoftContextMenuItems3
            // 
            powersoftContextMenuItems3.Items.AddRange(new PowersoftContextMenuItemBase[] {
            powersoftContextMenuItem18,
            powersoftContextMenuItem19});
            // 
            // powersoftContextMenuItem18
            // 
            powersoftContextMenuItem18.Text = ad.he(-952823172);
            powersoftContextMenuItem18.Click += new EventHandler(PowersoftContextExportAsistenciaExcelPI);
            // 
            // powersoftContextMenuItem19
            // 
            powersoftContextMenuItem19.Text = ad.he(-952823141);
            powersoftContextMenuItem19.Click += new EventHandler(PowersoftContextMenuExportAsistenciaExcel);
            // 
            // powersoftRibbonTab2
            // 
            powersoftRibbonTab2.Groups.AddRange(new PowersoftRibbonGroup[] {
            powersoftRibbonGroup1,
            powersoftRibbonGroup4,
            powersoftRibbonGroup8,
            powersoftRibbonGroup18,
            powersoftRibbonGroup19});
            powersoftRibbonTab2.Text = ad.he(-952823166);
            // 
            // powersoftRibbonGroup1
            // 
            powersoftRibbonGroup1.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            powersoftRibbonGroupTriple25,
            powersoftRibbonGroupTriple18,
            powersoftRibbonGroupTriple28});
            powersoftRibbonGroup1.TextLine1 = ad.he(-952823118);
            // 
            // powersoftRibbonGroupTriple25
            // 
            powersoftRibbonGroupTriple25.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton40});
            // 
            // powersoftRibbonGroupButton40
            // 
            powersoftRibbonGroupButton40.ImageLarge = Properties.Resources.menu_storage_floppy;
            powersoftRibbonGroupButton40.TextLine1 = ad.he(-952783766);
            powersoftRibbonGroupButton40.TextLine2 = ad.he(-952823642);
            powersoftRibbonGroupButton40.Click += new EventHandler(PowersoftMainAddColumn);
            // 
            // powersoftRibbonGroupTriple18
            // 
            powersoftRibbonGroupTriple18.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton23,
            powersoftRibbonGroupButton35,
            powersoftRibbonGroupButton36});
            // 
            // powersoftRibbonGroupButton23
            // 
            powersoftRibbonGroupButton23.ImageLarge = Properties.Resources.LOGO_PRINODOR_1__03;
            // powersoftRibbonGroupButton23 calls AssistanceExpoWebSiged. powersoftRibbonGroupButton35 calls PowersoftContextMenuAssignStudents and powersoftRibbonGroupButton36 calls PowersoftContextMenuImportData; powersoftRibbonGroupButton36 reuses the same import caption
            // value used by powersoftRibbonGroupButton30, powersoftRibbonGroupButton14 and the powersoftRibbonGroup20 group.
            powersoftRibbonGroupButton23.TextLine1 = ad.he(-952823078);
            powersoftRibbonGroupButton23.TextLine2 = ad.he(-952794937);
            powersoftRibbonGroupButton23.Click += new EventHandler(AssistanceExpoWebSiged);
            // 
            // powersoftRibbonGroupButton35
            // 
            powersoftRibbonGroupButton35.ImageLarge = Properties.Resources.employees_option;
            powersoftRibbonGroupButton35.TextLine1 = ad.he(-952823090);
            powersoftRibbonGroupButton35.TextLine2 = ad.he(-952823044);
            powersoftRibbonGroupButton35.Click += new EventHandler(PowersoftContextMenuAssignStudents);
            // 
            // powersoftRibbonGroupButton36
            // 
            powersoftRibbonGroupButton36.ImageLarge = Properties.Resources.clipboard_import;
            powersoftRibbonGroupButton36.TextLine1 = ad.he(-952764700);
            powersoftRibbonGroupButton36.TextLine2 = ad.he(-952823068);
            powersoftRibbonGroupButton36.Click += new EventHandler(PowersoftContextMenuImportData);
            // 
            // powersoftRibbonGroupTriple28
            // 
            powersoftRibbonGroupTriple28.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton47,
            powersoftRibbonGroupButton49});
            // 
            // powersoftRibbonGroupButton47
            // 
            powersoftRibbonGroupButton47.ImageLarge = Properties.Resources.employee_man_update;
            // powersoftRibbonGroupButton47 and powersoftRibbonGroupButton49, the last two buttons of powersoftRibbonGroup1, call PowersoftContextMenuStudentTransfer and OnImportSigedEstudiante.
            powersoftRibbonGroupButton47.TextLine1 = ad.he(-952823017);
            powersoftRibbonGroupButton47.Click += new EventHandler(PowersoftContextMenuStudentTransfer);
            // 
            // powersoftRibbonGroupButton49
            // 
            powersoftRibbonGroupButton49.ImageLarge = Properties.Resources.import_pdf;
            powersoftRibbonGroupButton49.TextLine1 = ad.he(-952822984);
            powersoftRibbonGroupButton49.TextLine2 = ad.he(-952822995);
            powersoftRibbonGroupButton49.Click += new EventHandler(OnImportSigedEstudiante);
            // 
            // powersoftRibbonGroup4
            // 
            powersoftRibbonGroup4.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            powersoftRibbonGroupTriple3});
            powersoftRibbonGroup4.TextLine1 = ad.he(-952823477);
            // 
            // powersoftRibbonGroupTriple3
            // 
            powersoftRibbonGroupTriple3.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton2});
            // 
            // powersoftRibbonGroupButton2
            // 
            powersoftRibbonGroupButton2.ImageLarge = Properties.Resources.printer;
            powersoftRibbonGroupButton2.TextLine1 = ad.he(-952823477);
            powersoftRibbonGroupButton2.TextLine2 = ad.he(-952823407);
            powersoftRibbonGroupButton2.Click += new EventHandler(OnPreview);
            // 
            // powersoftRibbonGroup8
            // 
            powersoftRibbonGroup8.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            powersoftRibbonGroupTriple8,
            powersoftRibbonGroupTriple16});
            powersoftRibbonGroup8.TextLine1 = ad.he(-952822954);
            // 
            // powersoftRibbonGroupTriple8
            // 
            powersoftRibbonGroupTriple8.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton8});
            // 
            // powersoftRibbonGroupButton8
            // 
            powersoftRibbonGroupButton8.ImageLarge = Properties.Resources.organization_vendor;
            powersoftRibbonGroupButton8.TextLine1 = ad.he(-952765089);
            powersoftRibbonGroupButton8.TextLine2 = ad.he(-952822919);
            powersoftRibbonGroupButton8.Click += new EventHandler(OnEditCourse);
            // 
            // powersoftRibbonGroupTriple16
            // 
            powersoftRibbonGroupTriple16.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton21});
            // 
            // powersoftRibbonGroupButton21
            // 
            powersoftRibbonGroupButton21.ImageLarge = Properties.Resources.book;
            powersoftRibbonGroupButton21.TextLine1 = ad.he(-952823090);
            powersoftRibbonGroupButton21.TextLine2 = ad.he(-952822923);
            // powersoftRibbonGroupButton21 calls OnGestionarAsignaturas. Its TextLine1 value is the same one powersoftRibbonGroupButton35 uses.
            powersoftRibbonGroupButton21.Click += new EventHandler(OnGestionarAsignaturas);
            // 
            // powersoftRibbonGroup18
            // 
            powersoftRibbonGroup18.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            powersoftRibbonGroupTriple19});
            powersoftRibbonGroup18.TextLine1 = ad.he(-952775324);
            // 
            // powersoftRibbonGroupTriple19
            // 
            powersoftRibbonGroupTriple19.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton25,
            powersoftRibbonGroupButton45});
            // 
            // powersoftRibbonGroupButton25
            // 
            powersoftRibbonGroupButton25.ImageLarge = Properties.Resources.export_to_excel;
            // powersoftRibbonGroupButton25 and powersoftRibbonGroupButton45 are both export buttons with a spreadsheet image and call OnUndoCambios and PowersoftContextMenuExportExpoFeriaExcel.
            // powersoftRibbonGroupButton45's text pair matches powersoftRibbonGroupButton46 on the first tab.
            powersoftRibbonGroupButton25.TextLine1 = ad.he(-952823166);
            powersoftRibbonGroupButton25.Click += new EventHandler(OnUndoCambios);
            // 
            // powersoftRibbonGroupButton45
            // 
            powersoftRibbonGroupButton45.ImageLarge = Properties.Resources.export_to_excel;
            powersoftRibbonGroupButton45.TextLine1 = ad.he(-952823320);
            powersoftRibbonGroupButton45.TextLine2 = ad.he(-952792128);
            powersoftRibbonGroupButton45.Click += new EventHandler(PowersoftContextMenuExportExpoFeriaExcel);
            // 
            // powersoftRibbonGroup19
            // 
            powersoftRibbonGroup19.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            powersoftRibbonGroupTriple22});
            powersoftRibbonGroup19.TextLine1 = ad.he(-952822940);
            // 
            // powersoftRibbonGroupTriple22
            // 
            powersoftRibbonGroupTriple22.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton32});
            // 
            // powersoftRibbonGroupButton32
            // 
            powersoftRibbonGroupButton32.ImageLarge = Properties.Resources.table_field;
            powersoftRibbonGroupButton32.TextLine1 = ad.he(-952822896);
            powersoftRibbonGroupButton32.TextLine2 = ad.he(-952822899);
            // powersoftRibbonGroupButton32 is the only button in group powersoftRibbonGroup19 and calls PowersoftContextChooseMenuColumns.
            powersoftRibbonGroupButton32.Click += new EventHandler(PowersoftContextChooseMenuColumns);
            // 
            // powersoftRibbonTab3
            // 
            powersoftRibbonTab3.Groups.AddRange(new PowersoftRibbonGroup[] {
            powersoftRibbonGroup5,
            powersoftRibbonGroup6,
            powersoftRibbonGroup7});
            powersoftRibbonTab3.Text = ad.he(-952822852);
            // 
            // powersoftRibbonGroup5
            // 
            powersoftRibbonGroup5.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            powersoftRibbonGroupTriple4,
            powersoftRibbonGroupLines1,
            powersoftRibbonGroupTriple29});
            powersoftRibbonGroup5.TextLine1 = ad.he(-952823639);
            // 
            // powersoftRibbonGroupTriple4
            // 
            powersoftRibbonGroupTriple4.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton9});
            // 
            // powersoftRibbonGroupButton9
            // 
            powersoftRibbonGroupButton9.ButtonType = GroupButtonType.DropDown;
            // powersoftRibbonGroupButton9 is a drop-down button whose menu powersoftContextMenu4 holds a single item collection, powersoftContextMenuItems4. Inside
            // powersoftContextMenuItems4, the one clickable entry powersoftContextMenuItem20 sits between the two headings powersoftContextMenuHeading2 and powersoftContextMenuHeading1 and calls
            // PowersoftMainMenuAddAppointment.
            powersoftRibbonGroupButton9.ImageLarge = Properties.Resources.calendar_add21;
            powersoftRibbonGroupButton9.PowersoftContextMenu = powersoftContextMenu4;
            powersoftRibbonGroupButton9.TextLine1 = ad.he(-952765089);
            // 
            // powersoftContextMenu4
            // 
            powersoftContextMenu4.Items.AddRange(new PowersoftContextMenuItemBase[] {
            powersoftContextMenuItems4});
            // 
            // powersoftContextMenuItems4
            // 
            powersoftContextMenuItems4.Items.AddRange(new PowersoftContextMenuItemBase[] {
            powersoftContextMenuHeading2,
            powersoftContextMenuItem20,
            powersoftContextMenuHeading1});
            // With StandardStyle off, powersoftContextMenuItems4 draws with the library's non-standard item style rather
            // than its default look.
            powersoftContextMenuItems4.StandardStyle = false;
            // 
            // powersoftContextMenuHeading2
            // 
            powersoftContextMenuHeading2.ExtraText = string.Empty;
            powersoftContextMenuHeading2.Text = ad.he(-952822870);
            // 
            // powersoftContextMenuItem20
            // 
            powersoftContextMenuItem20.Text = ad.he(-952822824);
            powersoftContextMenuItem20.Click += new EventHandler(PowersoftMainMenuAddAppointment);
            // 
            // powersoftContextMenuHeading1
            // 
            powersoftContextMenuHeading1.ExtraText = string.Empty;
            powersoftContextMenuHeading1.Text = ad.he(-952822835);
            // 
            // powersoftRibbonGroupLines1
            // 
            powersoftRibbonGroupLines1.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton10,
            powersoftRibbonGroupButton11});
            // 
            // powersoftRibbonGroupButton10
            // 
            powersoftRibbonGroupButton10.ImageLarge = Properties.Resources.account_book_edit;
            powersoftRibbonGroupButton10.ImageSmall = Properties.Resources.calendar_info;
            powersoftRibbonGroupButton10.TextLine1 = ad.he(-952822788);
            // powersoftRibbonGroupButton10 calls PowersoftMainMenuVerAppointment, powersoftRibbonGroupButton11 calls PowersoftMainMenuRemoveAppointment and powersoftRibbonGroupButton48 calls PowersoftMainMenuUbicarHoy.
            powersoftRibbonGroupButton10.Click += new EventHandler(PowersoftMainMenuVerAppointment);
            // 
            // powersoftRibbonGroupButton11
            // 
            powersoftRibbonGroupButton11.ImageSmall = Properties.Resources.calendar_delete21;
            powersoftRibbonGroupButton11.TextLine1 = ad.he(-952772603);
            powersoftRibbonGroupButton11.Click += new EventHandler(PowersoftMainMenuRemoveAppointment);
            // 
            // powersoftRibbonGroupTriple29
            // 
            powersoftRibbonGroupTriple29.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton48});
            // 
            // powersoftRibbonGroupButton48
            // 
            powersoftRibbonGroupButton48.ImageLarge = Properties.Resources.calendar2;
            powersoftRibbonGroupButton48.TextLine1 = ad.he(-952822807);
            powersoftRibbonGroupButton48.Click += new EventHandler(PowersoftMainMenuUbicarHoy);
            // 
            // powersoftRibbonGroup6
            // 
            powersoftRibbonGroup6.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            powersoftRibbonGroupTriple5});
            // The whole print group powersoftRibbonGroup6 is hidden, so powersoftRibbonGroupButton3 and its handler MonthCalendar1DoubleClick cannot be reached
            // from the ribbon until powersoftRibbonGroup6 is shown.
            powersoftRibbonGroup6.TextLine1 = ad.he(-952823477);
            powersoftRibbonGroup6.Visible = false;
            // 
            // powersoftRibbonGroupTriple5
            // 
            powersoftRibbonGroupTriple5.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton3});
            // 
            // powersoftRibbonGroupButton3
            // 
            powersoftRibbonGroupButton3.ImageLarge = Properties.Resources.printer;
            powersoftRibbonGroupButton3.TextLine1 = ad.he(-952823477);
            powersoftRibbonGroupButton3.Click += new EventHandler(MonthCalendar1DoubleClick);
            // 
            // powersoftRibbonGroup7
            // 
            powersoftRibbonGroup7.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            powersoftRibbonGroupTriple6,
            powersoftRibbonGroupTriple7});
            // The view group powersoftRibbonGroup7 has four buttons. powersoftRibbonGroupButton4, powersoftRibbonGroupButton5 and powersoftRibbonGroupButton6 call PowersoftMainMenuDayView, PowersoftMainMenuWorkWeekView and PowersoftMainMenuWeekView, and powersoftRibbonGroupButton7
            // in its own triple calls PowersoftMainMenuMonthView; powersoftRibbonGroupButton6 and powersoftRibbonGroupButton7 share the same image.
            powersoftRibbonGroup7.TextLine1 = ad.he(-952822813);
            // 
            // powersoftRibbonGroupTriple6
            // 
            powersoftRibbonGroupTriple6.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton4,
            powersoftRibbonGroupButton5,
            powersoftRibbonGroupButton6});
            // 
            // powersoftRibbonGroupButton4
            // 
            powersoftRibbonGroupButton4.ImageLarge = Properties.Resources.calendar_selection_day1;
            powersoftRibbonGroupButton4.TextLine1 = ad.he(-952822774);
            powersoftRibbonGroupButton4.Click += new EventHandler(PowersoftMainMenuDayView);
            // 
            // powersoftRibbonGroupButton5
            // 
            powersoftRibbonGroupButton5.ImageLarge = Properties.Resources.calendar_selection_week;
            powersoftRibbonGroupButton5.TextLine1 = ad.he(-952822780);
            powersoftRibbonGroupButton5.Click += new EventHandler(PowersoftMainMenuWorkWeekView);
            // 
            // powersoftRibbonGroupButton6
            // 
            powersoftRibbonGroupButton6.ImageLarge = Properties.Resources.calendar_selection_year;
            powersoftRibbonGroupButton6.TextLine1 = ad.he(-952822735);
            powersoftRibbonGroupButton6.Click += new EventHandler(PowersoftMainMenuWeekView);
            // 
            // powersoftRibbonGroupTriple7
            // 
            powersoftRibbonGroupTriple7.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton7});
            // 
            // powersoftRibbonGroupButton7
            // 
            powersoftRibbonGroupButton7.ImageLarge = Properties.Resources.calendar_selection_year;
            powersoftRibbonGroupButton7.TextLine1 = ad.he(-952822741);
            powersoftRibbonGroupButton7.Click += new EventHandler(PowersoftMainMenuMonthView);
            // 
            // powersoftRibbonTab5
            // 
            powersoftRibbonTab5.Groups.AddRange(new PowersoftRibbonGroup[] {
            powersoftRibbonGroup11,
            powersoftRibbonGroup12,
            powersoftRibbonGroup15});
            powersoftRibbonTab5.Text = ad.he(-952773573);
            // 
            // powersoftRibbonGroup11
            // 
            powersoftRibbonGroup11.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            powersoftRibbonGroupTriple24,
            powersoftRibbonGroupTriple11});
            powersoftRibbonGroup11.TextLine1 = ad.he(-952823639);
            // 
            // powersoftRibbonGroupTriple24
            // 
            powersoftRibbonGroupTriple24.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton41});
            // 
            // powersoftRibbonGroupButton41
            // 
            powersoftRibbonGroupButton41.ImageLarge = Properties.Resources.menu_storage_floppy;
            powersoftRibbonGroupButton41.TextLine1 = ad.he(-952783766);
            powersoftRibbonGroupButton41.TextLine2 = ad.he(-952823642);
            powersoftRibbonGroupButton41.Click += new EventHandler(PowersoftMainRemoveColumn);
            // 
            // powersoftRibbonGroupTriple11
            // 
            powersoftRibbonGroupTriple11.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton14,
            powersoftRibbonGroupButton16,
            powersoftRibbonGroupButton28});
            // 
            // powersoftRibbonGroupButton14
            // 
            powersoftRibbonGroupButton14.ImageLarge = Properties.Resources.import_from_excel;
            powersoftRibbonGroupButton14.TextLine1 = ad.he(-952764700);
            powersoftRibbonGroupButton14.TextLine2 = ad.he(-952822747);
            // powersoftRibbonGroupButton14 calls OnImportarDatosSieClick. powersoftRibbonGroupButton16 and powersoftRibbonGroupButton28 reuse powersoftRibbonGroupButton23's image and TextLine2 value and call OnOpenExtractDataFileClick and
            // OnClickLoginSiged.
            powersoftRibbonGroupButton14.Click += new EventHandler(OnImportarDatosSieClick);
            // 
            // powersoftRibbonGroupButton16
            // 
            powersoftRibbonGroupButton16.ImageLarge = Properties.Resources.LOGO_PRINODOR_1__03;
            powersoftRibbonGroupButton16.TextLine1 = ad.he(-952822699);
            powersoftRibbonGroupButton16.TextLine2 = ad.he(-952794937);
            powersoftRibbonGroupButton16.Click += new EventHandler(OnOpenExtractDataFileClick);
            // 
            // powersoftRibbonGroupButton28
            // 
            powersoftRibbonGroupButton28.ImageLarge = Properties.Resources.LOGO_PRINODOR_1__03;
            powersoftRibbonGroupButton28.TextLine1 = ad.he(-952822664);
            powersoftRibbonGroupButton28.TextLine2 = ad.he(-952794937);
            powersoftRibbonGroupButton28.Click += new EventHandler(OnClickLoginSiged);
            // 
            // powersoftRibbonGroup12
            // 
            powersoftRibbonGroup12.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            powersoftRibbonGroupTriple12});
            powersoftRibbonGroup12.TextLine1 = ad.he(-952823477);
            // 
            // powersoftRibbonGroupTriple12
            // 
            powersoftRibbonGroupTriple12.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton15,
            powersoftRibbonGroupButton24});
            // 
            // powersoftRibbonGroupButton15
            // 
            powersoftRibbonGroupButton15.ImageLarge = Properties.Resources.printer;
            powersoftRibbonGroupButton15.TextLine1 = ad.he(-952823477);
            powersoftRibbonGroupButton15.TextLine2 = ad.he(-952823407);
            // powersoftRibbonGroupButton15 calls OnSelectBrowserClick, and powersoftRibbonGroupButton24, with its own check-print image, calls OnVistaPrevia.
            powersoftRibbonGroupButton15.Click += new EventHandler(OnSelectBrowserClick);
            // 
            // powersoftRibbonGroupButton24
            // 
            powersoftRibbonGroupButton24.ImageLarge = Properties.Resources.check_print;
            powersoftRibbonGroupButton24.TextLine1 = ad.he(-952822687);
            powersoftRibbonGroupButton24.TextLine2 = ad.he(-952822639);
            powersoftRibbonGroupButton24.Click += new EventHandler(OnVistaPrevia);
            // 
            // powersoftRibbonGroup15
            // 
            powersoftRibbonGroup15.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            powersoftRibbonGroupTriple15});
            powersoftRibbonGroup15.TextLine1 = ad.he(-952775324);
            // 
            // powersoftRibbonGroupTriple15
            // 
            powersoftRibbonGroupTriple15.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton20,
            powersoftRibbonGroupButton44});
            // 
            // powersoftRibbonGroupButton20
            // 
            powersoftRibbonGroupButton20.ImageLarge = Properties.Resources.export_to_excel;
            // powersoftRibbonGroupButton20 and powersoftRibbonGroupButton44 use the same two text values. Only their images, a spreadsheet image and
            // a PDF image, and their handlers OnExportarCentralizadorExcel and OnExportarCentralizadorPdf tell them apart.
            powersoftRibbonGroupButton20.TextLine1 = ad.he(-952773573);
            powersoftRibbonGroupButton20.TextLine2 = ad.he(-952822653);
            powersoftRibbonGroupButton20.Click += new EventHandler(OnExportarCentralizadorExcel);
            // 
            // powersoftRibbonGroupButton44
            // 
            powersoftRibbonGroupButton44.ImageLarge = Properties.Resources.export_pdf;
            powersoftRibbonGroupButton44.TextLine1 = ad.he(-952773573);
            powersoftRibbonGroupButton44.TextLine2 = ad.he(-952822653);
            powersoftRibbonGroupButton44.Click += new EventHandler(OnExportarCentralizadorPdf);
            // 
            // powersoftRibbonTab6
            // 
            powersoftRibbonTab6.Groups.AddRange(new PowersoftRibbonGroup[] {
            powersoftRibbonGroup14,
            powersoftRibbonGroup16});
            powersoftRibbonTab6.Text = ad.he(-952822594);
            // 
            // powersoftRibbonGroup14
            // 
            powersoftRibbonGroup14.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            powersoftRibbonGroupTriple14});
            powersoftRibbonGroup14.TextLine1 = ad.he(-952823477);
            // 
            // powersoftRibbonGroupTriple14
            // 
            powersoftRibbonGroupTriple14.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupButton19});
            // 
            // powersoftRibbonGroupButton19
            // 
            powersoftRibbonGroupButton19.ButtonType = GroupButtonType.DropDown;
            powersoftRibbonGroupButton19.ImageLarge = Properties.Resources.printer;
            powersoftRibbonGroupButton19.PowersoftContextMenu = powersoftContextMenu1;
            powersoftRibbonGroupButton19.TextLine1 = ad.he(-952823477);
            // 
            // powersoftContextMenu1
            // 
            powersoftContextMenu1.Items.AddRange(new PowersoftContextMenuItemBase[] {
            powersoftContextMenuItems1});
            // 
            // powersoftContextMenuItems1
            // 
            powersoftContextMenuItems1.Items.AddRange(new PowersoftContextMenuItemBase[] {
            powersoftContextMenuItem13,
            powersoftContextMenuItem14,
            powersoftContextMenuItem15});
            // 
            // powersoftContextMenuItem13
            // 
            powersoftContextMenuItem13.Text = ad.he(-952822611);
            powersoftContextMenuItem13.Click += new EventHandler(OnCuadroHonorReporteParalelo);
            // 
            // powersoftContextMenuItem14
            // 
            powersoftContextMenuItem14.Text = ad.he(-952822575);
            powersoftContextMenuItem14.Click += new EventHandler(OnCuadroHonorReporteGrado);
            // 
            // powersoftContextMenuItem15
            // 
            powersoftContextMenuItem15.Text = ad.he(-952822590);
            powersoftContextMenuItem15.Click += new EventHandler(OnCuadroHonorReporteGeneral);
            // 
            // powersoftRibbonGroup16
            // 
            powersoftRibbonGroup16.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            powersoftRibbonGroupLines2});
            powersoftRibbonGroup16.TextLine1 = ad.he(-952823639);
            // 
            // powersoftRibbonGroupLines2
            // 
            powersoftRibbonGroupLines2.Items.AddRange(new PowersoftRibbonGroupItem[] {
            powersoftRibbonGroupLabel1,
            powersoftRibbonGroupNumericUpDown1});
            // 
            // powersoftRibbonGroupLabel1
            // 
            powersoftRibbonGroupLabel1.TextLine1 = ad.he(-952822544);
            // 
            // powersoftRibbonGroupNumericUpDown1
            // 
            powersoftRibbonGroupNumericUpDown1.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // Equal minimum and maximum widths pin the box at 80 pixels wide.
            powersoftRibbonGroupNumericUpDown1.MaximumSize = new Size(80, 0);
            powersoftRibbonGroupNumericUpDown1.MinimumSize = new Size(80, 0);
            powersoftRibbonGroupNumericUpDown1.TextAlign = HorizontalAlignment.Center;
            powersoftRibbonGroupNumericUpDown1.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // Each change of the box's value calls OnCuadroHonorValor.
            powersoftRibbonGroupNumericUpDown1.ValueChanged += new EventHandler(OnCuadroHonorValor);
            // 
            // statusStrip1
            // 
            statusStrip1.Font = new Font(ad.he(-952779901), 9F);
            statusStrip1.Items.AddRange(new ToolStripItem[] {
            toolStripStatusLabel1});
            // The strip's y position of 667 equals the client height 689 minus the strip's own
            // height of 22.
            statusStrip1.Location = new Point(0, 667);
            statusStrip1.Name = ad.he(-952822501);
            statusStrip1.RenderMode = ToolStripRenderMode.ManagerRenderMode;
            statusStrip1.Size = new Size(1291, 22);
            statusStrip1.TabIndex = 1;
            statusStrip1.Text = ad.he(-952822519);
            // 
            // toolStripStatusLabel1
            // 
            toolStripStatusLabel1.Name = ad.he(-952822468);
            toolStripStatusLabel1.Size = new Size(16, 17);
            toolStripStatusLabel1.Text = ad.he(-952822496);
            // 
            // powersoftSplitContainer1
            // 
            powersoftSplitContainer1.Cursor = Cursors.Default;
            powersoftSplitContainer1.Dock = DockStyle.Fill;
            powersoftSplitContainer1.Location = new Point(0, 0);
            powersoftSplitContainer1.Name = ad.he(-952822438);
            // 
            // powersoftSplitContainer1.Panel1
            // 
            powersoftSplitContainer1.Panel1.Controls.Add(powersoftNavigator1);
            // 
            // powersoftSplitContainer1.Panel2
            // 
            powersoftSplitContainer1.Panel2.Controls.Add(powersoftNavigator2);
            // Panel1 gets 237 pixels, which is also powersoftNavigator1's width. powersoftNavigator2 is 1049 wide, so 1291 − 237 −
            // 1049 = 5 pixels are left for the splitter bar.
            powersoftSplitContainer1.Size = new Size(1291, 552);
            powersoftSplitContainer1.SplitterDistance = 237;
            powersoftSplitContainer1.TabIndex = 2;
            // 
            // powersoftNavigator1
            // 
            powersoftNavigator1.Button.ButtonDisplayLogic = ButtonDisplayLogic.None;
            powersoftNavigator1.Button.ButtonSpecs.AddRange(new ButtonSpecNavigator[] {
            buttonSpecNavigator1});
            powersoftNavigator1.Button.CloseButtonDisplay = ButtonDisplay.Hide;
            powersoftNavigator1.Dock = DockStyle.Fill;
            powersoftNavigator1.Header.HeaderValuesPrimary.MapImage = MapPowersoftPageImage.None;
            powersoftNavigator1.Location = new Point(0, 0);
            powersoftNavigator1.Name = ad.he(-952822463);
            // In OutlookFull mode each of the six pages appears as a stacked selector. The order
            // powersoftPage1, powersoftPage7, powersoftPage2, powersoftPage3, powersoftPage9, powersoftPage11 matches the right navigator's powersoftPage4, powersoftPage8, powersoftPage5, powersoftPage6, powersoftPage10,
            // powersoftPage12, and the pairs share images and caption values; adding a page to one side only
            // would break this position-by-position match.
            powersoftNavigator1.NavigatorMode = NavigatorMode.OutlookFull;
            powersoftNavigator1.Pages.AddRange(new PowersoftPage[] {
            powersoftPage1,
            powersoftPage7,
            powersoftPage2,
            powersoftPage3,
            powersoftPage9,
            powersoftPage11});
            powersoftNavigator1.SelectedIndex = 0;
            powersoftNavigator1.Size = new Size(237, 552);
            powersoftNavigator1.TabIndex = 0;
            powersoftNavigator1.Text = ad.he(-952772026);
            // Changing the selected left page calls NavigatorMenu_SelectedIndexChanged.
            powersoftNavigator1.SelectedPageChanged += new EventHandler(NavigatorMenu_SelectedIndexChanged);
            // 
            // buttonSpecNavigator1
            // 
            buttonSpecNavigator1.Type = PaletteButtonSpecStyle.ArrowLeft;
            buttonSpecNavigator1.TypeRestricted = PaletteNavButtonSpecStyle.OutlookMinimize;
            buttonSpecNavigator1.UniqueName = ad.he(-952822414);
            buttonSpecNavigator1.Click += new EventHandler(OnToggleNavigatorMode);
            // 
            // powersoftPage1
            // 
            powersoftPage1.AutoHiddenSlideSize = new Size(200, 200);
            powersoftPage1.Controls.Add(materiasTreeViewRegistro);
            powersoftPage1.Flags = 65534;
            powersoftPage1.ImageMedium = Properties.Resources.address_book_open_list;
            powersoftPage1.ImageSmall = Properties.Resources.address_book_open_list;
            powersoftPage1.LastVisibleSet = true;
            powersoftPage1.MinimumSize = new Size(200, 250);
            powersoftPage1.Name = ad.he(-952769698);
            powersoftPage1.Size = new Size(235, 295);
            powersoftPage1.Text = ad.he(-952822391);
            powersoftPage1.TextDescription = ad.he(-952822337);
            powersoftPage1.TextTitle = ad.he(-952783992);
            powersoftPage1.ToolTipTitle = ad.he(-952771968);
            powersoftPage1.UniqueName = ad.he(-952822311);
            // 
            // materiasTreeViewRegistro
            // 
            materiasTreeViewRegistro.Dock = DockStyle.Fill;
            materiasTreeViewRegistro.HideSelection = false;
            // The ImageIndex and SelectedImageIndex of a TreeView apply to every node that does
            // not set its own. materiasTreeViewRegistro uses image 3 of imageList1, while the other four trees use image 2.
            materiasTreeViewRegistro.ImageIndex = 3;
            materiasTreeViewRegistro.ImageList = imageList1;
            materiasTreeViewRegistro.Location = new Point(0, 0);
            materiasTreeViewRegistro.Name = ad.he(-952822288);
            materiasTreeViewRegistro.SelectedImageIndex = 3;
            materiasTreeViewRegistro.Size = new Size(235, 295);
            materiasTreeViewRegistro.TabIndex = 1;
            // Double-clicking a node that is not yet selected first selects it, so one double-click
            // reaches both handlers.
            materiasTreeViewRegistro.AfterSelect += new TreeViewEventHandler(NoteBookNode_AfterSelect);
            materiasTreeViewRegistro.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(NoteBookNode_MouseClick);
            // 
            // imageList1
            // 
            imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject(ad.he(-952822302))));
            // The image stream's resource is missing: six blank placeholder images stand in for its images.
            imageList1.Images.AddRange(new Image[] { new Bitmap(16, 16), new Bitmap(16, 16), new Bitmap(16, 16), new Bitmap(16, 16), new Bitmap(16, 16), new Bitmap(16, 16) });
            imageList1.TransparentColor = Color.Transparent;
            imageList1.Images.SetKeyName(0, ad.he(-952822260));
            imageList1.Images.SetKeyName(1, ad.he(-952822223));
            imageList1.Images.SetKeyName(2, ad.he(-952822181));
            imageList1.Images.SetKeyName(3, ad.he(-952822202));
            imageList1.Images.SetKeyName(4, ad.he(-952822167));
            imageList1.Images.SetKeyName(5, ad.he(-952822126));
            // 
            // powersoftPage7
            // 
            powersoftPage7.AutoHiddenSlideSize = new Size(200, 200);
            powersoftPage7.Controls.Add(materiasTreeViewAsistencia);
            powersoftPage7.Flags = 65534;
            powersoftPage7.ImageMedium = Properties.Resources.calendar_group24;
            powersoftPage7.ImageSmall = Properties.Resources.calendar_group24;
            powersoftPage7.LastVisibleSet = true;
            powersoftPage7.MinimumSize = new Size(50, 50);
            powersoftPage7.Name = ad.he(-952769727);
            powersoftPage7.Size = new Size(235, 295);
            powersoftPage7.Text = ad.he(-952783319);
            powersoftPage7.TextDescription = ad.he(-952822142);
            powersoftPage7.TextTitle = ad.he(-952783319);
            powersoftPage7.ToolTipTitle = ad.he(-952771968);
            powersoftPage7.UniqueName = ad.he(-952822097);
            // 
            // materiasTreeViewAsistencia
            // 
            materiasTreeViewAsistencia.Dock = DockStyle.Fill;
            materiasTreeViewAsistencia.HideSelection = false;
            materiasTreeViewAsistencia.ImageIndex = 2;
            materiasTreeViewAsistencia.ImageList = imageList1;
            materiasTreeViewAsistencia.Location = new Point(0, 0);
            materiasTreeViewAsistencia.Name = ad.he(-952822074);
            materiasTreeViewAsistencia.SelectedImageIndex = 2;
            materiasTreeViewAsistencia.Size = new Size(235, 295);
            materiasTreeViewAsistencia.TabIndex = 2;
            materiasTreeViewAsistencia.AfterSelect += new TreeViewEventHandler(AssistanceNode_AfterSelect);
            materiasTreeViewAsistencia.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(AssistanceNode_MouseClick);
            // 
            // powersoftPage2
            // 
            powersoftPage2.AutoHiddenSlideSize = new Size(200, 200);
            powersoftPage2.Controls.Add(powersoftTreeView1);
            powersoftPage2.Flags = 65534;
            powersoftPage2.ImageMedium = Properties.Resources.employees_list24;
            powersoftPage2.ImageSmall = Properties.Resources.employees_list24;
            powersoftPage2.LastVisibleSet = true;
            powersoftPage2.MinimumSize = new Size(50, 50);
            powersoftPage2.Name = ad.he(-952769674);
            powersoftPage2.Size = new Size(229, 295);
            powersoftPage2.Text = ad.he(-952822038);
            powersoftPage2.TextDescription = ad.he(-952821988);
            powersoftPage2.TextTitle = ad.he(-952822038);
            powersoftPage2.ToolTipTitle = ad.he(-952771968);
            powersoftPage2.UniqueName = ad.he(-952821957);
            // 
            // powersoftTreeView1
            // 
            powersoftTreeView1.Dock = DockStyle.Fill;
            powersoftTreeView1.HideSelection = false;
            powersoftTreeView1.ImageIndex = 2;
            powersoftTreeView1.ImageList = imageList1;
            powersoftTreeView1.Location = new Point(0, 0);
            powersoftTreeView1.Name = ad.he(-952821934);
            powersoftTreeView1.SelectedImageIndex = 2;
            powersoftTreeView1.Size = new Size(229, 295);
            powersoftTreeView1.TabIndex = 0;
            powersoftTreeView1.AfterSelect += new TreeViewEventHandler(CourseNode_AfterSelect);
            powersoftTreeView1.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(CourseNode_MouseClick);
            // 
            // powersoftPage3
            // 
            powersoftPage3.AutoHiddenSlideSize = new Size(200, 200);
            powersoftPage3.Controls.Add(monthCalendar1);
            powersoftPage3.Flags = 65534;
            powersoftPage3.ImageMedium = Properties.Resources.calendar_selection;
            powersoftPage3.ImageSmall = Properties.Resources.calendar24;
            powersoftPage3.LastVisibleSet = true;
            powersoftPage3.MinimumSize = new Size(50, 50);
            powersoftPage3.Name = ad.he(-952769626);
            powersoftPage3.Size = new Size(235, 295);
            powersoftPage3.Text = ad.he(-952821945);
            powersoftPage3.TextDescription = ad.he(-952822852);
            powersoftPage3.TextTitle = ad.he(-952822852);
            powersoftPage3.ToolTipTitle = ad.he(-952821898);
            powersoftPage3.UniqueName = ad.he(-952821824);
            // The left calendar page powersoftPage3 starts hidden, while its right-hand partner powersoftPage6 stays
            // visible, so the left navigator shows five pages at startup.
            powersoftPage3.Visible = false;
            // 
            // monthCalendar1
            // 
            monthCalendar1.CalendarDimensions = new Size(1, 2);
            monthCalendar1.Dock = DockStyle.Top;
            monthCalendar1.Location = new Point(0, 0);
            monthCalendar1.Name = ad.he(-952821785);
            monthCalendar1.ShowToday = false;
            monthCalendar1.TabIndex = 0;
            // Picking a date calls MonthCalendar1DateRangeSelected.
            monthCalendar1.DateSelected += new DateRangeEventHandler(MonthCalendar1DateRangeSelected);
            // 
            // powersoftPage9
            // 
            powersoftPage9.AutoHiddenSlideSize = new Size(200, 200);
            powersoftPage9.Controls.Add(powersoftTreeView2);
            powersoftPage9.Flags = 65534;
            powersoftPage9.ImageMedium = Properties.Resources.sheet_cross_reference24;
            powersoftPage9.ImageSmall = Properties.Resources.sheet_cross_reference24;
            powersoftPage9.LastVisibleSet = true;
            powersoftPage9.MinimumSize = new Size(50, 50);
            powersoftPage9.Name = ad.he(-952769636);
            powersoftPage9.Size = new Size(229, 287);
            powersoftPage9.Text = ad.he(-952821749);
            powersoftPage9.TextDescription = ad.he(-952821711);
            powersoftPage9.TextTitle = ad.he(-952821749);
            powersoftPage9.ToolTipTitle = ad.he(-952771968);
            powersoftPage9.UniqueName = ad.he(-952821668);
            // 
            // powersoftTreeView2
            // 
            powersoftTreeView2.Dock = DockStyle.Fill;
            powersoftTreeView2.HideSelection = false;
            powersoftTreeView2.ImageIndex = 2;
            powersoftTreeView2.ImageList = imageList1;
            powersoftTreeView2.Location = new Point(0, 0);
            powersoftTreeView2.Name = ad.he(-952821645);
            powersoftTreeView2.SelectedImageIndex = 2;
            powersoftTreeView2.Size = new Size(229, 287);
            powersoftTreeView2.TabIndex = 1;
            powersoftTreeView2.AfterSelect += new TreeViewEventHandler(OnTvwItemSelected);
            powersoftTreeView2.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(OnTvwItemSelected);
            // 
            // powersoftPage11
            // 
            powersoftPage11.AutoHiddenSlideSize = new Size(200, 200);
            powersoftPage11.Controls.Add(powersoftTreeView3);
            powersoftPage11.Flags = 65534;
            powersoftPage11.ImageMedium = Properties.Resources.report_table;
            powersoftPage11.ImageSmall = Properties.Resources.report_table;
            powersoftPage11.LastVisibleSet = true;
            powersoftPage11.MinimumSize = new Size(50, 50);
            powersoftPage11.Name = ad.he(-952769591);
            powersoftPage11.Size = new Size(229, 295);
            powersoftPage11.Text = ad.he(-952822594);
            powersoftPage11.TextDescription = ad.he(-952821606);
            powersoftPage11.TextTitle = ad.he(-952822594);
            powersoftPage11.ToolTipTitle = ad.he(-952771968);
            powersoftPage11.UniqueName = ad.he(-952821629);
            // 
            // powersoftTreeView3
            // 
            powersoftTreeView3.Dock = DockStyle.Fill;
            powersoftTreeView3.HideSelection = false;
            powersoftTreeView3.ImageIndex = 2;
            powersoftTreeView3.ImageList = imageList1;
            powersoftTreeView3.Location = new Point(0, 0);
            powersoftTreeView3.Name = ad.he(-952821542);
            // treeNode4 is the only node here with a Tag, set from ad.he. Its Text and treeNode5's
            // Text repeat the values passed to their constructors, so both nodes keep the same
            // captions.
            treeNode4.Name = ad.he(-952821557);
            treeNode4.Tag = ad.he(-952821509);
            treeNode4.Text = ad.he(-952767306);
            treeNode5.Name = ad.he(-952821523);
            treeNode5.Text = ad.he(-952767268);
            powersoftTreeView3.Nodes.AddRange(new TreeNode[] {
            treeNode5});
            powersoftTreeView3.SelectedImageIndex = 2;
            powersoftTreeView3.Size = new Size(229, 295);
            powersoftTreeView3.TabIndex = 3;
            // powersoftTreeView3 listens only for NodeMouseDoubleClick, so selecting a node by single click or
            // keyboard does not reach OnTvwCuadroHonorItemSelected. Only a double-click does.
            powersoftTreeView3.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(OnTvwCuadroHonorItemSelected);
            // 
            // powersoftNavigator2
            // 
            powersoftNavigator2.Button.ButtonDisplayLogic = ButtonDisplayLogic.None;
            powersoftNavigator2.Button.CloseButtonDisplay = ButtonDisplay.Hide;
            powersoftNavigator2.Dock = DockStyle.Fill;
            powersoftNavigator2.Header.HeaderVisibleSecondary = false;
            powersoftNavigator2.Location = new Point(0, 0);
            powersoftNavigator2.Name = ad.he(-952821473);
            powersoftNavigator2.NavigatorMode = NavigatorMode.Panel;
            powersoftNavigator2.Pages.AddRange(new PowersoftPage[] {
            powersoftPage4,
            powersoftPage8,
            powersoftPage5,
            powersoftPage6,
            powersoftPage10,
            powersoftPage12});
            powersoftNavigator2.SelectedIndex = 0;
            powersoftNavigator2.Size = new Size(1049, 552);
            // The page image in the primary header is aligned to the far side of the header.
            powersoftNavigator2.StateCommon.HeaderGroup.HeaderPrimary.Content.Image.ImageH = PaletteRelativeAlign.Far;
            powersoftNavigator2.TabIndex = 1;
            powersoftNavigator2.Text = ad.he(-952821502);
            // 
            // powersoftPage4
            // 
            powersoftPage4.AutoHiddenSlideSize = new Size(200, 200);
            powersoftPage4.Controls.Add(powersoftDockableWorkspace1);
            powersoftPage4.Flags = 65534;
            powersoftPage4.ImageMedium = Properties.Resources.address_book_open_list;
            powersoftPage4.LastVisibleSet = true;
            powersoftPage4.MinimumSize = new Size(50, 50);
            powersoftPage4.Name = ad.he(-952769540);
            powersoftPage4.Size = new Size(1047, 520);
            powersoftPage4.Text = ad.he(-952783992);
            powersoftPage4.TextDescription = ad.he(-952821455);
            powersoftPage4.TextTitle = ad.he(-952783992);
            powersoftPage4.ToolTipTitle = ad.he(-952771968);
            powersoftPage4.UniqueName = ad.he(-952821422);
            // 
            // powersoftDockableWorkspace1
            // 
            powersoftDockableWorkspace1.AutoHiddenHost = false;
            // With these compact flags, the workspace drops cells and sequences that become empty
            // and promotes a lone leaf. Closing the last page in a cell therefore removes the cell
            // instead of leaving a blank area, which holds for all five workspaces.
            powersoftDockableWorkspace1.CompactFlags = Powersoft.Controls.Workspace.CompactFlags.RemoveEmptyCells | Powersoft.Controls.Workspace.CompactFlags.RemoveEmptySequences | Powersoft.Controls.Workspace.CompactFlags.PromoteLeafs;
            powersoftDockableWorkspace1.Dock = DockStyle.Fill;
            powersoftDockableWorkspace1.Location = new Point(0, 0);
            powersoftDockableWorkspace1.Name = ad.he(-952821399);
            // Each of the five workspaces gives its root the same UniqueName value and points
            // Root.WorkspaceControl back at itself. The names do not collide because each root
            // belongs to a different workspace.
            powersoftDockableWorkspace1.Root.UniqueName = ad.he(-952821359);
            powersoftDockableWorkspace1.Root.WorkspaceControl = powersoftDockableWorkspace1;
            powersoftDockableWorkspace1.ShowMaximizeButton = false;
            powersoftDockableWorkspace1.Size = new Size(1047, 520);
            powersoftDockableWorkspace1.TabIndex = 0;
            powersoftDockableWorkspace1.TabStop = true;
            // The ActivePageChanged events of powersoftDockableWorkspace1 to 4 each have a handler;
            // powersoftDockableWorkspace5 has none.
            powersoftDockableWorkspace1.ActivePageChanged += new EventHandler<ActivePageChangedEventArgs>(pwTabsRegistro_ActivePageChanged);
            // 
            // powersoftPage8
            // 
            powersoftPage8.AutoHiddenSlideSize = new Size(200, 200);
            powersoftPage8.Controls.Add(powersoftDockableWorkspace2);
            powersoftPage8.Flags = 65534;
            powersoftPage8.ImageMedium = Properties.Resources.calendar_group24;
            powersoftPage8.LastVisibleSet = true;
            powersoftPage8.MinimumSize = new Size(50, 50);
            powersoftPage8.Name = ad.he(-952769563);
            powersoftPage8.Size = new Size(1047, 520);
            powersoftPage8.Text = ad.he(-952783319);
            powersoftPage8.TextDescription = ad.he(-952791766);
            powersoftPage8.TextTitle = ad.he(-952783319);
            powersoftPage8.ToolTipTitle = ad.he(-952771968);
            powersoftPage8.UniqueName = ad.he(-952821336);
            // 
            // powersoftDockableWorkspace2
            // 
            powersoftDockableWorkspace2.AutoHiddenHost = false;
            powersoftDockableWorkspace2.CompactFlags = Powersoft.Controls.Workspace.CompactFlags.RemoveEmptyCells | Powersoft.Controls.Workspace.CompactFlags.RemoveEmptySequences | Powersoft.Controls.Workspace.CompactFlags.PromoteLeafs;
            powersoftDockableWorkspace2.Dock = DockStyle.Fill;
            powersoftDockableWorkspace2.Location = new Point(0, 0);
            powersoftDockableWorkspace2.Name = ad.he(-952821297);
            powersoftDockableWorkspace2.Root.UniqueName = ad.he(-952821359);
            powersoftDockableWorkspace2.Root.WorkspaceControl = powersoftDockableWorkspace2;
            powersoftDockableWorkspace2.ShowMaximizeButton = false;
            powersoftDockableWorkspace2.Size = new Size(1047, 520);
            powersoftDockableWorkspace2.TabIndex = 2;
            powersoftDockableWorkspace2.TabStop = true;
            powersoftDockableWorkspace2.ActivePageChanged += new EventHandler<ActivePageChangedEventArgs>(OnActivePageAsistenciaChanged);
            // 
            // powersoftPage5
            // 
            powersoftPage5.AutoHiddenSlideSize = new Size(200, 200);
            powersoftPage5.Controls.Add(powersoftDockableWorkspace3);
            powersoftPage5.Flags = 65534;
            powersoftPage5.ImageMedium = Properties.Resources.employees_list24;
            powersoftPage5.LastVisibleSet = true;
            powersoftPage5.MinimumSize = new Size(50, 50);
            powersoftPage5.Name = ad.he(-952769536);
            powersoftPage5.Size = new Size(1053, 520);
            powersoftPage5.Text = ad.he(-952821271);
            powersoftPage5.TextDescription = ad.he(-952821988);
            powersoftPage5.TextTitle = ad.he(-952821271);
            powersoftPage5.ToolTipTitle = ad.he(-952771968);
            powersoftPage5.UniqueName = ad.he(-952821221);
            // 
            // powersoftDockableWorkspace3
            // 
            powersoftDockableWorkspace3.AutoHiddenHost = false;
            powersoftDockableWorkspace3.CompactFlags = Powersoft.Controls.Workspace.CompactFlags.RemoveEmptyCells | Powersoft.Controls.Workspace.CompactFlags.RemoveEmptySequences | Powersoft.Controls.Workspace.CompactFlags.PromoteLeafs;
            powersoftDockableWorkspace3.Dock = DockStyle.Fill;
            powersoftDockableWorkspace3.Location = new Point(0, 0);
            powersoftDockableWorkspace3.Name = ad.he(-952821198);
            powersoftDockableWorkspace3.Root.UniqueName = ad.he(-952821359);
            powersoftDockableWorkspace3.Root.WorkspaceControl = powersoftDockableWorkspace3;
            powersoftDockableWorkspace3.ShowMaximizeButton = false;
            powersoftDockableWorkspace3.Size = new Size(1053, 520);
            powersoftDockableWorkspace3.TabIndex = 2;
            powersoftDockableWorkspace3.TabStop = true;
            powersoftDockableWorkspace3.ActivePageChanged += new EventHandler<ActivePageChangedEventArgs>(OnActivePageEstudianteChanged);
            // 
            // powersoftPage6
            // 
            powersoftPage6.AutoHiddenSlideSize = new Size(200, 200);
            // calendarView1 is added before dateNavigator1, which puts calendarView1 in front in z-order, and docking is laid out
            // from the back. dateNavigator1 docks to the top first with its 30 pixels, and calendarView1 then fills the
            // remaining 520 − 30 = 490, matching its Location y of 30 and its height.
            powersoftPage6.Controls.Add(calendarView1);
            powersoftPage6.Controls.Add(dateNavigator1);
            powersoftPage6.Flags = 65534;
            powersoftPage6.ImageMedium = Properties.Resources.calendar_selection;
            powersoftPage6.LastVisibleSet = true;
            powersoftPage6.MinimumSize = new Size(50, 50);
            powersoftPage6.Name = ad.he(-952769492);
            powersoftPage6.Size = new Size(1047, 520);
            powersoftPage6.Text = ad.he(-952821156);
            powersoftPage6.TextDescription = ad.he(-952821171);
            powersoftPage6.TextTitle = ad.he(-952821156);
            powersoftPage6.ToolTipTitle = ad.he(-952771968);
            powersoftPage6.UniqueName = ad.he(-952821130);
            // 
            // calendarView1
            // 
            calendarView1.AutoScrollMinSize = new Size(252, 980);
            calendarView1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            calendarView1.ContainerProcessDialogKey = true;
            calendarView1.Dock = DockStyle.Fill;
            calendarView1.HighlightCurrentDay = true;
            calendarView1.Is24HourFormat = true;
            calendarView1.LabelTimeSlots = true;
            calendarView1.Location = new Point(0, 30);
            calendarView1.MultiUserTabHeight = 19;
            calendarView1.Name = ad.he(-952821107);
            calendarView1.SelectedView = eCalendarView.Day;
            calendarView1.Size = new Size(1047, 490);
            calendarView1.TabIndex = 4;
            calendarView1.Text = ad.he(-952822852);
            calendarView1.TimeIndicator.BorderColor = Color.Empty;
            calendarView1.TimeIndicator.IndicatorArea = eTimeIndicatorArea.All;
            calendarView1.TimeIndicator.Tag = null;
            calendarView1.TimeIndicator.Visibility = eTimeIndicatorVisibility.AllResources;
            // Slots of 20 minutes split every hour into 60 / 20 = 3 rows. LabelTimeSlots and
            // Is24HourFormat print a 24-hour time beside each row.
            calendarView1.TimeSlotDuration = 20;
            // Double-clicking an appointment in the calendar calls AppointmentDoubleClick.
            calendarView1.ItemDoubleClick += new MouseEventHandler(AppointmentDoubleClick);
            // 
            // dateNavigator1
            // 
            dateNavigator1.CalendarView = calendarView1;
            dateNavigator1.CanvasColor = SystemColors.Control;
            dateNavigator1.DisabledBackColor = Color.Empty;
            dateNavigator1.Dock = DockStyle.Top;
            dateNavigator1.Location = new Point(0, 0);
            dateNavigator1.Name = ad.he(-952821072);
            dateNavigator1.Size = new Size(1047, 30);
            dateNavigator1.Style.BackColor1.Color = Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            dateNavigator1.TabIndex = 0;
            dateNavigator1.Text = ad.he(-952821084);
            // 
            // powersoftPage10
            // 
            powersoftPage10.AutoHiddenSlideSize = new Size(200, 200);
            powersoftPage10.Controls.Add(powersoftDockableWorkspace4);
            powersoftPage10.Flags = 65534;
            powersoftPage10.ImageMedium = Properties.Resources.sheet_cross_reference24;
            powersoftPage10.LastVisibleSet = true;
            powersoftPage10.MinimumSize = new Size(50, 50);
            powersoftPage10.Name = ad.he(-952769449);
            powersoftPage10.Size = new Size(1047, 520);
            powersoftPage10.Text = ad.he(-952821749);
            powersoftPage10.TextDescription = ad.he(-952821047);
            powersoftPage10.TextTitle = ad.he(-952821749);
            powersoftPage10.ToolTipTitle = ad.he(-952771968);
            powersoftPage10.UniqueName = ad.he(-952821014);
            // 
            // powersoftDockableWorkspace4
            // 
            powersoftDockableWorkspace4.AutoHiddenHost = false;
            powersoftDockableWorkspace4.CompactFlags = Powersoft.Controls.Workspace.CompactFlags.RemoveEmptyCells | Powersoft.Controls.Workspace.CompactFlags.RemoveEmptySequences | Powersoft.Controls.Workspace.CompactFlags.PromoteLeafs;
            powersoftDockableWorkspace4.Dock = DockStyle.Fill;
            powersoftDockableWorkspace4.Location = new Point(0, 0);
            powersoftDockableWorkspace4.Name = ad.he(-952820991);
            powersoftDockableWorkspace4.Root.UniqueName = ad.he(-952821359);
            powersoftDockableWorkspace4.Root.WorkspaceControl = powersoftDockableWorkspace4;
            powersoftDockableWorkspace4.ShowMaximizeButton = false;
            powersoftDockableWorkspace4.Size = new Size(1047, 520);
            powersoftDockableWorkspace4.TabIndex = 4;
            powersoftDockableWorkspace4.TabStop = true;
            powersoftDockableWorkspace4.ActivePageChanged += new EventHandler<ActivePageChangedEventArgs>(OnActivePageCentralizadorChanged);
            // 
            // powersoftPage12
            // 
            powersoftPage12.AutoHiddenSlideSize = new Size(200, 200);
            powersoftPage12.Controls.Add(powersoftDockableWorkspace5);
            powersoftPage12.Flags = 65534;
            powersoftPage12.LastVisibleSet = true;
            powersoftPage12.MinimumSize = new Size(50, 50);
            powersoftPage12.Name = ad.he(-952769419);
            powersoftPage12.Size = new Size(1053, 520);
            powersoftPage12.Text = ad.he(-952822594);
            powersoftPage12.TextDescription = ad.he(-952820946);
            powersoftPage12.TextTitle = ad.he(-952822594);
            powersoftPage12.ToolTipTitle = ad.he(-952771968);
            powersoftPage12.UniqueName = ad.he(-952820914);
            // 
            // powersoftDockableWorkspace5
            // 
            powersoftDockableWorkspace5.AutoHiddenHost = false;
            powersoftDockableWorkspace5.CompactFlags = Powersoft.Controls.Workspace.CompactFlags.RemoveEmptyCells | Powersoft.Controls.Workspace.CompactFlags.RemoveEmptySequences | Powersoft.Controls.Workspace.CompactFlags.PromoteLeafs;
            powersoftDockableWorkspace5.Dock = DockStyle.Fill;
            powersoftDockableWorkspace5.Location = new Point(0, 0);
            powersoftDockableWorkspace5.Name = ad.he(-952820891);
            powersoftDockableWorkspace5.Root.UniqueName = ad.he(-952821359);
            powersoftDockableWorkspace5.Root.WorkspaceControl = powersoftDockableWorkspace5;
            powersoftDockableWorkspace5.ShowMaximizeButton = false;
            powersoftDockableWorkspace5.Size = new Size(1053, 520);
            powersoftDockableWorkspace5.TabIndex = 2;
            powersoftDockableWorkspace5.TabStop = true;
            // 
            // powersoftPanel1
            // 
            powersoftPanel1.Controls.Add(listControl1);
            powersoftPanel1.Controls.Add(powersoftLabel1);
            powersoftPanel1.Controls.Add(powersoftLabel2);
            powersoftPanel1.Controls.Add(powersoftButton1);
            powersoftPanel1.Controls.Add(powersoftButton2);
            powersoftPanel1.Controls.Add(powersoftButton3);
            powersoftPanel1.Dock = DockStyle.Fill;
            powersoftPanel1.Location = new Point(0, 0);
            powersoftPanel1.Name = ad.he(-952820851);
            powersoftPanel1.Size = new Size(1291, 552);
            powersoftPanel1.TabIndex = 1;
            // 
            // listControl1
            // 
            listControl1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            listControl1.BackColor = SystemColors.GradientActiveCaption;
            listControl1.Location = new Point(37, 92);
            listControl1.Margin = new Padding(0);
            listControl1.Name = ad.he(-952765373);
            listControl1.Size = new Size(853, 410);
            listControl1.TabIndex = 5;
            // Clicking an item in the list calls lstpath_DoubleClickControlItem.
            listControl1.ItemClick += new JALVIVIK.Packages.ListControl.ListControl.ItemClickEventHandler(lstpath_DoubleClickControlItem);
            // 
            // powersoftLabel1
            // 
            powersoftLabel1.Location = new Point(37, 63);
            powersoftLabel1.Name = ad.he(-952765324);
            powersoftLabel1.Size = new Size(168, 26);
            powersoftLabel1.StateCommon.ShortText.Font = new Font(ad.he(-952779901), 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            powersoftLabel1.TabIndex = 4;
            powersoftLabel1.Values.Text = ad.he(-952765339);
            // 
            // powersoftLabel2
            // 
            powersoftLabel2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            // The right column starts at x 953. The label powersoftLabel2 sits at y 64 above the buttons,
            // which stack at y 96, 177 and 258: steps of 81 pixels, one 75-pixel button plus a
            // 6-pixel gap. TabIndex runs 0, 1, 2 from the top button down.
            powersoftLabel2.Location = new Point(953, 64);
            powersoftLabel2.Name = ad.he(-952765297);
            powersoftLabel2.Size = new Size(78, 26);
            powersoftLabel2.StateCommon.ShortText.Font = new Font(ad.he(-952779901), 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            powersoftLabel2.TabIndex = 3;
            powersoftLabel2.Values.Text = ad.he(-952765250);
            // 
            // powersoftButton1
            // 
            powersoftButton1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            // AutoSize is on for each large button, so its size can grow beyond 270 by 75 to fit
            // its image, short text and extra text.
            powersoftButton1.AutoSize = true;
            powersoftButton1.Location = new Point(953, 258);
            powersoftButton1.Name = ad.he(-952765268);
            powersoftButton1.Size = new Size(270, 75);
            powersoftButton1.StateCommon.Content.AdjacentGap = 10;
            powersoftButton1.StateCommon.Content.Image.Effect = PaletteImageEffect.Light;
            powersoftButton1.StateCommon.Content.Image.ImageH = PaletteRelativeAlign.Near;
            powersoftButton1.StateCommon.Content.Image.ImageV = PaletteRelativeAlign.Center;
            powersoftButton1.StateCommon.Content.LongText.TextH = PaletteRelativeAlign.Near;
            powersoftButton1.StateCommon.Content.LongText.TextV = PaletteRelativeAlign.Far;
            powersoftButton1.StateCommon.Content.Padding = new Padding(10);
            powersoftButton1.StateCommon.Content.ShortText.Font = new Font(ad.he(-952779901), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            powersoftButton1.StateCommon.Content.ShortText.TextH = PaletteRelativeAlign.Near;
            powersoftButton1.StateCommon.Content.ShortText.TextV = PaletteRelativeAlign.Center;
            powersoftButton1.TabIndex = 2;
            powersoftButton1.Values.ExtraText = ad.he(-952765217);
            powersoftButton1.Values.Image = Properties.Resources.computer_help;
            powersoftButton1.Values.Text = ad.he(-952765212);
            // The three start buttons call, top to bottom, OnPortadaCommandClick for powersoftButton3, OnBoletaCommandClick for powersoftButton2 and OnSigedCommandClick for
            // powersoftButton1.
            powersoftButton1.Click += new EventHandler(OnSigedCommandClick);
            // 
            // powersoftButton2
            // 
            powersoftButton2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            powersoftButton2.AutoSize = true;
            powersoftButton2.Location = new Point(953, 177);
            powersoftButton2.Name = ad.he(-952765176);
            powersoftButton2.Size = new Size(270, 75);
            powersoftButton2.StateCommon.Content.AdjacentGap = 10;
            powersoftButton2.StateCommon.Content.Image.Effect = PaletteImageEffect.Light;
            powersoftButton2.StateCommon.Content.Image.ImageH = PaletteRelativeAlign.Near;
            powersoftButton2.StateCommon.Content.Image.ImageV = PaletteRelativeAlign.Center;
            powersoftButton2.StateCommon.Content.LongText.TextH = PaletteRelativeAlign.Near;
            powersoftButton2.StateCommon.Content.LongText.TextV = PaletteRelativeAlign.Far;
            powersoftButton2.StateCommon.Content.Padding = new Padding(10);
            powersoftButton2.StateCommon.Content.ShortText.Font = new Font(ad.he(-952779901), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            powersoftButton2.StateCommon.Content.ShortText.TextH = PaletteRelativeAlign.Near;
            powersoftButton2.StateCommon.Content.ShortText.TextV = PaletteRelativeAlign.Center;
            powersoftButton2.TabIndex = 1;
            powersoftButton2.Values.ExtraText = ad.he(-952765179);
            powersoftButton2.Values.Image = Properties.Resources.address_book_new;
            powersoftButton2.Values.Text = ad.he(-952765089);
            powersoftButton2.Click += new EventHandler(OnBoletaCommandClick);
            // 
            // powersoftButton3
            // 
            powersoftButton3.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            powersoftButton3.AutoSize = true;
            powersoftButton3.Location = new Point(953, 96);
            powersoftButton3.Name = ad.he(-952765109);
            powersoftButton3.Size = new Size(270, 75);
            powersoftButton3.StateCommon.Content.AdjacentGap = 10;
            powersoftButton3.StateCommon.Content.Image.Effect = PaletteImageEffect.Light;
            powersoftButton3.StateCommon.Content.Image.ImageH = PaletteRelativeAlign.Near;
            powersoftButton3.StateCommon.Content.Image.ImageV = PaletteRelativeAlign.Center;
            powersoftButton3.StateCommon.Content.LongText.TextH = PaletteRelativeAlign.Near;
            powersoftButton3.StateCommon.Content.LongText.TextV = PaletteRelativeAlign.Far;
            powersoftButton3.StateCommon.Content.Padding = new Padding(10);
            powersoftButton3.StateCommon.Content.ShortText.Font = new Font(ad.he(-952779901), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            powersoftButton3.StateCommon.Content.ShortText.TextH = PaletteRelativeAlign.Near;
            powersoftButton3.StateCommon.Content.ShortText.TextV = PaletteRelativeAlign.Center;
            powersoftButton3.TabIndex = 0;
            powersoftButton3.Values.ExtraText = ad.he(-952765063);
            powersoftButton3.Values.Image = Properties.Resources.folder_open;
            powersoftButton3.Values.Text = ad.he(-952765037);
            powersoftButton3.Click += new EventHandler(OnPortadaCommandClick);
            // 
            // panel1
            // 
            panel1.Controls.Add(powersoftPanel1);
            panel1.Controls.Add(powersoftSplitContainer1);
            panel1.Dock = DockStyle.Fill;
            // panel1 starts at y 115, the ribbon's height. Its height of 552, plus the ribbon's 115
            // and the status strip's 22, gives the client height of 689.
            panel1.Location = new Point(0, 115);
            panel1.Name = ad.he(-952820805);
            panel1.Size = new Size(1291, 552);
            panel1.TabIndex = 2;
            // 
            // notifyIcon1
            // 
            notifyIcon1.Icon = ((Icon)(resources.GetObject(ad.he(-952820824))));
            notifyIcon1.Text = ad.he(-952820770);
            notifyIcon1.Visible = true;
            // 
            // MainView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1291, 689);
            // Docking is laid out from the back of the z-order, which here is the last control
            // added. The ribbon powersoftRibbon1 therefore takes its top strip first, the status strip statusStrip1
            // takes the bottom, and the Fill panel panel1 gets what is left.
            Controls.Add(panel1);
            Controls.Add(statusStrip1);
            Controls.Add(powersoftRibbon1);
            Icon = ((Icon)(resources.GetObject(ad.he(-952784220))));
            // With KeyPreview on, the form's KeyDown handler sees each key before the focused
            // control does.
            KeyPreview = true;
            Name = ad.he(-952820795);
            StateCommon.Header.Content.LongText.TextV = PaletteRelativeAlign.Center;
            StateCommon.Header.Content.ShortText.TextH = PaletteRelativeAlign.Center;
            Text = ad.he(-952820748);
            FormClosing += new FormClosingEventHandler(CierraPaginas);
            FormClosed += new FormClosedEventHandler(OnMainViewClosed);
            Load += new EventHandler(FormUpdate);
            KeyDown += new KeyEventHandler(OnMainViewKeyDown);
            ((ISupportInitialize)(powersoftRibbon1)).EndInit();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ((ISupportInitialize)(powersoftSplitContainer1.Panel1)).EndInit();
            powersoftSplitContainer1.Panel1.ResumeLayout(false);
            ((ISupportInitialize)(powersoftSplitContainer1.Panel2)).EndInit();
            powersoftSplitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(powersoftSplitContainer1)).EndInit();
            powersoftSplitContainer1.ResumeLayout(false);
            ((ISupportInitialize)(powersoftNavigator1)).EndInit();
            ((ISupportInitialize)(powersoftPage1)).EndInit();
            powersoftPage1.ResumeLayout(false);
            ((ISupportInitialize)(powersoftPage7)).EndInit();
            powersoftPage7.ResumeLayout(false);
            ((ISupportInitialize)(powersoftPage2)).EndInit();
            powersoftPage2.ResumeLayout(false);
            ((ISupportInitialize)(powersoftPage3)).EndInit();
            powersoftPage3.ResumeLayout(false);
            ((ISupportInitialize)(powersoftPage9)).EndInit();
            powersoftPage9.ResumeLayout(false);
            ((ISupportInitialize)(powersoftPage11)).EndInit();
            powersoftPage11.ResumeLayout(false);
            ((ISupportInitialize)(powersoftNavigator2)).EndInit();
            powersoftNavigator2.ResumeLayout(false);
            ((ISupportInitialize)(powersoftPage4)).EndInit();
            powersoftPage4.ResumeLayout(false);
            ((ISupportInitialize)(powersoftDockableWorkspace1)).EndInit();
            ((ISupportInitialize)(powersoftPage8)).EndInit();
            powersoftPage8.ResumeLayout(false);
            ((ISupportInitialize)(powersoftDockableWorkspace2)).EndInit();
            ((ISupportInitialize)(powersoftPage5)).EndInit();
            powersoftPage5.ResumeLayout(false);
            ((ISupportInitialize)(powersoftDockableWorkspace3)).EndInit();
            ((ISupportInitialize)(powersoftPage6)).EndInit();
            powersoftPage6.ResumeLayout(false);
            ((ISupportInitialize)(powersoftPage10)).EndInit();
            powersoftPage10.ResumeLayout(false);
            ((ISupportInitialize)(powersoftDockableWorkspace4)).EndInit();
            ((ISupportInitialize)(powersoftPage12)).EndInit();
            powersoftPage12.ResumeLayout(false);
            ((ISupportInitialize)(powersoftDockableWorkspace5)).EndInit();
            ((ISupportInitialize)(powersoftPanel1)).EndInit();
            powersoftPanel1.ResumeLayout(false);
            powersoftPanel1.PerformLayout();
            panel1.ResumeLayout(false);
            // The form is resumed last. PerformLayout then runs one docking pass over powersoftRibbon1, statusStrip1 and
            // panel1 with all children already in place.
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
