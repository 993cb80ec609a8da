using System;
using System.Collections.Generic;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Models.Models;
using JALVIVIK.Packages.Data;
using QuestPDF.Drawing;
using QuestPDF.Infrastructure;
using QuestPDF.Fluent;
using QuestPDF.Helpers;

namespace JALVIVIK.Controllers
{
    /// <summary>
    /// QuestPDF document with one page per report in the list; an empty list gives no pages.
    /// </summary>
    public class CentralizadoresDocument : IDocument
    {
        readonly List<PdfReportData> _list;
        readonly PageSettings _page;
        readonly PageSize _pageSize;
        public CentralizadoresDocument(PageSettings page, List<PdfReportData> model)
        {
            // The Community license must be set before QuestPDF generates anything.
            QuestPDF.Settings.License = LicenseType.Community;
            this._list = model;
            this._page = page;
            // Sizes are given in points and the page size is built from the page settings, so Page
            // is already assigned when it is read here.
            _pageSize = new PageSize(Page.PaperSize.Width, Page.PaperSize.Height, QuestPDF.Infrastructure.Unit.Point);
            if (_page.Landscape) _pageSize = _pageSize.Landscape();
        }

        private List<PdfReportData> List => _list;
        private PageSettings Page => _page;

        public void Compose(IDocumentContainer container)
        {
            foreach (var centraliz in List)
            {
                container.Page(page =>
                {
                    // The 50 point margin and the 100 point header and footer are fixed and ignore
                    // the configured margins.
                    page.Margin(50);

                    page.Header()
                        .Height(100)
                        .Background(Colors.Grey.Lighten1)
                        .AlignCenter()
                        .AlignMiddle()
                        .Text("Tarea 1");

                    page.Content()
                        .Background(Colors.Grey.Lighten3)
                        .AlignCenter()
                        .AlignMiddle()
                        .Text("Tarea 2");

                    page.Footer()
                        .Height(100)
                        .Background(Colors.Grey.Lighten1)
                        .AlignCenter()
                        .AlignMiddle()
                        .Text("Tarea 3");
                });
            }
        }

        public DocumentMetadata GetMetadata()
        {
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
