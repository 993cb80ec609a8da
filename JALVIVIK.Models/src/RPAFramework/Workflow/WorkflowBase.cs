/*
 * Base for browser workflows. The constructor reports start-up and creates the web driver, and
 * subclasses implement Execute using Driver and Reporter. HandleError turns a failure into a
 * screenshot plus an error report, and Dispose quits the driver. The driver lives as long as the
 * object, so each workflow must be disposed to close the browser.
 */
using System;
using System.IO;
using JALVIVIK.Models.Enums;
using JALVIVIK.Models.RPAFramework.Common;
using OpenQA.Selenium;

namespace JALVIVIK.Models.RPAFramework.Workflow
{
    public abstract class WorkflowBase : IDisposable
    {
        private readonly IWebDriver _driver;
        private readonly string _downloadFolder;
        private readonly AutomationProgressReporter _reporter;
        private readonly string _screenshotFolder;

        /// <summary>
        /// reporter must not be null, since it is used here before the driver exists. If
        /// CreateDriver throws, construction fails and there is nothing to dispose.
        /// </summary>
        protected WorkflowBase(BrowserType browserType, string downloadFolder, AutomationProgressReporter reporter, string screenshotFolder = null)
        {
            _downloadFolder = downloadFolder;
            _reporter = reporter;
            // Without an explicit folder, screenshots go to a fixed subfolder of the application
            // data path.
            _screenshotFolder = screenshotFolder ?? Path.Combine(Paths.AppDataPath, n.fk(469343524));
            reporter.ReportProgress(string.Format(n.fk(469343113), browserType), 0);
            _driver = WebDriverFactory.CreateDriver(browserType, true, downloadFolder);
        }

        protected IWebDriver Driver => _driver;
        protected string DownloadFolder => _downloadFolder;
        protected AutomationProgressReporter Reporter => _reporter;
        protected string ScreenshotFolder => _screenshotFolder;

        protected void HandleError(Exception ex)
        {
            try
            {
                string screenshot = ScreenshotTaker.Capture(Driver, ScreenshotFolder);
                string error = n.fk(469343326) + ex.Message + n.fk(469343542) + screenshot;
                // The same text is sent both as a 100 percent progress report and through
                // ErrorOccurred.
                Reporter.ReportProgress(error, 100);
                Reporter.ReportError(error);
            }
            catch (Exception screenshotEx)
            {
                string error = n.fk(469343326) + ex.Message + n.fk(469343948) + screenshotEx.Message + n.fk(469343985);
                Reporter.ReportProgress(error, 100);
                Reporter.ReportError(error);
            }

        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Driver?.Quit();
                    Driver?.Dispose();
                    // Failures in Quit or Dispose are reported as progress rather than thrown.
                    Reporter?.ReportProgress(n.fk(469343993), 100);
                }
                catch (Exception ex)
                {
                    Reporter?.ReportProgress(n.fk(469343903) + ex.Message, 100);
                }
            }
        }

        public abstract void Execute();
    }
}
