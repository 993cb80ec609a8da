/*
 * Handles one tab that holds the term report-card grade table for a course and subject. The
 * constructor loads the table at once from the shared AppBook store, using a name derived from the
 * view's CursoMateria. If the store has no such table, registroDataTable stays null and the view's
 * Data is not set. SaveData2 writes the whole table as XML into a note-table record. RemoveData2
 * rolls back unaccepted edits. GeneratePdf renders a sorted copy of the table to a timestamped
 * file in the temp folder and returns its path.
 */
using System;
using System.IO;
using JALVIVIK.Controllers;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Presentation.Views.ViewContracts;
using QuestPDF.Fluent;

namespace JALVIVIK.Presentation.Presenters
{
    public class BoletinPresenter
    {
        private readonly IBoletinControl view;
        private readonly IStorageRepository storageRepository;
        private readonly INoteTableRepository noteTableRepository;

        private System.Data.DataTable registroDataTable;
        private string nameDataTable;

        public BoletinPresenter(IBoletinControl view)
        {
            this.view = view;
            this.view.SetController(this);
            this.storageRepository = RepositoryFactory.GetStorageRepository();
            this.noteTableRepository = RepositoryFactory.GetNoteTableRepository();
            this.LoadData2();
        }

        public void LoadData2()
        {
            this.nameDataTable = AppBook.GetNameTableBoletin(this.view.CursoMateria);
            if (AppBook.Contains(this.nameDataTable))
            {
                this.registroDataTable = AppBook.Get(this.nameDataTable);
                this.view.Data = this.registroDataTable;
            }
        }

        /// <summary>
        /// Serializes the table, rows included, into a single XML string. That string is stored
        /// under the table name with level 4 and type "RI". Any failure is shown to the user as a
        /// message and is not rethrown.
        /// </summary>
        public void SaveData2()
        {
            try
            {
                StringWriter writer = new StringWriter();
                this.registroDataTable.WriteXml(writer);
                string xmlTable = writer.ToString();
                NoteTable noteTable = new NoteTable
                {
                    Id = nameDataTable,
                    Level = 4,
                    Type = "RI",
                    Data = xmlTable
                };

                this.noteTableRepository.Insert(noteTable);
                this.view.MessageService.ShowMessage(Properties.Localization.DataSaved);
            }
            catch (Exception exception)
            {
                this.view.MessageService.ShowMessage(exception.Message);
            }
        }

        /// <summary>
        /// RejectChanges reverts every row to its state at the last AcceptChanges. Exceptions are
        /// swallowed, so a discard never interrupts the caller.
        /// </summary>
        public void RemoveData2()
        {
            try
            {
                this.registroDataTable.RejectChanges();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the PDF path on success and an empty string on failure. Callers treat an empty
        /// string as "no file".
        /// </summary>
        public string GeneratePdf()
        {
            // A teacher name is required because it appears on the report. Without one, the user
            // is shown an error and no file is written.
            if (string.IsNullOrEmpty(AppData.Parametros.profesor.nombre))
            {
                this.view.MessageService.ShowError(Properties.Localization.TeacherNameRequired);
                return string.Empty;
            }

            string outputTmpFile;
            string fileName;
            // The timestamp only goes down to the minute. Two exports within the same minute
            // therefore target the same temp path.
            fileName = string.Format("Boletin_de_Calificaciones_{0}.pdf",
            DateTime.Now.ToString("dd-MM-yyyy_HH_mm"));
            outputTmpFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), fileName);
            try
            {
                // Setting the sort stays on the table's default view. ToTable then copies the rows in
                // ascending "orden" order, so the report is ordered while the stored rows keep their
                // own order.
                this.registroDataTable.DefaultView.Sort = "orden asc";
                System.Data.DataTable sortedTable = this.registroDataTable.DefaultView.ToTable("Sorted_Data");

                var pdfData = new PdfReportData
                {
                    Page = AppData.PageSettingsBoletin,
                    Logo1 = this.storageRepository.DownloadImage("logo1"),
                    Logo2 = this.storageRepository.DownloadImage("institucion"),
                    Distrito = AppData.Parametros.unidad.distrito,
                    UnidadEducativa = AppData.Parametros.unidad.nombre,
                    CodigoSie = AppData.Parametros.unidad.sie,
                    Titulo = "CONSOLIDADO DE CALIFICACIONES TRIMESTRAL GESTIÓN 2025",
                    Nivel = this.view.CursoMateria.curso.nivel.descripcion,
                    Campo = this.view.CursoMateria.materia.campo,
                    Area = this.view.CursoMateria.materia.area,
                    Grado = this.view.CursoMateria.curso.grado + " \"" + this.view.CursoMateria.curso.paralelo + "\"",
                    Profesor = AppData.Parametros.profesor.nombre,
                    Idc = AppData.Parametros.profesor.ci,
                    LugarFecha = AppData.Parametros.unidad.Lugar,
                    TableDatos = sortedTable.GetTableBoletinTrimestral()
                };

                // The parameter flag chooses between the QuestPDF document and the other report
                // class. Both receive the same PdfReportData and write to outputTmpFile.
                if (AppData.Parametros.UseNewReportPdf)
                {
                    RegistroBoletinDocument document = new RegistroBoletinDocument(pdfData);
                    document.GeneratePdf(outputTmpFile);
                }
                else
                {
                    RegistroBoletinPdf pdfReport = new RegistroBoletinPdf(pdfData, outputTmpFile);
                    pdfReport.Compose();
                }

                return outputTmpFile;
            }
            catch (Exception ex)
            {
                // Errors are shown with a caption naming the preview. The empty return tells the
                // caller that no file was produced.
                this.view.MessageError(ex.Message, "Preview Boletín");
                return string.Empty;
            }
        }
    }
}
