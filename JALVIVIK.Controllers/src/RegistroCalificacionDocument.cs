/*
 * Builds a one-page-template PDF report of student grades from a PdfReportData model using
 * QuestPDF's fluent layout. Compose hands one page descriptor to ComposePage, which sets size and
 * margins and routes header, content and footer to their own composer methods. The content stacks
 * the grade table, a place-and-date line and a signature block. All methods read the same
 * immutable model and page size captured in the constructor, so the document must be fully built
 * into the model before generation starts.
 */
using System;
using System.Linq;

using QuestPDF;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

using JALVIVIK.Controllers.Models;
using JALVIVIK.Models;
using JALVIVIK.Controllers.Tables;
using JALVIVIK.Infrastructure;

namespace JALVIVIK.Controllers
{
    /// <summary>
    /// Implements QuestPDF's IDocument so the library can call Compose, GetMetadata and GetSettings
    /// while generating the PDF.
    /// </summary>
    public class RegistroCalificacionDocument : IDocument
    {
        readonly PdfReportData _model;
        readonly PageSize _pageSize;

        /// <summary>
        /// Sets the QuestPDF license globally before any generation, then derives the page size
        /// from the model's paper dimensions.
        /// </summary>
        public RegistroCalificacionDocument(PdfReportData model)
        {
            QuestPDF.Settings.License = LicenseType.Community;
            _model = model;
            _pageSize = new PageSize(model.Page.PaperSize.Width, model.Page.PaperSize.Height);
            // Landscape() puts the longer side as the width, so a 600 by 800 size becomes 800 by
            // 600, while an already wide size stays as it is.
            if (model.Page.Landscape)
                _pageSize = _pageSize.Landscape();
        }

        public PdfReportData Model => _model;

        public void Compose(IDocumentContainer container)
        {
            // One page template is enough because QuestPDF flows the content over as many pages as
            // it needs and repeats the header and footer on each.
            container.Page(ComposePage);
        }

        public DocumentMetadata GetMetadata()
        {
            // Both dates are taken from the clock at the moment metadata is requested, not when
            // the model was built.
            return new DocumentMetadata
            {
                Title = "REGISTRO INDIVIDUAL",
                Author = _model.Profesor,
                Subject = "Reporte de Calificaciones por Estudiante",
                Keywords = "reporte, calificaciones, estudiante, imprimir",
                Creator = "AZInstitute",
                Producer = "QuestPDF",
                CreationDate = DateTime.Now,
                ModifiedDate = DateTime.Now
            };
        }

        public DocumentSettings GetSettings()
        {
            return DocumentSettings.Default;
        }

        void ComposePage(PageDescriptor page)
        {
            // Margins are read in centimetres, while the page size values are passed through
            // unchanged from the model's paper size.
            page.Size(_pageSize);
            page.MarginTop(_model.Page.Margins.Top, Unit.Centimetre);
            page.MarginBottom(_model.Page.Margins.Bottom, Unit.Centimetre);
            page.MarginLeft(_model.Page.Margins.Left, Unit.Centimetre);
            page.MarginRight(_model.Page.Margins.Right, Unit.Centimetre);

            page.Header().Element(ComposeHeader);
            page.Content().Element(ComposeContent);
            page.Footer().Element(ComposeFooter);
        }

        void ComposeHeader(IContainer container)
        {
            // Three slots in a row: a 60-point logo on each side and the title block taking the
            // remaining width between them.
            container.PaddingBottom(4).Row(row =>
            {
                // Logo bytes are copied to an array for the image; FitHeight scales each logo to
                // the 50-point slot height while keeping its aspect ratio.
                row.ConstantItem(60)
                    .Height(50)
                    .AlignLeft()
                    .Image(_model.Logo1.ToArray())
                    .FitHeight();

                row.RelativeItem()
                    .Column(ComposeHeaderContent);

                row.ConstantItem(60)
                    .Height(50)
                    .AlignRight()
                    .Image(_model.Logo2.ToArray())
                    .FitHeight();
            });
        }

