/*
 * Lays out a grade summary as a QuestPDF document built from the model. The constructor works out
 * the page size, and Compose defines one page template whose header and footer repeat on every
 * page while the content breaks across pages as needed. The metadata titles are fixed text, and
 * the author comes from the teacher field.
 */
using JALVIVIK.Controllers.Models;
using QuestPDF;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace JALVIVIK.Controllers
{
    public class CentralizadorDocument : IDocument
    {
        private readonly PdfReportData _model;
        private readonly PageSize _pageSize;

        public CentralizadorDocument(PdfReportData model)
        {
            // The license setting is static, so this applies to the whole process and runs again
            // each time an instance is created.
            Settings.License = LicenseType.Community;
            _model = model;
            // QuestPDF takes these width and height values as points by default, unlike the
            // centimetre margins set in Compose.
            _pageSize = new PageSize(model.Page.PaperSize.Width, model.Page.PaperSize.Height);
            if (model.Page.Landscape)
            {
                // Landscape() gives back a new size with the sides swapped, so the result has to
                // be assigned.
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
                    // The margins are read from the model in centimetres, so for example 2 means 2
                    // cm.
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
        /// The metadata is created again on each call, so both dates reflect the time of that call.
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
