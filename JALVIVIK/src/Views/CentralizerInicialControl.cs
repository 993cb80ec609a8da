/*
 * Shows a DataTable in a SuperGrid and styles each grid column from the ExtendedProperties of its
 * DataColumn once binding completes, then applies a default sort. Undo and Redo replay actions
 * from an ActionManager and report whether each is still possible through SubjectCommand. Ctrl+P
 * asks the presenter for a PDF and opens it in a preview, while Ctrl+C and the context menu copy
 * the selection. SetController and SubjectCommand must be set before printing or undo handling is
 * used, because those paths call them without null checks.
 */
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Properties;
using JALVIVIK.Presentation.Views.ViewContracts;
using Powersoft.Controls.Toolkit;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Packages.Unre;
using JALVIVIK.Infrastructure;
using JALVIVIK.Infrastructure.EAggregator;
using Settings = SeldeVo24Classes.Settings;

namespace JALVIVIK.Presentation.Views
{
    internal class CentralizerInicialControl : UserControl, ICentralizerInicialControl
    {
        #region Fields
        /// <summary>
        /// Holds the undo and redo history that Undo, Redo and UpdateButtons all read.
        /// </summary>
        private ActionManager actionManager = new ActionManager();
        private CentralizerInicialPresenter presenter;

        private object clipboard;
        /// <summary>
        /// Set to true only while Undo or Redo replays an action, and reset to false after the
        /// buttons are refreshed.
        /// </summary>
        private bool internalChange;

        private IMessageService messageService;
        private ISubjectCommand subjectCommand;
        private IEventAggregator eventAggregator;

        /// <summary>
        /// Kept so that the binding-complete handler can walk the table's columns, so Data must be
        /// set before binding completes.
        /// </summary>
        private DataTable data;
        private Curso curso;
        private Periodo periodo;

        private IContainer components;
        private SuperGridControl _mainGrid;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;

