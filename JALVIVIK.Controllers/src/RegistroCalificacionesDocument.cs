/*
 * Describes a grades report for QuestPDF, with one page set for each entry in the model's Cuadros.
 * Every page set carries the shared logos and texts plus that entry's level, area and grade in the
 * header, the entry's table as content, and a footer stacking the place/date, the signature and
 * the footer text. Page size and orientation come from the model and apply to all page sets.
 */
using System;
using System.Linq;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace JALVIVIK.Controllers
{
    public class RegistroCalificacionesDocument : IDocument
    {
        private readonly Models.PdfsModel _model;
        private readonly PageSize _pageSize;

        public RegistroCalificacionesDocument(Models.PdfsModel model)
        {
            // Sets the QuestPDF licence globally for the process before any document is generated.
            QuestPDF.Settings.License = LicenseType.Community;
            _model = model;
            // Model dimensions are read as points.
            _pageSize = new PageSize(model.Page.PaperSize.Width, model.Page.PaperSize.Height, Unit.Point);
            
            if (model.Page.Landscape)
            {
                _pageSize = _pageSize.Landscape();
            }
        }

        public Models.PdfsModel Model => _model;

        public void Compose(IDocumentContainer container)
        {
            // Each entry starts its own page set; a long table flows onto further pages that
            // repeat the same header and footer.
            foreach (var cuadro in Model.Cuadros)
            {
                container.Page(page =>
                {
                    page.Size(_pageSize);
                    // The page margin is zero, so the header, content and footer are laid out from
                    // the page edges.
                    page.Margin(0);

                    page.Header()
                        .Element(header => new HeaderComponent(
                            Model.Logo1, 
                            Model.Logo2, 
                            Model.Distrito, 
                            Model.UnidadEducativa, 
                            Model.Titulo, 
                            cuadro.Nivel, 
                            cuadro.Area, 
                            cuadro.Grado, 
                            Model.Profesor, 
                            Model.Idc).Compose(header));

                    page.Content()
                        .Element(content => new TableComponent(cuadro.TableDatos).Compose(content));

                    page.Footer()
                        .Element(footer => footer
                            .PaddingTop(5)
                            .Column(sign =>
                            {
                                // Footer items stack top to bottom: place/date, then signature,
                                // then footer text.
                                sign.Item().Component(new PlaceDateComponent(Model.LugarFecha));
                                sign.Item().Component(new SignComponent(Model.Profesor));
                                sign.Item().Component(new FooterComponent(Model.PiePagina));
                            }));
                });
            }
        }

        public DocumentMetadata GetMetadata()
        {
            // The author is the teacher's name, and both dates are the time of the call.
            return new DocumentMetadata
            {
                Title = "Planilla de calificaciones",
                Author = Model.Profesor,
                Subject = "Planilla de calificaciones",
                Keywords = "Planilla de calificaciones, Sistema Técnico Pedagógico, STP",
                Creator = "STP-Bolivia",
                Producer = "Ministerio de Educación de Bolivia",
                CreationDate = DateTimeOffset.Now,
                ModifiedDate = DateTimeOffset.Now
            };
        }

        public DocumentSettings GetSettings() => DocumentSettings.Default;
    }
}
