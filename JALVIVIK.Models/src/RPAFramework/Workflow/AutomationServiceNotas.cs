/*
 * Runs one end-to-end browser session for a course. It builds a per-course folder under the
 * documents path, clears files there, and starts Chrome with that folder. It then logs in, selects
 * the session role and course, and downloads one file per registered row into the folder. Progress
 * goes to the shared reporter at fixed percentages, and the driver is quit whatever the outcome.
 */
using System;
using System.Collections.Generic;
using System.IO;
using JALVIVIK.Infrastructure;
using JALVIVIK.Models.Enums;
using JALVIVIK.Models.RPAFramework.Common;
using JALVIVIK.Models.RPAFramework.Models;
using JALVIVIK.Models.RPAFramework.PageRepository;
using OpenQA.Selenium;

namespace JALVIVIK.Models.RPAFramework.Workflow
{
    public class AutomationServiceNotas
    {
        private readonly AutomationProgressReporter _reporter;

        public AutomationServiceNotas(AutomationProgressReporter reporter)
        {
            _reporter = reporter;
        }

         public void RunFullFlow(LoginCredentials credential, RolSession session, CourseStudent course, IList<StudentLibreta> students)
        {
            IWebDriver driver = null;
            // The folder name joins the first three characters of Nivel with Grado and Paralelo,
            // using the same separator each time; for example, Nivel "Secundaria" contributes
            // "Sec". A Nivel shorter than three characters makes Substring throw before the try
            // block.
            var dirPath = Path.Combine(Paths.DocumentsPath, n.fk(469343224), $"{course.Nivel.Substring(0, 3)}{n.fk(469356115)}{course.Grado}{n.fk(469356115)}{course.Paralelo}");
            
            // OutputDir is static, so it is set before DeleteFiles runs and stays set for every
            // other user of UtilsFileInfo. Failures on these lines escape without the screenshot
            // and progress handling below.
            JALVIVIK.Infrastructure.UtilsFileInfo.OutputDir = new DirectoryInfo(dirPath);
            UtilsFileInfo.DeleteFiles();
            try
            {
                _reporter.ReportProgress(string.Format(n.fk(469343113), BrowserType.Chrome), 0);
                driver = WebDriverFactory.CreateDriver(BrowserType.Chrome, true, dirPath);

                var loginPage = new LoginPage(driver);
                loginPage.GoToLoginPage();
                _reporter.ReportProgress(n.fk(469343144), 5);

                loginPage.Login(credential);
                _reporter.ReportProgress(n.fk(469343055), 10);


                var sesionPage = new SessionPage(driver);
                // The role and inbox steps run only when the URL checks match, so their 15 and 20
                // percent reports can be skipped while the later steps still run.
                if (sesionPage.IsCorrectPage())
                {
                    sesionPage.SelectRol(session);
                    _reporter.ReportProgress(n.fk(469343075), 15);
                }

                var principalPage = new PrincipalPage(driver);
                if (principalPage.IsCorrectPage())
                {
                    principalPage.GoToInboxPage();
                    _reporter.ReportProgress(n.fk(469342977), 20);
                }

                var recibidosPage = new RecibidosPage(driver);
                recibidosPage.SelectUnidad();
                _reporter.ReportProgress(n.fk(469343023), 25);

                recibidosPage.SelectEstudiantes();
                _reporter.ReportProgress(n.fk(469343445), 30);

                var paginaEstudiante = new InfoEstudiante(driver);
                paginaEstudiante.SelectedCourse(course);
                _reporter.ReportProgress(n.fk(469343360), 35);

                // Each row returned by SelectedRegisteredsTable is downloaded into dirPath, the
                // same folder the driver was given when it was created.
                foreach (var registered in paginaEstudiante.SelectedRegisteredsTable())
                {
                    paginaEstudiante.DownloadStudentLibreta(registered, dirPath);
                }

                _reporter.ReportProgress(n.fk(469343413), 100);
            }
            catch (Exception ex)
            {
                // The screenshot file name is fixed, so each failure overwrites the previous
                // capture in the application's base directory.
                var screenshotPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, n.fk(469343310));
                if (driver != null)
                {
                    ((ITakesScreenshot)driver).GetScreenshot().SaveAsFile(screenshotPath);
                }
                // Errors are reported as progress and rethrown, so the caller sees the failure as
                // the other workflows' callers do; the driver is quit in the finally block.
                _reporter.ReportProgress(n.fk(469343326) + ex.Message + n.fk(469343340) + screenshotPath, 0);
                throw;
            }
            finally
            {
                if (driver != null)
                {
                    driver.Quit();
                }
            }
        }

    }
}
