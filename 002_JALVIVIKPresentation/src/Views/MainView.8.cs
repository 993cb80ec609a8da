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
    using CP.Core.Interfaces;
    using JALVIVIK.Presentation.Views.ViewContracts;
    using JALVIVIK.Presentation.Enums;
    using JALVIVIK.Presentation.Reportes;
    using System.Data.OleDb;
    using CP.Core.Models;
    using JALVIVIK.Models.Core;
    using Powersoft.Controls.Navigator;
    using Powersoft.Core;
    using CP.CoreServices.Services;
    using JALVIVIK.Models;
    using CP.CoreServices.Constant;
    using JALVIVIK.Packages.ListControl;
    using Powersoft.Components.Xtra;
    using Powersoft.Components.Schedule;
    using DevComponents.DotNetBar.Schedule;
    using CP.CoreServices.Categoria;
    using CP.Controls.BaseForm;
    using CP.Core.Utility;
    using JALVIVIK.Presentation.Utility.Messages.Views.Main;
    using CP.Core.Utility.Handle;
    using CP.Localization.Utility.Forms;

    [Export(typeof(IHost))]
    public partial class MainView : PowersoftForm, IMainView, IBaseView, IServiceProvider, IHost {
        /// <summary>
        /// Assigns every UI field of the form, so any field read before this runs is still null. A
        /// second call would add a second cfj, ccb and cca to Controls and subscribe every handler
        /// again, because nothing here removes the first set. Each BeginInit or SuspendLayout
        /// opened below is closed near the end; a new container control needs both halves, or its
        /// layout stays suspended.
        /// </summary>
        private void ckf() {
            // cbz is passed only to the ImageList ccj and the NotifyIcon cie. A component built
            // with a container adds itself to that container, so disposing cbz disposes both.
            // Every other object here is owned through the control tree or through the ribbon
            // collections it is added to.
            cbz = new Container();
            // Reads the resources embedded for the MainView type. It is used three times below:
            // for ccj's image stream, for the tray icon cie and for the form icon. Every key goes
            // through ad.he, so each resulting key must match an embedded resource name exactly.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainView));
            // treeNode4 must exist before treeNode5, because treeNode5's constructor takes it as
            // its only child. Their Name, Tag and Text values are set much later, just before the
            // pair is added to cfy; this is the only tree content created anywhere in this method.
            TreeNode treeNode4 = new TreeNode(ad.he(-952767306));
            TreeNode treeNode5 = new TreeNode(ad.he(-952767268), new TreeNode[] {treeNode4});
            // From here to the suspend block, objects are only constructed: nothing is parented or
            // configured yet, so this order does not decide any display order. The AddRange calls
            // further down decide that. A field only needs to be constructed here before the first
            // line that sets one of its properties.
            cca = new PowersoftRibbon();
            // cfh is a button spec that sits on the ribbon itself rather than inside a tab. ces,
            // cet, cho and chp become the quick-access toolbar buttons, in the order given to
            // QATButtons.
            cfh = new ButtonSpecAny();
            ces = new PowersoftRibbonQATButton();
            cet = new PowersoftRibbonQATButton();
            cho = new PowersoftRibbonQATButton();
            chp = new PowersoftRibbonQATButton();
            // cee through cen form the application-button menu. ceg and cej are separators, and
            // cji, cjn and cjt are item collections that later become the submenus of cep, ceq and
            // cer.
            cee = new PowersoftContextMenuItem();
            cef = new PowersoftContextMenuItem();
            ceg = new PowersoftContextMenuSeparator();
            ceh = new PowersoftContextMenuItem();
            cei = new PowersoftContextMenuItem();
            cej = new PowersoftContextMenuSeparator();
            cek = new PowersoftContextMenuItem();
            cep = new PowersoftContextMenuItem();
            // Each of the three submenu collections is built the same way: one
            // PowersoftContextMenuItems holding a PowersoftContextMenuHeading followed by plain
            // items. cji is paired with cjj, cjn with cjo, and cjt with cju.
            cji = new PowersoftContextMenuItems();
            cjj = new PowersoftContextMenuHeading();
            cjk = new PowersoftContextMenuItem();
            cjl = new PowersoftContextMenuItem();
            cjm = new PowersoftContextMenuItem();
            ceq = new PowersoftContextMenuItem();
            cjn = new PowersoftContextMenuItems();
            cjo = new PowersoftContextMenuHeading();
            cjp = new PowersoftContextMenuItem();
            cjq = new PowersoftContextMenuItem();
            cjr = new PowersoftContextMenuItem();
            cer = new PowersoftContextMenuItem();
            cjt = new PowersoftContextMenuItems();
            cju = new PowersoftContextMenuHeading();
            cjv = new PowersoftContextMenuItem();
            cjw = new PowersoftContextMenuItem();
            ceo = new PowersoftContextMenuItem();
            cel = new PowersoftContextMenuItem();
            cem = new PowersoftContextMenuItem();
            cen = new PowersoftContextMenuItem();
            // Ribbon objects nest three levels deep: a tab holds groups, a group holds containers
            // (GroupTriple or GroupLines), and a container holds buttons, labels or a numeric box.
            // The nesting is set only by the Groups.AddRange and Items.AddRange calls below, not
            // by the construction order.
            cci = new PowersoftRibbonTab();
            ccu = new PowersoftRibbonGroup();
            ccv = new PowersoftRibbonGroupTriple();
            cif = new PowersoftRibbonGroupButton();
            chk = new PowersoftRibbonGroupButton();
            chl = new PowersoftRibbonGroupButton();
            cil = new PowersoftRibbonGroupTriple();
            cim = new PowersoftRibbonGroupButton();
            chm = new PowersoftRibbonGroupTriple();
            chn = new PowersoftRibbonGroupButton();
            chg = new PowersoftRibbonGroupTriple();
            chh = new PowersoftRibbonGroupButton();
            chi = new PowersoftRibbonGroupButton();
            ccw = new PowersoftRibbonGroup();
            ccx = new PowersoftRibbonGroupTriple();
            cid = new PowersoftRibbonGroupButton();
            ccy = new PowersoftRibbonGroupButton();
            cfd = new PowersoftRibbonGroup();
            cfe = new PowersoftRibbonGroupTriple();
            cff = new PowersoftRibbonGroupButton();
            cft = new PowersoftRibbonGroupButton();
            cht = new PowersoftRibbonGroupTriple();
            chu = new PowersoftRibbonGroupButton();
            cik = new PowersoftRibbonGroupButton();
            cip = new PowersoftRibbonGroup();
            ciq = new PowersoftRibbonGroupTriple();
            cir = new PowersoftRibbonGroupButton();
            cjs = new PowersoftRibbonGroupButton();
            cjf = new PowersoftRibbonGroup();
            cjg = new PowersoftRibbonGroupTriple();
            cjh = new PowersoftRibbonGroupButton();
            cea = new PowersoftRibbonTab();
            cgx = new PowersoftRibbonGroup();
            cgy = new PowersoftRibbonGroupTriple();
            cig = new PowersoftRibbonGroupButton();
            cgz = new PowersoftRibbonGroupButton();
            ceb = new PowersoftRibbonGroup();
            cec = new PowersoftRibbonGroupTriple();
            ced = new PowersoftRibbonGroupButton();
            cfu = new PowersoftRibbonGroup();
            cfv = new PowersoftRibbonGroupTriple();
            cfw = new PowersoftRibbonGroupButton();
            // cgt, chx, ciz and cgi are drop-down menus. Each is later attached to a DropDown-type
            // ribbon button through its PowersoftContextMenu property.
            cgt = new PowersoftContextMenu();
            cgu = new PowersoftContextMenuItems();
            cgv = new PowersoftContextMenuItem();
            cgw = new PowersoftContextMenuItem();
            chv = new PowersoftRibbonGroupButton();
            chx = new PowersoftContextMenu();
            chy = new PowersoftContextMenuItems();
            chz = new PowersoftContextMenuItem();
            cia = new PowersoftContextMenuItem();
            ccr = new PowersoftRibbonTab();
            cct = new PowersoftRibbonGroup();
            cih = new PowersoftRibbonGroupTriple();
            cii = new PowersoftRibbonGroupButton();
            cha = new PowersoftRibbonGroupTriple();
            chb = new PowersoftRibbonGroupButton();
            chw = new PowersoftRibbonGroupButton();
            cic = new PowersoftRibbonGroupButton();
            cis = new PowersoftRibbonGroupTriple();
            cit = new PowersoftRibbonGroupButton();
            cje = new PowersoftRibbonGroupButton();
            ccz = new PowersoftRibbonGroup();
            cda = new PowersoftRibbonGroupTriple();
            cdb = new PowersoftRibbonGroupButton();
            cdo = new PowersoftRibbonGroup();
            cdp = new PowersoftRibbonGroupTriple();
            cdq = new PowersoftRibbonGroupButton();
            cgr = new PowersoftRibbonGroupTriple();
            cgs = new PowersoftRibbonGroupButton();
            chd = new PowersoftRibbonGroup();
            che = new PowersoftRibbonGroupTriple();
            chf = new PowersoftRibbonGroupButton();
            cio = new PowersoftRibbonGroupButton();
            chq = new PowersoftRibbonGroup();
            chr = new PowersoftRibbonGroupTriple();
            chs = new PowersoftRibbonGroupButton();
            ccs = new PowersoftRibbonTab();
            cdc = new PowersoftRibbonGroup();
            cdd = new PowersoftRibbonGroupTriple();
            cds = new PowersoftRibbonGroupButton();
            ciz = new PowersoftContextMenu();
            cja = new PowersoftContextMenuItems();
            cjd = new PowersoftContextMenuHeading();
            cjb = new PowersoftContextMenuItem();
            cjc = new PowersoftContextMenuHeading();
            cdt = new PowersoftRibbonGroupLines();
            cdu = new PowersoftRibbonGroupButton();
            cdv = new PowersoftRibbonGroupButton();
            cix = new PowersoftRibbonGroupTriple();
            ciy = new PowersoftRibbonGroupButton();
            cde = new PowersoftRibbonGroup();
            cdf = new PowersoftRibbonGroupTriple();
            cdg = new PowersoftRibbonGroupButton();
            cdh = new PowersoftRibbonGroup();
            cdi = new PowersoftRibbonGroupTriple();
            cdj = new PowersoftRibbonGroupButton();
            cdk = new PowersoftRibbonGroupButton();
            cdl = new PowersoftRibbonGroupButton();
            cdm = new PowersoftRibbonGroupTriple();
            cdn = new PowersoftRibbonGroupButton();
            cfk = new PowersoftRibbonTab();
            cfl = new PowersoftRibbonGroup();
            cib = new PowersoftRibbonGroupTriple();
            cij = new PowersoftRibbonGroupButton();
            cfm = new PowersoftRibbonGroupTriple();
            cfn = new PowersoftRibbonGroupButton();
            cfs = new PowersoftRibbonGroupButton();
            chj = new PowersoftRibbonGroupButton();
            cfo = new PowersoftRibbonGroup();
            cfp = new PowersoftRibbonGroupTriple();
            cfq = new PowersoftRibbonGroupButton();
            chc = new PowersoftRibbonGroupButton();
            cgf = new PowersoftRibbonGroup();
            cgg = new PowersoftRibbonGroupTriple();
            cgh = new PowersoftRibbonGroupButton();
            cin = new PowersoftRibbonGroupButton();
            cga = new PowersoftRibbonTab();
            cgb = new PowersoftRibbonGroup();
            cgc = new PowersoftRibbonGroupTriple();
            cgd = new PowersoftRibbonGroupButton();
            cgi = new PowersoftContextMenu();
            cgj = new PowersoftContextMenuItems();
            cgk = new PowersoftContextMenuItem();
            cgl = new PowersoftContextMenuItem();
            cgm = new PowersoftContextMenuItem();
            cgn = new PowersoftRibbonGroup();
            cgo = new PowersoftRibbonGroupLines();
            cgp = new PowersoftRibbonGroupLabel();
            cgq = new PowersoftRibbonGroupNumericUpDown();
            // From here on come the body controls: the status strip and its label, the split
            // container, the two navigators with their pages, the tree views, the MonthCalendar,
            // the five workspaces, the calendar view and date navigator, the start panel ceu with
            // its children, the host panel cfj and the tray icon.
            ccb = new StatusStrip();
            cck = new ToolStripStatusLabel();
            ccc = new PowersoftSplitContainer();
            ccd = new PowersoftNavigator();
            cce = new ButtonSpecNavigator();
            ccf = new PowersoftPage();
            ccq = new PowersoftTreeView();
            // ccj is shared by all five tree views below. Which picture each tree shows is chosen
            // only by the ImageIndex values set on each tree.
            ccj = new ImageList(cbz);
            cdw = new PowersoftPage();
            cdy = new PowersoftTreeView();
            ccg = new PowersoftPage();
            ccp = new PowersoftTreeView();
            cch = new PowersoftPage();
            ciu = new MonthCalendar();
            cfb = new PowersoftPage();
            cfi = new PowersoftTreeView();
            cfx = new PowersoftPage();
            cfy = new PowersoftTreeView();
            // ccl is the right-hand navigator. Its six pages ccm, cdx, ccn, cco, cfc and cfz line
            // up position by position with the six left pages of ccd.
            ccl = new PowersoftNavigator();
            ccm = new PowersoftPage();
            cdr = new PowersoftDockableWorkspace();
            cdx = new PowersoftPage();
            cdz = new PowersoftDockableWorkspace();
            ccn = new PowersoftPage();
            cfg = new PowersoftDockableWorkspace();
            cco = new PowersoftPage();
            civ = new CalendarView();
            ciw = new DateNavigator();
            cfc = new PowersoftPage();
            cfr = new PowersoftDockableWorkspace();
            cfz = new PowersoftPage();
            cge = new PowersoftDockableWorkspace();
            // ceu is a second full-size panel that shares cfj with the split container ccc; see
            // the z-order note at cfj below.
            ceu = new PowersoftPanel();
            cev = new JALVIVIK.Packages.ListControl.ListControl();
            cew = new PowersoftLabel();
            cex = new PowersoftLabel();
            cey = new PowersoftButton();
            cez = new PowersoftButton();
            cfa = new PowersoftButton();
            cfj = new Panel();
            // The tray icon is created with cbz, so it is released when cbz is disposed, not when
            // the form's controls are.
            cie = new NotifyIcon(cbz);
            ((ISupportInitialize)(cca)).BeginInit();
            // The suspend phase switches every component that later receives children or many
            // properties into an initializing or suspended state, so layout runs once at the end
            // instead of after each setting. The navigator ccd and the five workspaces get
            // BeginInit only, while the pages and panels also get SuspendLayout. This asymmetry is
            // mirrored exactly in the resume phase.
            ccb.SuspendLayout();
            ((ISupportInitialize)(ccc)).BeginInit();
            ((ISupportInitialize)(ccc.Panel1)).BeginInit();
            ccc.Panel1.SuspendLayout();
            ((ISupportInitialize)(ccc.Panel2)).BeginInit();
            ccc.Panel2.SuspendLayout();
            ccc.SuspendLayout();
            ((ISupportInitialize)(ccd)).BeginInit();
            ((ISupportInitialize)(ccf)).BeginInit();
            ccf.SuspendLayout();
            ((ISupportInitialize)(cdw)).BeginInit();
            cdw.SuspendLayout();
            ((ISupportInitialize)(ccg)).BeginInit();
            ccg.SuspendLayout();
            ((ISupportInitialize)(cch)).BeginInit();
            cch.SuspendLayout();
            ((ISupportInitialize)(cfb)).BeginInit();
            cfb.SuspendLayout();
            ((ISupportInitialize)(cfx)).BeginInit();
            cfx.SuspendLayout();
            ((ISupportInitialize)(ccl)).BeginInit();
            ccl.SuspendLayout();
            ((ISupportInitialize)(ccm)).BeginInit();
            ccm.SuspendLayout();
            ((ISupportInitialize)(cdr)).BeginInit();
            ((ISupportInitialize)(cdx)).BeginInit();
            cdx.SuspendLayout();
            ((ISupportInitialize)(cdz)).BeginInit();
            ((ISupportInitialize)(ccn)).BeginInit();
            ccn.SuspendLayout();
            ((ISupportInitialize)(cfg)).BeginInit();
            ((ISupportInitialize)(cco)).BeginInit();
            cco.SuspendLayout();
            ((ISupportInitialize)(cfc)).BeginInit();
            cfc.SuspendLayout();
            ((ISupportInitialize)(cfr)).BeginInit();
            ((ISupportInitialize)(cfz)).BeginInit();
            cfz.SuspendLayout();
            ((ISupportInitialize)(cge)).BeginInit();
            ((ISupportInitialize)(ceu)).BeginInit();
            ceu.SuspendLayout();
            cfj.SuspendLayout();
            // The form suspends itself last, so its own layout waits until every child has been
            // configured; it is resumed last, with a PerformLayout.
            SuspendLayout();
            // 
            // cca
            // 
            cca.AllowFormIntegrate = false;
            // cfh is the ribbon's only button spec. It is hidden when configured below, so the
            // ribbon shows no extra button until code sets cfh.Visible.
            cca.ButtonSpecs.AddRange(new ButtonSpecAny[] {
            cfh});
            cca.ImeMode = ImeMode.NoControl;
            cca.InDesignHelperMode = true;
            cca.Name = ad.he(-952767285);
            // Quick-access order is ces, cet, cho, chp. cet is hidden and cho and chp start
            // disabled, so at startup only ces is clickable.
            cca.QATButtons.AddRange(new Component[] {
            ces,
            cet,
            cho,
            chp});
            // 
            // cca.RibbonAppButton
            // 
            cca.RibbonAppButton.AppButtonBaseColorDark = Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(161)))), ((int)(((byte)(18)))));
            cca.RibbonAppButton.AppButtonBaseColorLight = Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(212)))), ((int)(((byte)(46)))));
            // Menu order, top to bottom: cee, cef, separator, ceh, cei, separator, cek, then the
            // three submenus cep, ceq and cer, then ceo, cel, cem and cen. ceh and cei share the
            // same image and the same ad.he text value, but ceh is hidden; the visible entry
            // therefore runs cei's handler ckj, not ceh's cki.
            cca.RibbonAppButton.AppButtonMenuItems.AddRange(new PowersoftContextMenuItemBase[] {
            cee,
            cef,
            ceg,
            ceh,
            cei,
            cej,
            cek,
            cep,
            ceq,
            cer,
            ceo,
            cel,
            cem,
            cen});
            // Minimum size of the recent-documents area of the application menu: 300 by 250
            // pixels.
            cca.RibbonAppButton.AppButtonMinRecentSize = new Size(300, 250);
            cca.RibbonAppButton.AppButtonText = ad.he(-952767239);
            // Each built-in ribbon caption, such as the Minimize command or the color picker
            // headings, is replaced through an ad.he call, the same way as every other visible
            // text in this method.
            cca.RibbonStrings.CustomizeQuickAccessToolbar = ad.he(-952767241);
            cca.RibbonStrings.Minimize = ad.he(-952767179);
            cca.RibbonStrings.MoreColors = ad.he(-952767137);
            cca.RibbonStrings.RecentColors = ad.he(-952767162);
            cca.RibbonStrings.RecentDocuments = ad.he(-952767121);
            cca.RibbonStrings.ShowAboveRibbon = ad.he(-952767094);
            cca.RibbonStrings.ShowBelowRibbon = ad.he(-952767059);
            cca.RibbonStrings.ShowQATAboveRibbon = ad.he(-952767040);
            cca.RibbonStrings.ShowQATBelowRibbon = ad.he(-952766915);
            cca.RibbonStrings.StandardColors = ad.he(-952766857);
            cca.RibbonStrings.ThemeColors = ad.he(-952766832);
            // Tab order is cci, cea, ccr, ccs, cfk, cga. The selected tab is set to the first one,
            // cci, so the window opens on that tab.
            cca.RibbonTabs.AddRange(new PowersoftRibbonTab[] {
            cci,
            cea,
            ccr,
            ccs,
            cfk,
            cga});
            cca.SelectedContext = null;
            cca.SelectedTab = cci;
            // The ribbon is 1291 by 115. The 115 matches the y position of the host panel cfj, and
            // 1291 is the client width of the form.
            cca.Size = new Size(1291, 115);
            cca.TabIndex = 0;
            // 
            // cfh
            // 
            cfh.Checked = ButtonCheckState.Unchecked;
            // cfh is hidden at the end of this block. While hidden it cannot be clicked, so its
            // handler ckx is reached only after code makes it visible.
            cfh.Image = Properties.Resources.cloud_download16;
            cfh.Text = ad.he(-952766792);
            cfh.UniqueName = ad.he(-952766809);
            cfh.Visible = false;
            cfh.Click += new EventHandler(ckx);
            // 
            // ces
            // 
            ces.Image = Properties.Resources.save16;
            ces.Text = ad.he(-952766722);
            ces.ToolTipTitle = ad.he(-952766750);
            ces.Click += new EventHandler(ckp);
            // 
            // cet
            // 
            cet.Image = Properties.Resources.save16;
            // cet uses the same ad.he value for both its text and its tooltip. That same value is
            // also used as TextLine1 on the save buttons cif, cig, cii and cij. cet stays hidden,
            // and its handler is cko.
            cet.Text = ad.he(-952783766);
            cet.ToolTipTitle = ad.he(-952783766);
            cet.Visible = false;
            cet.Click += new EventHandler(cko);
            // 
            // cho
            // 
            cho.Enabled = false;
            cho.Image = Properties.Resources.undo16;
            cho.ToolTipTitle = ad.he(-952766699);
            cho.Click += new EventHandler(clt);
            // 
            // chp
            // 
            chp.Enabled = false;
            chp.Image = Properties.Resources.redo16;
            chp.ToolTipTitle = ad.he(-952766716);
            chp.Click += new EventHandler(clu);
            // 
            // cee
            // 
            cee.Image = Properties.Resources.address_book_new;
            cee.Text = ad.he(-952766670);
            cee.Click += new EventHandler(ckg);
            // 
            // cef
            // 
            cef.Image = Properties.Resources.folder_open;
            cef.Text = ad.he(-952766632);
            cef.Click += new EventHandler(ckh);
            // 
            // ceh
            // 
            ceh.Image = Properties.Resources.menu_storage_floppy;
            // This entry is hidden; its twin cei directly below carries the same text and image
            // and is the one users see.
            ceh.Text = ad.he(-952766642);
            ceh.Visible = false;
            ceh.Click += new EventHandler(cki);
            // 
            // cei
            // 
            cei.Image = Properties.Resources.menu_storage_floppy;
            cei.Text = ad.he(-952766642);
            cei.Click += new EventHandler(ckj);
            // 
            // cek
            // 
            cek.Image = Properties.Resources.application_tools;
            // cek calls ckk.
            cek.Text = ad.he(-952766595);
            cek.Click += new EventHandler(ckk);
            // 
            // cep
            // 
            cep.Image = Properties.Resources.datasheet_export;
            // cep has no Click handler of its own. Its actions come only from the entries of its
            // split submenu cji.
            cep.Items.AddRange(new PowersoftContextMenuItemBase[] {
            cji});
            cep.SplitSubMenu = true;
            cep.Text = ad.he(-952766611);
            // 
            // cji
            // 
            cji.Items.AddRange(new PowersoftContextMenuItemBase[] {
            cjj,
            cjk,
            cjl,
            cjm});
            // 
            // cjj
            // 
            cjj.ExtraText = string.Empty;
            cjj.Text = ad.he(-952766611);
            // 
            // cjk
            // 
            cjk.Text = ad.he(-952766588);
            // First export choice calls cmi; the matching import choice cjp calls cml. The second
            // and third pairs follow the same pattern: cmj and cmm, then cmk and cmn.
            cjk.Click += new EventHandler(cmi);
            // 
            // cjl
            // 
            cjl.Text = ad.he(-952766549);
            cjl.Click += new EventHandler(cmj);
            // 
            // cjm
            // 
            cjm.Text = ad.he(-952766509);
            cjm.Click += new EventHandler(cmk);
            // 
            // ceq
            // 
            ceq.Image = Properties.Resources.datasheet_import;
            // ceq mirrors cep. It has no Click handler, its submenu cjn repeats the heading text
            // as ceq's own text, and its three entries call cml, cmm and cmn.
            ceq.Items.AddRange(new PowersoftContextMenuItemBase[] {
            cjn});
            ceq.SplitSubMenu = true;
            ceq.Text = ad.he(-952766470);
            // 
            // cjn
            // 
            cjn.Items.AddRange(new PowersoftContextMenuItemBase[] {
            cjo,
            cjp,
            cjq,
            cjr});
            // 
            // cjo
            // 
            cjo.ExtraText = string.Empty;
            cjo.Text = ad.he(-952766470);
            // 
            // cjp
            // 
            cjp.Text = ad.he(-952766588);
            cjp.Click += new EventHandler(cml);
            // 
            // cjq
            // 
            cjq.Text = ad.he(-952766549);
            cjq.Click += new EventHandler(cmm);
            // 
            // cjr
            // 
            cjr.Text = ad.he(-952766509);
            cjr.Click += new EventHandler(cmn);
            // 
            // cer
            // 
            cer.Image = Properties.Resources.microsoft_word_icon;
            // cer's submenu cjt has a heading and two entries, cjv and cjw, which call cne and
            // cnf; cer itself has no handler.
            cer.Items.AddRange(new PowersoftContextMenuItemBase[] {
            cjt});
            cer.SplitSubMenu = true;
            cer.Text = ad.he(-952823788);
            // 
            // cjt
            // 
            cjt.Items.AddRange(new PowersoftContextMenuItemBase[] {
            cju,
            cjv,
            cjw});
            // 
            // cju
            // 
            cju.ExtraText = string.Empty;
            cju.Text = ad.he(-952823788);
            // 
            // cjv
            // 
            cjv.Text = ad.he(-952767385);
            cjv.Click += new EventHandler(cne);
            // 
            // cjw
            // 
            cjw.Text = ad.he(-952823750);
            cjw.Click += new EventHandler(cnf);
            // 
            // ceo
            // 
            ceo.Image = Properties.Resources.home_delete2;
            ceo.Text = ad.he(-952823718);
            ceo.Click += new EventHandler(cli);
            // 
            // cel
            // 
            cel.Image = Properties.Resources.info;
            cel.Text = ad.he(-952823686);
            cel.Click += new EventHandler(ckl);
            // 
            // cem
            // 
            cem.Image = Properties.Resources.internet_download;
            cem.Text = ad.he(-952823698);
            cem.Click += new EventHandler(ckm);
            // 
            // cen
            // 
            cen.Image = Properties.Resources.close_window;
            cen.Text = ad.he(-952823667);
            cen.Click += new EventHandler(ckn);
            // 
            // cci
            // 
            cci.Groups.AddRange(new PowersoftRibbonGroup[] {
            ccu,
            ccw,
            cfd,
            cip,
            cjf});
            cci.Text = ad.he(-952823622);
            // 
            // ccu
            // 
            ccu.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            ccv,
            cil,
            chm,
            chg});
            ccu.TextLine1 = ad.he(-952823639);
            // 
            // ccv
            // 
            ccv.Items.AddRange(new PowersoftRibbonGroupItem[] {
            cif,
            chk,
            chl});
            // 
            // cif
            // 
            cif.ImageLarge = Properties.Resources.menu_storage_floppy;
            // Only some buttons on this tab set a KeyTip: cif, chk, chl, chn, chh, chi, cid, ccy,
            // cff and cft. The others can only be reached by mouse or by the default key handling
            // of the ribbon.
            cif.KeyTip = ad.he(-952794427);
            cif.TextLine1 = ad.he(-952783766);
            cif.TextLine2 = ad.he(-952823642);
            cif.Click += new EventHandler(cmc);
            // 
            // chk
            // 
            chk.ImageLarge = Properties.Resources.account_book_add2;
            chk.KeyTip = ad.he(-952794403);
            chk.TextLine1 = ad.he(-952794365);
            chk.Click += new EventHandler(ckc);
            // 
            // chl
            // 
            chl.ImageLarge = Properties.Resources.account_book_import;
            // chl and chh use the same KeyTip value; chh is hidden below.
            chl.KeyTip = ad.he(-952823595);
            chl.TextLine1 = ad.he(-952764700);
            chl.TextLine2 = ad.he(-952823603);
            chl.Click += new EventHandler(ckd);
            // 
            // cil
            // 
            cil.Items.AddRange(new PowersoftRibbonGroupItem[] {
            cim});
            // 
            // cim
            // 
            cim.ImageLarge = Properties.Resources.account_book_ok2;
            // cim is the only item in triple cil and it is hidden, so cil shows nothing and cmh is
            // reached only after cim is made visible.
            cim.TextLine1 = ad.he(-952762591);
            cim.TextLine2 = ad.he(-952823553);
            cim.Visible = false;
            cim.Click += new EventHandler(cmh);
            // 
            // chm
            // 
            chm.Items.AddRange(new PowersoftRibbonGroupItem[] {
            chn});
            // 
            // chn
            // 
            chn.ImageLarge = Properties.Resources.cells_column_insert;
            chn.KeyTip = ad.he(-952794419);
            chn.TextLine1 = ad.he(-952823582);
            chn.TextLine2 = ad.he(-952823543);
            chn.Click += new EventHandler(cke);
            // 
            // chg
            // 
            chg.Items.AddRange(new PowersoftRibbonGroupItem[] {
            chh,
            chi});
            // 
            // chh
            // 
            chh.ImageLarge = Properties.Resources.book_open_edit;
            chh.KeyTip = ad.he(-952823595);
            chh.TextLine1 = ad.he(-952823491);
            chh.Visible = false;
            chh.Click += new EventHandler(clq);
            // 
            // chi
            // 
            chi.ImageLarge = Properties.Resources.list_numbers;
            // chi calls clr. Its TextLine1 value is reused on cik further down this tab.
            chi.KeyTip = ad.he(-952788066);
            chi.TextLine1 = ad.he(-952823505);
            chi.TextLine2 = ad.he(-952823458);
            chi.Click += new EventHandler(clr);
            // 
            // ccw
            // 
            ccw.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            ccx});
            ccw.TextLine1 = ad.he(-952823477);
            // 
            // ccx
            // 
            ccx.Items.AddRange(new PowersoftRibbonGroupItem[] {
            cid,
            ccy});
            // 
            // cid
            // 
            cid.ImageLarge = Properties.Resources.printer;
            cid.KeyTip = ad.he(-952823430);
            cid.TextLine1 = ad.he(-952823477);
            cid.TextLine2 = ad.he(-952823437);
            cid.Click += new EventHandler(cmb);
            // 
            // ccy
            // 
            ccy.ImageLarge = Properties.Resources.printer;
            ccy.KeyTip = ad.he(-952823399);
            ccy.TextLine1 = ad.he(-952823477);
            ccy.TextLine2 = ad.he(-952823407);
            ccy.Click += new EventHandler(ckt);
            // 
            // cfd
            // 
            cfd.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            cfe,
            cht});
            cfd.TextLine1 = ad.he(-952775324);
            // 
            // cfe
            // 
            cfe.Items.AddRange(new PowersoftRibbonGroupItem[] {
            cff,
            cft});
            // 
            // cff
            // 
            cff.ImageLarge = Properties.Resources.export_to_excel;
            cff.KeyTip = ad.he(-952823424);
            cff.TextLine1 = ad.he(-952823367);
            cff.Click += new EventHandler(ckv);
            // 
            // cft
            // 
            cft.ImageLarge = Properties.Resources.export_pdf;
            cft.KeyTip = ad.he(-952823381);
            cft.TextLine1 = ad.he(-952823388);
            cft.TextLine2 = ad.he(-952823340);
            cft.Click += new EventHandler(clb);
            // 
            // cht
            // 
            cht.Items.AddRange(new PowersoftRibbonGroupItem[] {
            chu,
            cik});
            // 
            // chu
            // 
            chu.ImageLarge = Properties.Resources.export_to_excel;
            chu.TextLine1 = ad.he(-952823388);
            chu.TextLine2 = ad.he(-952823340);
            chu.Click += new EventHandler(clw);
            // 
            // cik
            // 
            cik.ImageLarge = Properties.Resources.export_to_excel;
            cik.TextLine1 = ad.he(-952823505);
            cik.TextLine2 = ad.he(-952823301);
            cik.Click += new EventHandler(cmg);
            // 
            // cip
            // 
            cip.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            ciq});
            cip.TextLine1 = ad.he(-952764700);
            // 
            // ciq
            // 
            ciq.Items.AddRange(new PowersoftRibbonGroupItem[] {
            cir,
            cjs});
            // 
            // cir
            // 
            cir.ImageLarge = Properties.Resources.import_from_excel;
            cir.TextLine1 = ad.he(-952823320);
            cir.TextLine2 = ad.he(-952792128);
            cir.Click += new EventHandler(cmp);
            // 
            // cjs
            // 
            cjs.ImageLarge = Properties.Resources.import_from_excel;
            cjs.TextLine1 = ad.he(-952823272);
            cjs.TextLine2 = ad.he(-952768945);
            cjs.Click += new EventHandler(cmq);
            // 
            // cjf
            // 
            cjf.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            cjg});
            cjf.TextLine1 = ad.he(-952823286);
            // 
            // cjg
            // 
            cjg.Items.AddRange(new PowersoftRibbonGroupItem[] {
            cjh});
            // 
            // cjh
            // 
            cjh.ImageLarge = Properties.Resources.chart_pie_3d;
            // cjh is the only button of the last group cjf on this tab and calls cnd.
            cjh.TextLine1 = ad.he(-952823239);
            cjh.Click += new EventHandler(cnd);
            // 
            // cea
            // 
            cea.Groups.AddRange(new PowersoftRibbonGroup[] {
            cgx,
            ceb,
            cfu});
            cea.Text = ad.he(-952781522);
            // 
            // cgx
            // 
            cgx.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            cgy});
            cgx.TextLine1 = ad.he(-952823639);
            // 
            // cgy
            // 
            cgy.Items.AddRange(new PowersoftRibbonGroupItem[] {
            cig,
            cgz});
            // 
            // cig
            // 
            cig.ImageLarge = Properties.Resources.menu_storage_floppy;
            cig.TextLine1 = ad.he(-952783766);
            cig.TextLine2 = ad.he(-952823642);
            cig.Click += new EventHandler(cmd);
            // 
            // cgz
            // 
            cgz.ImageLarge = Properties.Resources.calendar_add2;
            cgz.TextLine1 = ad.he(-952823253);
            cgz.TextLine2 = ad.he(-952823207);
            cgz.Click += new EventHandler(clm);
            // 
            // ceb
            // 
            ceb.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            cec});
            ceb.TextLine1 = ad.he(-952823477);
            // 
            // cec
            // 
            cec.Items.AddRange(new PowersoftRibbonGroupItem[] {
            ced});
            // 
            // ced
            // 
            ced.ImageLarge = Properties.Resources.printer;
            ced.TextLine1 = ad.he(-952823477);
            ced.TextLine2 = ad.he(-952823407);
            ced.Click += new EventHandler(cku);
            // 
            // cfu
            // 
            cfu.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            cfv});
            cfu.TextLine1 = ad.he(-952775324);
            // 
            // cfv
            // 
            cfv.Items.AddRange(new PowersoftRibbonGroupItem[] {
            cfw,
            chv});
            // 
            // cfw
            // 
            cfw.ButtonType = GroupButtonType.DropDown;
            // A DropDown-type button has no Click handler here; its work is done by the entries of
            // the menu given in PowersoftContextMenu. For cfw that is cgt, whose entries cgv and
            // cgw call clk and cll.
            cfw.ImageLarge = Properties.Resources.export_pdf;
            cfw.PowersoftContextMenu = cgt;
            cfw.TextLine1 = ad.he(-952823388);
            cfw.TextLine2 = ad.he(-952823224);
            // 
            // cgt
            // 
            cgt.Items.AddRange(new PowersoftContextMenuItemBase[] {
            cgu});
            // 
            // cgu
            // 
            cgu.Items.AddRange(new PowersoftContextMenuItemBase[] {
            cgv,
            cgw});
            // 
            // cgv
            // 
            cgv.Text = ad.he(-952823172);
            cgv.Click += new EventHandler(clk);
            // 
            // cgw
            // 
            cgw.Text = ad.he(-952823141);
            cgw.Click += new EventHandler(cll);
            // 
            // chv
            // 
            chv.ButtonType = GroupButtonType.DropDown;
            // chv is built the same way as cfw but with the chx menu. Its entries chz and cia
            // reuse cgv's and cgw's text values and call clz and cly.
            chv.ImageLarge = Properties.Resources.export_to_excel;
            chv.PowersoftContextMenu = chx;
            chv.TextLine1 = ad.he(-952823388);
            chv.TextLine2 = ad.he(-952823224);
            // 
            // chx
            // 
            chx.Items.AddRange(new PowersoftContextMenuItemBase[] {
            chy});
            // 
            // chy
            // 
            chy.Items.AddRange(new PowersoftContextMenuItemBase[] {
            chz,
            cia});
            // 
            // chz
            // 
            chz.Text = ad.he(-952823172);
            chz.Click += new EventHandler(clz);
            // 
            // cia
            // 
            cia.Text = ad.he(-952823141);
            cia.Click += new EventHandler(cly);
            // 
            // ccr
            // 
            ccr.Groups.AddRange(new PowersoftRibbonGroup[] {
            cct,
            ccz,
            cdo,
            chd,
            chq});
            ccr.Text = ad.he(-952823166);
            // 
            // cct
            // 
            cct.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            cih,
            cha,
            cis});
            cct.TextLine1 = ad.he(-952823118);
            // 
            // cih
            // 
            cih.Items.AddRange(new PowersoftRibbonGroupItem[] {
            cii});
            // 
            // cii
            // 
            cii.ImageLarge = Properties.Resources.menu_storage_floppy;
            cii.TextLine1 = ad.he(-952783766);
            cii.TextLine2 = ad.he(-952823642);
            cii.Click += new EventHandler(cme);
            // 
            // cha
            // 
            cha.Items.AddRange(new PowersoftRibbonGroupItem[] {
            chb,
            chw,
            cic});
            // 
            // chb
            // 
            chb.ImageLarge = Properties.Resources.LOGO_PRINODOR_1__03;
            // chb calls cln. chw calls clx and cic calls cma; cic reuses the same import caption
            // value used by chl, cfn and the cip group.
            chb.TextLine1 = ad.he(-952823078);
            chb.TextLine2 = ad.he(-952794937);
            chb.Click += new EventHandler(cln);
            // 
            // chw
            // 
            chw.ImageLarge = Properties.Resources.employees_option;
            chw.TextLine1 = ad.he(-952823090);
            chw.TextLine2 = ad.he(-952823044);
            chw.Click += new EventHandler(clx);
            // 
            // cic
            // 
            cic.ImageLarge = Properties.Resources.clipboard_import;
            cic.TextLine1 = ad.he(-952764700);
            cic.TextLine2 = ad.he(-952823068);
            cic.Click += new EventHandler(cma);
            // 
            // cis
            // 
            cis.Items.AddRange(new PowersoftRibbonGroupItem[] {
            cit,
            cje});
            // 
            // cit
            // 
            cit.ImageLarge = Properties.Resources.employee_man_update;
            // cit and cje, the last two buttons of cct, call cmr and cnc.
            cit.TextLine1 = ad.he(-952823017);
            cit.Click += new EventHandler(cmr);
            // 
            // cje
            // 
            cje.ImageLarge = Properties.Resources.import_pdf;
            cje.TextLine1 = ad.he(-952822984);
            cje.TextLine2 = ad.he(-952822995);
            cje.Click += new EventHandler(cnc);
            // 
            // ccz
            // 
            ccz.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            cda});
            ccz.TextLine1 = ad.he(-952823477);
            // 
            // cda
            // 
            cda.Items.AddRange(new PowersoftRibbonGroupItem[] {
            cdb});
            // 
            // cdb
            // 
            cdb.ImageLarge = Properties.Resources.printer;
            cdb.TextLine1 = ad.he(-952823477);
            cdb.TextLine2 = ad.he(-952823407);
            // The print button cdb is wired to cjz. cjz is also wired to the cdy tree's selection
            // and double-click events and to the cfg workspace's ActivePageChanged event, because
            // C# picks a compatible overload, or one method taking a base EventArgs parameter, for
            // each delegate type. Changing cjz therefore affects all of these controls.
            cdb.Click += new EventHandler(cjz);
            // 
            // cdo
            // 
            cdo.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            cdp,
            cgr});
            cdo.TextLine1 = ad.he(-952822954);
            // 
            // cdp
            // 
            cdp.Items.AddRange(new PowersoftRibbonGroupItem[] {
            cdq});
            // 
            // cdq
            // 
            cdq.ImageLarge = Properties.Resources.organization_vendor;
            cdq.TextLine1 = ad.he(-952765089);
            cdq.TextLine2 = ad.he(-952822919);
            // cdq's Click is wired to cka, the same name used for the cfi tree events and the cfr
            // workspace's ActivePageChanged event.
            cdq.Click += new EventHandler(cka);
            // 
            // cgr
            // 
            cgr.Items.AddRange(new PowersoftRibbonGroupItem[] {
            cgs});
            // 
            // cgs
            // 
            cgs.ImageLarge = Properties.Resources.book;
            cgs.TextLine1 = ad.he(-952823090);
            cgs.TextLine2 = ad.he(-952822923);
            // cgs calls clj. Its TextLine1 value is the same one chw uses.
            cgs.Click += new EventHandler(clj);
            // 
            // chd
            // 
            chd.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            che});
            chd.TextLine1 = ad.he(-952775324);
            // 
            // che
            // 
            che.Items.AddRange(new PowersoftRibbonGroupItem[] {
            chf,
            cio});
            // 
            // chf
            // 
            chf.ImageLarge = Properties.Resources.export_to_excel;
            // chf and cio are both export buttons with a spreadsheet image and call clp and cmo.
            // cio's text pair matches cir on the first tab.
            chf.TextLine1 = ad.he(-952823166);
            chf.Click += new EventHandler(clp);
            // 
            // cio
            // 
            cio.ImageLarge = Properties.Resources.export_to_excel;
            cio.TextLine1 = ad.he(-952823320);
            cio.TextLine2 = ad.he(-952792128);
            cio.Click += new EventHandler(cmo);
            // 
            // chq
            // 
            chq.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            chr});
            chq.TextLine1 = ad.he(-952822940);
            // 
            // chr
            // 
            chr.Items.AddRange(new PowersoftRibbonGroupItem[] {
            chs});
            // 
            // chs
            // 
            chs.ImageLarge = Properties.Resources.table_field;
            chs.TextLine1 = ad.he(-952822896);
            chs.TextLine2 = ad.he(-952822899);
            // chs is the only button in group chq and calls clv.
            chs.Click += new EventHandler(clv);
            // 
            // ccs
            // 
            ccs.Groups.AddRange(new PowersoftRibbonGroup[] {
            cdc,
            cde,
            cdh});
            ccs.Text = ad.he(-952822852);
            // 
            // cdc
            // 
            cdc.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            cdd,
            cdt,
            cix});
            cdc.TextLine1 = ad.he(-952823639);
            // 
            // cdd
            // 
            cdd.Items.AddRange(new PowersoftRibbonGroupItem[] {
            cds});
            // 
            // cds
            // 
            cds.ButtonType = GroupButtonType.DropDown;
            // cds is a drop-down button whose menu ciz holds a single item collection, cja. Inside
            // cja, the one clickable entry cjb sits between the two headings cjd and cjc and calls
            // cmy.
            cds.ImageLarge = Properties.Resources.calendar_add21;
            cds.PowersoftContextMenu = ciz;
            cds.TextLine1 = ad.he(-952765089);
            // 
            // ciz
            // 
            ciz.Items.AddRange(new PowersoftContextMenuItemBase[] {
            cja});
            // 
            // cja
            // 
            cja.Items.AddRange(new PowersoftContextMenuItemBase[] {
            cjd,
            cjb,
            cjc});
            // With StandardStyle off, cja draws with the library's non-standard item style rather
            // than its default look.
            cja.StandardStyle = false;
            // 
            // cjd
            // 
            cjd.ExtraText = string.Empty;
            cjd.Text = ad.he(-952822870);
            // 
            // cjb
            // 
            cjb.Text = ad.he(-952822824);
            cjb.Click += new EventHandler(cmy);
            // 
            // cjc
            // 
            cjc.ExtraText = string.Empty;
            cjc.Text = ad.he(-952822835);
            // 
            // cdt
            // 
            cdt.Items.AddRange(new PowersoftRibbonGroupItem[] {
            cdu,
            cdv});
            // 
            // cdu
            // 
            cdu.ImageLarge = Properties.Resources.account_book_edit;
            cdu.ImageSmall = Properties.Resources.calendar_info;
            cdu.TextLine1 = ad.he(-952822788);
            // cdu calls cmz, cdv calls cna and ciy calls cmx.
            cdu.Click += new EventHandler(cmz);
            // 
            // cdv
            // 
            cdv.ImageSmall = Properties.Resources.calendar_delete21;
            cdv.TextLine1 = ad.he(-952772603);
            cdv.Click += new EventHandler(cna);
            // 
            // cix
            // 
            cix.Items.AddRange(new PowersoftRibbonGroupItem[] {
            ciy});
            // 
            // ciy
            // 
            ciy.ImageLarge = Properties.Resources.calendar2;
            ciy.TextLine1 = ad.he(-952822807);
            ciy.Click += new EventHandler(cmx);
            // 
            // cde
            // 
            cde.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            cdf});
            // The whole print group cde is hidden, so cdg and its handler cmw cannot be reached
            // from the ribbon until cde is shown.
            cde.TextLine1 = ad.he(-952823477);
            cde.Visible = false;
            // 
            // cdf
            // 
            cdf.Items.AddRange(new PowersoftRibbonGroupItem[] {
            cdg});
            // 
            // cdg
            // 
            cdg.ImageLarge = Properties.Resources.printer;
            cdg.TextLine1 = ad.he(-952823477);
            cdg.Click += new EventHandler(cmw);
            // 
            // cdh
            // 
            cdh.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            cdi,
            cdm});
            // The view group cdh has four buttons. cdj, cdk and cdl call cms, cmt and cmu, and cdn
            // in its own triple calls cmv; cdl and cdn share the same image.
            cdh.TextLine1 = ad.he(-952822813);
            // 
            // cdi
            // 
            cdi.Items.AddRange(new PowersoftRibbonGroupItem[] {
            cdj,
            cdk,
            cdl});
            // 
            // cdj
            // 
            cdj.ImageLarge = Properties.Resources.calendar_selection_day1;
            cdj.TextLine1 = ad.he(-952822774);
            cdj.Click += new EventHandler(cms);
            // 
            // cdk
            // 
            cdk.ImageLarge = Properties.Resources.calendar_selection_week;
            cdk.TextLine1 = ad.he(-952822780);
            cdk.Click += new EventHandler(cmt);
            // 
            // cdl
            // 
            cdl.ImageLarge = Properties.Resources.calendar_selection_year;
            cdl.TextLine1 = ad.he(-952822735);
            cdl.Click += new EventHandler(cmu);
            // 
            // cdm
            // 
            cdm.Items.AddRange(new PowersoftRibbonGroupItem[] {
            cdn});
            // 
            // cdn
            // 
            cdn.ImageLarge = Properties.Resources.calendar_selection_year;
            cdn.TextLine1 = ad.he(-952822741);
            cdn.Click += new EventHandler(cmv);
            // 
            // cfk
            // 
            cfk.Groups.AddRange(new PowersoftRibbonGroup[] {
            cfl,
            cfo,
            cgf});
            cfk.Text = ad.he(-952773573);
            // 
            // cfl
            // 
            cfl.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            cib,
            cfm});
            cfl.TextLine1 = ad.he(-952823639);
            // 
            // cib
            // 
            cib.Items.AddRange(new PowersoftRibbonGroupItem[] {
            cij});
            // 
            // cij
            // 
            cij.ImageLarge = Properties.Resources.menu_storage_floppy;
            cij.TextLine1 = ad.he(-952783766);
            cij.TextLine2 = ad.he(-952823642);
            cij.Click += new EventHandler(cmf);
            // 
            // cfm
            // 
            cfm.Items.AddRange(new PowersoftRibbonGroupItem[] {
            cfn,
            cfs,
            chj});
            // 
            // cfn
            // 
            cfn.ImageLarge = Properties.Resources.import_from_excel;
            cfn.TextLine1 = ad.he(-952764700);
            cfn.TextLine2 = ad.he(-952822747);
            // cfn calls cky. cfs and chj reuse chb's image and TextLine2 value and call cla and
            // cls.
            cfn.Click += new EventHandler(cky);
            // 
            // cfs
            // 
            cfs.ImageLarge = Properties.Resources.LOGO_PRINODOR_1__03;
            cfs.TextLine1 = ad.he(-952822699);
            cfs.TextLine2 = ad.he(-952794937);
            cfs.Click += new EventHandler(cla);
            // 
            // chj
            // 
            chj.ImageLarge = Properties.Resources.LOGO_PRINODOR_1__03;
            chj.TextLine1 = ad.he(-952822664);
            chj.TextLine2 = ad.he(-952794937);
            chj.Click += new EventHandler(cls);
            // 
            // cfo
            // 
            cfo.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            cfp});
            cfo.TextLine1 = ad.he(-952823477);
            // 
            // cfp
            // 
            cfp.Items.AddRange(new PowersoftRibbonGroupItem[] {
            cfq,
            chc});
            // 
            // cfq
            // 
            cfq.ImageLarge = Properties.Resources.printer;
            cfq.TextLine1 = ad.he(-952823477);
            cfq.TextLine2 = ad.he(-952823407);
            // cfq calls ckz, and chc, with its own check-print image, calls clo.
            cfq.Click += new EventHandler(ckz);
            // 
            // chc
            // 
            chc.ImageLarge = Properties.Resources.check_print;
            chc.TextLine1 = ad.he(-952822687);
            chc.TextLine2 = ad.he(-952822639);
            chc.Click += new EventHandler(clo);
            // 
            // cgf
            // 
            cgf.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            cgg});
            cgf.TextLine1 = ad.he(-952775324);
            // 
            // cgg
            // 
            cgg.Items.AddRange(new PowersoftRibbonGroupItem[] {
            cgh,
            cin});
            // 
            // cgh
            // 
            cgh.ImageLarge = Properties.Resources.export_to_excel;
            // cgh and cin use the same two text values. Only their images, a spreadsheet image and
            // a PDF image, and their handlers clc and cld tell them apart.
            cgh.TextLine1 = ad.he(-952773573);
            cgh.TextLine2 = ad.he(-952822653);
            cgh.Click += new EventHandler(clc);
            // 
            // cin
            // 
            cin.ImageLarge = Properties.Resources.export_pdf;
            cin.TextLine1 = ad.he(-952773573);
            cin.TextLine2 = ad.he(-952822653);
            cin.Click += new EventHandler(cld);
            // 
            // cga
            // 
            cga.Groups.AddRange(new PowersoftRibbonGroup[] {
            cgb,
            cgn});
            cga.Text = ad.he(-952822594);
            // 
            // cgb
            // 
            cgb.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            cgc});
            cgb.TextLine1 = ad.he(-952823477);
            // 
            // cgc
            // 
            cgc.Items.AddRange(new PowersoftRibbonGroupItem[] {
            cgd});
            // 
            // cgd
            // 
            cgd.ButtonType = GroupButtonType.DropDown;
            cgd.ImageLarge = Properties.Resources.printer;
            cgd.PowersoftContextMenu = cgi;
            cgd.TextLine1 = ad.he(-952823477);
            // 
            // cgi
            // 
            cgi.Items.AddRange(new PowersoftContextMenuItemBase[] {
            cgj});
            // 
            // cgj
            // 
            cgj.Items.AddRange(new PowersoftContextMenuItemBase[] {
            cgk,
            cgl,
            cgm});
            // 
            // cgk
            // 
            cgk.Text = ad.he(-952822611);
            cgk.Click += new EventHandler(cle);
            // 
            // cgl
            // 
            cgl.Text = ad.he(-952822575);
            cgl.Click += new EventHandler(clf);
            // 
            // cgm
            // 
            cgm.Text = ad.he(-952822590);
            cgm.Click += new EventHandler(clg);
            // 
            // cgn
            // 
            cgn.Items.AddRange(new PowersoftRibbonGroupContainer[] {
            cgo});
            cgn.TextLine1 = ad.he(-952823639);
            // 
            // cgo
            // 
            cgo.Items.AddRange(new PowersoftRibbonGroupItem[] {
            cgp,
            cgq});
            // 
            // cgp
            // 
            cgp.TextLine1 = ad.he(-952822544);
            // 
            // cgq
            // 
            cgq.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // Equal minimum and maximum widths pin the box at 80 pixels wide.
            cgq.MaximumSize = new Size(80, 0);
            cgq.MinimumSize = new Size(80, 0);
            cgq.TextAlign = HorizontalAlignment.Center;
            cgq.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // Each change of the box's value calls clh.
            cgq.ValueChanged += new EventHandler(clh);
            // 
            // ccb
            // 
            ccb.Font = new Font(ad.he(-952779901), 9F);
            ccb.Items.AddRange(new ToolStripItem[] {
            cck});
            // The strip's y position of 667 equals the client height 689 minus the strip's own
            // height of 22.
            ccb.Location = new Point(0, 667);
            ccb.Name = ad.he(-952822501);
            ccb.RenderMode = ToolStripRenderMode.ManagerRenderMode;
            ccb.Size = new Size(1291, 22);
            ccb.TabIndex = 1;
            ccb.Text = ad.he(-952822519);
            // 
            // cck
            // 
            cck.Name = ad.he(-952822468);
            cck.Size = new Size(16, 17);
            cck.Text = ad.he(-952822496);
            // 
            // ccc
            // 
            ccc.Cursor = Cursors.Default;
            ccc.Dock = DockStyle.Fill;
            ccc.Location = new Point(0, 0);
            ccc.Name = ad.he(-952822438);
            // 
            // ccc.Panel1
            // 
            ccc.Panel1.Controls.Add(ccd);
            // 
            // ccc.Panel2
            // 
            ccc.Panel2.Controls.Add(ccl);
            // Panel1 gets 237 pixels, which is also ccd's width. ccl is 1049 wide, so 1291 − 237 −
            // 1049 = 5 pixels are left for the splitter bar.
            ccc.Size = new Size(1291, 552);
            ccc.SplitterDistance = 237;
            ccc.TabIndex = 2;
            // 
            // ccd
            // 
            ccd.Button.ButtonDisplayLogic = ButtonDisplayLogic.None;
            ccd.Button.ButtonSpecs.AddRange(new ButtonSpecNavigator[] {
            cce});
            ccd.Button.CloseButtonDisplay = ButtonDisplay.Hide;
            ccd.Dock = DockStyle.Fill;
            ccd.Header.HeaderValuesPrimary.MapImage = MapPowersoftPageImage.None;
            ccd.Location = new Point(0, 0);
            ccd.Name = ad.he(-952822463);
            // In OutlookFull mode each of the six pages appears as a stacked selector. The order
            // ccf, cdw, ccg, cch, cfb, cfx matches the right navigator's ccm, cdx, ccn, cco, cfc,
            // cfz, and the pairs share images and caption values; adding a page to one side only
            // would break this position-by-position match.
            ccd.NavigatorMode = NavigatorMode.OutlookFull;
            ccd.Pages.AddRange(new PowersoftPage[] {
            ccf,
            cdw,
            ccg,
            cch,
            cfb,
            cfx});
            ccd.SelectedIndex = 0;
            ccd.Size = new Size(237, 552);
            ccd.TabIndex = 0;
            ccd.Text = ad.he(-952772026);
            // Changing the selected left page calls cjx.
            ccd.SelectedPageChanged += new EventHandler(cjx);
            // 
            // cce
            // 
            cce.Type = PaletteButtonSpecStyle.ArrowLeft;
            cce.TypeRestricted = PaletteNavButtonSpecStyle.OutlookMinimize;
            cce.UniqueName = ad.he(-952822414);
            cce.Click += new EventHandler(cjy);
            // 
            // ccf
            // 
            ccf.AutoHiddenSlideSize = new Size(200, 200);
            ccf.Controls.Add(ccq);
            ccf.Flags = 65534;
            ccf.ImageMedium = Properties.Resources.address_book_open_list;
            ccf.ImageSmall = Properties.Resources.address_book_open_list;
            ccf.LastVisibleSet = true;
            ccf.MinimumSize = new Size(200, 250);
            ccf.Name = ad.he(-952769698);
            ccf.Size = new Size(235, 295);
            ccf.Text = ad.he(-952822391);
            ccf.TextDescription = ad.he(-952822337);
            ccf.TextTitle = ad.he(-952783992);
            ccf.ToolTipTitle = ad.he(-952771968);
            ccf.UniqueName = ad.he(-952822311);
            // 
            // ccq
            // 
            ccq.Dock = DockStyle.Fill;
            ccq.HideSelection = false;
            // The ImageIndex and SelectedImageIndex of a TreeView apply to every node that does
            // not set its own. ccq uses image 3 of ccj, while the other four trees use image 2.
            ccq.ImageIndex = 3;
            ccq.ImageList = ccj;
            ccq.Location = new Point(0, 0);
            ccq.Name = ad.he(-952822288);
            ccq.SelectedImageIndex = 3;
            ccq.Size = new Size(235, 295);
            ccq.TabIndex = 1;
            // AfterSelect and NodeMouseDoubleClick both go to cjy. Double-clicking a node that is
            // not yet selected first selects it, so one double-click can reach cjy twice.
            ccq.AfterSelect += new TreeViewEventHandler(cjy);
            ccq.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(cjy);
            // 
            // ccj
            // 
            ccj.ImageStream = ((ImageListStreamer)(resources.GetObject(ad.he(-952822302))));
            ccj.TransparentColor = Color.Transparent;
            ccj.Images.SetKeyName(0, ad.he(-952822260));
            ccj.Images.SetKeyName(1, ad.he(-952822223));
            ccj.Images.SetKeyName(2, ad.he(-952822181));
            ccj.Images.SetKeyName(3, ad.he(-952822202));
            ccj.Images.SetKeyName(4, ad.he(-952822167));
            ccj.Images.SetKeyName(5, ad.he(-952822126));
            // 
            // cdw
            // 
            cdw.AutoHiddenSlideSize = new Size(200, 200);
            cdw.Controls.Add(cdy);
            cdw.Flags = 65534;
            cdw.ImageMedium = Properties.Resources.calendar_group24;
            cdw.ImageSmall = Properties.Resources.calendar_group24;
            cdw.LastVisibleSet = true;
            cdw.MinimumSize = new Size(50, 50);
            cdw.Name = ad.he(-952769727);
            cdw.Size = new Size(235, 295);
            cdw.Text = ad.he(-952783319);
            cdw.TextDescription = ad.he(-952822142);
            cdw.TextTitle = ad.he(-952783319);
            cdw.ToolTipTitle = ad.he(-952771968);
            cdw.UniqueName = ad.he(-952822097);
            // 
            // cdy
            // 
            cdy.Dock = DockStyle.Fill;
            cdy.HideSelection = false;
            cdy.ImageIndex = 2;
            cdy.ImageList = ccj;
            cdy.Location = new Point(0, 0);
            cdy.Name = ad.he(-952822074);
            cdy.SelectedImageIndex = 2;
            cdy.Size = new Size(235, 295);
            cdy.TabIndex = 2;
            // cdy sends both its events to cjz, the handler name also used by cdb and cfg.
            cdy.AfterSelect += new TreeViewEventHandler(cjz);
            cdy.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(cjz);
            // 
            // ccg
            // 
            ccg.AutoHiddenSlideSize = new Size(200, 200);
            ccg.Controls.Add(ccp);
            ccg.Flags = 65534;
            ccg.ImageMedium = Properties.Resources.employees_list24;
            ccg.ImageSmall = Properties.Resources.employees_list24;
            ccg.LastVisibleSet = true;
            ccg.MinimumSize = new Size(50, 50);
            ccg.Name = ad.he(-952769674);
            ccg.Size = new Size(229, 295);
            ccg.Text = ad.he(-952822038);
            ccg.TextDescription = ad.he(-952821988);
            ccg.TextTitle = ad.he(-952822038);
            ccg.ToolTipTitle = ad.he(-952771968);
            ccg.UniqueName = ad.he(-952821957);
            // 
            // ccp
            // 
            ccp.Dock = DockStyle.Fill;
            ccp.HideSelection = false;
            ccp.ImageIndex = 2;
            ccp.ImageList = ccj;
            ccp.Location = new Point(0, 0);
            ccp.Name = ad.he(-952821934);
            ccp.SelectedImageIndex = 2;
            ccp.Size = new Size(229, 295);
            ccp.TabIndex = 0;
            // ccp sends both its events to cjx, the same handler name used for page changes, the
            // calendar, the list, the form and the workspace cdr.
            ccp.AfterSelect += new TreeViewEventHandler(cjx);
            ccp.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(cjx);
            // 
            // cch
            // 
            cch.AutoHiddenSlideSize = new Size(200, 200);
            cch.Controls.Add(ciu);
            cch.Flags = 65534;
            cch.ImageMedium = Properties.Resources.calendar_selection;
            cch.ImageSmall = Properties.Resources.calendar24;
            cch.LastVisibleSet = true;
            cch.MinimumSize = new Size(50, 50);
            cch.Name = ad.he(-952769626);
            cch.Size = new Size(235, 295);
            cch.Text = ad.he(-952821945);
            cch.TextDescription = ad.he(-952822852);
            cch.TextTitle = ad.he(-952822852);
            cch.ToolTipTitle = ad.he(-952821898);
            cch.UniqueName = ad.he(-952821824);
            // The left calendar page cch starts hidden, while its right-hand partner cco stays
            // visible, so the left navigator shows five pages at startup.
            cch.Visible = false;
            // 
            // ciu
            // 
            ciu.CalendarDimensions = new Size(1, 2);
            ciu.Dock = DockStyle.Top;
            ciu.Location = new Point(0, 0);
            ciu.Name = ad.he(-952821785);
            ciu.ShowToday = false;
            ciu.TabIndex = 0;
            // Picking a date calls cjx.
            ciu.DateSelected += new DateRangeEventHandler(cjx);
            // 
            // cfb
            // 
            cfb.AutoHiddenSlideSize = new Size(200, 200);
            cfb.Controls.Add(cfi);
            cfb.Flags = 65534;
            cfb.ImageMedium = Properties.Resources.sheet_cross_reference24;
            cfb.ImageSmall = Properties.Resources.sheet_cross_reference24;
            cfb.LastVisibleSet = true;
            cfb.MinimumSize = new Size(50, 50);
            cfb.Name = ad.he(-952769636);
            cfb.Size = new Size(229, 287);
            cfb.Text = ad.he(-952821749);
            cfb.TextDescription = ad.he(-952821711);
            cfb.TextTitle = ad.he(-952821749);
            cfb.ToolTipTitle = ad.he(-952771968);
            cfb.UniqueName = ad.he(-952821668);
            // 
            // cfi
            // 
            cfi.Dock = DockStyle.Fill;
            cfi.HideSelection = false;
            cfi.ImageIndex = 2;
            cfi.ImageList = ccj;
            cfi.Location = new Point(0, 0);
            cfi.Name = ad.he(-952821645);
            cfi.SelectedImageIndex = 2;
            cfi.Size = new Size(229, 287);
            cfi.TabIndex = 1;
            // cfi sends both events to cka.
            cfi.AfterSelect += new TreeViewEventHandler(cka);
            cfi.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(cka);
            // 
            // cfx
            // 
            cfx.AutoHiddenSlideSize = new Size(200, 200);
            cfx.Controls.Add(cfy);
            cfx.Flags = 65534;
            cfx.ImageMedium = Properties.Resources.report_table;
            cfx.ImageSmall = Properties.Resources.report_table;
            cfx.LastVisibleSet = true;
            cfx.MinimumSize = new Size(50, 50);
            cfx.Name = ad.he(-952769591);
            cfx.Size = new Size(229, 295);
            cfx.Text = ad.he(-952822594);
            cfx.TextDescription = ad.he(-952821606);
            cfx.TextTitle = ad.he(-952822594);
            cfx.ToolTipTitle = ad.he(-952771968);
            cfx.UniqueName = ad.he(-952821629);
            // 
            // cfy
            // 
            cfy.Dock = DockStyle.Fill;
            cfy.HideSelection = false;
            cfy.ImageIndex = 2;
            cfy.ImageList = ccj;
            cfy.Location = new Point(0, 0);
            cfy.Name = ad.he(-952821542);
            // treeNode4 is the only node here with a Tag, set from ad.he. Its Text and treeNode5's
            // Text repeat the values passed to their constructors, so both nodes keep the same
            // captions.
            treeNode4.Name = ad.he(-952821557);
            treeNode4.Tag = ad.he(-952821509);
            treeNode4.Text = ad.he(-952767306);
            treeNode5.Name = ad.he(-952821523);
            treeNode5.Text = ad.he(-952767268);
            cfy.Nodes.AddRange(new TreeNode[] {
            treeNode5});
            cfy.SelectedImageIndex = 2;
            cfy.Size = new Size(229, 295);
            cfy.TabIndex = 3;
            // cfy listens only for NodeMouseDoubleClick, so selecting a node by single click or
            // keyboard does not reach ckb. Only a double-click does.
            cfy.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(ckb);
            // 
            // ccl
            // 
            ccl.Button.ButtonDisplayLogic = ButtonDisplayLogic.None;
            ccl.Button.CloseButtonDisplay = ButtonDisplay.Hide;
            ccl.Dock = DockStyle.Fill;
            ccl.Header.HeaderVisibleSecondary = false;
            ccl.Location = new Point(0, 0);
            ccl.Name = ad.he(-952821473);
            ccl.NavigatorMode = NavigatorMode.Panel;
            ccl.Pages.AddRange(new PowersoftPage[] {
            ccm,
            cdx,
            ccn,
            cco,
            cfc,
            cfz});
            ccl.SelectedIndex = 0;
            ccl.Size = new Size(1049, 552);
            // The page image in the primary header is aligned to the far side of the header.
            ccl.StateCommon.HeaderGroup.HeaderPrimary.Content.Image.ImageH = PaletteRelativeAlign.Far;
            ccl.TabIndex = 1;
            ccl.Text = ad.he(-952821502);
            // 
            // ccm
            // 
            ccm.AutoHiddenSlideSize = new Size(200, 200);
            ccm.Controls.Add(cdr);
            ccm.Flags = 65534;
            ccm.ImageMedium = Properties.Resources.address_book_open_list;
            ccm.LastVisibleSet = true;
            ccm.MinimumSize = new Size(50, 50);
            ccm.Name = ad.he(-952769540);
            ccm.Size = new Size(1047, 520);
            ccm.Text = ad.he(-952783992);
            ccm.TextDescription = ad.he(-952821455);
            ccm.TextTitle = ad.he(-952783992);
            ccm.ToolTipTitle = ad.he(-952771968);
            ccm.UniqueName = ad.he(-952821422);
            // 
            // cdr
            // 
            cdr.AutoHiddenHost = false;
            // With these compact flags, the workspace drops cells and sequences that become empty
            // and promotes a lone leaf. Closing the last page in a cell therefore removes the cell
            // instead of leaving a blank area, which holds for all five workspaces.
            cdr.CompactFlags = Powersoft.Controls.Workspace.CompactFlags.RemoveEmptyCells | Powersoft.Controls.Workspace.CompactFlags.RemoveEmptySequences | Powersoft.Controls.Workspace.CompactFlags.PromoteLeafs;
            cdr.Dock = DockStyle.Fill;
            cdr.Location = new Point(0, 0);
            cdr.Name = ad.he(-952821399);
            // Each of the five workspaces gives its root the same UniqueName value and points
            // Root.WorkspaceControl back at itself. The names do not collide because each root
            // belongs to a different workspace.
            cdr.Root.UniqueName = ad.he(-952821359);
            cdr.Root.WorkspaceControl = cdr;
            cdr.ShowMaximizeButton = false;
            cdr.Size = new Size(1047, 520);
            cdr.TabIndex = 0;
            cdr.TabStop = true;
            // The workspaces' ActivePageChanged events go to different handler names: cdr to cjx,
            // cdz to cjy, cfg to cjz and cfr to cka, while cge has none. Each name is shared with
            // one of the left trees: cjx with ccp, cjy with ccq, cjz with cdy and cka with cfi.
            cdr.ActivePageChanged += new EventHandler<ActivePageChangedEventArgs>(cjx);
            // 
            // cdx
            // 
            cdx.AutoHiddenSlideSize = new Size(200, 200);
            cdx.Controls.Add(cdz);
            cdx.Flags = 65534;
            cdx.ImageMedium = Properties.Resources.calendar_group24;
            cdx.LastVisibleSet = true;
            cdx.MinimumSize = new Size(50, 50);
            cdx.Name = ad.he(-952769563);
            cdx.Size = new Size(1047, 520);
            cdx.Text = ad.he(-952783319);
            cdx.TextDescription = ad.he(-952791766);
            cdx.TextTitle = ad.he(-952783319);
            cdx.ToolTipTitle = ad.he(-952771968);
            cdx.UniqueName = ad.he(-952821336);
            // 
            // cdz
            // 
            cdz.AutoHiddenHost = false;
            cdz.CompactFlags = Powersoft.Controls.Workspace.CompactFlags.RemoveEmptyCells | Powersoft.Controls.Workspace.CompactFlags.RemoveEmptySequences | Powersoft.Controls.Workspace.CompactFlags.PromoteLeafs;
            cdz.Dock = DockStyle.Fill;
            cdz.Location = new Point(0, 0);
            cdz.Name = ad.he(-952821297);
            cdz.Root.UniqueName = ad.he(-952821359);
            cdz.Root.WorkspaceControl = cdz;
            cdz.ShowMaximizeButton = false;
            cdz.Size = new Size(1047, 520);
            cdz.TabIndex = 2;
            cdz.TabStop = true;
            cdz.ActivePageChanged += new EventHandler<ActivePageChangedEventArgs>(cjy);
            // 
            // ccn
            // 
            ccn.AutoHiddenSlideSize = new Size(200, 200);
            ccn.Controls.Add(cfg);
            ccn.Flags = 65534;
            ccn.ImageMedium = Properties.Resources.employees_list24;
            ccn.LastVisibleSet = true;
            ccn.MinimumSize = new Size(50, 50);
            ccn.Name = ad.he(-952769536);
            ccn.Size = new Size(1053, 520);
            ccn.Text = ad.he(-952821271);
            ccn.TextDescription = ad.he(-952821988);
            ccn.TextTitle = ad.he(-952821271);
            ccn.ToolTipTitle = ad.he(-952771968);
            ccn.UniqueName = ad.he(-952821221);
            // 
            // cfg
            // 
            cfg.AutoHiddenHost = false;
            cfg.CompactFlags = Powersoft.Controls.Workspace.CompactFlags.RemoveEmptyCells | Powersoft.Controls.Workspace.CompactFlags.RemoveEmptySequences | Powersoft.Controls.Workspace.CompactFlags.PromoteLeafs;
            cfg.Dock = DockStyle.Fill;
            cfg.Location = new Point(0, 0);
            cfg.Name = ad.he(-952821198);
            cfg.Root.UniqueName = ad.he(-952821359);
            cfg.Root.WorkspaceControl = cfg;
            cfg.ShowMaximizeButton = false;
            cfg.Size = new Size(1053, 520);
            cfg.TabIndex = 2;
            cfg.TabStop = true;
            cfg.ActivePageChanged += new EventHandler<ActivePageChangedEventArgs>(cjz);
            // 
            // cco
            // 
            cco.AutoHiddenSlideSize = new Size(200, 200);
            // civ is added before ciw, which puts civ in front in z-order, and docking is laid out
            // from the back. ciw docks to the top first with its 30 pixels, and civ then fills the
            // remaining 520 − 30 = 490, matching its Location y of 30 and its height.
            cco.Controls.Add(civ);
            cco.Controls.Add(ciw);
            cco.Flags = 65534;
            cco.ImageMedium = Properties.Resources.calendar_selection;
            cco.LastVisibleSet = true;
            cco.MinimumSize = new Size(50, 50);
            cco.Name = ad.he(-952769492);
            cco.Size = new Size(1047, 520);
            cco.Text = ad.he(-952821156);
            cco.TextDescription = ad.he(-952821171);
            cco.TextTitle = ad.he(-952821156);
            cco.ToolTipTitle = ad.he(-952771968);
            cco.UniqueName = ad.he(-952821130);
            // 
            // civ
            // 
            civ.AutoScrollMinSize = new Size(252, 980);
            civ.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            civ.ContainerSyviTorocessDialogKey = true;
            civ.Dock = DockStyle.Fill;
            civ.HighlightCurrentDay = true;
            civ.Is24HourFormat = true;
            civ.LabelTimeSlots = true;
            civ.Location = new Point(0, 30);
            civ.MultiUserTabHeight = 19;
            civ.Name = ad.he(-952821107);
            civ.SelectedView = eCalendarView.Day;
            civ.Size = new Size(1047, 490);
            civ.TabIndex = 4;
            civ.Text = ad.he(-952822852);
            civ.TimeIndicator.BorderColor = Color.Empty;
            civ.TimeIndicator.IndicatorArea = eTimeIndicatorArea.All;
            civ.TimeIndicator.Tag = null;
            civ.TimeIndicator.Visibility = eTimeIndicatorVisibility.AllResources;
            // Slots of 20 minutes split every hour into 60 / 20 = 3 rows. LabelTimeSlots and
            // Is24HourFormat print a 24-hour time beside each row.
            civ.TimeSlotDuration = 20;
            // Double-clicking an appointment in the calendar calls cjx.
            civ.ItemDoubleClick += new MouseEventHandler(cjx);
            // 
            // ciw
            // 
            ciw.CalendarView = civ;
            ciw.CanvasColor = SystemColors.Control;
            ciw.DisabledBackColor = Color.Empty;
            ciw.Dock = DockStyle.Top;
            ciw.Location = new Point(0, 0);
            ciw.Name = ad.he(-952821072);
            ciw.Size = new Size(1047, 30);
            ciw.Style.BackColor1.Color = Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            ciw.TabIndex = 0;
            ciw.Text = ad.he(-952821084);
            // 
            // cfc
            // 
            cfc.AutoHiddenSlideSize = new Size(200, 200);
            cfc.Controls.Add(cfr);
            cfc.Flags = 65534;
            cfc.ImageMedium = Properties.Resources.sheet_cross_reference24;
            cfc.LastVisibleSet = true;
            cfc.MinimumSize = new Size(50, 50);
            cfc.Name = ad.he(-952769449);
            cfc.Size = new Size(1047, 520);
            cfc.Text = ad.he(-952821749);
            cfc.TextDescription = ad.he(-952821047);
            cfc.TextTitle = ad.he(-952821749);
            cfc.ToolTipTitle = ad.he(-952771968);
            cfc.UniqueName = ad.he(-952821014);
            // 
            // cfr
            // 
            cfr.AutoHiddenHost = false;
            cfr.CompactFlags = Powersoft.Controls.Workspace.CompactFlags.RemoveEmptyCells | Powersoft.Controls.Workspace.CompactFlags.RemoveEmptySequences | Powersoft.Controls.Workspace.CompactFlags.PromoteLeafs;
            cfr.Dock = DockStyle.Fill;
            cfr.Location = new Point(0, 0);
            cfr.Name = ad.he(-952820991);
            cfr.Root.UniqueName = ad.he(-952821359);
            cfr.Root.WorkspaceControl = cfr;
            cfr.ShowMaximizeButton = false;
            cfr.Size = new Size(1047, 520);
            cfr.TabIndex = 4;
            cfr.TabStop = true;
            cfr.ActivePageChanged += new EventHandler<ActivePageChangedEventArgs>(cka);
            // 
            // cfz
            // 
            cfz.AutoHiddenSlideSize = new Size(200, 200);
            cfz.Controls.Add(cge);
            cfz.Flags = 65534;
            cfz.LastVisibleSet = true;
            cfz.MinimumSize = new Size(50, 50);
            cfz.Name = ad.he(-952769419);
            cfz.Size = new Size(1053, 520);
            cfz.Text = ad.he(-952822594);
            cfz.TextDescription = ad.he(-952820946);
            cfz.TextTitle = ad.he(-952822594);
            cfz.ToolTipTitle = ad.he(-952771968);
            cfz.UniqueName = ad.he(-952820914);
            // 
            // cge
            // 
            cge.AutoHiddenHost = false;
            cge.CompactFlags = Powersoft.Controls.Workspace.CompactFlags.RemoveEmptyCells | Powersoft.Controls.Workspace.CompactFlags.RemoveEmptySequences | Powersoft.Controls.Workspace.CompactFlags.PromoteLeafs;
            cge.Dock = DockStyle.Fill;
            cge.Location = new Point(0, 0);
            cge.Name = ad.he(-952820891);
            cge.Root.UniqueName = ad.he(-952821359);
            cge.Root.WorkspaceControl = cge;
            cge.ShowMaximizeButton = false;
            cge.Size = new Size(1053, 520);
            cge.TabIndex = 2;
            cge.TabStop = true;
            // 
            // ceu
            // 
            ceu.Controls.Add(cev);
            ceu.Controls.Add(cew);
            ceu.Controls.Add(cex);
            ceu.Controls.Add(cey);
            ceu.Controls.Add(cez);
            ceu.Controls.Add(cfa);
            ceu.Dock = DockStyle.Fill;
            ceu.Location = new Point(0, 0);
            ceu.Name = ad.he(-952820851);
            ceu.Size = new Size(1291, 552);
            ceu.TabIndex = 1;
            // 
            // cev
            // 
            cev.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            cev.BackColor = SystemColors.GradientActiveCaption;
            cev.Location = new Point(37, 92);
            cev.Margin = new Padding(0);
            cev.Name = ad.he(-952765373);
            cev.Size = new Size(853, 410);
            cev.TabIndex = 5;
            // Clicking an item in the list calls cjx.
            cev.ItemClick += new JALVIVIK.Packages.ListControl.ListControl.ItemClickEventHandler(cjx);
            // 
            // cew
            // 
            cew.Location = new Point(37, 63);
            cew.Name = ad.he(-952765324);
            cew.Size = new Size(168, 26);
            cew.StateCommon.ShortText.Font = new Font(ad.he(-952779901), 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            cew.TabIndex = 4;
            cew.Values.Text = ad.he(-952765339);
            // 
            // cex
            // 
            cex.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            // The right column starts at x 953. The label cex sits at y 64 above the buttons,
            // which stack at y 96, 177 and 258: steps of 81 pixels, one 75-pixel button plus a
            // 6-pixel gap. TabIndex runs 0, 1, 2 from the top button down.
            cex.Location = new Point(953, 64);
            cex.Name = ad.he(-952765297);
            cex.Size = new Size(78, 26);
            cex.StateCommon.ShortText.Font = new Font(ad.he(-952779901), 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            cex.TabIndex = 3;
            cex.Values.Text = ad.he(-952765250);
            // 
            // cey
            // 
            cey.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            // AutoSize is on for each large button, so its size can grow beyond 270 by 75 to fit
            // its image, short text and extra text.
            cey.AutoSize = true;
            cey.Location = new Point(953, 258);
            cey.Name = ad.he(-952765268);
            cey.Size = new Size(270, 75);
            cey.StateCommon.Content.AdjacentGap = 10;
            cey.StateCommon.Content.Image.Effect = PaletteImageEffect.Light;
            cey.StateCommon.Content.Image.ImageH = PaletteRelativeAlign.Near;
            cey.StateCommon.Content.Image.ImageV = PaletteRelativeAlign.Center;
            cey.StateCommon.Content.LongText.TextH = PaletteRelativeAlign.Near;
            cey.StateCommon.Content.LongText.TextV = PaletteRelativeAlign.Far;
            cey.StateCommon.Content.Padding = new Padding(10);
            cey.StateCommon.Content.ShortText.Font = new Font(ad.he(-952779901), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            cey.StateCommon.Content.ShortText.TextH = PaletteRelativeAlign.Near;
            cey.StateCommon.Content.ShortText.TextV = PaletteRelativeAlign.Center;
            cey.TabIndex = 2;
            cey.Values.ExtraText = ad.he(-952765217);
            cey.Values.Image = Properties.Resources.computer_help;
            cey.Values.Text = ad.he(-952765212);
            // The three start buttons call, top to bottom, ckq for cfa, ckr for cez and cks for
            // cey.
            cey.Click += new EventHandler(cks);
            // 
            // cez
            // 
            cez.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            cez.AutoSize = true;
            cez.Location = new Point(953, 177);
            cez.Name = ad.he(-952765176);
            cez.Size = new Size(270, 75);
            cez.StateCommon.Content.AdjacentGap = 10;
            cez.StateCommon.Content.Image.Effect = PaletteImageEffect.Light;
            cez.StateCommon.Content.Image.ImageH = PaletteRelativeAlign.Near;
            cez.StateCommon.Content.Image.ImageV = PaletteRelativeAlign.Center;
            cez.StateCommon.Content.LongText.TextH = PaletteRelativeAlign.Near;
            cez.StateCommon.Content.LongText.TextV = PaletteRelativeAlign.Far;
            cez.StateCommon.Content.Padding = new Padding(10);
            cez.StateCommon.Content.ShortText.Font = new Font(ad.he(-952779901), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            cez.StateCommon.Content.ShortText.TextH = PaletteRelativeAlign.Near;
            cez.StateCommon.Content.ShortText.TextV = PaletteRelativeAlign.Center;
            cez.TabIndex = 1;
            cez.Values.ExtraText = ad.he(-952765179);
            cez.Values.Image = Properties.Resources.address_book_new;
            cez.Values.Text = ad.he(-952765089);
            cez.Click += new EventHandler(ckr);
            // 
            // cfa
            // 
            cfa.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            cfa.AutoSize = true;
            cfa.Location = new Point(953, 96);
            cfa.Name = ad.he(-952765109);
            cfa.Size = new Size(270, 75);
            cfa.StateCommon.Content.AdjacentGap = 10;
            cfa.StateCommon.Content.Image.Effect = PaletteImageEffect.Light;
            cfa.StateCommon.Content.Image.ImageH = PaletteRelativeAlign.Near;
            cfa.StateCommon.Content.Image.ImageV = PaletteRelativeAlign.Center;
            cfa.StateCommon.Content.LongText.TextH = PaletteRelativeAlign.Near;
            cfa.StateCommon.Content.LongText.TextV = PaletteRelativeAlign.Far;
            cfa.StateCommon.Content.Padding = new Padding(10);
            cfa.StateCommon.Content.ShortText.Font = new Font(ad.he(-952779901), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            cfa.StateCommon.Content.ShortText.TextH = PaletteRelativeAlign.Near;
            cfa.StateCommon.Content.ShortText.TextV = PaletteRelativeAlign.Center;
            cfa.TabIndex = 0;
            cfa.Values.ExtraText = ad.he(-952765063);
            cfa.Values.Image = Properties.Resources.folder_open;
            cfa.Values.Text = ad.he(-952765037);
            cfa.Click += new EventHandler(ckq);
            // 
            // cfj
            // 
            cfj.Controls.Add(ceu);
            cfj.Controls.Add(ccc);
            cfj.Dock = DockStyle.Fill;
            // cfj starts at y 115, the ribbon's height. Its height of 552, plus the ribbon's 115
            // and the status strip's 22, gives the client height of 689.
            cfj.Location = new Point(0, 115);
            cfj.Name = ad.he(-952820805);
            cfj.Size = new Size(1291, 552);
            cfj.TabIndex = 2;
            // 
            // cie
            // 
            cie.Icon = ((Icon)(resources.GetObject(ad.he(-952820824))));
            cie.Text = ad.he(-952820770);
            cie.Visible = true;
            // 
            // MainView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1291, 689);
            // Docking is laid out from the back of the z-order, which here is the last control
            // added. The ribbon cca therefore takes its top strip first, the status strip ccb
            // takes the bottom, and the Fill panel cfj gets what is left.
            Controls.Add(cfj);
            Controls.Add(ccb);
            Controls.Add(cca);
            Icon = ((Icon)(resources.GetObject(ad.he(-952784220))));
            // With KeyPreview on, the form's KeyDown handler cjx sees each key before the focused
            // control does.
            KeyPreview = true;
            Name = ad.he(-952820795);
            StateCommon.Header.Content.LongText.TextV = PaletteRelativeAlign.Center;
            StateCommon.Header.Content.ShortText.TextH = PaletteRelativeAlign.Center;
            Text = ad.he(-952820748);
            // FormClosing, FormClosed and KeyDown all go to the name cjx, each resolved for its
            // own delegate type; Load goes to ckw.
            FormClosing += new FormClosingEventHandler(cjx);
            FormClosed += new FormClosedEventHandler(cjx);
            Load += new EventHandler(ckw);
            KeyDown += new KeyEventHandler(cjx);
            ((ISupportInitialize)(cca)).EndInit();
            ccb.ResumeLayout(false);
            ccb.PerformLayout();
            ((ISupportInitialize)(ccc.Panel1)).EndInit();
            ccc.Panel1.ResumeLayout(false);
            ((ISupportInitialize)(ccc.Panel2)).EndInit();
            ccc.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(ccc)).EndInit();
            ccc.ResumeLayout(false);
            ((ISupportInitialize)(ccd)).EndInit();
            ((ISupportInitialize)(ccf)).EndInit();
            ccf.ResumeLayout(false);
            ((ISupportInitialize)(cdw)).EndInit();
            cdw.ResumeLayout(false);
            ((ISupportInitialize)(ccg)).EndInit();
            ccg.ResumeLayout(false);
            ((ISupportInitialize)(cch)).EndInit();
            cch.ResumeLayout(false);
            ((ISupportInitialize)(cfb)).EndInit();
            cfb.ResumeLayout(false);
            ((ISupportInitialize)(cfx)).EndInit();
            cfx.ResumeLayout(false);
            ((ISupportInitialize)(ccl)).EndInit();
            ccl.ResumeLayout(false);
            ((ISupportInitialize)(ccm)).EndInit();
            ccm.ResumeLayout(false);
            ((ISupportInitialize)(cdr)).EndInit();
            ((ISupportInitialize)(cdx)).EndInit();
            cdx.ResumeLayout(false);
            ((ISupportInitialize)(cdz)).EndInit();
            ((ISupportInitialize)(ccn)).EndInit();
            ccn.ResumeLayout(false);
            ((ISupportInitialize)(cfg)).EndInit();
            ((ISupportInitialize)(cco)).EndInit();
            cco.ResumeLayout(false);
            ((ISupportInitialize)(cfc)).EndInit();
            cfc.ResumeLayout(false);
            ((ISupportInitialize)(cfr)).EndInit();
            ((ISupportInitialize)(cfz)).EndInit();
            cfz.ResumeLayout(false);
            ((ISupportInitialize)(cge)).EndInit();
            ((ISupportInitialize)(ceu)).EndInit();
            ceu.ResumeLayout(false);
            ceu.PerformLayout();
            cfj.ResumeLayout(false);
            // The form is resumed last. PerformLayout then runs one docking pass over cca, ccb and
            // cfj with all children already in place.
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
