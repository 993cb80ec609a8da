/*
 * Produces the initial-level grade summary as a QuestPDF document. The constructor fixes the page
 * size from the model's paper size and orientation. Compose declares one page template whose
 * header and footer repeat on every page while the body content breaks across pages. The metadata
 * is constant text, except that the author comes from the teacher field.
 */
using JALVIVIK.Controllers.Models;
using QuestPDF;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace JALVIVIK.Controllers
{
    public class CentralizadorInicialDocument : IDocument
    {
        private readonly PdfReportData _model;
        private readonly PageSize _pageSize;

        public CentralizadorInicialDocument(PdfReportData model)
        {
            // Settings.License is process-wide, so every construction sets it again for all
            // documents.
            Settings.License = LicenseType.Community;
            _model = model;
            // With no unit given, QuestPDF treats these dimensions as points, whereas the margins
            // in Compose use centimetres.
            _pageSize = new PageSize(model.Page.PaperSize.Width, model.Page.PaperSize.Height);
            if (model.Page.Landscape)
            {
                // Landscape() does not change the size in place; it returns a swapped copy, which
                // is why it is reassigned.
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
                    // The margin values are centimetres, so for example 1 gives a 1 cm top margin.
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
        /// This is evaluated on every call, so the creation and modified dates both come from the
        /// clock when it is called.
        /// </summary>
        public DocumentMetadata GetMetadata() => new DocumentMetadata()
        {
            Title = $"CENTRALIZADOR DE NOTAS INICIAL ALTERNATIVO",
            Author = Model.Profesor,
            Subject = $"CENTRALIZADOR DE NOTAS INICIAL ALTERNATIVO",
            Keywords = "CENTRALIZADOR,ANUAL,PDF,ALTERNATIVO,PRIMARIA",
            Creator = "SINEA V2",
            Producer = "JALVIVIK Controllers",
            CreationDate = System.DateTime.Now,
            ModifiedDate = System.DateTime.Now
        };

        public DocumentSettings GetSettings() => DocumentSettings.Default;
    }
}
