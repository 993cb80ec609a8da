/*
 * Composes a page header as a QuestPDF component. The constructor stores two logo streams and the
 * header strings, which are exposed only through private read-only properties. Compose lays out
 * one row with a fixed 60pt logo slot on each side and a flexible center column filled by
 * ComposeHeader. ComposeHeader stacks a two-sided bold text row, the title and a four-column label
 * and value table whose fields depend on whether Area is empty.
 */
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;
using System.IO;
using System.Linq;

namespace JALVIVIK.Controllers
{
    public class HeaderComponent : IComponent
    {
        private readonly MemoryStream _logo1;
        private readonly MemoryStream _logo2;
        private readonly string _distrito, _unidad, _titulo, _nivel, _area, _grado, _profesor, _idc;
        public HeaderComponent(MemoryStream logo1, MemoryStream logo2, string distrito, string unidad, string titulo, string nivel, string area, string grado, string profesor, string idc)
        {
            _logo1 = logo1;
            _logo2 = logo2;
            _distrito = distrito;
            _unidad = unidad;
            _titulo = titulo;
            _nivel = nivel;
            _area = area;
            _grado = grado;
            _profesor = profesor;
            _idc = idc;
        }
        private MemoryStream Logo1 => _logo1;
        private MemoryStream Logo2 => _logo2;
        private string Distrito => _distrito;
        private string Unidad => _unidad;
        private string Titulo => _titulo;
        private string Nivel => _nivel;
        private string Area => _area;
        private string Grado => _grado;
        private string Profesor => _profesor;
        private string IDC => _idc;
        public void Compose(IContainer container)
        {
            container
                .PaddingBottom(4)
                .Row(column =>
                {
                    // ToArray copies the whole stream buffer regardless of its Position, so the
                    // logo streams do not need rewinding before each compose. FitHeight scales the
                    // image to the 50pt slot height inside the 60pt width.
                    column
                    .ConstantItem(60)
                    .Height(50)
                    .AlignLeft()
                    .Image(Logo1.ToArray())
                    .FitHeight();

                column
                .RelativeItem()
                .Column(ComposeHeader);

                column
                .ConstantItem(60)
                .Height(50)
                .AlignRight()
                .Image(Logo2.ToArray())
                .FitHeight();
                });
        }
        private void ComposeHeader(ColumnDescriptor column)
        {
            // Two points of vertical space separate the text row, the title and the table.
            column.Spacing(2);

            column.Item()
                .DefaultTextStyle(x => x.Bold().FontFamily("Arial").FontSize(7).LineHeight(1))
                .Row(row =>
                {
                    row.RelativeItem().AlignCenter().Text(text =>
                    {
                        text.Line("ENCABEZADO");
                        text.Line(Distrito);
                    });

                    // This 50pt slot sets a text style but adds no text, so it only acts as a
                    // fixed gap between the two centered text blocks.
                    row.ConstantItem(50).AlignCenter().Text(text =>
                    {
                        text.DefaultTextStyle(x => x.Bold().FontFamily("Arial").FontSize(7).LineHeight(1));
                    });

                    row.RelativeItem().AlignCenter().Text(text =>
                    {
                        text.Line("GOBIERNO AUTÓNOMO MUNICIPAL DE \nLA PAZ");
                        text.Line(Unidad);
                    });
                });

            column.Item().Text(Titulo).Bold().FontFamily("Arial").FontSize(12).AlignCenter();

            column.Item()
                .DefaultTextStyle(x => x.FontFamily("Arial").FontSize(7))
                .Table(table =>
            {
                // Three relative columns share the width left after the fixed 45pt second column.
                // Cells are placed left to right and wrap to a new row after every fourth cell.
                table.ColumnsDefinition(columns =>
                {
                    columns.RelativeColumn();
                    columns.ConstantColumn(45);
                    columns.RelativeColumn();
                    columns.RelativeColumn();
                });
                // A null or empty Area selects the layout with NIVEL, PROFESOR, GRADO/CURSO and
                // DOCENTE, where DOCENTE shows IDC. Otherwise the table shows NIVEL, GRADO/CURSO,
                // AREA and PROFESOR, and IDC is not printed.
                if (string.IsNullOrEmpty(Area))
                {
                    // Each label sits in a relative column right-aligned against its value. The
                    // first value goes into the fixed 45pt column, so long text in that slot
                    // wraps.
                    table.Cell().AlignRight().Text("NIVEL: ").Bold();
                    table.Cell().PaddingLeft(2).Text(Nivel);

                    table.Cell().AlignRight().Text("PROFESOR: ").Bold();
                    table.Cell().PaddingLeft(2).Text(Profesor);

                    table.Cell().AlignRight().Text("GRADO/CURSO: ").Bold();
                    table.Cell().PaddingLeft(2).Text(Grado);

                    table.Cell().AlignRight().Text("DOCENTE: ").Bold();
                    table.Cell().PaddingLeft(2).Text(IDC);
                }
                else
                {
                    // Eight cells fill two rows here: NIVEL with GRADO/CURSO, then AREA with
                    // PROFESOR.
                    table.Cell().AlignRight().Text("NIVEL: ").Bold();
                    table.Cell().PaddingLeft(2).Text(Nivel);

                    table.Cell().AlignRight().Text("GRADO/CURSO: ").Bold();
                    table.Cell().PaddingLeft(2).Text(Grado);

                    table.Cell().AlignRight().Text("AREA: ").Bold();
                    table.Cell().PaddingLeft(2).Text(Area);

                    table.Cell().AlignRight().Text("PROFESOR: ").Bold();
                    table.Cell().PaddingLeft(2).Text(Profesor);
                }
            });
        }
    }

}
