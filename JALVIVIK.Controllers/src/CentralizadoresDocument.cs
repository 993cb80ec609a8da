/*
 * Describes a QuestPDF document that holds every centralizer in the given list. Each one gets its
 * own page section with the shared page size and margins. A section has a header with logos and
 * school data, a body with the table, place-date and signature, and a footer. The constructor sets
 * the QuestPDF license and works out the page size. Compose builds the sections, and GetMetadata
 * and GetSettings supply file properties and default settings.
 */
using System;
using System.Collections.Generic;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Models.Models;
using QuestPDF.Drawing;
using QuestPDF.Infrastructure;
using QuestPDF.Fluent;
using QuestPDF.Helpers;

namespace JALVIVIK.Controllers
{
    public class CentralizadoresDocument : IDocument
    {
        /// <summary>
        /// One entry per section, in output order.
        /// </summary>
        readonly List<PdfReportData> _list;
        readonly PageSettings _page;
        readonly PageSize _pageSize;
        public CentralizadoresDocument(PageSettings page, List<PdfReportData> model)
        {
            // This sets a process-wide QuestPDF setting, not one for this document alone.
            QuestPDF.Settings.License = LicenseType.Community;
            this._list = model;
            this._page = page;
            // Page reads _page, so _page must be assigned first. The paper size is taken in
            // points.
            _pageSize = new PageSize(Page.PaperSize.Width, Page.PaperSize.Height, QuestPDF.Infrastructure.Unit.Point);
            // Landscape swaps width and height.
            if (_page.Landscape) _pageSize = _pageSize.Landscape();
        }

        private List<PdfReportData> List => _list;
        private PageSettings Page => _page;

        /// <summary>
        /// Each container.Page call opens a section. A long table flows onto further pages that
        /// share that section's header and footer.
        /// </summary>
        public void Compose(IDocumentContainer container)
        {
            foreach (var centraliz in List)
            {
                container.Page(page =>
                {
                    // Every centralizer gets the page size and margins of the shared settings, and
                    // its own header, table and footer.
                    page.Size(_pageSize);
                    // Margin values are read as centimetres here.
                    page.MarginTop(Page.Margins.Top, Unit.Centimetre);
                    page.MarginBottom(Page.Margins.Bottom, Unit.Centimetre);
                    page.MarginLeft(Page.Margins.Left, Unit.Centimetre);
                    page.MarginRight(Page.Margins.Right, Unit.Centimetre);

                    page.Header().Component(new Header2Component(
                        centraliz.Logo1, centraliz.Logo2, centraliz.Distrito,
                        centraliz.UnidadEducativa, centraliz.CodigoSie,
                        centraliz.Titulo, centraliz.Nivel, centraliz.Campo,
                        centraliz.Area, centraliz.Grado, centraliz.Profesor, centraliz.Idc));

                    // The body gets the table, place-and-date text and teacher name, so the
                    // signature follows the table in the content flow.
                    page.Content().Component(new BodyComponent(centraliz.TableDatos, centraliz.LugarFecha, centraliz.Profesor));

                    page.Footer().Component(new FooterComponent(centraliz.PiePagina));
                });
            }
        }

        public DocumentMetadata GetMetadata()
        {
            // CreationDate and ModifiedDate both take the moment GetMetadata runs. Author is left
            // empty.
            return new DocumentMetadata
            {
                Title = "Bologin APP",
                Author = string.Empty,
                Subject = "Bologin APP",
                Keywords = "Planificador Anual, Administración",
                Creator = "BologinApp",
                Producer = "BologinApp QuestPDF",
                CreationDate = System.DateTimeOffset.Now,
                ModifiedDate = System.DateTimeOffset.Now
            };
        }

        public DocumentSettings GetSettings()
        {
            return DocumentSettings.Default;
        }
    }
}
