using JALVIVIK.Controllers.Tables;
using System.Drawing;
using OfficeOpenXml.Style;

namespace JALVIVIK.Controllers
{
    // Esta clase define la forma del Excel en si
    // Esta es de tipo Componente que solo define la posición de la tabla
    public class BoletinXlGenerator : ExcelReportGenerator
    {
        private readonly TableHeader tableHeader;

        /// <summary>
        /// Passes null to the base constructor; the table header is the only input this generator
        /// keeps.
        /// </summary>
        public BoletinXlGenerator(TableHeader header) : base(null)
        {
            tableHeader = header;
        }

        /// <summary>
        /// The table component is added only while the package has no backing file, so an export
        /// opened from an existing file gets no second table.
        /// </summary>
        protected override void ConfigureComponents()
        {
            // Agregar componente de tabla en la posición correcta
            if (Package.File == null)
            {
                // The table starts at row 10, leaving the rows above it for content that is not
                // produced in this class.
                AddComponent(new TableXlComponent(tableHeader, startRow: 10));
            }
        }

        /// <summary>
        /// The body, column, footer and header steps are left empty on purpose because all layout
        /// comes from the table component registered above.
        /// </summary>
        protected override void CreateBody()
        {
            // No necesita body porque la tabla se maneja separadamente
        }

        protected override void CreateColumns()
        {
        }

        protected override void CreateFooter()
        {
            // No necesita footer
        }

        protected override void CreateHeader()
        {
            // No necesita header
        }
    }

    // Definición de estilo de borde para una celda EXCEL
    public class BorderStyle
    {
        // Posibles Bordes de una celda
        public ExcelBorderStyle Top { get; set; }
        /// <summary>
        /// Each side is set separately, so a preset can give one edge a different weight from the
        /// rest.
        /// </summary>
        public ExcelBorderStyle Bottom { get; set; }
        public ExcelBorderStyle Left { get; set; }
        public ExcelBorderStyle Right { get; set; }
        // Color del borde en la celda
        public Color Color { get; set; } = Color.Black;

        // Estilo de borde listas predefinidas para utilizar
        public static BorderStyle AllThin => new BorderStyle
        {
            Top = ExcelBorderStyle.Thin,
            Bottom = ExcelBorderStyle.Thin,
            Left = ExcelBorderStyle.Thin,
            Right = ExcelBorderStyle.Thin
        };

        /// <summary>
        /// Same as AllThin except for a thick right edge, usable to mark the end of a group of
        /// columns.
        /// </summary>
        public static BorderStyle ThickRight => new BorderStyle
        {
            Top = ExcelBorderStyle.Thin,
            Bottom = ExcelBorderStyle.Thin,
            Left = ExcelBorderStyle.Thin,
            Right = ExcelBorderStyle.Thick
        };

        /// <summary>
        /// Same as AllThin except for a double right edge.
        /// </summary>
        public static BorderStyle DoubleRight => new BorderStyle
        {
            Top = ExcelBorderStyle.Thin,
            Bottom = ExcelBorderStyle.Thin,
            Left = ExcelBorderStyle.Thin,
            Right = ExcelBorderStyle.Double
        };
    }


    // Definición del estilo de la celda EXCEL
    public class CellStyle
    {
        // Formatos posibles de una celda
        public Color? BackgroundColor { get; set; }
        public Color? FontColor { get; set; }
        /// <summary>
        /// Defaults give 10-point regular Helvetica, unrotated, unwrapped, with no number format
        /// and no border.
        /// </summary>
        public string FontName { get; set; } = "Helvetica";
        public float FontSize { get; set; } = 10;
        public bool Bold { get; set; } = false;
        public bool Italic { get; set; } = false;
        public bool Underlined { get; set; } = false;
        public int TextRotation { get; set; } = 0;

        public ExcelHorizontalAlignment HorizontalAlignment { get; set; }
        public ExcelVerticalAlignment VerticalAlignment { get; set; }

        public string NumberFormat { get; set; } = null;
        /// <summary>
        /// A null border leaves the cell borders untouched rather than applying a preset.
        /// </summary>
        public BorderStyle Border { get; set; } = null;
        public bool WrapText { get; set; } = false;
    }
}
