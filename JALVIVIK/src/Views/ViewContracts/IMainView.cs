/*
 * Main window contract. The presenter fills the write-only course lists, then reaches the two
 * navigators, the ribbon tabs and each tab's active page. Shared services are assigned through
 * read-write properties. The view raises events for previews, exports, imports and editing, and a
 * subscriber handles them.
 */
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Models;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Infrastructure.EAggregator;
using Powersoft.Controls.Navigator;
using Powersoft.Controls.Ribbon;
using System;
using System.Collections;
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface IMainView : IBaseView
    {
        /// <summary>
        /// These lists differ in item type: the report list takes Nivel, the student and
        /// centralizer lists take Curso, and the others take CursoMateria.
        /// </summary>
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
        /// Typed as object, so callers must test its runtime type before using it.
        /// </summary>
        object SelectedNode { get; }
        PowersoftPage ActivePageRegistro { get; }
        PowersoftPage ActivePageAsistencia { get; }
        PowersoftPage ActivePageEstudiante { get; }
        PowersoftPage ActivePageCentralizador { get; }
        PowersoftPage ActivePageReportes { get; }
        string PathFile { get; set; }
        ISubjectCommand SubjectCommand { get; set; }
        Packages.Configuration.IProfile Profile { get; set; }
        IEventAggregator EventAggregator { get; set; }
        Infrastructure.IMessageService MessageService { get; set; }

        void MessageError(string message, string title);
        System.Windows.Forms.DialogResult MessageQuestion(string message, string title);

        //Eventos
        event Action<IPreviewView> PreviewStudent;
        event Action ExportFiliacionExcel;
        /// <summary>
        /// Events typed Action&lt;T&gt; with a view type pass that view to the handler, so the
        /// subscriber works on a view it is handed rather than one it creates.
        /// </summary>
        event Action<IRangoView> RangoValoracion;
        event Action<IAssistanceEditView> EditAssists;
        event Action<IPreviewView> PreviewAsistencia;
        event Action<IImportBoletinView> ImportBoletin;
        event Action<IPreviewView> PreviewCentralizer;
        event Action<string, string, Browser> RPANotebooks;
        event Action<IPreviewView> PrebookCentralizer;
    }
}