        private readonly Font fontNormal = new Font(Settings.FONT_NAME, 7.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        /// <summary>
        /// A bold 7.25 pt font, applied to both header and cells of any column whose "bold"
        /// property is true.
        /// </summary>
        private readonly Font fontLight = new Font(Settings.FONT_NAME, 7.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        private readonly Font fontBold = new Font(Settings.FONT_NAME, 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        private readonly Font fontBoldUnderline = new Font(Settings.FONT_NAME, 8.25f, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
        private readonly Font fontUnderline = new Font(Settings.FONT_NAME, 8.25f, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));

        #endregion

        public CentralizerInicialControl()
        {
            InitializeComponent();
        }

        public IMessageService MessageService
        {
            get { return messageService; }
            set { messageService = value; }
        }
        public ISubjectCommand SubjectCommand
        {
            get { return subjectCommand; }
            set { subjectCommand = value; }
        }
        public IEventAggregator EventAggregator
        {
            get { return eventAggregator; }
            set { eventAggregator = value; }
        }
        /// <summary>
        /// Ctrl+P calls GeneratePdf on this presenter, so it must be set before the user prints.
        /// </summary>
        public void SetController(CentralizerInicialPresenter presenter)
        {
            this.presenter = presenter;
        }
        /// <summary>
        /// Write-only. The BindingSource is built with an empty data member, so the grid binds to
        /// the table's own rows.
        /// </summary>
        public DataTable Data
        {
            set
            {
                data = value;
                var bs = new BindingSource(data, string.Empty);
                _mainGrid.PrimaryGrid.DataSource = bs;
            }
        }
        public GridItemsCollection Rows
        {
            get { return _mainGrid.PrimaryGrid.Rows; }
        }
        public Curso Curso
        {
            get { return curso; }
            set { curso = value; }
        }
        public Periodo Periodo
        {
            get { return periodo; }
            set { periodo = value; }
        }
        /// <summary>
        /// Adds the default sort only if none exists, so a user's own sort survives a rebind. The
        /// array order sets priority: list number, then full name, then first names.
        /// </summary>
        public void AddSort()
        {
            // If a sort already exists, this method does nothing.
            if (_mainGrid.PrimaryGrid.SortColumns.Count == 0)
            {
                var sortColumns = new[]
                                                   {
                    _mainGrid.PrimaryGrid.Columns["Orden"],
                    _mainGrid.PrimaryGrid.Columns["Apellidos"],
                    _mainGrid.PrimaryGrid.Columns["Nombres"],                                          
                };
                // Each column's own SortDirection is also set, so all three keys sort ascending.
                _mainGrid.PrimaryGrid.Columns["Orden"].SortDirection = SortDirection.Ascending;
                _mainGrid.PrimaryGrid.Columns["Apellidos"].SortDirection = SortDirection.Ascending;
                _mainGrid.PrimaryGrid.Columns["Nombres"].SortDirection = SortDirection.Ascending;

                _mainGrid.PrimaryGrid.AddSort(sortColumns, SortDirection.Ascending);
            }
        }
        public void Undo()
        {
            // Any edit still open in the active cell is cancelled first, discarding its typed text
            // before the history replays.
            if (_mainGrid.PrimaryGrid.ActiveCell != null && _mainGrid.PrimaryGrid.ActiveCell.IsEditorCell)
            {
                _mainGrid.ActiveCell.CancelEdit();
            }
            // The flag is raised before the replay and lowered only after UpdateButtons has run.
            internalChange = true;
            actionManager.Undo();
            UpdateButtons();
            internalChange = false;
        }
        public void Redo()
        {
            if (_mainGrid.PrimaryGrid.ActiveCell != null && _mainGrid.PrimaryGrid.ActiveCell.IsEditorCell)
            {
                _mainGrid.ActiveCell.CancelEdit();
            }

            internalChange = true;
            actionManager.Redo();
            UpdateButtons();
            internalChange = false;
        }

        public void UpdateButtons()
        {
            // Sends CanUndo and CanRedo to the clients keyed "Undo" and "Redo". A null
            // SubjectCommand throws here.
            SubjectCommand.UpdateClient("Undo", actionManager.CanUndo);
            SubjectCommand.UpdateClient("Redo", actionManager.CanRedo);
        }

        public void MessageError(string text, string caption)
        {
            // Shows a modal box owned by this control with a single OK button and an error icon.
            PowersoftMessageBox.Show(this, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void MessageOk(string text, string caption)
        {
            // Same as MessageError but with the information icon.
            PowersoftMessageBox.Show(this, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #region EventHadlers
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Any exception from Copy is caught and ignored, so a failed copy from the menu shows
            // nothing.
            try
            {
                _mainGrid.Copy();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The Pegar item is created disabled in InitializeComponent, and this handler has no body.
        /// </summary>
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {


        }

        private void _mainGrid_DataBindingComplete(object sender, DevComponents.DotNetBar.SuperGrid.GridDataBindingCompleteEventArgs e)
        {
            foreach (DataColumn dataColumn in data.Columns)
            {
                // Grid columns are matched by the DataColumn's name. If no grid column has that
                // name, column is null and reading Tag throws.
                var column = _mainGrid.PrimaryGrid.Columns[dataColumn.ColumnName];
                // ReSharper disable UseNullPropagation
                if (column.Tag == null)
                // ReSharper restore UseNullPropagation
                {
                    // Missing keys fall back to defaults: FilterAutoScan false, DirectionVertical
                    // false, Visible true, Width 30, ReadOnly false. A value that is present must
                    // parse as a bool, or as an int for width, or Parse throws.
                    column.FilterAutoScan = dataColumn.ExtendedProperties["FilterAutoScan"] != null && bool.Parse(dataColumn.ExtendedProperties["FilterAutoScan"].ToString());

                    column.DirectionVertical = dataColumn.ExtendedProperties["DirectionVertical"] != null && bool.Parse(dataColumn.ExtendedProperties["DirectionVertical"].ToString());

                    column.Visible = dataColumn.ExtendedProperties["Visible"] == null || bool.Parse(dataColumn.ExtendedProperties["Visible"].ToString());
                    column.HeaderText = dataColumn.Caption;
                    // For example, a Width property of "120" gives a 120-pixel column, and a
                    // missing Width gives 30.
                    column.Width = dataColumn.ExtendedProperties["Width"] == null ? 30 : int.Parse(dataColumn.ExtendedProperties["Width"].ToString());
                    column.DataType = dataColumn.DataType;
                    column.ReadOnly = dataColumn.ExtendedProperties["ReadOnly"] != null && bool.Parse(dataColumn.ExtendedProperties["ReadOnly"].ToString());
                    // Only the presence of the key matters, not its value, so even a "false" entry
                    // turns wrapping on.
                    if (dataColumn.ExtendedProperties.ContainsKey("allowWrap"))
                        column.CellStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
                    #region SET COLUMN ALIGNMENT
                    // The Alignment key is required. A missing key makes ToString throw on null.
                    // Values other than the two listed fall to the default case.
                    switch (dataColumn.ExtendedProperties["Alignment"].ToString())
                    {
                        case "Left":
                            column.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
                            break;
                        case "Right":
                            column.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
                            break;
                        default:
                            column.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
                            break;
                    }

                    #endregion
                    #region SET DEFAULT FILTER
                    if (!column.FilterAutoScan)
                    {
                        // A column with FilterAutoScan false, including the default when the key
                        // is absent, loses both sorting and filtering.
                        column.ColumnSortMode = ColumnSortMode.None;
                        // deshabilito el filtro personalizado
                        column.EnableFiltering = DevComponents.DotNetBar.SuperGrid.Style.Tbool.False;
                    }
                    #endregion

                    // The same rule applies: a missing key means not bold, and a present value
                    // must parse as a bool.
                    if (dataColumn.ExtendedProperties["bold"] != null && bool.Parse(dataColumn.ExtendedProperties["bold"].ToString()))
                    {
                        column.HeaderStyles.Default.Font = fontLight;
                        column.CellStyles.Default.Font = fontLight;
                    }
                }
            }
            // The sort is added only after every column is configured, because it looks up
            // "Orden", "Apellidos" and "Nombres" by name.
            AddSort();
            // The handler unsubscribes itself, so a later Data assignment reapplies neither the
            // column settings nor the default sort.
            _mainGrid.DataBindingComplete -= _mainGrid_DataBindingComplete;
        }

        private void _mainGrid_KeyDown(object sender, KeyEventArgs e)
        {
            //si es Control P
            if (e.Control && e.KeyCode == Keys.P)
            {
                // A null or empty path from the presenter means there is nothing to show, and no
                // preview opens.
                string file = presenter.GeneratePdf();
                if (!string.IsNullOrEmpty(file))
                {
                    // A new preview presenter and view are created for each Ctrl+P press.
                    var preview = new PreviewPresenter(new PreviewView());
                    preview.OpenPdf(file);
                }
            }
            // Copies on Ctrl+C directly from the grid. This shortcut is also assigned to the
            // Copiar menu item.
            if (e.Control && Keys.C.Equals(e.KeyCode))
            {
                _mainGrid.Copy();
            }
        }
        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // The designer container owns the context menu and is disposed only when disposing is
            // true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // The five fonts are created by this control, so it disposes them alongside the
                // container.
                fontNormal.Dispose();
                fontLight.Dispose();
                fontBold.Dispose();
                fontBoldUnderline.Dispose();
                fontUnderline.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The grid fills the control and shows a filter row that matches with wildcards. It
        /// freezes the first two columns, uses 70-pixel rows under a 50-pixel header, and wires the
        /// binding-complete and key handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._mainGrid = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            this._mainGrid.ContextMenuStrip = this.contextMenuStrip;
            this._mainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainGrid.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this._mainGrid.Location = new System.Drawing.Point(0, 0);
            this._mainGrid.Name = "_mainGrid";
            this._mainGrid.PrimaryGrid.ActiveRowIndicatorStyle = DevComponents.DotNetBar.SuperGrid.ActiveRowIndicatorStyle.Both;
            this._mainGrid.PrimaryGrid.AllowRowResize = true;
            this._mainGrid.PrimaryGrid.ColumnHeader.RowHeight = 50;
            this._mainGrid.PrimaryGrid.DefaultRowHeight = 70;
            this._mainGrid.PrimaryGrid.EnableColumnFiltering = true;
            this._mainGrid.PrimaryGrid.EnableFiltering = true;
            this._mainGrid.PrimaryGrid.EnableRowFiltering = true;
            this._mainGrid.PrimaryGrid.Filter.Visible = true;
            this._mainGrid.PrimaryGrid.FilterMatchType = DevComponents.DotNetBar.SuperGrid.FilterMatchType.Wildcards;
            this._mainGrid.PrimaryGrid.FrozenColumnCount = 2;
            this._mainGrid.PrimaryGrid.NoRowsText = "No hay registros";
            this._mainGrid.PrimaryGrid.RowFocusMode = DevComponents.DotNetBar.SuperGrid.RowFocusMode.FullRow;
            this._mainGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this._mainGrid.PrimaryGrid.RowHighlightType = DevComponents.DotNetBar.SuperGrid.RowHighlightType.None;
            this._mainGrid.PrimaryGrid.RowWhitespaceClickBehavior = DevComponents.DotNetBar.SuperGrid.RowWhitespaceClickBehavior.ExtendSelection;
            this._mainGrid.PrimaryGrid.ShowRowGridIndex = true;
            this._mainGrid.PrimaryGrid.UseAlternateRowStyle = true;
            this._mainGrid.ShowCustomFilterHelp = false;
            this._mainGrid.Size = new System.Drawing.Size(700, 400);
            this._mainGrid.TabIndex = 1;
            this._mainGrid.Tag = string.Empty;
            this._mainGrid.Text = "superGridControl1";
            this._mainGrid.TouchEnabled = false;
            this._mainGrid.DataBindingComplete += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridDataBindingCompleteEventArgs>(this._mainGrid_DataBindingComplete);
            this._mainGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this._mainGrid_KeyDown);
            this.contextMenuStrip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(152, 48);
            this.copyToolStripMenuItem.Image = Resources.copyToolStripMenuItem_Image;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C;
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.copyToolStripMenuItem.Text = "Copiar";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            this.pasteToolStripMenuItem.Enabled = false;
            this.pasteToolStripMenuItem.Image = Resources.pasteToolStripMenuItem_Image;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V;
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.pasteToolStripMenuItem.Text = "Pegar";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._mainGrid);
            this.Name = "CentralizerInicialControl";
            this.Size = new System.Drawing.Size(700, 400);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
