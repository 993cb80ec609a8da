/*
 * Shows a yearly grades table in a grid whose columns and grouped headers the presenter shapes.
 * SetController stores the presenter first. Assigning Data then binds the table, and the grid's
 * DataBindingComplete event calls the presenter's DataComplete. The presenter can reach the grid
 * through GroupHeaders, Columns and AddSort. Ctrl+P asks the presenter for a PDF path and opens a
 * preview, while Ctrl+C and the context menu copy the selection. The fonts are built per instance
 * and released with the control.
 */
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Properties;
using JALVIVIK.Presentation.Views.ViewContracts;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Packages.Unre;
using JALVIVIK.Infrastructure;

namespace JALVIVIK.Presentation.Views
{
    /// <summary>
    /// Read-only yearly grades grid. Column layout and styling are left to the presenter, which
    /// gets the grid's group headers and columns through the properties below.
    /// </summary>
    internal class CentralizerInicialAnualControl : UserControl, ICentralizerInicialAnualControl
    {
        #region Fields
        /// <summary>
        /// Null until SetController runs. Both the binding handler and the Ctrl+P branch
        /// dereference it without a check.
        /// </summary>
        private CentralizerInicialAnualPresenter presenter;

        private DataTable data;
        private Curso curso;

        /// <summary>
        /// The context menu is created with this container, so disposing components also disposes
        /// the menu.
        /// </summary>
        private IContainer components;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem copyToolStripMenuItem;
        private SuperGridControl _mainGrid;

