/*
 * Builds the ribbon tab for page settings. It has one group with a dialog launcher and three
 * drop-down buttons for margins, orientation and paper. Each button carries a context menu whose
 * items are wired to static handlers in ProvisionCommandFacade. The importing constructor builds
 * the whole control tree once and then passes the injected module handler to the facade, which
 * reads it on every click to find the selected menu. The host gets the finished tab through
 * RibbonMenu.
 */
using System;
using JALVIVIK.Core;
using System.ComponentModel.Composition;
using Powersoft.Controls.Toolkit;
using Powersoft.Controls.Ribbon;
using JALVIVIK.Core.Interfaces;
using JALVIVIK.Modules.ProvisionModule;
using JALVIVIK.Models.Models;

namespace JALVIVIK.Modules.ProvisionModule
{
    /// <summary>
    /// Found through MEF by its Menu attribute. The host reads RibbonMenu to add the tab.
    /// </summary>
    [Menu("Provision")]
    public class ProvisionMenu : IMenu
    {
        /// <summary>
        /// Root of the control tree and the only control exposed through RibbonMenu. The other
        /// fields keep references to its parts.
        /// </summary>
        PowersoftRibbonTab provisionTab;
        PowersoftRibbonGroupTriple tripleGroup;
        PowersoftRibbonGroup pageGroup;
        PowersoftRibbonGroupButton pageMarginsButton;
        PowersoftRibbonGroupButton pageOrientationButton;
        PowersoftRibbonGroupButton pagePaperButton;

        /// <summary>
        /// Each of the three drop-downs uses the same two-level shape: a PowersoftContextMenu
        /// holding one PowersoftContextMenuItems container, which in turn holds the clickable
        /// items.
        /// </summary>
        PowersoftContextMenu marginsPCM;
        PowersoftContextMenuItems marginsItems;
        PowersoftContextMenuItem narrowMarginsMenu;
        PowersoftContextMenuItem normalMarginsMenu;
        PowersoftContextMenuItem wideMarginsMenu;
        PowersoftContextMenuSeparator separator;
        PowersoftContextMenuItem customMarginsMenu;

        PowersoftContextMenu orientationPCM;
        PowersoftContextMenuItems orientationItems;
        PowersoftContextMenuItem orientationVerticalMenu;
        PowersoftContextMenuItem orientationHorizontalMenu;

        PowersoftContextMenu paperPCM;
        PowersoftContextMenuItems paperItems;
        PowersoftContextMenuItem letterPaperMenu;
        PowersoftContextMenuItem legalPaperMenu;

