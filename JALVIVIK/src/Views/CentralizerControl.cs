namespace JALVIVIK.Presentation.Views
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Windows.Forms;
    using JALVIVIK.Infrastructure;
    using JALVIVIK.Infrastructure.EAggregator;
    using JALVIVIK.Models.DataModels;
    using JALVIVIK.Models.Events;
    using JALVIVIK.Packages.Unre;
    using JALVIVIK.Presentation.Presenters;
    using JALVIVIK.Presentation.UnreAction;
    using JALVIVIK.Presentation.Views.ViewContracts;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.DotNetBar.SuperGrid.Style;
    using Powersoft.Controls.Toolkit;
    using DevComponents.Editors;

    /// <summary>
    /// Grid view of one course's scores for one period. Copy, paste, clear, undo/redo, column
    /// locking and refresh all act on the single primary grid, and cell colours are worked out each
    /// time a cell value is formatted.
    /// </summary>
    [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Need to remember objects")]
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Reviewed. Suppression is OK here.")]
    [SuppressMessage("Microsoft.MSInternal", "CA904:DeclareTypesInMicrosoftOrSystemNamespace", Justification = "User Controls are PowerSoft Controls")]
    internal class CentralizerControl : UserControl, ICentralizerControl, ISubscriber<ReadOnlyColumn>, ISubscriber<RefreshCurso>
    {
        /// <summary>
        /// To follow the MVP Pattern  (http://msdn.microsoft.com/en-us/magazine/cc188690.aspx)
        /// </summary>
        private CentralizerPresenter controller;

        /// <summary>
        /// Actual value on the cell edit.
        /// </summary>
        private object actualCellValue;

        /// <summary>
        /// If active the cells wont update or change.
        /// </summary>
        private bool isEditingValues;

        /// <summary>
        /// Manage the undo and redo.
        /// </summary>
        private ActionManager actionManager = new ActionManager();

        /// <summary>
        /// Message Service
        /// </summary>
        private IMessageService messageService;

        /// <summary>
        /// Subject
        /// </summary>
        private ISubjectCommand subject;

        /// <summary>
        /// Data
        /// </summary>
        private DataTable data;

        /// <summary>
        /// Curso
        /// </summary>
        private Curso curso;

        /// <summary>
        /// Periodo
        /// </summary>
        private Periodo periodo;

        /// <summary>
        /// Designer components.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Grid with the scores.
        /// </summary>
        private SuperGridControl superGridControl1;

        /// <summary>
        /// Context menu of the grid.
        /// </summary>
        private ContextMenuStrip contextMenuStrip1;

        /// <summary>
        /// Copy menu item.
        /// </summary>
        private ToolStripMenuItem copyToolStripMenuItem;

        /// <summary>
        /// Paste menu item.
        /// </summary>
        private ToolStripMenuItem pasteToolStripMenuItem;

        /// <summary>
        /// Erase menu item.
        /// </summary>
        private ToolStripMenuItem eraseToolStripMenuItem;

        /// <summary>
        /// Normal Font
        /// </summary>
        private readonly Font normalFont = new Font("Microsoft Sans Serif", 7.25F, FontStyle.Regular, GraphicsUnit.Point, 0);

        /// <summary>
        /// Bold Font
        /// </summary>
        private readonly Font boldFont = new Font("Microsoft Sans Serif", 7.25F, FontStyle.Bold, GraphicsUnit.Point, 0);

        /// <summary>
        /// Table Header Font
        /// </summary>
        private readonly Font tableHeaderFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);

        /// <summary>
        /// Bold UnderlinedFont
        /// </summary>
        private readonly Font boldUnderlinedFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, 0);

        /// <summary>
        /// Underlined Font
        /// </summary>
        private readonly Font underlinedFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);

        /// <summary>
        /// Initializes a new instance of the CentralizerControl class.
        /// </summary>
        public CentralizerControl()
        {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Gets or sets the Message Service.
        /// </summary>
        /// <value>
        /// The Message Service.
        /// </value>
        public IMessageService MessageService { get => this.messageService; set => this.messageService = value; }

        /// <summary>
        /// Gets or sets the Subject.
        /// </summary>
        /// <value>
        /// The Subject.
        /// </value>
        public ISubjectCommand Subject { get => this.subject; set => this.subject = value; }

        /// <summary>
        /// Sets the Data.
        /// </summary>
        /// <value>
        /// The Data.
        /// </value>
        public DataTable Data
        {
            set
            {
                this.data = value;
                // A new BindingSource is created on each assignment, and the grid rebinds to the
                // new table.
                BindingSource newBindingSource = new BindingSource(this.data, string.Empty);
                this.superGridControl1.PrimaryGrid.DataSource = newBindingSource;
            }
        }

        /// <summary>
        /// Gets the Rows.
        /// </summary>
        /// <value>
        /// The Rows.
        /// </value>
        public GridItemsCollection Rows => this.superGridControl1.PrimaryGrid.Rows;

        /// <summary>
        /// Gets or sets the Curso.
        /// </summary>
        /// <value>
        /// The Curso.
        /// </value>
        public Curso Curso { get => this.curso; set => this.curso = value; }

        /// <summary>
        /// Gets or sets the Periodo.
        /// </summary>
        /// <value>
        /// The Periodo.
        /// </value>
        public Periodo Periodo { get => this.periodo; set => this.periodo = value; }

        /// <summary>
        /// Sets the Controller.
        /// </summary>
        /// <param name="controller">
        /// CentralizerControl Presenter
        /// </param>
        public void SetController(CentralizerPresenter controller)
        {
            this.controller = controller;
        }

        /// <summary>
        /// Add the sorts to a grid in the view.
        /// </summary>
        public void AddSort()
        {
            // Sorts are added only when none exist, so repeated calls do not stack duplicate sort
            // columns. The three columns sort in this priority order.
            if (this.superGridControl1.PrimaryGrid.SortColumns.Count == 0)
            {
                GridColumn[] summaryColumns = new GridColumn[]
                    {
                        this.superGridControl1.PrimaryGrid.Columns["Orden"],
                        this.superGridControl1.PrimaryGrid.Columns["Apellidos"],
                        this.superGridControl1.PrimaryGrid.Columns["Nombres"]
                    };

                // Each column's own direction is set as well as the grid sort, so the headers show
                // the ascending arrow.
                this.superGridControl1.PrimaryGrid.Columns["Orden"].SortDirection = DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending;
                this.superGridControl1.PrimaryGrid.Columns["Apellidos"].SortDirection = DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending;
                this.superGridControl1.PrimaryGrid.Columns["Nombres"].SortDirection = DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending;
                this.superGridControl1.PrimaryGrid.AddSort(summaryColumns, DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending);
            }
        }

        /// <summary>
        /// Validate on Cell Input
        /// </summary>
        /// <param name="sender">The class that raised the event</param>
        /// <param name="e">Event of Key Press</param>
        [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1313:ParameterNamesMustBeginWithLowerCaseLetter", Justification = "Reviewed. Suppression is OK here, Event parameter.")]
        [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1309:FieldNamesMustNotBeginWithUnderscore", Justification = "Reviewed. Suppression is OK here, Event parameter.")]
        private void GenericOnKeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets only digits and control keys such as Backspace through, so typed scores are
            // non-negative integers.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Undo Action
        /// </summary>
        public void Undo()
        {
            // Any open editor is cancelled first, so its uncommitted text does not overwrite the
            // value the undo restores.
            if (this.superGridControl1.PrimaryGrid.ActiveCell != null)
            {
                if (this.superGridControl1.PrimaryGrid.ActiveCell.IsEditorCell)
                {
                    this.superGridControl1.ActiveCell.CancelEdit();
                }
            }

            // The flag stays set only for the replay, so cell changes made by the action manager
            // are not recorded again.
            this.isEditingValues = true;
            this.actionManager.Undo();
            this.UpdateButtons();
            this.isEditingValues = false;
        }

        /// <summary>
        /// Redo Action
        /// </summary>
        public void Redo()
        {
            // As in Undo, an open editor is cancelled before the redo is replayed.
            if (this.superGridControl1.PrimaryGrid.ActiveCell != null)
            {
                if (this.superGridControl1.PrimaryGrid.ActiveCell.IsEditorCell)
                {
                    this.superGridControl1.ActiveCell.CancelEdit();
                }
            }

            this.isEditingValues = true;
            this.actionManager.Redo();
            this.UpdateButtons();
            this.isEditingValues = false;
        }

        /// <summary>
        /// Update Buttons of the UI
        /// </summary>
        public void UpdateButtons()
        {
            // The subject is told which commands are available by the names "Undo" and "Redo".
            // Subject must be set before any edit, undo or paste.
            this.Subject.UpdateClient("Undo", this.actionManager.CanUndo);
            this.Subject.UpdateClient("Redo", this.actionManager.CanRedo);
        }

        /// <summary>
        /// Validate when the cell value its changed
        /// </summary>
        /// <param name="sender">The class that raised the event</param>
        /// <param name="e">Edit event arguments</param>
        [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1313:ParameterNamesMustBeginWithLowerCaseLetter", Justification = "Reviewed. Suppression is OK here, Event parameter.")]
        [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1309:FieldNamesMustNotBeginWithUnderscore", Justification = "Reviewed. Suppression is OK here, Event parameter.")]
        private void GridCellChangeEvent(object sender, GridEditEventArgs e)
        {
            // A cleared editor is stored as 0, not as an empty value, so the formatter and the
            // presenter always see a number.
            if (string.IsNullOrEmpty(e.GridCell.Value.ToString()))
            {
                e.GridCell.Value = 0;
            }

            // Undo and Redo set isEditingValues. Without this check, replaying an action would
            // record itself as a new action and clear the redo path.
            if (!this.isEditingValues)
            {
                // Records the value captured in BeginEditEvent as the "before" value. It then
                // stores the new value, so the next undo step starts from it.
                CellActionChange action = new CellActionChange(e.GridCell, this.actualCellValue, null);
                this.actionManager.RecordAction(action);
                this.actualCellValue = e.GridCell.Value;
                this.UpdateButtons();
            }

            // The presenter is notified even while undo/redo is replaying, so dependent values are
            // recalculated either way.
            this.controller.CellChangeValue();
        }

        /// <summary>
        /// Update all the row to change the values if this is necessary
        /// </summary>
        public void CalculateRows()
        {
            foreach (GridRow row in this.superGridControl1.PrimaryGrid.Rows)
            {
                // Replays the end-edit path on column 2 of every row. Each pass notifies the
                // presenter and, outside undo/redo, records an undo entry and refreshes the
                // buttons.
                this.GridCellChangeEvent(null, new GridEditEventArgs(this.superGridControl1.PrimaryGrid, row.Cells[2], row.Cells[2].EditControl));
            }
        }

        /// <summary>
        /// Event called when receive a message
        /// </summary>
        /// <param name="column">
        /// Column with the parameters
        /// </param>
        public void OnEventHandler(ReadOnlyColumn column)
        {
            // Only lock or unlock messages for this control's course are applied. Unknown column
            // names are ignored.
            if (column.CursoMateria.curso.id == this.Curso.id)
            {
                // Turns the subject abbreviation into the grid column name. The verbatim @"\n"
                // removes a literal backslash followed by n, not a line break, and underscores are
                // dropped. For example, "MAT_1" becomes "MAT1".
                string columnName = column.CursoMateria.materia.abreviatura.Replace(@"\n", string.Empty).Replace("_", string.Empty);
                if (this.superGridControl1.PrimaryGrid.Columns[columnName] != null)
                {
                    this.superGridControl1.PrimaryGrid.Columns[columnName].ReadOnly = column.ReadOnly;
                }
            }
        }

        /// <summary>
        /// Set the score of a student in a subject
        /// </summary>
        /// <param name="code">
        /// Code of the student
        /// </param>
        /// <param name="subject">
        /// Subject to set the score
        /// </param>
        /// <param name="element">
        /// Score of the subject
        /// </param>
        public void SetNote(string code, string subject, string element)
        {
            foreach (GridRow row in this.superGridControl1.PrimaryGrid.Rows)
            {
                // Column 1 holds the student code. Only the first matching row is updated.
                if (row.Cells[1].Value.ToString().Equals(code))
                {
                    row.Cells[subject].Value = element;

                    this.controller.CellChangeValue();
                    return;
                }
            }
        }

        /// <summary>
        /// Format the final value of each cell in the grid
        /// </summary>
        /// <param name="sender">The class that raised the event</param>
        /// <param name="e">Event arguments</param>
        [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1313:ParameterNamesMustBeginWithLowerCaseLetter", Justification = "Reviewed. Suppression is OK here, Event parameter.")]
        [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1309:FieldNamesMustNotBeginWithUnderscore", Justification = "Reviewed. Suppression is OK here, Event parameter.")]
        private void GridGetCellFormattedValueEvent(object sender, GridGetCellFormattedValueEventArgs e)
        {
            // Identity and status columns keep their default style. Only score columns are
            // coloured.
            if (this.superGridControl1.PrimaryGrid.Columns[e.GridCell.ColumnIndex].Name.Equals("Codigo") ||
                this.superGridControl1.PrimaryGrid.Columns[e.GridCell.ColumnIndex].Name.Equals("Numero") ||
                this.superGridControl1.PrimaryGrid.Columns[e.GridCell.ColumnIndex].Name.Equals("Estudiante") ||
                this.superGridControl1.PrimaryGrid.Columns[e.GridCell.ColumnIndex].Name.Equals("Apellidos") ||
                this.superGridControl1.PrimaryGrid.Columns[e.GridCell.ColumnIndex].Name.Equals("Nombre") ||
                this.superGridControl1.PrimaryGrid.Columns[e.GridCell.ColumnIndex].Name.Equals("ESTADO"))
            {
                return;
            }

            int numeric;
            // Non-integer text leaves the cell style unchanged.
            if (int.TryParse(e.GridCell.Value.ToString(), out numeric))
            {
                // The order of these checks matters. The minimum-pass rule runs first, so a score
                // at or below the period threshold shows blue and underlined even when it is under
                // 51. For example, with the threshold at 55, a score of 40 shows blue, not red.
                // Zero is excluded by "numeric > 0", so it always falls through to the red
                // underlined branch.
                if (JALVIVIK.Models.AppData.Parametros.NotasMinimas[this.Periodo.id].Enabled && numeric > 0 && numeric <= JALVIVIK.Models.AppData.Parametros.NotasMinimas[this.Periodo.id].Score)
                {
                    e.GridCell.CellStyles.Default.TextColor = Color.Blue;
                    e.GridCell.CellStyles.Default.Font = this.underlinedFont;
                }
                else if (numeric > 0 && numeric < 51)
                {
                    e.GridCell.CellStyles.Default.TextColor = Color.Red;
                    e.GridCell.CellStyles.Default.Font = this.normalFont;
                }
                else if (numeric.Equals(0))
                {
                    e.GridCell.CellStyles.Default.TextColor = Color.Red;
                    e.GridCell.CellStyles.Default.Font = this.underlinedFont;
                }
                else
                {
                    e.GridCell.CellStyles.Default.TextColor = Color.Black;
                    e.GridCell.CellStyles.Default.Font = this.normalFont;
                }
            }
        }
        
        /// <summary>
        /// Show a simple error message.
        /// </summary>
        /// <param name="message">
        /// Message to show.
        /// </param>
        /// <param name="title">
        /// Title of the Message.
        /// </param>
        public void MessageError(string message, string title)
        {
            PowersoftMessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Show a simple information message.
        /// </summary>
        /// <param name="message">
        /// Message to show.
        /// </param>
        /// <param name="title">
        /// Title of the Message.
        /// </param>
        public void MessageOk(string message, string title)
        {
            PowersoftMessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Copy the content of the cells to the clipboard
        /// </summary>
        /// <param name="sender">The class that raised the event</param>
        /// <param name="e">Empty Events</param>
        [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1313:ParameterNamesMustBeginWithLowerCaseLetter", Justification = "Reviewed. Suppression is OK here, Event parameter.")]
        [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1309:FieldNamesMustNotBeginWithUnderscore", Justification = "Reviewed. Suppression is OK here, Event parameter.")]
        private void CopyEvent(object sender, EventArgs e)
        {
            try
            {
                // Clipboard failures while copying are ignored, so the menu action never raises an
                // error.
                this.superGridControl1.Copy();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Validate the cells to paste the content on the grid
        /// </summary>
        public void Paste2()
        {
            try
            {
                if (this.superGridControl1.ActiveCell != null)
                {
                    int indexCells, actualLine, actualColumn;
                    GridRow rowCell;
                    RangeActionChange action = new RangeActionChange();
                    bool pasted = false;
                    // Windows line ends are turned into '\n' first, so no value keeps a trailing '\r'.
                    string[] lines = Clipboard.GetText().Replace("\r\n", "\n").Split('\n');

                    actualLine = this.superGridControl1.ActiveCell.RowIndex;
                    actualColumn = this.superGridControl1.ActiveCell.ColumnIndex;
                    try
                    {
                        foreach (string line in lines)
                        {
                            // Pasting stops at the last grid row, or at the first empty line, which
                            // includes the one after a trailing newline.
                            if (actualLine >= this.superGridControl1.PrimaryGrid.Rows.Count || line.Length <= 0)
                            {
                                break;
                            }

                            string[] values = line.Split('\t');
                            for (indexCells = 0; indexCells < values.GetLength(0); indexCells++)
                            {
                                // Values that would go past the last column are dropped for that line
                                // only. The next line still starts at the active column.
                                if (actualColumn + indexCells >= this.superGridControl1.PrimaryGrid.Columns.Count)
                                {
                                    break;
                                }

                                rowCell = this.superGridControl1.PrimaryGrid.Rows[actualLine] as GridRow;

                                // The old value is read before assignment, so the range action can
                                // restore it.
                                object before = rowCell.Cells[actualColumn + indexCells].Value;

                                rowCell.Cells[actualColumn + indexCells].Value = values[indexCells];

                                action.Add(rowCell.Cells[actualColumn + indexCells], before);
                                pasted = true;
                            }

                            actualLine++;
                        }
                    }
                    finally
                    {
                        // The whole paste is recorded as one action, so a single undo reverts every
                        // pasted cell, even when the paste stops partway; a step with no cell can't
                        // be undone, so a paste that changed none records nothing.
                        if (pasted)
                        {
                            this.actionManager.RecordAction(action);
                            this.UpdateButtons();
                        }
                    }
                }
                else
                {
                    // With no active cell there is no anchor for the paste, so nothing is changed.
                    MessageBox.Show("Seleccione una Celda para colocar el texto");
                }
            }
            catch (System.FormatException f)
            {
                PowersoftMessageBox.Show(this, "Los números deben de ser positivos. \n" + f.ToString(), "Error en el Formato del los datos", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Paste the content of the clipboard to a cell
        /// </summary>
        /// <param name="sender">The class that raised the event</param>
        /// <param name="e">Empty Events</param>
        [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1313:ParameterNamesMustBeginWithLowerCaseLetter", Justification = "Reviewed. Suppression is OK here, Event parameter.")]
        [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1309:FieldNamesMustNotBeginWithUnderscore", Justification = "Reviewed. Suppression is OK here, Event parameter.")]
        private void PasteEvent(object sender, EventArgs e)
        {
            try
            {
                this.Paste2();
            }
            catch (Exception ex)
            {
                this.MessageError(ex.Message, "Error al pegar");
            }
        }

        /// <summary>
        /// Get the actual value of the cell before the change.
        /// </summary>
        /// <param name="sender">The class that raised the event</param>
        /// <param name="e">Edit event arguments</param>
        [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1313:ParameterNamesMustBeginWithLowerCaseLetter", Justification = "Reviewed. Suppression is OK here, Event parameter.")]
        [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1309:FieldNamesMustNotBeginWithUnderscore", Justification = "Reviewed. Suppression is OK here, Event parameter.")]
        private void BeginEditEvent(object sender, GridEditEventArgs e)
        {
            // Captures the value before editing, so GridCellChangeEvent can record it as the undo
            // "before" value.
            this.actualCellValue = e.GridCell.Value;
            if (e.EditControl is GridIntegerInputEditControl)
            {
                // Tag must hold a boxed int here. Columns configured on binding get 100, so the
                // integer editor accepts 0 to 100.
                int max = (int)this.superGridControl1.PrimaryGrid.Columns[e.GridCell.ColumnIndex].Tag;
                GridIntegerInputEditControl control = e.EditControl as GridIntegerInputEditControl;
                control.ForeColor = Color.Black;
                control.MaxValue = max;
                control.MinValue = 0;
                control.ShowUpDown = false;
                control.InputHorizontalAlignment = eHorizontalAlignment.Center;
                control.Tag = max;
            }
        }

        /// <summary>
        /// Event Handler for the end of the binding.
        /// </summary>
        /// <param name="sender">The class that raised the event</param>
        /// <param name="e">Binding complete event arguments</param>
        private void SuperGridControlDataBindingComplete(object sender, GridDataBindingCompleteEventArgs e)
        {
            foreach (DataColumn column in this.data.Columns)
            {
                GridColumn gridColumn = this.superGridControl1.PrimaryGrid.Columns[column.ColumnName];
                // A null Tag marks a column that has not been configured yet. Setting Tag to 100
                // below marks it done and also gives the editor its maximum value.
                if (gridColumn.Tag == null)
                {
                    gridColumn.FilterAutoScan = column.ExtendedProperties["FilterAutoScan"] != null && bool.Parse(column.ExtendedProperties["FilterAutoScan"].ToString());
                    gridColumn.DirectionVertical = column.ExtendedProperties["DirectionVertical"] != null && bool.Parse(column.ExtendedProperties["DirectionVertical"].ToString());
                    // Columns are visible unless a "Visible" property says false. The other flags
                    // default to false when the property is missing.
                    gridColumn.Visible = column.ExtendedProperties["Visible"] == null || bool.Parse(column.ExtendedProperties["Visible"].ToString());
                    gridColumn.HeaderText = column.Caption;
                    // Columns without a "Width" property default to 30 pixels.
                    gridColumn.Width = column.ExtendedProperties["Width"] == null ? 30 : int.Parse(column.ExtendedProperties["Width"].ToString());
                    gridColumn.DataType = column.DataType;
                    gridColumn.ReadOnly = column.ExtendedProperties["ReadOnly"] != null && bool.Parse(column.ExtendedProperties["ReadOnly"].ToString());
                    gridColumn.Tag = 100;
                    // Every data column must carry an "Alignment" extended property. Calling ToString
                    // on a missing entry throws here.
                    switch (column.ExtendedProperties["Alignment"].ToString())
                    {
                        case "Left":
                            gridColumn.CellStyles.Default.Alignment = Alignment.MiddleLeft;
                            break;
                        case "Right":
                            gridColumn.CellStyles.Default.Alignment = Alignment.MiddleRight;
                            break;
                        default:
                            gridColumn.CellStyles.Default.Alignment = Alignment.MiddleLeft;
                            break;
                    }

                    if (!gridColumn.FilterAutoScan)
                    {
                        gridColumn.ColumnSortMode = ColumnSortMode.None;
                        gridColumn.EnableFiltering = Tbool.False;
                    }

                    if (column.ExtendedProperties["Header"] != null && bool.Parse(column.ExtendedProperties["Header"].ToString()))
                    {
                        gridColumn.HeaderStyles.Default.Font = this.boldFont;
                        gridColumn.CellStyles.Default.Font = this.boldFont;
                    }
                    else
                    {
                        gridColumn.HeaderStyles.Default.Font = this.boldFont;
                    }
                }
            }

            this.AddSort();
            // This handler unsubscribes itself after the first binding. Later assignments to Data
            // keep the column setup from the first bind and do not re-add sorts.
            this.superGridControl1.DataBindingComplete -= new EventHandler<DevComponents.DotNetBar.SuperGrid.GridDataBindingCompleteEventArgs>(this.SuperGridControlDataBindingComplete);
        }

        /// <summary>
        /// Validate if press a control key in the control.
        /// </summary>
        /// <param name="sender">The class that raised the event</param>
        /// <param name="e">Control Key events</param>
        [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1313:ParameterNamesMustBeginWithLowerCaseLetter", Justification = "Reviewed. Suppression is OK here, Event parameter.")]
        [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1309:FieldNamesMustNotBeginWithUnderscore", Justification = "Reviewed. Suppression is OK here, Event parameter.")]
        private void SuperGridControlKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+P builds the PDF through the presenter. An empty or null path means nothing is
            // previewed.
            if (e.Control && e.KeyCode == Keys.P)
            {
                string pdfFile = this.controller.GeneratePdf();
                if (!string.IsNullOrEmpty(pdfFile))
                {
                    PreviewPresenter p = new PreviewPresenter(new PreviewView());
                    p.OpenPdf(pdfFile);
                }
            }

            // Ctrl+C and Ctrl+V are handled here as well as through the menu shortcuts. Exceptions
            // other than format errors are not caught on this path.
            if (e.Control)
            {
                if (Keys.C.Equals(e.KeyCode))
                {
                    this.superGridControl1.Copy();
                }
            }

            if (e.Control)
            {
                if (Keys.V.Equals(e.KeyCode))
                {
                    this.Paste2();
                }
            }

            if (e.KeyCode == Keys.Delete)
            {
                this.ClearCellData();
            }
        }

        /// <summary>
        /// Set to zero the values of the selected cells.
        /// </summary>
        private void ClearCellData()
        {
            foreach (GridCell cell in this.superGridControl1.PrimaryGrid.GetSelectedElements().GetCells())
            {
                // Empty cells and cells in locked columns are skipped. Cleared cells are set to 0
                // rather than emptied, matching the edit rule.
                if ((!cell.IsEmptyCell) && !cell.GridColumn.ReadOnly)
                {
                    cell.Value = 0;
                }
            }
        }

        /// <summary>
        /// Event Refresh Curso
        /// </summary>
        /// <param name="column">Refresh this curso or not.</param>
        public void OnEventHandler(RefreshCurso column)
        {
            // A refresh applies only when both the course and the period match this view.
            if (this.Curso.Equals(column.Curso) && this.Periodo.id.Equals(column.Periodo))
            {
                // An empty Begin/End data update pair makes the grid reread its bound source.
                this.superGridControl1.PrimaryGrid.BeginDataUpdate();
                this.superGridControl1.PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// Clear the values from the grid
        /// </summary>
        /// <param name="sender">Empty Events</param>
        /// <param name="e">Empty Events</param>
        private void DeleteToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.ClearCellData();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // The fonts created in field initialisers are not held in components, so they are
            // released separately.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            if (disposing)
            {
                this.normalFont.Dispose();
                this.boldFont.Dispose();
                this.tableHeaderFont.Dispose();
                this.boldUnderlinedFont.Dispose();
                this.underlinedFont.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls of the view.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.superGridControl1 = new SuperGridControl();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new ToolStripMenuItem();
            this.pasteToolStripMenuItem = new ToolStripMenuItem();
            this.eraseToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();

            // superGridControl1
            this.superGridControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.superGridControl1.Dock = DockStyle.Fill;
            this.superGridControl1.FilterExprColors.SysFunction = Color.DarkRed;
            this.superGridControl1.Location = new Point(0, 0);
            this.superGridControl1.Name = "superGridControl1";
            this.superGridControl1.PrimaryGrid.ActiveRowIndicatorStyle = ActiveRowIndicatorStyle.Both;
            this.superGridControl1.PrimaryGrid.ColumnHeader.RowHeight = 150;
            this.superGridControl1.PrimaryGrid.EnableColumnFiltering = true;
            this.superGridControl1.PrimaryGrid.EnableFiltering = true;
            this.superGridControl1.PrimaryGrid.EnableRowFiltering = true;
            this.superGridControl1.PrimaryGrid.Filter.Visible = true;
            this.superGridControl1.PrimaryGrid.FilterMatchType = FilterMatchType.Wildcards;
            this.superGridControl1.PrimaryGrid.FrozenColumnCount = 2;
            this.superGridControl1.PrimaryGrid.NoRowsText = "No hay datos";
            this.superGridControl1.PrimaryGrid.RowFocusMode = RowFocusMode.RowOnly;
            this.superGridControl1.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.superGridControl1.PrimaryGrid.RowHighlightType = RowHighlightType.None;
            this.superGridControl1.PrimaryGrid.RowWhitespaceClickBehavior = RowWhitespaceClickBehavior.ExtendSelection;
            this.superGridControl1.PrimaryGrid.ShowRowGridIndex = true;
            this.superGridControl1.PrimaryGrid.UseAlternateRowStyle = true;
            this.superGridControl1.ShowCustomFilterHelp = false;
            this.superGridControl1.Size = new Size(700, 400);
            this.superGridControl1.TabIndex = 1;
            this.superGridControl1.Tag = string.Empty;
            this.superGridControl1.Text = "superGridControl1";
            this.superGridControl1.TouchEnabled = false;
            this.superGridControl1.DataBindingComplete += new EventHandler<GridDataBindingCompleteEventArgs>(this.SuperGridControlDataBindingComplete);
            this.superGridControl1.BeginEdit += new EventHandler<GridEditEventArgs>(this.BeginEditEvent);
            this.superGridControl1.EndEdit += new EventHandler<GridEditEventArgs>(this.GridCellChangeEvent);
            this.superGridControl1.GetCellFormattedValue += new EventHandler<GridGetCellFormattedValueEventArgs>(this.GridGetCellFormattedValueEvent);
            this.superGridControl1.KeyDown += new KeyEventHandler(this.SuperGridControlKeyDown);

            // contextMenuStrip1
            this.contextMenuStrip1.Font = new Font("Segoe UI", 9F);
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.copyToolStripMenuItem, this.pasteToolStripMenuItem, this.eraseToolStripMenuItem });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(181, 92);

            // copyToolStripMenuItem
            this.copyToolStripMenuItem.Image = Properties.Resources.copyToolStripMenuItem_Image;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = Keys.C | Keys.Control;
            this.copyToolStripMenuItem.Size = new Size(180, 22);
            this.copyToolStripMenuItem.Text = "Copiar";
            this.copyToolStripMenuItem.Click += new EventHandler(this.CopyEvent);

            // pasteToolStripMenuItem
            this.pasteToolStripMenuItem.Image = Properties.Resources.pasteToolStripMenuItem_Image;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.ShortcutKeys = Keys.V | Keys.Control;
            this.pasteToolStripMenuItem.Size = new Size(180, 22);
            this.pasteToolStripMenuItem.Text = "Pegar";
            this.pasteToolStripMenuItem.Click += new EventHandler(this.PasteEvent);

            // eraseToolStripMenuItem
            this.eraseToolStripMenuItem.Image = Properties.Resources.eraseToolStripMenuItem_Image;
            this.eraseToolStripMenuItem.Name = "eraseToolStripMenuItem";
            this.eraseToolStripMenuItem.ShortcutKeys = Keys.Delete;
            this.eraseToolStripMenuItem.Size = new Size(180, 22);
            this.eraseToolStripMenuItem.Text = "Borrar";
            this.eraseToolStripMenuItem.Click += new EventHandler(this.DeleteToolStripMenuItemClick);

            // CentralizerControl
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.superGridControl1);
            this.Name = "CentralizerControl";
            this.Size = new Size(700, 400);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