        /// <summary>
        /// Built from the shared font name at 7.25 pt for the first two and 8.25 pt for the other
        /// three. Note that fontLight is bold despite its name.
        /// </summary>
        private readonly Font fontNormal = new Font(SeldeVo24Classes.Settings.FONT_NAME, 7.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        private readonly Font fontLight = new Font(SeldeVo24Classes.Settings.FONT_NAME, 7.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        private readonly Font fontBold = new Font(SeldeVo24Classes.Settings.FONT_NAME, 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        private readonly Font fontBoldUnderline = new Font(SeldeVo24Classes.Settings.FONT_NAME, 8.25f, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
        private readonly Font fontUnderline = new Font(SeldeVo24Classes.Settings.FONT_NAME, 8.25f, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));

        #endregion

        public CentralizerInicialAnualControl()
        {
            // Subscribes the DataBindingComplete and KeyDown handlers, so grid events can reach
            // the presenter from the first bind onward.
            InitializeComponent();
        }
        /// <summary>
        /// Wraps the table in a BindingSource. Binding it raises DataBindingComplete, which calls
        /// the presenter, so SetController must run before Data is assigned.
        /// </summary>
        public DataTable Data
        {
            set
            {
                data = value;
                // An empty data member makes the BindingSource list the table's own rows rather
                // than a child relation.
                var bs = new BindingSource(data, string.Empty);
                _mainGrid.PrimaryGrid.DataSource = bs;
            }
        }
        /// <summary>
        /// Exposes the grid's group headers so the presenter can build multi-level headers after
        /// binding.
        /// </summary>
        public ColumnGroupHeaderCollection GroupHeaders
        {
            // The presenter receives the live collection, so headers it adds appear directly in
            // the grid.
            get { return _mainGrid.PrimaryGrid.ColumnHeader.GroupHeaders; }
        }

        public GridColumnCollection Columns
        {
            // The presenter receives the live collection, so changes to widths, styles or
            // visibility take effect without rebinding.
            get { return _mainGrid.PrimaryGrid.Columns; }
        }

        public Curso Curso
        {
            get { return curso; }
            set { curso = value; }
        }

        public IMessageService MessageService { get; set; }
        public void SetController(CentralizerInicialAnualPresenter presenter)
        {
            this.presenter = presenter;
        }

        /// <summary>
        /// Applies the default ordering only when no sort is set yet, so a sort the user already
        /// picked survives a rebind.
        /// </summary>
        public void AddSort()
        {
            // Looks up Orden, Apellidos and Nombres by name, so it only makes sense after a table
            // holding those columns has been bound.
            if (_mainGrid.PrimaryGrid.SortColumns.Count == 0)
            {
                // Array order is the sort priority: list number first, then full name, then
                // first names.
                var sortColumns = new[]
                                                   {
                    _mainGrid.PrimaryGrid.Columns["Orden"],
                    _mainGrid.PrimaryGrid.Columns["Apellidos"],
                    _mainGrid.PrimaryGrid.Columns["Nombres"],                                          
                };
                // Each column's own direction is set to match the direction passed to AddSort
                // below.
                _mainGrid.PrimaryGrid.Columns["Orden"].SortDirection = SortDirection.Ascending;
                _mainGrid.PrimaryGrid.Columns["Apellidos"].SortDirection = SortDirection.Ascending;
                _mainGrid.PrimaryGrid.Columns["Nombres"].SortDirection = SortDirection.Ascending;

                _mainGrid.PrimaryGrid.AddSort(sortColumns, SortDirection.Ascending);
            }
        }

        public void MessageError(string text, string caption)
        {
        }

        public void MessageOk(string text, string caption)
        {
        }
        #region EventHadlers
        /// <summary>
        /// Runs on every bind. Unlike the editable grid, this handler stays subscribed.
        /// </summary>
        private void _mainGrid_DataBindingComplete(object sender, DevComponents.DotNetBar.SuperGrid.GridDataBindingCompleteEventArgs e)
        {
            // The handler stays subscribed, so each Data assignment calls DataComplete again. Work
            // done there has to cope with running once per bind.
            presenter.DataComplete();
        }

        /// <summary>
        /// Clipboard errors are swallowed so a failed copy never takes down the view.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Copies the grid's current selection to the clipboard. This path is reached from
                // the menu item, whose Ctrl+C shortcut it shares.
                _mainGrid.Copy();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Ctrl+C is handled both here and by the menu item's shortcut, so copying works from the
        /// keyboard and from the menu.
        /// </summary>
        private void _mainGrid_KeyDown(object sender, KeyEventArgs e)
        {
            //si es Control P
            if (e.Control && e.KeyCode == Keys.P)
            {
                // A null or empty path means there is no PDF to show, so no preview opens.
                string file = presenter.GeneratePdf();
                if (!string.IsNullOrEmpty(file))
                {
                    var preview = new PreviewPresenter(new PreviewView());
                    // Each Ctrl+P that yields a path builds a new preview presenter and view, so
                    // repeated presses open separate previews.
                    preview.OpenPdf(file);
                }
            }
            // Tested independently of the Ctrl+P branch, so the two key checks never block each
            // other.
            if (e.Control && Keys.C.Equals(e.KeyCode))
            {
                _mainGrid.Copy();
            }
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The fonts are released only on the disposing path. On the finalizer path, managed
            // objects are not touched.
            if (disposing)
            {
                fontNormal.Dispose();
                fontLight.Dispose();
                fontBold.Dispose();
                fontBoldUnderline.Dispose();
                fontUnderline.Dispose();
            }
            // Runs last, so the base control disposes its child grid after the owned container and
            // fonts are released.
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// FrozenColumnCount 2 keeps the first two columns fixed during horizontal scrolling.
        /// RowHeaderIndexOffset 1 numbers rows from 1. Filter text matches with wildcards.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._mainGrid = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            this.contextMenuStrip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(152, 26);
            this.copyToolStripMenuItem.Image = Resources.copyToolStripMenuItem_Image;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C;
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.copyToolStripMenuItem.Text = "Copiar";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            this._mainGrid.ContextMenuStrip = this.contextMenuStrip;
            this._mainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainGrid.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this._mainGrid.Location = new System.Drawing.Point(0, 0);
            this._mainGrid.Name = "_mainGrid";
            this._mainGrid.PrimaryGrid.ActiveRowIndicatorStyle = DevComponents.DotNetBar.SuperGrid.ActiveRowIndicatorStyle.None;
            this._mainGrid.PrimaryGrid.AllowRowResize = true;
            this._mainGrid.PrimaryGrid.ColumnGroupHeaderClickBehavior = DevComponents.DotNetBar.SuperGrid.ColumnHeaderClickBehavior.None;
            this._mainGrid.PrimaryGrid.ColumnHeader.FilterImageAlignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.TopCenter;
            this._mainGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this._mainGrid.PrimaryGrid.ColumnHeaderClickBehavior = DevComponents.DotNetBar.SuperGrid.ColumnHeaderClickBehavior.Select;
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
            this._mainGrid.Text = "superGridControl1";
            this._mainGrid.DataBindingComplete += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridDataBindingCompleteEventArgs>(this._mainGrid_DataBindingComplete);
            this._mainGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this._mainGrid_KeyDown);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._mainGrid);
            this.Name = "CentralizerInicialAnualControl";
            this.Size = new System.Drawing.Size(700, 400);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