        void ComposeHeaderContent(ColumnDescriptor column)
        {
            column.Spacing(2);

            // Three equal columns of two centred lines each, sharing one bold 7-point style set on
            // the row.
            column.Item()
                .DefaultTextStyle(x => x.Bold().FontFamily("Century Gothic").FontSize(7).LineHeight(1))
                .Row(row =>
                {
                    row.RelativeItem()
                        .AlignCenter()
                        .Text(text =>
                        {
                            text.Line("Ministerio de Educación");
                            text.Line(_model.Distrito);
                        });

                    row.RelativeItem()
                        .AlignCenter()
                        .Text(text =>
                        {
                            text.Line("PERIODO / SEMESTRE");
                            text.Line("GESTIÓN / AÑO");
                        });

                    row.RelativeItem()
                        .AlignCenter()
                        .Text(text =>
                        {
                            text.Line("UNIDAD EDUCATIVA");
                            text.Line(_model.UnidadEducativa);
                        });
                });

            column
                .Item()
                .Text(_model.Titulo)
                .FontFamily("Century Gothic")
                .FontSize(12)
                .Bold()
                .AlignCenter();

            column
                .Item()
                .DefaultTextStyle(x => x.FontFamily("Century Gothic").FontSize(7))
                .Table(ComposeHeaderInfo);
        }

        void ComposeHeaderInfo(TableDescriptor table)
        {
            // With two columns, each label cell and its value cell fill one row, giving four
            // label/value rows in either branch.
            table.ColumnsDefinition(columns =>
            {
                columns.RelativeColumn();
                columns.RelativeColumn();
            });

            // Without an area, the fourth row shows the parallel taken from Idc and the teacher
            // sits second; with an area, the area takes second place and the teacher moves to
            // fourth.
            if (string.IsNullOrEmpty(_model.Area))
            {
                table.Cell()
                    .AlignRight()
                    .Text("NIVEL: ")
                    .Bold();
                table.Cell()
                    .PaddingLeft(2)
                    .Text(_model.Nivel);

                table.Cell()
                    .AlignRight()
                    .Text("PROFESOR(A): ")
                    .Bold();
                table.Cell()
                    .PaddingLeft(2)
                    .Text(_model.Profesor);

                table.Cell()
                    .AlignRight()
                    .Text("GRADO: ")
                    .Bold();
                table.Cell()
                    .PaddingLeft(2)
                    .Text(_model.Grado);

                table.Cell()
                    .AlignRight()
                    .Text("PARALELO: ")
                    .Bold();
                table.Cell()
                    .PaddingLeft(2)
                    .Text(_model.Idc);
            }
            else
            {
                table.Cell()
                    .AlignRight()
                    .Text("NIVEL: ")
                    .Bold();
                table.Cell()
                    .PaddingLeft(2)
                    .Text(_model.Nivel);

                table.Cell()
                    .AlignRight()
                    .Text("AREA DE FORMACIÓN: ")
                    .Bold();
                table.Cell()
                    .PaddingLeft(2)
                    .Text(_model.Area);

                table.Cell()
                    .AlignRight()
                    .Text("GRADO: ")
                    .Bold();
                table.Cell()
                    .PaddingLeft(2)
                    .Text(_model.Grado);

                table.Cell()
                    .AlignRight()
                    .Text("PROFESOR(A): ")
                    .Bold();
                table.Cell()
                    .PaddingLeft(2)
                    .Text(_model.Profesor);
            }
        }

        void ComposeContent(IContainer container)
        {
            container.Column(column =>
            {
                // Five points of space separate the table, the place-and-date line and the
                // signatures.
                column.Spacing(5);

                column.Item().Element(ComposeDatos);
                column.Item().Element(ComposeLugarFecha);
                column.Item().Element(ComposeFirmas);
            });
        }

        void ComposeDatos(IContainer container)
        {
            // The whole table is scaled by the model factor, so 0.8 renders it at 80 percent of
            // its laid-out size.
            container.Scale(_model.TableDatos.Scale).Table(ComposeTable);
        }

        void ComposeLugarFecha(IContainer container)
        {
            container
                .AlignRight()
                .Text(_model.LugarFecha)
                .FontFamily("Century Gothic")
                .FontSize(8);
        }

