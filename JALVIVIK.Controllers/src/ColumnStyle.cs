/*
 * Extends a cell style with per-column settings: the target column index, a width, an auto-fit
 * flag and left and right border styles.
 */
namespace JALVIVIK.Controllers
{
    public class ColumnStyle : CellStyle
    {
        private int _columnIndex;
        private double _width;
        /// <summary>
        /// Starts true, so a new column style auto-fits unless it is cleared, whatever Width holds.
        /// </summary>
        private bool _autoFit = true;
        private BorderStyle _rightBorder;
        private BorderStyle _leftBorder;

        public int ColumnIndex
        {
            get => this._columnIndex;
            set => this._columnIndex = value;
        }

        public double Width
        {
            get => this._width;
            set => this._width = value;
        }

        public bool AutoFit
        {
            get => this._autoFit;
            set => this._autoFit = value;
        }

        public BorderStyle RightBorder
        {
            get => this._rightBorder;
            set => this._rightBorder = value;
        }

        public BorderStyle LeftBorder
        {
            get => this._leftBorder;
            set => this._leftBorder = value;
        }
    }
}
