using System;
using JALVIVIK.Controllers.Models;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace JALVIVIK.Controllers
{
    /// <summary>
    /// Clase que define un bloque de pdf
    /// La clase IDocument permite componer un pdf con su cabecera, contenido y
    /// pie de página
    /// </summary>
    public class CentralizadorInicialDocument : IDocument
    {
        // Almancena los datos necesarios para generar el PDF
        private readonly PdfReportData model;
        // Almanena el tamaño de la página
        private readonly PageSize pageRotate;
        /// <summary>
        /// Setting the license is global in QuestPDF and must happen before the document is
        /// generated, so it is done in the constructor.
        /// </summary>
        public CentralizadorInicialDocument(PdfReportData model)
        {
            // Indicar que se utiliza la version Community o gratis
            // En forma explicita
            QuestPDF.Settings.License = LicenseType.Community;
            // Almacena los datos del pdf
            this.model = model;
            // Rotar el pageSize
            pageRotate = new PageSize(model.Page.PaperSize.Width, model.Page.PaperSize.Height, Unit.Point);
            // Paper width and height are read as points; Landscape swaps them so the longer side
            // is horizontal, for example 612 by 792 becomes 792 by 612.
            if (model.Page.Landscape)
                pageRotate = pageRotate.Landscape();
        }

        // Propiedad de acceso rápido para obtener los datos del modelo PDF
        public PdfReportData Model => model;
        public void Compose(IDocumentContainer container)
        {
            // Método de composición que llama a las partes
            // externas a IDocument para generar el cuerpo del PDF
            container.Page(Page);
        }

        public DocumentMetadata GetMetadata()
        {
            // En el método GetMetadata establecemos los datos para el autogenerador web
            var result = new DocumentMetadata { Title = "Centralizador Regular" };
            // The author is the teacher's name from the model, while the creator and producer
            // strings stay fixed.
            result.Author = Model.Profesor;
            result.Subject = "Centralizador Regular";
            result.Keywords = "Boletín de Calificaciones";
            result.Creator = "Sistema de Información Escolar";
            result.Producer = "QuestPDF";
            // Creation and modification dates are both the moment of generation, so each new
            // render carries a new date.
            result.CreationDate = DateTime.Now;
            result.ModifiedDate = DateTime.Now;
            return result;
        }

        public DocumentSettings GetSettings()
        {
            return DocumentSettings.Default;
        }

        // Este método permite componer el cuerpo del PDF
        // Recibe un parámetro de tipo PageDescriptor
        void Page(PageDescriptor page)
        {
            // Opción page size
            page.Size(pageRotate);
            // Cuatro líneas para expandir los márgenes
            page.MarginTop(Model.Page.Margins.Top, Unit.Centimetre);
            // Margins are taken in centimetres here, while the paper size above is in points.
            page.MarginBottom(Model.Page.Margins.Bottom, Unit.Centimetre);
            page.MarginLeft(Model.Page.Margins.Left, Unit.Centimetre);
            page.MarginRight(Model.Page.Margins.Right, Unit.Centimetre);


            // El método Header añade la cabecera PDF
            page.Header().Component(new Header2Component(
                Model.Logo1, Model.Logo2, Model.Distrito,
                Model.UnidadEducativa, Model.CodigoSie,
                Model.Titulo, Model.Nivel, Model.Campo,
                Model.Area, Model.Grado, Model.Profesor, Model.Idc));

            // El método Content agrega el contenido del cuerpo del PDF
            page.Content().Component(new BodyComponent(Model.TableDatos, Model.LugarFecha, Model.Profesor));
            // El método Footer añade el pie de página
            page.Footer().Component(new FooterComponent(Model.PiePagina));
        }

    }

}
