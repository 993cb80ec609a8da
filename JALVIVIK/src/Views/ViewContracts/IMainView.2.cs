/*
 * Main window contract. A presenter fills five write-only lists, one per area named in each
 * property. It reads the two navigators, the ribbon tabs, the selected node and each area's active
 * page. It also injects the subject command, profile, event aggregator and message service. The
 * window raises events, most of which carry a view contract for the handler to drive.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using JALVIVIK.Infrastructure.EAggregator;
    using JALVIVIK.Packages.Configuration;
    using Infrastructure;
    using JALVIVIK.Models.DataModels;
    using Powersoft.Controls.Navigator;
    using Powersoft.Controls.Ribbon;
    using System;

    public interface IMainView : IBaseView
    {
        #region CourseMateria

        IList<Nivel> CursosMateriasReporte { set; }
        IList<CursoMateria> CursosMateriasRegistro { set; }
        IList<CursoMateria> CursosMateriasAsistencia { set; }
        IList<Curso> CursosMateriasEstudiante { set; }
        IList<Curso> CursosMateriasCentralizador { set; }
        PowersoftNavigator NavigatorMenu { get; }
        PowersoftNavigator NavigatorDetail { get; }
        PowersoftRibbonTab TabRegistro { get; }
        PowersoftRibbonTab TabAsistencia { get; }
        PowersoftRibbonTab TabEstudiante { get; }
        PowersoftRibbonTab TabCalendario { get; }
        PowersoftRibbonTab TabCentralizador { get; }
        PowersoftRibbonTab TabReportes { get; }
        /// <summary>
        /// Typed as object, so callers must test or cast it to the node type they expect.
        /// </summary>
        object SelectedNode { get; }
        PowersoftPage ActivePageRegistro { get; }
        PowersoftPage ActivePageAsistencia { get; }
        PowersoftPage ActivePageEstudiante { get; }
        PowersoftPage ActivePageCentralizador { get; }
        PowersoftPage ActivePageReportes { get; }
        /// <summary>
        /// PathFile is read-write here, as it is on IPreviewView.
        /// </summary>
        string PathFile { get; set; }
        ISubjectCommand SubjectCommand { get; set; }
        IProfile Profile { get; set; }
        IEventAggregator EventAggregator { get; set; }
        IMessageService MessageService { get; set; }

        #endregion CourseMateria

        #region Methods

        /// <summary>
        /// MessageQuestion returns the DialogResult the user picked.
        /// </summary>
        void MessageError(string message, string title);

        DialogResult MessageQuestion(string message, string title);
        #endregion

        #region Events

        /// <summary>
        /// Each handler receives the view instance it is meant to fill and open.
        /// </summary>
        event Action<IPreviewView> PreviewStudent;
        /// <summary>
        /// Unlike most events here, this one carries no argument.
        /// </summary>
        event Action ExportFiliacionExcel;
        event Action<IRangoView> RangoValoracion;

        event Action<IExportBoletinExcelView> ExportBoletin;

        event Action<IAssistanceEditView> EditAssists;
        event Action<IPreviewView> PreviewAsistencia;

        //import
        event Action<IImportBoletinView> ImportBoletin;


        event Action<IPreviewView> PreviewCentralizer;
        /// <summary>
        /// Passes two strings and a Browser value to its handler instead of a view contract.
        /// </summary>
        event Action<string, string, Browser> RPANotebooks;
        event Action<IPreviewView> PrebookCentralizer;

        #endregion Events
    }
}
