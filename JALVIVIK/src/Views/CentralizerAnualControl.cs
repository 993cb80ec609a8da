/*
 * Shows an annual grade table in a grid, colours its score cells, and passes grid events on to a
 * presenter. The presenter registers itself with SetController, and a DataTable set through Data
 * is wrapped in a BindingSource and bound to the grid. When binding completes, the grid calls
 * presenter.DataComplete, so SetController has to be called before then. Score cells are coloured
 * with font instances the control owns and disposes together with itself. Copying works from the
 * context menu or Ctrl+C, and Ctrl+P asks the presenter for a PDF that is then opened in a
 * preview.
 */
namespace JALVIVIK.Presentation.Views
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using JALVIVIK.Infrastructure;
    using DevComponents.DotNetBar.SuperGrid;
    using Presenters;
    using ViewContracts;
    using JALVIVIK.Models.DataModels;
    using System.Drawing;
    using static JALVIVIK.Models.AppData;
    using JALVIVIK.Presentation.Presenters;

    internal partial class CentralizerAnualControl : UserControl, ICentralizerAnualControl
    {
        private CentralizerAnualPresenter presenter;
        public CentralizerAnualControl()
        {
            InitializeComponent();
            // Cell styles hold references to these font fields, so the fonts are disposed only
            // when the control itself is disposed, not earlier.
            Disposed += (s, e) =>
            {
                _fontNormal.Dispose();
                _fontAmber.Dispose();
                _fontBoldUnderline.Dispose();
                _fontBold.Dispose();
                _fontUnderline.Dispose();
            };
        }

        private IMessageService _messageService;

        public IMessageService MessageService
        {
            get { return _messageService; }
            set { _messageService = value; }
        }

        private DataTable _dataTable;

        /// <summary>
        /// One instance of each font is shared by every styled cell instead of creating a font per
        /// cell.
        /// </summary>
        Font _fontNormal = new Font("MS Sans Serif", 7.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        Font _fontAmber = new Font("MS Sans Serif", 7.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        Font _fontBoldUnderline = new Font("MS Sans Serif", 8.25f, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, 0);
        Font _fontBold = new Font("MS Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        Font _fontUnderline = new Font("MS Sans Serif", 8.25f, FontStyle.Underline, GraphicsUnit.Point, 0);

        public DataTable Data
        {
            set
            {
                this._dataTable = value;

                // An empty data member binds the table's own rows.
                BindingSource bindingSource = new BindingSource(_dataTable, string.Empty);

                superGridControl1.PrimaryGrid.DataSource = bindingSource;

            }
        }

        public ColumnGroupHeaderCollection GroupHeaders => superGridControl1.PrimaryGrid.ColumnHeader.GroupHeaders;

        public GridColumnCollection Columns => superGridControl1.PrimaryGrid.Columns;


        private Curso _curso;
        public Curso Curso
        {
            get { return _curso; }
            set { _curso = value; }
        }


        public void SetController(CentralizerAnualPresenter controller)
        {
            this.presenter = controller;
        }

        public void AddSort()
        {
            // The default sort is applied only when no sort column exists, so a sort the user
            // already chose is kept and repeated calls add nothing.
            if (superGridControl1.PrimaryGrid.SortColumns.Count == 0)
            {
                // Sort priority follows array order: list number, then full name, then first names.
                GridColumn[] ls=new GridColumn[] { superGridControl1.PrimaryGrid.Columns["Orden"], superGridControl1.PrimaryGrid.Columns["Apellidos"], superGridControl1.PrimaryGrid.Columns["Nombres"] };
                superGridControl1.PrimaryGrid.Columns["Orden"].SortDirection = SortDirection.Ascending;
                superGridControl1.PrimaryGrid.Columns["Apellidos"].SortDirection = SortDirection.Ascending;
                superGridControl1.PrimaryGrid.Columns["Nombres"].SortDirection = SortDirection.Ascending;
                superGridControl1.PrimaryGrid.AddSort(ls, SortDirection.Ascending);
            }

        }

        public void MessageError(string message, string title)
        {
        }

        public void MessageOk(string message, string title)
        {
        }

        /// <summary>
        /// Evento que se produce al completar el llenado del GRID
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void superGridControl1_DataBindingComplete(object sender, GridDataBindingCompleteEventArgs e)
        {
            presenter.DataComplete();
        }
        /// <summary>
        /// Evento que se  produce  al darle formato al texto de la celda
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void superGridControl1_GetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            //Si no es una columna numéria se retorna.
            if (superGridControl1.PrimaryGrid.Columns[e.GridCell.ColumnIndex].Name.Equals("promall") ||
                superGridControl1.PrimaryGrid.Columns[e.GridCell.ColumnIndex].Name.Equals("totcouand") ||
                superGridControl1.PrimaryGrid.Columns[e.GridCell.ColumnIndex].Name.Equals("stdlastname") ||
                superGridControl1.PrimaryGrid.Columns[e.GridCell.ColumnIndex].Name.Equals("stdmiddlename") ||
                superGridControl1.PrimaryGrid.Columns[e.GridCell.ColumnIndex].Name.Equals("stdname"))
                return;

            // Cells whose text does not parse as an int, such as decimals or blanks, keep whatever
            // style they already had.
            int score;
            if (int.TryParse(e.GridCell.Value.ToString(), out score))
            {
                // The column Tag must hold a boxed int subject id, because it is used as the key
                // into Parametros.NotasMinimas.
                int idsubject = (int)(superGridControl1.PrimaryGrid.Columns[e.GridCell.ColumnIndex]).Tag;

                // If the subject's minimum is enabled with Score 50, then a 45 turns blue and
                // underlined while a 0 skips this branch. If the minimum is disabled, the same 45
                // falls through to red.
                if (Parametros.NotasMinimas[idsubject].Enabled && score > 0 && score <= Parametros.NotasMinimas[idsubject].Score)
                {
                    e.GridCell.CellStyles.Default.TextColor = Color.Blue;
                    e.GridCell.CellStyles.Default.Font = _fontUnderline;
                    return;
                }
                // A score from 1 to 50 is shown in red. A score of 51 or more, or one of zero or
                // below, ends up black in the normal font.
                if (score > 0 && score < 51)
                {
                    e.GridCell.CellStyles.Default.TextColor = Color.Red;
                    e.GridCell.CellStyles.Default.Font = _fontNormal;
                    return;
                }
                // The style is reset to black on every pass, which clears any earlier blue or red
                // on a cell whose value has changed.
                e.GridCell.CellStyles.Default.TextColor = Color.Black;
                e.GridCell.CellStyles.Default.Font = _fontNormal;
                return;
            }
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from Copy is caught and ignored, so a failed copy from the menu
                // does nothing.
                superGridControl1.Copy();
            }
            catch (Exception)
            {
            }
        }

        private void superGridControl1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.P)
            {
                // A null or empty path means no preview window is opened.
                string pdfReport = presenter.GeneratePdf();
                if (!string.IsNullOrEmpty(pdfReport))
                {
                    var presenterP = new PreviewPresenter(new PreviewView());
                    presenterP.OpenPdf(pdfReport);
                }
            }

            // This check is separate from the Ctrl+P block, so only Ctrl+C leads to a copy here.
            if (e.Control)
            {
                if (Keys.C.Equals(e.KeyCode))
                {
                    superGridControl1.Copy();
                }
            }
        }
    }
}
