/*
 * Produces the grade-sheet PDF for one course and subject. The constructor links the view, gets a
 * storage repository for the logos, and immediately loads the table kept in AppBook under a name
 * built from CursoMateria. GeneratePdf needs a teacher name in AppData.Parametros. It sorts a copy
 * of the loaded table by Orden, fills a PdfReportData with school, course and teacher details, and
 * renders it with one of two generators. It returns the file path, or an empty string when it
 * stops or fails.
 */
namespace JALVIVIK.Presentation.Presenters
{
    using JALVIVIK.Controllers;
    using JALVIVIK.Controllers.Models;
    using JALVIVIK.Models;
    using JALVIVIK.Models.Interfaces;
    using JALVIVIK.Presentation.Views.ViewContracts;
    using QuestPDF.Fluent;
    using System;
    using System.Data;
    using System.IO;

    public class BoletinPresenter
    {
        private readonly IBoletinControl _view;
        private readonly IStorageRepository _storageRepo;
        private DataTable table;
        public BoletinPresenter(IBoletinControl view)
        {
            _view = view;
            _view.SetController(this);

            _storageRepo = RepositoryFactory.GetStorageRepository();

            // Loading here lets the view show data as soon as the presenter exists.
            LoadData2();
        }

        /// <summary>
        /// Leaves table unset when AppBook has no entry for this course and subject, so GeneratePdf
        /// then shows the sort's error and returns an empty path.
        /// </summary>
        public void LoadData2()
        {
            var nameTable = AppBook.GetNameTableBoletin(_view.CursoMateria);
            if(AppBook.Contains(nameTable))
            {
                table = AppBook.Get(nameTable);
                _view.Data = table;
            }
        }

        public string GeneratePdf()
        {
            //Generador de Boletin Pdf
            if (string.IsNullOrEmpty(AppData.Parametros.profesor.nombre))
            {
                // This uses MessageService, while failures during generation go through
                // MessageError.
                _view.MessageService.ShowError("Seleccione el profesor en propiedades del programa");
                return string.Empty;
            }
            // The name carries only the day, so every sheet made on the same day gets the same
            // path in the temp folder.
            string date = string.Format("Planilla {0}.pdf", DateTime.Now.ToString("yyyy-MM-dd"));
            string filePath = Path.Combine(Path.GetTempPath(), date);

            try
            {
                // Sorting happens on the table's DefaultView; ToTable then copies the rows in that
                // order into a new table named "Notas".
                table.DefaultView.Sort = "Orden ASC";
                var tablaOrdenada = table.DefaultView.ToTable("Notas");
                PdfReportData data = new PdfReportData()
                {
                    Page = AppData.PageSettingsBoletin,
                    Logo1 = _storageRepo.DownloadImage(AppData.Parametros.unidad.logo1),
                    Logo2 = _storageRepo.DownloadImage(AppData.Logo2),
                    Distrito = AppData.Parametros.unidad.distrito,
                    UnidadEducativa = AppData.Parametros.unidad.nombre,
                    CodigoSie = AppData.Parametros.unidad.sie,
                    Titulo = "PLANILLA DE CALIFICACIONES",
                    Nivel = _view.CursoMateria.curso.nivel.descripcion,
                    Campo = _view.CursoMateria.materia.campo,
                    Area = _view.CursoMateria.materia.area,
                    Grado = _view.CursoMateria.curso.grado + " de " + _view.CursoMateria.curso.paralelo,
                    Profesor = AppData.Parametros.profesor.nombre,
                    Idc = AppData.Parametros.profesor.ci,
                    LugarFecha = AppData.Parametros.unidad.Lugar,
                    TableDatos = tablaOrdenada.GetTableBoletinTrimestral()
                };

                // The UseNewReportPdf setting picks the generator; both write to the same
                // filePath.
                if (AppData.Parametros.UseNewReportPdf)
                {
                    var pdf = new RegistroBoletinDocument(data);
                    pdf.GeneratePdf(filePath);
                }
                else
                {
                    var pdf = new RegistroBoletinPdf(data, filePath);
                    pdf.Compose();
                }
                
                return filePath;
            }
            catch (Exception ex)
            {
                // Any exception inside the try, including a missing table or a logo download
                // failure, is shown to the user and becomes an empty path.
                _view.MessageError(ex.Message, "Error al Generar Pdf");
                return string.Empty;
            }
        }

    }
}
