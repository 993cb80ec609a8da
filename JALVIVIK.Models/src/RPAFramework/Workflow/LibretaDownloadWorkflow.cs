/*
 * Runs the whole report-card download in one Execute call. It opens the login page and signs in,
 * picks a role and opens the inbox only when those pages appear, selects the unit and student
 * list, opens the course, then reads the registered table once and matches the given students
 * against it. Driver, DownloadFolder, Reporter and HandleError come from WorkflowBase; the
 * constructor only stores the per-run inputs. Progress is reported as multiples of one step size,
 * and cancellation is checked after each completed step. Any exception goes to HandleError and is
 * then rethrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;using System.Threading;using System.Threading.Tasks;
using JALVIVIK.Models.Enums;
using JALVIVIK.Models.RPAFramework.Models;
using JALVIVIK.Models.RPAFramework.PageRepository;
using OpenQA.Selenium;

namespace JALVIVIK.Models.RPAFramework.Workflow
{
    /// <summary>
    /// Downloads the report card for each given student into DownloadFolder, matched by name.
    /// </summary>
    public class LibretaDownloadWorkflow : WorkflowBase
    {
        /// <summary>
        /// Per-run inputs captured at construction; Execute reads them and never reassigns them.
        /// </summary>
        private readonly LoginCredentials _credential;
        private readonly RolSession _session;
        private readonly CourseStudent _course;
        private readonly IList<StudentLibreta> _students;
        /// <summary>
        /// Checked between steps with ThrowIfCancellationRequested, so a cancel surfaces as
        /// OperationCanceledException through the outer catch.
        /// </summary>
        private readonly CancellationToken _cancellationToken;
        public LibretaDownloadWorkflow(
            BrowserType browserType,
            string downloadFolder,
            AutomationProgressReporter reporter,
            CancellationToken cancellationToken,
            LoginCredentials credential,
            RolSession session,
            CourseStudent course,
            IList<StudentLibreta> students)
            : base(browserType, downloadFolder, reporter)
        {
            _cancellationToken = cancellationToken;
            _credential = credential;
            _session = session;
            _course = course;
            _students = students;
        }

        public override void Execute()
        {
            try
            {
                // A token that is already cancelled stops the run here, before any browser
                // navigation starts.
                _cancellationToken.ThrowIfCancellationRequested();

                // Step size for progress: seven setup steps plus one per student, sharing 100. With
                // 18 students it is 100/25 = 4, so the setup reaches 28 and the last student gets
                // (8+17)*4 = 100. The value never passes 100.
                var percentage_item = 100 / (_students.Count + 7);

                // Integer division truncates the step size. With no students it is 100/7 = 14, so
                // setup ends at 98. With 94 or more students it is 0, and every report shows 0
                // until the final 100.
                var loginPage = new LoginPage(Driver);
                loginPage.GoToLoginPage();
                Reporter.ReportProgress(n.fk(469343144), percentage_item);
                _cancellationToken.ThrowIfCancellationRequested();
                loginPage.Login(_credential);
                Reporter.ReportProgress(n.fk(469343055), 2 * percentage_item);
                _cancellationToken.ThrowIfCancellationRequested();
                var sesionPage = new SessionPage(Driver);
                // When the session page is not showing, role selection, its progress report and
                // its cancel check are all skipped, so the next report jumps from step 2 to step
                // 4.
                if (sesionPage.IsCorrectPage())
                {
                    sesionPage.SelectRol(_session);
                    Reporter.ReportProgress(n.fk(469343075), 3 * percentage_item);
                    _cancellationToken.ThrowIfCancellationRequested();
                }

                var principalPage = new PrincipalPage(Driver);
                // The same conditional pattern applies to the home page before the flow moves on
                // to the inbox.
                if (principalPage.IsCorrectPage())
                {
                    principalPage.GoToInboxPage();
                    Reporter.ReportProgress(n.fk(469342977), 4 * percentage_item);
                    _cancellationToken.ThrowIfCancellationRequested();
                }

                var recibidosPage = new RecibidosPage(Driver);
                recibidosPage.SelectUnidad();
                Reporter.ReportProgress(n.fk(469343023), 5 * percentage_item);
                _cancellationToken.ThrowIfCancellationRequested();

                recibidosPage.SelectEstudiantes();
                Reporter.ReportProgress(n.fk(469343445), 6 * percentage_item);
                _cancellationToken.ThrowIfCancellationRequested();

                var paginaEstudiante = new InfoEstudiante(Driver);
                paginaEstudiante.SelectedCourse(_course); 
                Reporter.ReportProgress(n.fk(469343360), 7 * percentage_item);
                _cancellationToken.ThrowIfCancellationRequested();

                // The table is read once before the loop, so every student is looked up in the
                // same snapshot rather than re-reading the page.
                var _table = paginaEstudiante.SelectedRegisteredsTable();

                // Student steps continue from 8, right after the seven setup steps; the first
                // student reports step 8 and each later one a step more.
                var increment = 8;
                foreach (var student in _students)
                {
                    // Matches on exact first and both last names; the first such row wins, and
                    // different spelling or spacing means no match.
                    var _registered = _table.Find(x => x.Nombres == student.Nombres &&
                                               x.Paterno == student.Paterno &&
                                               x.Materno == student.Materno);

                    // A null here means no row matched the three name fields; that case is
                    // reported in the else branch below.
                    if (_registered != null)
                    {
                        // Rows without Opciones have nothing to download; they are reported and
                        // skipped.
                        if (_registered.Opciones != null)
                        {
                            //descargar.
                            try
                            {
                                // Each file goes into DownloadFolder from the base class; a
                                // failure for one student is reported and the loop moves on to the
                                // next student.
                                paginaEstudiante.DownloadStudentLibreta(_registered, DownloadFolder);
                                Reporter.ReportProgress(n.fk(469343270) + student.GetFullName() + n.fk(469343288), increment * percentage_item);
                                // The cancel check sits inside the try; a cancel is rethrown and
                                // stops the loop rather than being reported as a download error.
                                _cancellationToken.ThrowIfCancellationRequested();
                            }
                            catch (OperationCanceledException)
                            {
                                throw;
                            }
                            catch (Exception ex)
                            {
                                // The error report uses the same step value as a success, so a
                                // failed student still advances the progress.
                                Reporter.ReportProgress(n.fk(469343270) + student.GetFullName() + n.fk(469343712) + ex.Message, increment * percentage_item);
                            }
                        }
                        else
                        {
                            Reporter.ReportProgress(n.fk(469343270) + student.GetFullName() + n.fk(469343637), increment * percentage_item);
                            _cancellationToken.ThrowIfCancellationRequested();
                        }
                    }
                    else
                    {
                        // Students with no matching row are reported as a separate outcome and, as
                        // in the other branches, followed by a cancel check.
                        Reporter.ReportProgress(n.fk(469343270) + student.GetFullName() + n.fk(469343674), increment * percentage_item);
                        _cancellationToken.ThrowIfCancellationRequested();
                    }
                    // Advances once per student whatever the outcome, so progress moves even for
                    // skipped students.
                    increment++;
                }
                
                // The fixed 100 covers truncation. With 5 students the step is 100/12 = 8, and the
                // last student reports 12*8 = 96.
                Reporter.ReportProgress(n.fk(469343413), 100);
            }
            catch (Exception ex)
            {
                // HandleError runs before the bare throw, which rethrows the original exception
                // with its stack trace, cancels included.
                HandleError(ex);
                throw;
            }
        }


    }
}