        void ComposeTable(TableDescriptor table)
        {
            // Column definitions and the header must be set up before cells are added, since cells
            // fill the grid left to right in column order.
            table.ColumnsDefinition(ComposeColumnsTable);
            table.Header(ComposeHeaderTable);

            foreach (var row in _model.TableDatos.Rows)
            {
                // Rows with an even Index stay white and odd ones take the alternate colour, so
                // indexes 0, 1, 2 give white, tinted, white.
                var backgroundColor = row.Index % 2 == 0 ? Colors.White : QuestPDF.Infrastructure.Color.FromARGB((byte)_model.TableDatos.AlternateRowColor.A, (byte)_model.TableDatos.AlternateRowColor.R, (byte)_model.TableDatos.AlternateRowColor.G, (byte)_model.TableDatos.AlternateRowColor.B);

                // Each row emits exactly one cell per defined column, looked up by the column's
                // Index, which keeps the grid aligned across rows.
                foreach (SharpColumn column in _model.TableDatos.Columns)
                {
                    var style = row[column.Index].Style;

                    table.Cell().Element(ComposeCell(backgroundColor, style)).Text(row[column.Index].Value);
                }
            }
        }

        void ComposeColumnsTable(TableColumnsDefinitionDescriptor table)
        {
            // A non-zero Width gives a fixed-width column and zero gives a relative column;
            // relative columns share the leftover width equally, so two of them beside a 100-point
            // column each take half of the rest.
            foreach (var column in _model.TableDatos.Columns)
            {
                if (column.Width != 0)
                {
                    table.ConstantColumn(column.Width);
                    continue;
                }

                table.RelativeColumn();
            }
        }

        void ComposeHeaderTable(TableCellDescriptor table)
        {
            // Header cells are placed in list order with their column and row spans, so the spans
            // must add up to fill the header grid exactly; QuestPDF repeats this header on every
            // page the table reaches.
            foreach (var headerCell in _model.TableDatos.HeaderCells)
            {
                // Unlike data rows, each header cell takes its own background colour from its
                // style.
                table.Cell().ColumnSpan(headerCell.ColSpan).RowSpan(headerCell.RowSpan).Element(ComposeCell(QuestPDF.Infrastructure.Color.FromARGB(headerCell.Style.BackgroundColor.A, headerCell.Style.BackgroundColor.R, headerCell.Style.BackgroundColor.G, headerCell.Style.BackgroundColor.B), headerCell.Style)).Text(headerCell.Value);
            }
        }

        void ComposeFirmas(IContainer container)
        {
            container
                .DefaultTextStyle(x => x.FontFamily("Century Gothic"))
                .Row(row =>
                {
                    // Two equal halves; the signature block sits in the left one.
                    row.RelativeItem(50)
                        .Column(ComposeFirmaBox);
                    row.RelativeItem(50)
                        .AlignRight()
                        .Text("")
                        .FontSize(8);
                });
        }

        void ComposeFirmaBox(ColumnDescriptor container)
        {
            // Signature line, then the teacher's name in bold, then the role label, each centred
            // in the block.
            container.Item().AlignCenter().Text("_____________________")
                .FontSize(8)
                .LetterSpacing(-0.1f);

            container.Item().AlignCenter().Text(_model.Profesor)
                .FontSize(8)
                .Bold();

            container.Item().AlignCenter().Text("DOCENTE")
                .FontSize(7);
        }

        void ComposeFooter(IContainer container)
        {
            container
                .Text(_model.PiePagina)
                .FontFamily("Century Gothic")
                .FontSize(7)
                .Bold()
                .AlignCenter();
        }

        /// <summary>
        /// Returns a function instead of styling directly so it can be passed to Element, capturing
        /// the colour and style for the one cell it wraps.
        /// </summary>
        private Func<IContainer, IContainer> ComposeCell(QuestPDF.Infrastructure.Color backgroundColor, SharpCellStyle style)
        {
            return container =>
            {
                var result = container
                    .Border(style.BorderWidth.Right)
                    .Background(backgroundColor);

                // Bold is applied as the default text style of the cell, so the text added
                // afterwards inherits it without its own styling.
                if (style.IsBold)
                    result = result.DefaultTextStyle(TextStyle.Default.Bold());

                return result;
            };
        }
    }
}