        /// <summary>
        /// The tab is built before the handler is stored. This is safe because nothing runs until a
        /// click, when the facade needs the handler.
        /// </summary>
        [ImportingConstructor]
        public ProvisionMenu([Import(typeof(IModuleHandler))] IModuleHandler moduleHandler_)
        {
            // If building the tree throws, the next line never runs, so the facade keeps whatever
            // handler it already had, or none.
            this.CreateMenu();
            // Overwrites any handler stored earlier by ProvisionModule. Both receive an
            // IModuleHandler through the same import.
            ProvisionCommandFacade.ModuleHandler = moduleHandler_;
        }
        public PowersoftRibbonTab RibbonMenu
        {
            get
            {
                // Returns the one tab built in the constructor. Reading the property again does
                // not build a new one.
                return provisionTab;
            }
        }
        /// <summary>
        /// Builds the bottom-up tree of context menus, then ribbon buttons, then the group and the
        /// tab. Each PowersoftContextMenu must already be filled when it is assigned to its button.
        /// </summary>
        private void CreateMenu()
        {
			narrowMarginsMenu = new PowersoftContextMenuItem();
			narrowMarginsMenu.Image = (global::System.Drawing.Image)ResourceLoader.bs(this.GetType(), StringTable.cd(1883169544));
			narrowMarginsMenu.Text = StringTable.cd(1883169576);
			narrowMarginsMenu.ExtraText = StringTable.cd(1883169591);
			// The handler is static, so the delegate holds no reference to this menu. On a click
			// it acts only when the host reports NOTE or ATTENDANCE as the selected menu.
			narrowMarginsMenu.Click += new EventHandler(ProvisionCommandFacade.NarrowMargin);
			normalMarginsMenu = new PowersoftContextMenuItem();
			normalMarginsMenu.Image = (global::System.Drawing.Image)ResourceLoader.bs(this.GetType(), StringTable.cd(1883169779));
			normalMarginsMenu.Text = StringTable.cd(1883169676);
			normalMarginsMenu.ExtraText = StringTable.cd(1883169689);
			normalMarginsMenu.Click += new EventHandler(ProvisionCommandFacade.NormalMargin);
			wideMarginsMenu = new PowersoftContextMenuItem();
			wideMarginsMenu.Image = (global::System.Drawing.Image)ResourceLoader.bs(this.GetType(), StringTable.cd(1883168853));
			wideMarginsMenu.Text = StringTable.cd(1883168883);
			wideMarginsMenu.ExtraText = StringTable.cd(1883168895);
			wideMarginsMenu.Click += new EventHandler(ProvisionCommandFacade.WideMargin);
			separator = new PowersoftContextMenuSeparator();
			// Unlike the three presets, this item sets no Image and no ExtraText.
			customMarginsMenu = new PowersoftContextMenuItem();
			customMarginsMenu.Text = StringTable.cd(1883168827);
			// "Custom" opens the same page-setup dialog as the group's dialog launcher.
			customMarginsMenu.Click += new EventHandler(ProvisionCommandFacade.ViewPageSetup);
			marginsItems = new PowersoftContextMenuItems();
			// The margin and paper lists use StandardStyle false, unlike the orientation list,
			// which fits their use of ExtraText as a second line of text.
			marginsItems.StandardStyle = false;
			// The order of this array is the order the entries are listed in: three presets, the
			// separator, then Custom.
			marginsItems.Items.AddRange(new PowersoftContextMenuItemBase[] { narrowMarginsMenu, normalMarginsMenu, wideMarginsMenu, separator, customMarginsMenu });
			marginsPCM = new PowersoftContextMenu();
			// The context menu holds only the container, not the items themselves.
			marginsPCM.Items.AddRange(new PowersoftContextMenuItemBase[] { marginsItems });
			// The orientation items set no ExtraText, matching the StandardStyle true list they go
			// into.
			orientationVerticalMenu = new PowersoftContextMenuItem();
			orientationVerticalMenu.Image = (global::System.Drawing.Image)ResourceLoader.bs(this.GetType(), StringTable.cd(1883168988));
			orientationVerticalMenu.Text = StringTable.cd(1883169010);
			// VerticalPage breaks out when the page is not landscape, so a second click does not
			// rotate the margins again.
			orientationVerticalMenu.Click += new EventHandler(ProvisionCommandFacade.VerticalPage);
			orientationHorizontalMenu = new PowersoftContextMenuItem();
			orientationHorizontalMenu.Image = (global::System.Drawing.Image)ResourceLoader.bs(this.GetType(), StringTable.cd(1883168897));
			orientationHorizontalMenu.Text = StringTable.cd(1883168929);
			// HorizontalPage likewise does nothing when the page is already landscape.
			orientationHorizontalMenu.Click += new EventHandler(ProvisionCommandFacade.HorizontalPage);
			orientationItems = new PowersoftContextMenuItems();
			orientationItems.StandardStyle = true;
			orientationItems.Items.AddRange(new PowersoftContextMenuItemBase[] { orientationVerticalMenu, orientationHorizontalMenu });
			orientationPCM = new PowersoftContextMenu();
			orientationPCM.Items.AddRange(new PowersoftContextMenuItemBase[] { orientationItems });
			letterPaperMenu = new PowersoftContextMenuItem();
			// Uses the same image key as orientationVerticalMenu and legalPaperMenu.
			letterPaperMenu.Image = (global::System.Drawing.Image)ResourceLoader.bs(this.GetType(), StringTable.cd(1883168988));
			letterPaperMenu.Text = StringTable.cd(1883168946);
			letterPaperMenu.ExtraText = StringTable.cd(1883169105);
			// LetterPaper takes the first entry of AppData.Pages and LegalPaper takes the last, so
			// the order of that list decides which paper each item applies.
			letterPaperMenu.Click += new EventHandler(ProvisionCommandFacade.LetterPaper);
			legalPaperMenu = new PowersoftContextMenuItem();
			legalPaperMenu.Image = (global::System.Drawing.Image)ResourceLoader.bs(this.GetType(), StringTable.cd(1883168988));
			legalPaperMenu.Text = StringTable.cd(1883169132);
			legalPaperMenu.ExtraText = StringTable.cd(1883169033);
			legalPaperMenu.Click += new EventHandler(ProvisionCommandFacade.LegalPaper);
			paperItems = new PowersoftContextMenuItems();
			paperItems.StandardStyle = false;
			paperItems.Items.AddRange(new PowersoftContextMenuItemBase[] { letterPaperMenu, legalPaperMenu });
			paperPCM = new PowersoftContextMenu();
			paperPCM.Items.AddRange(new PowersoftContextMenuItemBase[] { paperItems });
			// The tab is created only after all three context menus are complete, so each button
			// can be given a finished menu.
			provisionTab = new PowersoftRibbonTab();
			provisionTab.Text = StringTable.cd(1883169063);
			pageGroup = new PowersoftRibbonGroup();
			pageGroup.TextLine1 = StringTable.cd(1883171579);
			// The launcher's click goes to the same ViewPageSetup handler as the Custom margins
			// item, so both open the same dialog.
			pageGroup.DialogBoxLauncher = true;
			pageGroup.DialogBoxLauncherClick += new EventHandler(ProvisionCommandFacade.ViewPageSetup);
			// The group is added to the tab before it has any items. Items added later through
			// pageGroup.Items still land in this same group object.
			provisionTab.Groups.Add(pageGroup);
			tripleGroup = new PowersoftRibbonGroupTriple();
			// Holds the three large buttons. Its items are added only after all three buttons are
			// configured.
			pageGroup.Items.Add(tripleGroup);
			pageMarginsButton = new PowersoftRibbonGroupButton();
			// Uses the same image key as normalMarginsMenu.
			pageMarginsButton.ImageLarge = (global::System.Drawing.Image)ResourceLoader.bs(this.GetType(), StringTable.cd(1883169779));
			pageMarginsButton.KeyTip = StringTable.cd(1883169081);
			pageMarginsButton.TextLine1 = StringTable.cd(1883169425);
			// None of the three buttons has a Click handler of its own. Each one acts only through
			// the context menu assigned to it.
			pageMarginsButton.ButtonType = GroupButtonType.DropDown;
			pageMarginsButton.PowersoftContextMenu = marginsPCM;
			pageOrientationButton = new PowersoftRibbonGroupButton();
			// The orientation button's image key differs from both orientation item images.
			pageOrientationButton.ImageLarge = (global::System.Drawing.Image)ResourceLoader.bs(this.GetType(), StringTable.cd(1883169217));
			pageOrientationButton.KeyTip = StringTable.cd(1883169246);
			pageOrientationButton.TextLine1 = StringTable.cd(1883170107);
			pageOrientationButton.ButtonType = GroupButtonType.DropDown;
			pageOrientationButton.PowersoftContextMenu = orientationPCM;
			pagePaperButton = new PowersoftRibbonGroupButton();
			pagePaperButton.ImageLarge = (global::System.Drawing.Image)ResourceLoader.bs(this.GetType(), StringTable.cd(1883169254));
			// Each button sets its own KeyTip string for keyboard access.
			pagePaperButton.KeyTip = StringTable.cd(1883169153);
			pagePaperButton.TextLine1 = StringTable.cd(1883169161);
			pagePaperButton.ButtonType = GroupButtonType.DropDown;
			// pagePaperButton opens the paper menu.
			pagePaperButton.PowersoftContextMenu = paperPCM;
			// This order sets the order of the three buttons in the triple group.
			tripleGroup.Items.AddRange(new PowersoftRibbonGroupItem[] { pageMarginsButton, pageOrientationButton, pagePaperButton });

        }
    }
}
