/*
 * Describes the annual grade summary as a QuestPDF document. The constructor works out the page
 * size from the model. Compose then defines one page template, and QuestPDF repeats its header and
 * footer on every page while the content flows across as many pages as the table needs. The
 * metadata is fixed text except for the author, which comes from the teacher field.
 */
using JALVIVIK.Controllers.Models;
using QuestPDF;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace JALVIVIK.Controllers
{
    public class CentralizadorAnualDocument : IDocument
    {
        private readonly PdfReportData _model;
        private readonly PageSize _pageSize;

        public CentralizadorAnualDocument(PdfReportData model)
        {
            // Settings.License is static, so this assignment applies to the whole process and is
            // repeated on every construction.
            Settings.License = LicenseType.Community;
            _model = model;
            // Width and height are passed with no unit, so QuestPDF reads them as points, while
            // the margins below are given in centimetres.
            _pageSize = new PageSize(model.Page.PaperSize.Width, model.Page.PaperSize.Height);
            if (model.Page.Landscape)
            {
                // Landscape() returns a new size with the sides swapped rather than changing this
                // one, which is why the result is reassigned.
                _pageSize = _pageSize.Landscape();
            }
        }

        public PdfReportData Model => _model;

        public void Compose(IDocumentContainer container)
        {
            container
                .Page(page =>
                {
                    page.Size(_pageSize);
                    // Each margin comes from the model in centimetres, so for example a value of
                    // 1.5 leaves 1.5 cm on that side.
                    page.MarginTop(Model.Page.Margins.Top, Unit.Centimetre);
                    page.MarginBottom(Model.Page.Margins.Bottom, Unit.Centimetre);
                    page.MarginLeft(Model.Page.Margins.Left, Unit.Centimetre);
                    page.MarginRight(Model.Page.Margins.Right, Unit.Centimetre);
                    page.Header()
                        .Component(new Header2Component(
                            Model.Logo1, Model.Logo2,
                            Model.Distrito, Model.UnidadEducativa,
                            Model.CodigoSie, Model.Titulo,
                            Model.Nivel, Model.Campo,
                            Model.Area, Model.Grado,
                            Model.Profesor, Model.Idc));
                    page.Content()
                        .Component(new BodyComponent(Model.TableDatos, Model.LugarFecha, Model.Profesor));
                    page.Footer()
                        .Component(new FooterComponent(Model.PiePagina));
                });
        }

        /// <summary>
        /// A new object is built on each call, so both dates come from the clock at that moment and
        /// not from when the document was created.
        /// </summary>
        public DocumentMetadata GetMetadata() => new DocumentMetadata()
        {
            Title = $"CENTRALIZADOR DE NOTAS ANUAL ALTERNATIVO",
            Author = Model.Profesor,
            Subject = $"CENTRALIZADOR DE NOTAS ANUAL ALTERNATIVO",
            Keywords = "CENTRALIZADOR,ANUAL,PDF,ALTERNATIVO,PRIMARIA",
            Creator = "SINEA V2",
            Producer = "JALVIVIK Controllers",
            CreationDate = System.DateTime.Now,
            ModifiedDate = System.DateTime.Now
        };

        public DocumentSettings GetSettings() => DocumentSettings.Default;
    }
}
