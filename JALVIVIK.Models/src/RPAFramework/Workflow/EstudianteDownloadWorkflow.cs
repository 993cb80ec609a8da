/*
 * Collects a list of Inscrito records for one course. It drives the login, role, inbox and
 * course-selection pages and then reads the students from the course page. The base constructor
 * starts the browser, so the caller creates the workflow, calls Execute, reads GetInscritos and
 * disposes it. Cancellation is checked between steps. Any failure, cancellation included, goes
 * through HandleError before being rethrown.
 */
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Enums;
using JALVIVIK.Models.RPAFramework.Models;
using JALVIVIK.Models.RPAFramework.PageRepository;
using System;
using System.Collections.Generic;
using System.Threading;using System.Threading.Tasks;

namespace JALVIVIK.Models.RPAFramework.Workflow
{
    public class EstudianteDownloadWorkflow : WorkflowBase
    {
        private readonly LoginCredentials _credential;
        private readonly RolSession _session;
        private readonly CourseStudent _course;
        private readonly CancellationToken _cancellationToken;
        /// <summary>
        /// Stays null until Execute reaches GetStudents_v2, so GetInscritos returns null before a
        /// successful run or after an earlier failure.
        /// </summary>
        public List<Inscrito> _inscritos = null;
        public EstudianteDownloadWorkflow(
            BrowserType browserType,
            AutomationProgressReporter reporter,
            CancellationToken cancellationToken,
            LoginCredentials credential,
            RolSession session,
            CourseStudent course)
            : base(browserType, null, reporter)
        {
            _cancellationToken = cancellationToken;
            _credential = credential;
            _session = session;
            _course = course;
        }

        public List<Inscrito> GetInscritos()
        {
            return _inscritos;
        }

        public override void Execute()
        {
            try
            {
                // ThrowIfCancellationRequested raises OperationCanceledException, which the catch
                // below treats like any other failure: screenshot, error report, rethrow.
                _cancellationToken.ThrowIfCancellationRequested();

                var loginPage = new LoginPage(Driver);
                loginPage.GoToLoginPage();
                Reporter.ReportProgress(n.fk(469343144), 5);
                _cancellationToken.ThrowIfCancellationRequested();
                loginPage.Login(_credential);
                Reporter.ReportProgress(n.fk(469343055), 10);
                _cancellationToken.ThrowIfCancellationRequested();
                var sesionPage = new SessionPage(Driver);
                // The cancellation checks inside this block and the next conditional block run
                // only when those blocks are entered. No check happens during GetStudents_v2.
                if (sesionPage.IsCorrectPage())
                {
                    sesionPage.SelectRol(_session);
                    Reporter.ReportProgress(n.fk(469343075), 15);
                    _cancellationToken.ThrowIfCancellationRequested();
                }

                var principalPage = new PrincipalPage(Driver);
                if (principalPage.IsCorrectPage())
                {
                    principalPage.GoToInboxPage();
                    Reporter.ReportProgress(n.fk(469342977), 20);
                    _cancellationToken.ThrowIfCancellationRequested();
                }

                var recibidosPage = new RecibidosPage(Driver);
                recibidosPage.SelectUnidad();
                Reporter.ReportProgress(n.fk(469343023), 25);
                _cancellationToken.ThrowIfCancellationRequested();

                recibidosPage.SelectEstudiantes();
                Reporter.ReportProgress(n.fk(469343445), 30);
                _cancellationToken.ThrowIfCancellationRequested();

                var paginaEstudiante = new InfoEstudiante(Driver);
                paginaEstudiante.SelectedCourse(_course);
                Reporter.ReportProgress(n.fk(469343360), 35);
                _cancellationToken.ThrowIfCancellationRequested();

                _inscritos = paginaEstudiante.GetStudents_v2();

                // The final message embeds the number of students read; for example, a list of 32
                // gives a 100 percent report carrying 32.
                Reporter.ReportProgress(string.Format(n.fk(469343236), _inscritos.Count), 100);
            }
            catch (Exception ex)
            {
                HandleError(ex);
                throw;
            }
        }


    }
}
