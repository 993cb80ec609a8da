/*
 * Wraps browser automation workflows in WorkflowForm subclasses that each override
 * ExecuteWorkflowAsync. DownloadStudent and DownloadLibreta build a workflow from the credentials,
 * session and course given to their constructors. They run its Execute on a thread-pool task with
 * Chrome as the browser and dispose it when done. The base form's Reporter is passed through, and
 * DownloadLibreta also passes its DownloadFolder. DownloadStudent keeps the workflow's inscritos
 * list for the caller to read after the run. The two upload forms complete at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JALVIVIK.Models.RPAFramework.Models;
using JALVIVIK.Models.RPAFramework;
using JALVIVIK.Models.RPAFramework.Workflow;
using JALVIVIK.Models.Enums;
using System.Windows.Forms;
using JALVIVIK.Models.DataModels;
using System.Threading;
using System.Threading.Tasks;

namespace JALVIVIK.Presentation.Automation
{
    /// <summary>
    /// Step 2a: Download students for selected course
    /// </summary>
    public class DownloadStudent : WorkflowForm
    {
        private readonly LoginCredentials _credential;
        private readonly RolSession _session;
        private readonly CourseStudent _course;
        /// <summary>
        /// Null until ExecuteWorkflowAsync reaches the assignment; it stays null if GetInscritos is
        /// called earlier or if Execute throws.
        /// </summary>
        private List<Inscrito> _studentInscritos;

        public DownloadStudent(LoginCredentials credential, RolSession session, CourseStudent course)
        {
            _credential = credential;
            _session = session;
            _course = course;

            this.Text = "Descarga de Estudiantes";
        }

        /// <summary>
        /// Returns the list of inscritos downloaded
        /// </summary>
        /// <returns></returns>
        public List<Inscrito> GetInscritos()
        {
            return _studentInscritos;
        }

        protected override async Task ExecuteWorkflowAsync(CancellationToken cancellationToken)
        {
            // Task.Run moves the blocking Execute off the calling thread. Its token only prevents
            // a task that has not yet started, so stopping a run in progress depends on the
            // workflow receiving the same token.
            await Task.Run(() =>
            {
                // The using block disposes the workflow even when Execute throws.
                using (var workflow = new EstudianteDownloadWorkflow(BrowserType.Chrome, Reporter, cancellationToken, _credential, _session, _course))
                {
                    workflow.Execute();
                    // The list is read inside the using block, before the workflow is disposed.
                    _studentInscritos = workflow.GetInscritos();
                }
            }, cancellationToken);
        }
    }

    /// <summary>
    /// Step 2b: Download libreta for selected students from course
    /// </summary>
    public class DownloadLibreta : WorkflowForm
    {
        private readonly LoginCredentials _credential;
        private readonly RolSession _session;
        private readonly CourseStudent _course;
        private readonly IList<StudentLibreta> _students;

        public DownloadLibreta(
            LoginCredentials credential,
            RolSession session,
            CourseStudent course,
            IList<StudentLibreta> students)
        {
            _credential = credential;
            _session = session;
            _course = course;
            // The list is stored by reference, not copied, so the caller's changes made before the
            // run are seen by the workflow.
            _students = students;

            this.Text = "Descarga de Libreta";
        }

        protected override async Task ExecuteWorkflowAsync(CancellationToken cancellationToken)
        {
            await Task.Run(() =>
            {
                // Unlike the student download, this passes the base form's DownloadFolder and
                // keeps no result.
                using (var workflow = new LibretaDownloadWorkflow(BrowserType.Chrome, DownloadFolder, Reporter, cancellationToken, _credential, _session, _course, _students))
                {
                    workflow.Execute();
                }
            }, cancellationToken);
        }
    }

    /// <summary>
    /// Step 3a: Upload qualitative grades
    /// </summary>
    public class UploadCualitativo : WorkflowForm
    {
        public UploadCualitativo()
        {
        }

        /// <summary>
        /// No upload workflow exists to run: the form finishes at once.
        /// </summary>
        protected override Task ExecuteWorkflowAsync(CancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Step 3b: Upload quantitative grades
    /// </summary>
    public class UploadCuantitativo : WorkflowForm
    {
        public UploadCuantitativo()
        {
        }

        /// <summary>
        /// No upload workflow exists to run: the form finishes at once.
        /// </summary>
        protected override Task ExecuteWorkflowAsync(CancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }
    }
}
