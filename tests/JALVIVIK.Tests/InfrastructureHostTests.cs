/*
 * Checks the host plumbing: per-type event delivery through the aggregator, persistence and
 * defaults of the XML profile, per-name enabling through the subject command, the recent-file list
 * shared across Paths instances, and MEF composition of a host and its modules. TestHost,
 * TestModule and TestMenu at the end of the file carry Export, Module and Menu attributes. The
 * last test only asserts that the module handler's composition produced them, so the test never
 * creates them itself. TestModule keeps the handler it is given in a static field, which that test
 * reads back after composition.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Design;
using System.IO;
using System.Windows.Forms;
using JALVIVIK.Core;
using JALVIVIK.Core.Interfaces;
using JALVIVIK.Infrastructure.EAggregator;
using JALVIVIK.Models;
using JALVIVIK.Packages.Configuration;
using JALVIVIK.Presentation.Commands.SubjectCommand;
using Powersoft.Controls.Ribbon;
using Xunit;

namespace JALVIVIK.Tests
{
    public class InfrastructureHostTests
    {
        private class RefreshEvent { }

        private class OtherEvent { }

        /// <summary>
        /// Page subscribes to both event types and counts each one apart, so a test can show that
        /// publishing one type leaves the other handler untouched.
        /// </summary>
        private class Page : ISubscriber<RefreshEvent>, ISubscriber<OtherEvent>
        {
            public int Refreshes;
            public int Others;

            public void OnEventHandler(RefreshEvent e) { Refreshes++; }

            public void OnEventHandler(OtherEvent e) { Others++; }
        }

        private class OtherPage : ISubscriber<OtherEvent>
        {
            public int Others;

            public void OnEventHandler(OtherEvent e) { Others++; }
        }

        [Fact]
        public void EventAggregatorDeliversAnEventOnceToEachSubscriberOfItsType()
        {
            IEventAggregator aggregator = new EventAggregator();
            Page first = new Page();
            Page second = new Page();
            OtherPage other = new OtherPage();
            // The same instance is subscribed twice, yet the assert below expects one refresh, so
            // the aggregator must deliver at most once per subscriber instance.
            aggregator.SubscribeEvent(first);
            aggregator.SubscribeEvent(first);
            aggregator.SubscribeEvent(second);
            // OtherPage subscribes only to OtherEvent, so a RefreshEvent must not reach it; its
            // count stays 0.
            aggregator.SubscribeEvent(other);

            aggregator.PublishEvent(new RefreshEvent());

            Assert.Equal(1, first.Refreshes);
            Assert.Equal(1, second.Refreshes);
            Assert.Equal(0, first.Others);
            Assert.Equal(0, other.Others);
        }

        [Fact]
        public void XmlProfileKeepsValuesInItsFileAndGivesTheDefaultForWhatIsAbsent()
        {
            // A fresh temp file name per run keeps the profile state of this test apart from other
            // runs; the finally block removes the file.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            try
            {
                IProfile writer = new Xml(file);
                // The file does not exist yet, so reading gives back the supplied default, false.
                Assert.False(writer.GetValue("UserData", "Remember", false));
                writer.SetValue("UserData", "Remember", true);
                writer.SetValue("UserData", "User", "ana");
                writer.SetValue("Snep", "User", "other");

                // A second Xml over the same path sees what the first wrote, with no save call in
                // between, so each SetValue must reach the file at once.
                IProfile reader = new Xml(file);
                Assert.True(reader.GetValue("UserData", "Remember", false));
                Assert.Equal("ana", reader.GetValue("UserData", "User", ""));
                // An existing section with an absent key gives the default ("83.0"); the next line
                // shows the same for an absent section.
                Assert.Equal("83.0", reader.GetValue("Snep", "sigedChromeVersion", "83.0"));
                Assert.Equal("none", reader.GetValue("Other", "User", "none"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void SubjectCommandEnablesOnlyTheClientsOfTheNamedCommand()
        {
            ISubjectCommand subject = new SubjectCommand();
            ToolStripButton undo = new ToolStripButton();
            ToolStripButton redo = new ToolStripButton();
            subject.RegisterClient(new ObserverCommand(undo, "undo"));
            subject.RegisterClient(new ObserverCommand(redo, "redo"));

            // Only clients registered under "undo" change; a name with no clients changes nothing
            // and does not throw; redo keeps its default Enabled of true.
            subject.UpdateClient("undo", false);
            subject.UpdateClient("unknown", false);

            Assert.False(undo.Enabled);
            Assert.True(redo.Enabled);
        }

        [Fact]
        public void RecentFilesOfTheProgramSurviveTheirPathsInstance()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".database");
            // Insert, read and remove each go through a separate Paths instance, so the
            // recent-file list must live beyond any single instance.
            new Paths().RecentFiles.Insert(0, file);
            try
            {
                Assert.Equal(file, new Paths().RecentFiles[0]);
            }
            finally
            {
                // Removal sits in finally so the shared list is cleaned even when the assert above
                // fails; the assert after it confirms the removal.
                new Paths().RecentFiles.Remove(file);
            }
            Assert.DoesNotContain(file, new Paths().RecentFiles);
        }

        [Fact]
        public void ModuleHandlerComposesTheHostAndTheModulesOfTheProgramFolder()
        {
            // The container holds the aggregator and is handed on to the host as its
            // IServiceProvider, which Assert.Same checks below.
            ServiceContainer services = new ServiceContainer();
            services.AddService(typeof(IEventAggregator), new EventAggregator());
            ModuleHandler handler = new ModuleHandler();

            // Composition happens here; the path argument reaches TestHost through the "path"
            // import, and the handler itself fills each IModuleHandler import.
            handler.InitializeModules("book.database", services);

            TestHost host = Assert.IsType<TestHost>(handler.Host);
            Assert.Equal("book.database", host.Path);
            Assert.Same(services, host.Services);
            Assert.Same(handler, host.ModuleHandler);
            Assert.Same(handler, TestModule.Handler);
            Assert.IsType<TestMenu>(handler.MenuList["HostTest"]);
            // The program's own module, from its DLL beside the tests.
            Assert.IsType<JALVIVIK.Modules.ProvisionModule.ProvisionMenu>(handler.MenuList["Provision"]);
        }
    }

    [Export(typeof(IHost))]
    public class TestHost : IHost
    {
        /// <summary>
        /// Composition calls this constructor, supplying the base services and the string exported
        /// under the "path" contract.
        /// </summary>
        [ImportingConstructor]
        public TestHost(IServiceProvider baseServices, [Import("path")] string path)
        {
            Services = baseServices;
            Path = path;
        }

        public IServiceProvider Services { get; }

        public string Path { get; }

        /// <summary>
        /// Filled by composition after construction; the test expects it to be the handler that ran
        /// the composition.
        /// </summary>
        [Import(typeof(IModuleHandler))]
        public IModuleHandler ModuleHandler { get; set; }

        public string GetSelectedMenu() { return "NOTE"; }
    }

    [Module("HostTest")]
    public class TestModule : IModule
    {
        /// <summary>
        /// The test never holds the module instance, so the constructor stores the injected handler
        /// in this static field for the test to inspect; its value is shared by every instance in
        /// the process.
        /// </summary>
        public static IModuleHandler Handler;

        [ImportingConstructor]
        public TestModule([Import(typeof(IModuleHandler))] IModuleHandler moduleHandler)
        {
            Handler = moduleHandler;
        }

        public string Name { get { return "HostTest"; } }

        public ICommandDispatcher Commands { get; } = new ModuleCommandDispatcher();

        public IModuleHandler ModuleHandler { get { return Handler; } }

        public void RegisterCommands() { }
    }

    [Menu("HostTest")]
    public class TestMenu : IMenu
    {
        public PowersoftRibbonTab RibbonMenu { get; } = new PowersoftRibbonTab();
    }
}
