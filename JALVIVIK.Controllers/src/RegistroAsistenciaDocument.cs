/*
 * Builds the attendance register as a QuestPDF document from one PdfReportData model. The
 * constructor sets the QuestPDF license, then derives the page size from the model's paper width
 * and height and switches it to landscape when requested. Compose hands the page to Page, which
 * applies the size and margins and fills the header, content and footer slots with components
 * built from model fields. Nothing is rendered here; rendering happens when QuestPDF drives
 * Compose and GetMetadata.
 */
using System;
using System.Drawing;
using OfficeOpenXml;
using QuestPDF;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Infrastructure;

namespace JALVIVIK.Controllers
{
    public class RegistroAsistenciaDocument : IDocument
    {
        private readonly PdfReportData model;
        private readonly PageSize paperSize;

        public RegistroAsistenciaDocument(PdfReportData model)
        {
            // The license is a process-wide QuestPDF setting, so it is assigned here, before any
            // document built from this instance can be generated.
            Settings.License = LicenseType.Community;
            this.model = model;

            paperSize = new PageSize(model.Page.PaperSize.Width, model.Page.PaperSize.Height);

            // Landscape() turns the configured size into a landscape page; without the flag the
            // model's width and height are used unchanged.
            if (model.Page.Landscape)
                paperSize = paperSize.Landscape();
        }

        public PdfReportData Model => model;

        public void Compose(IDocumentContainer container)
        {
            container
                .Page(Page);
        }

        public DocumentMetadata GetMetadata()
        {
            // Both timestamps take the clock at the moment metadata is requested, so they always
            // match each other.
            return new DocumentMetadata
            {
                Title = "Registro de asistencia",
                Author = Model.Profesor,
                Subject = "Formularios",
                Keywords = "Formularios, registo de asistencia, maestros",
                Creator = "SIE DUA - Cursos de Procesos de enseñanza-aprendizaje",
                Producer = "SIE DUA - Geramos Software educativo",
                CreationDate = DateTimeOffset.Now,
                ModifiedDate = DateTimeOffset.Now
            };
        }

        public DocumentSettings GetSettings() => DocumentSettings.Default;

        private void Page(PageDescriptor page)
        {
            page.Size(paperSize);
            // Margins here are read directly in centimetres, while the iText path converts the
            // same model values with Util.ToPoints.
            page.MarginTop(Model.Page.Margins.Top, Unit.Centimetre);
            page.MarginBottom(Model.Page.Margins.Bottom, Unit.Centimetre);
            page.MarginLeft(Model.Page.Margins.Left, Unit.Centimetre);
            page.MarginRight(Model.Page.Margins.Right, Unit.Centimetre);

            page.Header()
                .Component(new HeaderComponent(
                    Model.Logo1, Model.Logo2,
                    Model.Distrito, Model.UnidadEducativa, Model.Titulo,
                    Model.Nivel, Model.Area, Model.Grado, Model.Profesor, Model.Idc));

            page.Content()
                .Component(new BodyAttendanceComponent(
                    Model.TableDatos, Model.LugarFecha, Model.Profesor, Model.CuadroAsistencia));

            page.Footer()
                .Component(new FooterComponent(Model.PiePagina));
        }
    }
}
