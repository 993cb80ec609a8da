using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using JALVIVIK.Core;
using JALVIVIK.Core.Interfaces;
using JALVIVIK.Models;
using JALVIVIK.Models.Implementation;
using JALVIVIK.Models.Models;
using JALVIVIK.Modules.ProvisionModule;
using Xunit;

// The grade-book session (SessionProvider), AppData's page settings and the module's handler are
// process-wide, so no two test classes may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JALVIVIK.Tests
{
    /// <summary>
    /// The page-setup module (JALVIVIK.Modules.ProvisionModule) as the program composes it, and its ribbon commands.
    /// </summary>
    public class ProvisionModuleTests
    {
        /// <summary>
        /// A main window whose navigator shows the given section.
        /// </summary>
        private class SectionHost : IHost, IModuleHandler
        {
            private readonly string _section;

            public SectionHost(string section) { _section = section; }

            public string GetSelectedMenu() { return _section; }

            public IHost Host { get { return this; } }

            public IDictionary<string, IMenu> MenuList { get; } = new Dictionary<string, IMenu>();
        }

        [Fact]
        public void StartComposesTheProvisionModuleAndItsPageSetupTab()
        {
            ModuleHandler handler = new ModuleHandler();

            // The host the test's MEF container composes: TestHost (InfrastructureHostTests).
            handler.InitializeModules(string.Empty, new ServiceContainer());

            ProvisionMenu menu = Assert.IsType<ProvisionMenu>(handler.MenuList["Provision"]);
            Assert.True(menu.RibbonMenu.Groups[0].DialogBoxLauncher);
            Assert.Same(handler, ProvisionCommandFacade.ModuleHandler);
        }

        [Fact]
        public void HorizontalTurnsAndSavesOnlyTheSelectedSectionsPage()
        {
            SessionProvider.ConnectionString = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".database");
            AppData.PageSettingsNote = new PageSettings { Id = 1, Margins = new Margins(1, 2, 3, 4) };
            AppData.PageSettingsAttendance = new PageSettings { Id = 2, Margins = new Margins(1, 2, 3, 4) };

            ProvisionCommandFacade.ModuleHandler = new SectionHost("STUDENTS");
            ProvisionCommandFacade.HorizontalPage(null, EventArgs.Empty);

            Assert.False(AppData.PageSettingsNote.Landscape);
            Assert.Null(RepositoryFactory.GetPageSettingsRepository().Get(1));

            ProvisionCommandFacade.ModuleHandler = new SectionHost("NOTE");
            ProvisionCommandFacade.HorizontalPage(null, EventArgs.Empty);

            PageSettings saved = RepositoryFactory.GetPageSettingsRepository().Get(1);
            Assert.True(saved.Landscape);
            // A quarter turn: the left margin goes to the top, the bottom one to the left.
            Assert.Equal(new Margins(4, 3, 1, 2), saved.Margins);

            // The command again, on a page already turned, and Vertical twice: one turn each way.
            ProvisionCommandFacade.HorizontalPage(null, EventArgs.Empty);
            Assert.Equal(new Margins(4, 3, 1, 2), AppData.PageSettingsNote.Margins);
            ProvisionCommandFacade.VerticalPage(null, EventArgs.Empty);
            ProvisionCommandFacade.VerticalPage(null, EventArgs.Empty);
            Assert.Equal(new Margins(1, 2, 3, 4), RepositoryFactory.GetPageSettingsRepository().Get(1).Margins);
            Assert.False(AppData.PageSettingsAttendance.Landscape);
            Assert.Null(RepositoryFactory.GetPageSettingsRepository().Get(2));
        }
    }
}
