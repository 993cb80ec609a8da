using OfficeOpenXml;
using JALVIVIK.Infrastructure;

namespace JALVIVIK.Controllers
{
    /// <summary>
    /// Estilo para todas las celdas de una columna a partir de lafila 6 inclusive en adelante
    /// </summary>
    public class ColumnStyle : CellStyle
    {
        private int _columnIndex;
        private double _width;
        /// <summary>
        /// Columns auto-fit to their content unless AutoFit is switched off.
        /// </summary>
        private bool _autoFit = true;
        private BorderStyle _rightBorder;
        private BorderStyle _leftBorder;

        /// <summary>
        /// Indice de la columna a ser afectada por el estilo
        /// </summary>
        public int ColumnIndex { get => _columnIndex; set => _columnIndex = value; }

        /// <summary>
        /// Ancho de la columna
        /// </summary>
        public double Width { get => _width; set => _width = value; }

        /// <summary>
        /// Indica si la medida de la columna será ajustada al contenido de las mismas
        /// </summary>
        public bool AutoFit { get => _autoFit; set => _autoFit = value; }

        public BorderStyle RightBorder { get => _rightBorder; set => _rightBorder = value; }

        public BorderStyle LeftBorder { get => _leftBorder; set => _leftBorder = value; }
    }
}
