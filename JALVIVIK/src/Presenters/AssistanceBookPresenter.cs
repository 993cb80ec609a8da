/*
 * Drives a tabbed attendance book for one course subject. Each tab's Tag holds an
 * AssistancePresenter that does the per-page work. Book-wide commands such as save and
 * discard go to every such page, while undo, redo, PDF preview, column editing and button refresh
 * go only to the selected page. The constructor picks month pages or period pages from the level
 * abbreviation and the AreaTecnica flag. For the primary level, saving also stores the course's
 * three auxiliary attendance tables as XML through the note table repository.
 */
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using System;
using System.Data;
using System.IO;

namespace JALVIVIK.Presentation.Presenters
{
    using Presentation.Views.ViewContracts;
    using System.Linq;
    using Models = global::JALVIVIK.Models;

    internal class AssistanceBookPresenter : IDisposable
    {
        #region Field

        private readonly IAssistanceBookControl view;

        private readonly INoteTableRepository noteTableRepository;

        /// <summary>
        /// Name of the view that drives this presenter, set by the view in SetController.
        /// </summary>
        public string Name;

        /// <summary>
        /// Month captions handed to the view when month pages are used; the view numbers them from
        /// 2, the calendar month of Febrero, as the month attendance tables are.
        /// </summary>
        private readonly string[] months = new string[]
        {
            "Febrero",
            "Marzo",
            "Abril",
            "Mayo",
            "Junio",
            "Julio",
            "Agosto",
            "Septiembre",
            "Octubre",
            "Noviembre",
            "Diciembre"
        };

        #endregion Field

        #region Constructor

        public AssistanceBookPresenter(IAssistanceBookControl view)
        {
            this.view = view;
            this.view.SetController(this);
            this.noteTableRepository = Models.RepositoryFactory.GetNoteTableRepository();

            // Month pages are used only for the initial and primary levels and only when the
            // subject is not technical, as the pages load their tables. Every other case gets the
            // period list from AppData.
            if (this.view.CursoMateria.curso.nivel.abreviatura.Equals(Models.AppData.NivelInicial) || view.CursoMateria.curso.nivel.abreviatura.Equals(Models.AppData.NivelPrimaria))
            {

                if (!this.view.CursoMateria.AreaTecnica)
                {
                    this.view.Months = months;
                }
                else
                {
                    this.view.Periodos = Models.AppData.Periodos;
                }
            }
            else
            {
                this.view.Periodos = Models.AppData.Periodos;
            }
        }

        ~AssistanceBookPresenter()
        {
        }

        #endregion Constructor

        #region Method

        /// <summary>
        /// Returns 0 when no page is selected. Otherwise the page caption must be numeric, e.g. "2"
        /// gives 2, or int.Parse throws a FormatException.
        /// </summary>
        public int GetSelectedPeriodo()
        {
            if (this.view.SelectedPage != null)
            {
                return int.Parse(this.view.SelectedPage.TextDescription);
            }

            return 0;
        }

        public void SaveAllData()
        {
            // Pages whose Tag holds no AssistancePresenter are skipped.
            foreach (Powersoft.Controls.Navigator.PowersoftPage tabPage in this.view.Pages)
            {
                if (tabPage.Tag != null && tabPage.Tag is AssistancePresenter)
                {
                    (tabPage.Tag as AssistancePresenter).SaveData2();
                }
            }

            // Only the primary level has auxiliary tables, saved here for periods 1 to 3.
            if (this.view.CursoMateria.curso.nivel.abreviatura.Equals(Models.AppData.NivelPrimaria))
            {
                this.SaveDataAuxiliar(1);
                this.SaveDataAuxiliar(2);
                this.SaveDataAuxiliar(3);
            }
        }

        public void SaveDataAuxiliar(int periodo)
        {
            try
            {
                string name = Models.AppBook.GetNameTableAsistenciaAuxiliar(this.view.CursoMateria.curso, periodo);

                // A period whose auxiliary table is not in AppBook is skipped without a message.
                if (Models.AppBook.Contains(name))
                {
                    StringWriter writer = new StringWriter();
                    // WriteXml turns the whole table into XML text, which is stored as the note's
                    // Data with Level 2 and Type "DataTable".
                    Models.AppBook.DbBook.Tables[name].WriteXml(writer);
                    string data = writer.ToString();

                    NoteTable noteTable = new NoteTable
                    {
                        Id = name,
                        Level = 2,
                        Type = "DataTable",
                        Data = data,
                    };

                    this.noteTableRepository.Insert(noteTable);
                }
            }
            catch (Exception ex)
            {
                // The error is shown rather than thrown, so SaveAllData still tries the remaining
                // periods.
                this.view.MessageService.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Discards changes on every page that has a presenter, not just the selected one.
        /// </summary>
        public void DiscardChanges()
        {
            foreach (Powersoft.Controls.Navigator.PowersoftPage tabPage in this.view.Pages)
            {
                if (tabPage.Tag != null && tabPage.Tag is AssistancePresenter)
                {
                    (tabPage.Tag as AssistancePresenter).RemoveData2();
                }
            }
        }

        public string PreviewPdf()
        {
            // Unlike Undo and Redo, there is no type check, so a page must be selected and its Tag
            // must hold an AssistancePresenter.
            return (this.view.SelectedPage.Tag as AssistancePresenter).GeneratePdf();
        }

        /// <summary>
        /// Forwards a page's change notification back to the book view.
        /// </summary>
        public void OnChangeValue()
        {
            this.view.OnChangeValue();
        }

        /// <summary>
        /// The parameter shadows the field: this.view is the book, while view is the edit dialog
        /// passed to the selected page.
        /// </summary>
        public void OpenEditAssists(IAssistanceEditView view)
        {
            (this.view.SelectedPage.Tag as AssistancePresenter).EditColumns(view);
        }

        public void UpdateButtons()
        {
            if (this.view.SelectedPage.Tag is AssistancePresenter)
            {
                (this.view.SelectedPage.Tag as AssistancePresenter).UpdateButtons();
            }
        }

        /// <summary>
        /// Undo and Redo act only on the selected page's presenter, and do nothing when its Tag
        /// holds none.
        /// </summary>
        public void Undo()
        {
            if (this.view.SelectedPage.Tag is AssistancePresenter)
            {
                (this.view.SelectedPage.Tag as AssistancePresenter).Undo();
            }
        }

        public void Redo()
        {
            if (this.view.SelectedPage.Tag is AssistancePresenter)
            {
                (this.view.SelectedPage.Tag as AssistancePresenter).Redo();
            }
        }

        public void Dispose()
        {
            // Suppresses the finalizer so the garbage collector does not queue this object for
            // finalization.
            GC.SuppressFinalize(this);
        }

        #endregion Method
    }
}
