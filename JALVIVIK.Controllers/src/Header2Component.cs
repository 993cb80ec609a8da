/*
 * Builds a PDF page header as a QuestPDF component. It places a centred block of institution text
 * and a title between two fixed-size logos, with a four-column label/value table below. All values
 * are supplied once through the constructor, and Compose reads them when QuestPDF lays out the
 * component. Whether the Campo and Área rows appear depends on whether those two strings are
 * empty.
 */
using System;
using System.IO;
using System.Linq;
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;
using JALVIVIK.Models;

namespace JALVIVIK.Controllers
{
        public class Header2Component : IComponent
        {
            /// <summary>
            /// Logos are kept as streams and turned into bytes only in Compose.
            /// MemoryStream.ToArray copies the whole buffer whatever the stream's position, so a
            /// stream that has already been read still renders in full.
            /// </summary>
            private readonly MemoryStream _logo1;
            private readonly MemoryStream _logo2;
            private readonly string _distrito;
            private readonly string _unidad;
            private readonly string _codigoSie;
            private readonly string _titulo;
            private readonly string _nivel;
            private readonly string _campo;
            private readonly string _area;
            private readonly string _grado;
            private readonly string _profesor;
            private readonly string _idc;

            /// <summary>
            /// Stores every argument as given, with no checks. The two logos must be non-null,
            /// because Compose calls ToArray on them and would throw otherwise.
            /// </summary>
            public Header2Component(
                MemoryStream logo1,
                MemoryStream logo2,
                string distrito,
                string unidad,
                string codigoSie,
                string titulo,
                string nivel,
                string campo,
                string area,
                string grado,
                string profesor,
                string idc
            )
            {
                _logo1 = logo1;
                _logo2 = logo2;
                _distrito = distrito;
                _unidad = unidad;
                _codigoSie = codigoSie;
                _titulo = titulo;
                _nivel = nivel;
                _campo = campo;
                _area = area;
                _grado = grado;
                _profesor = profesor;
                _idc = idc;
            }

            /// <summary>
            /// These private accessors are used only inside Compose and return the stored fields
            /// unchanged.
            /// </summary>
            private MemoryStream GetLogo1() { return _logo1; }
            private MemoryStream GetLogo2() { return _logo2; }
            private string GetDistrito() { return _distrito; }
            private string GetUnidad() { return _unidad; }
            private string GetCodigoSie() { return _codigoSie; }
            private string GetTitulo() { return _titulo; }
            private string GetNivel() { return _nivel; }
            private string GetCampo() { return _campo; }
            private string GetArea() { return _area; }
            private string GetGrado() { return _grado; }
            private string GetProfesor() { return _profesor; }
            private string GetIdc() { return _idc; }

            public void Compose(QuestPDF.Infrastructure.IContainer container)
            {
                // The column stacks the logo/title row above the table. PaddingBottom(4) adds
                // space below the whole header, not between its parts.
                container.PaddingBottom(4).Column(column =>
                {
                    column.Item().Row(row =>
                    {
                        // The two constant 60-point items at either edge leave the remaining width
                        // to the relative middle item. FitHeight scales each logo to the 50-point
                        // height.
                        row.ConstantItem(60).Height(50).AlignLeft().Image(GetLogo1().ToArray()).FitHeight();

                        row.RelativeItem().DefaultTextStyle(TextStyle.Default.FontFamily("Arial")).Column(col =>
                        {
                            col.Item().PaddingBottom(2).AlignCenter().Text(text =>
                            {
                                text.Line("Centro de Educación Alternativa").Bold().FontSize(8);
                                text.Line("\"" + GetUnidad() + "\"").Bold().FontSize(9);
                                text.Line("Código SIE: " + GetCodigoSie()).FontSize(7);
                                text.Line("Código CP: " + GetDistrito()).FontSize(7);
                                // The year comes from the local clock each time the header is
                                // composed, so regenerated documents show the current year. Span
                                // is used instead of Line, so no line break follows the last line.
                                text.Span("Año: " + DateTime.Now.Year).FontSize(7);
                            });

                            // The title sits in its own item below the text block and is printed
                            // larger, at size 12.
                            col.Item().AlignCenter().Text(GetTitulo()).Bold().FontSize(12);
                        });



                        row.ConstantItem(60).Height(50).AlignRight().Image(GetLogo2().ToArray()).FitHeight();
                    });

                    column.Item().Table(table =>
                    {
                        // Cells flow left to right, four per row, and wrap, so each row holds two
                        // whole label/value pairs. Eight cells fill two full rows; twelve cells
                        // fill three full rows.
                        table.ColumnsDefinition(cols =>
                        {
                            cols.RelativeColumn();
                            cols.RelativeColumn();
                            cols.RelativeColumn();
                            cols.RelativeColumn();
                        });

                        // The short layout is chosen only when both strings are null or empty. If
                        // just one has text, the full layout is used and the other's value cell
                        // prints blank. For example, campo "X" with area "" gives the twelve-cell
                        // layout with an empty Área value.
                        if (string.IsNullOrEmpty(GetCampo()) && string.IsNullOrEmpty(GetArea()))
                        {
                            // Each pair follows the same pattern: a bold label aligned right, then
                            // its value padded 2 points to the left.
                            table.Cell().AlignRight().Text("Secundaria, Modalidad Semipresencial").FontSize(7).Bold();
                            table.Cell().PaddingLeft(2).Text(GetNivel()).FontSize(7);

                            table.Cell().AlignRight().Text("Maestro (a)").FontSize(7).Bold();
                            table.Cell().PaddingLeft(2).Text(GetProfesor()).FontSize(7);

                            table.Cell().AlignRight().Text("Grado").FontSize(7).Bold();
                            table.Cell().PaddingLeft(2).Text(GetGrado()).FontSize(7);

                            table.Cell().AlignRight().Text("Código CP").FontSize(7).Bold();
                            table.Cell().PaddingLeft(2).Text(GetIdc()).FontSize(7);
                        }
                        else
                        {
                            // In this layout Maestro (a) moves to the third row, after Campo,
                            // Grado and Área, while Código CP stays last.
                            table.Cell().AlignRight().Text("Secundaria, Modalidad Semipresencial").FontSize(7).Bold();
                            table.Cell().PaddingLeft(2).Text(GetNivel()).FontSize(7);

                            table.Cell().AlignRight().Text("Campo").FontSize(7).Bold();
                            table.Cell().PaddingLeft(2).Text(GetCampo()).FontSize(7);

                            table.Cell().AlignRight().Text("Grado").FontSize(7).Bold();
                            table.Cell().PaddingLeft(2).Text(GetGrado()).FontSize(7);

                            table.Cell().AlignRight().Text("Área").FontSize(7).Bold();
                            table.Cell().PaddingLeft(2).Text(GetArea()).FontSize(7);

                            table.Cell().AlignRight().Text("Maestro (a)").FontSize(7).Bold();
                            table.Cell().PaddingLeft(2).Text(GetProfesor()).FontSize(7);

                            table.Cell().AlignRight().Text("Código CP").FontSize(7).Bold();
                            table.Cell().PaddingLeft(2).Text(GetIdc()).FontSize(7);
                        }
                    });
                });
            }
        }
    }
