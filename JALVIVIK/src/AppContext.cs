/*
 * Runs startup as a WinForms application context. The constructor registers shared services in a
 * container and shows a splash window. Closing that splash triggers module loading and makes the
 * resulting main window the context's main form. Any exception during that step is logged as fatal
 * and ends the message loop.
 */
using System;
using System.Windows.Forms;
using JALVIVIK.Presentation.Views;
using JALVIVIK.Core;
using JALVIVIK.Infrastructure.EAggregator;
using System.IO;
using System.ComponentModel.Design;
using JALVIVIK.Models;
using JALVIVIK.Packages.Configuration;
using JALVIVIK.Packages.Logger;

namespace JALVIVIK.Presentation
{
    public class AppContext : ApplicationContext
    {
        public static AppContext CurrentContext = null;

        private MainView _mainView = null;

        private SplashView _splashView = null;
        private string _loadModuleName = string.Empty;

        private ServiceContainer _serviceContainer = new ServiceContainer();

        public AppContext(string[] args)
        {
            // Only the first command-line argument is kept, as the module name later passed to
            // InitializeModules; with no arguments it stays empty.
            if (args != null && args.Length > 0)
            {
                this._loadModuleName = args[0];
            }

            // Publishes this instance through the static field; each new AppContext replaces the
            // previous value.
            CurrentContext = this;
            _serviceContainer.AddService(typeof(ISubjectCommand), new SubjectCommand());
            _serviceContainer.AddService(typeof(IEventAggregator), new EventAggregator());
            _serviceContainer.AddService(typeof(IProfile), new Xml(Path.Combine(Paths.AppDataPath, "configcp.xml")));
            _splashView = new SplashView();
            _splashView.Closed += _splashView_Closed;
            _splashView.Show();
        }

        public static ModuleHandler _modHandler = new ModuleHandler();

        private void _splashView_Closed(object sender, EventArgs e)
        {
            try
            {
                _modHandler.InitializeModules(_loadModuleName, _serviceContainer);

                // If Host is not a MainView the cast yields null, the next line throws, and the
                // catch below logs it and exits.
                _mainView = _modHandler.Host as MainView;
                _mainView.WindowState = FormWindowState.Normal;
                _mainView.WindowState = FormWindowState.Maximized;
                _mainView.LoadTabs();
                // Assigning MainForm ties the message loop to this window, so closing it ends the
                // application thread.
                MainForm = _mainView;
                _mainView.Show();
            }
            catch (Exception ex)
            {
                LogUtil.LogFatal(ex.Message);
                Application.ExitThread();
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
