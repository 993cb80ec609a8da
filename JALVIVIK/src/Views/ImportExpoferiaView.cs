/*
 * A modal dialog that lets the user browse folders in a tree, tick spreadsheet files in a grid and
 * then raise AddFiles so a listener can read the ticked paths from FilesXlsx. Selecting a folder
 * clears the grid and refills it with that folder's top-level .xlsx and .xls files that are
 * neither hidden nor system files. Each row's Tag holds the file's full path, and its first cell
 * holds the tick state. A footer under the grid shows the file count and total size. The grid's
 * column order (tick, name, size, type, date) is relied on by the row constructor, the size
 * formatter and the click handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JALVIVIK.Controls;
using JALVIVIK.Presentation.Views.ViewContracts;
using System.Diagnostics;
using JALVIVIK.Localization;
using Powersoft.Controls.Toolkit;
using JALVIVIK.Infrastructure;
using DevComponents.DotNetBar.SuperGrid;


namespace JALVIVIK.Presentation.Views
{
    /// <summary>
    /// Import spreadsheet files
    /// </summary>
    public class ImportExpoferiaView : PowersoftForm, IImportExpoferiaView
    {
        #region Fileds
        private IContainer components = null;
        private SuperGridControl primaryGrid;
        private ExplorerTree explorerView;
        private PowersoftButton btnAddfiles;
        private PowersoftButton btnCancel;
        private CheckBox chkAll;
        private GridColumn colCheck;
        private GridColumn colName;
        private GridColumn colSize;
        private GridColumn colType;
        private GridColumn colDate;
        #endregion

        #region Events
        /// <summary>
        /// Add files to import
        /// </summary>
        public event Action AddFiles;
        #endregion

        #region Properties
        /// <summary>
        /// Files to import
        /// </summary>
        public IList<string> FilesXlsx
        {
            get
            {
                // A new list is built on every read, in grid row order. The bool cast holds
                // because getFiles creates each row with false in cell 0.
                List<string> listaFisiere = new List<string>();
                foreach (GridRow r in primaryGrid.PrimaryGrid.Rows)
                {
                    if ((bool)r.Cells[0].Value)
                    {
                        listaFisiere.Add(r.Tag.ToString());
                    }
                }

                return listaFisiere;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Import spreadsheet files form
        /// </summary>
        public ImportExpoferiaView() {
            InitializeComponent();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Close view
        /// </summary>
        public void CloseView() {
            this.Close();
        }
        /// <summary>
        /// Open Dialog
        /// </summary>
        public void OpenView() {
            this.ShowDialog();
        }
        /// <summary>
        /// Messge with wrong input data

        /// </summary>
        /// <param f="message">Error message</param>
        public void MessageError(string message)
        {

            PowersoftMessageBox.Show(this,
                  message,
                  MessagesAndCharacters.SETTINGS,
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Error,
                  MessageBoxDefaultButton.Button1);
        }
        /// <summary>
        /// Info message
        /// </summary>
        public void Message()
        {
            PowersoftMessageBox.Show(this, MessagesAndCharacters.IMPORT_FILES, 
                MessagesAndCharacters.IMPORT_CONFIG, MessageBoxButtons.OK, 
                MessageBoxIcon.Information);
        }
        #endregion

        #region EventHandlers
        /// <summary>
        /// Close form without any valid input
        /// </summary>
        /// <param f="sender">Sender</param>
        /// <param f="e">Event args</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Add a file to convert
        /// </summary>
        /// <param f="sender">Sender</param>
        /// <param f="e">Event args</param>
		private void btnAddfiles_Click(object sender, EventArgs e)
		{
            // With no subscriber, clicking Add does nothing and the dialog stays open.
            if (AddFiles != null)
                this.AddFiles();
		}
        private void primaryGrid_BeginEdit(object sender, GridEditEventArgs e)
        {            
            // Cancels every in-grid edit, so the name, size, type and date cells cannot be typed
            // into.
            e.Cancel=true;
        }
        private void Grid_CellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
            // The Tag set in getFiles is the file's full path, so a double-click starts a process
            // for that file. Rows without a string Tag are ignored.
            string fileToProcess = e.GridCell.GridRow.Tag as string;
            if (!string.IsNullOrEmpty(fileToProcess))
            {
                Process.Start(new ProcessStartInfo(fileToProcess));
            }
        }

        private void primaryGrid_GetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            // Column 2 holds the byte count as a long. Values of 1024 or more are rounded up to
            // whole KB: 1500 bytes gives ceiling(1.46) = "2 KB" and 1024 gives "1 KB". Smaller
            // sizes show the bare number with no unit, so 800 bytes displays as "800".
            if (e.GridCell.ColumnIndex==2)
            {
                long size = (long)e.GridCell.Value;
                e.FormattedValue = (size >=1024 ? Math.Ceiling(size / 1024.0).ToString() + " KB" : size.ToString());
            }
        }

        private void primaryGrid_RowsGrouped(object sender, GridEventArgs e)
        {
            e.GridPanel.ExpandAll();
        }

        private void explorerView_ExpTreeNodeSelected(string path, CShItem item)
        {
            int nrFisiere=0;
            long nrOctetiTotal = 0;
            GridPanel grid = this.primaryGrid.PrimaryGrid;
            // Rows are cleared before the attribute check. Selecting something that is not a
            // directory therefore leaves an empty grid and a blank footer.
            grid.Rows.Clear();
            FileInfo folder=new FileInfo(path);
            if ((folder.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
            {
                nrOctetiTotal += getFiles(path, grid, ref nrFisiere);
            }
            string footer=string.Empty;
            if (nrFisiere>0)
            {
                // For example, 3 files totalling 5000 bytes give "3 files (5 KB) to import", and a
                // single file drops the "s". With no files the footer is an empty string.
                footer=string.Format("{0} file{1} ({2} KB) to import", nrFisiere,(nrFisiere==1?string.Empty:"s"),Math.Ceiling(nrOctetiTotal/1024.0));
            }
            grid.Footer.Text = footer;
        }

        /// <summary>
        /// Adds one unticked row per matching file to grid. It adds the number of rows to the
        /// caller's count through ref and returns the total bytes of those files.
        /// </summary>
        private long getFiles(string path, GridContainer grid, ref int count)
        {
            GridRow gridRow;
            string[] fisiereXML = new string[0];
            try
            {
                // Only the folder's own files are listed, not subfolders. The extension is
                // lower-cased, so ".XLSX" also matches.
                fisiereXML = Directory.GetFiles(path, "*.*", SearchOption.TopDirectoryOnly).Where(
                    (f) =>
                    {
                        FileInfo tmpFile = new FileInfo(f);
                        string ext = tmpFile.Extension.ToLowerInvariant();
                        return (ext == ".xlsx" || ext == ".xls") && (tmpFile.Attributes & (FileAttributes.Hidden | FileAttributes.System)) == 0;
                    }).ToArray();
            }

            catch { }
            long nrtotalOctetiFisiere = 0;
            if (fisiereXML.Length > 100)
            {
                // The busy cursor is shown only for listings of more than 100 files. The cursor is
                // reset to Default after the loop in every case.
                this.Cursor = Cursors.AppStarting;
            }
            foreach (string file in fisiereXML)
            {
                FileInfo info = new FileInfo(file);
                if ((info.Attributes & (FileAttributes.Hidden | FileAttributes.System)) == 0)
                {
                    long nrOcteti = info.Length;
                    // The values are passed in column order: tick state, name, size in bytes,
                    // shell type description, last write time.
                    gridRow = new GridRow(false, info.Name,
                        nrOcteti, ShellServices.GetFileType(file),
                        info.LastWriteTime);
                    
                    gridRow.RowHeight = 0;
                    gridRow.Tag = file;
                    // The shell icon for the file is drawn in the Name cell.
                    gridRow.Cells[1].CellStyles.Default.Image = ShellServices.GetFileImage(file, false, false);
                    grid.Rows.Add(gridRow);
                    count++;
                    nrtotalOctetiFisiere+=nrOcteti;
                }
            }
            this.Cursor = Cursors.Default;
            return nrtotalOctetiFisiere;
        }

        private void chkCheck_CheckedChanged(object sender, GridAfterCheckEventArgs e)
        {
            
        }

        private void primaryGrid_CellClick(object sender, GridCellClickEventArgs e)
        {
            // A click in the tick column may make the ticks uneven, so the "select all" box is set
            // to Indeterminate rather than left showing a state that may no longer match.
            if (e.GridCell.ColumnIndex == 0)
            {
                chkAll.CheckState = CheckState.Indeterminate;
            }
        }

        private void chkAll_Click(object sender, EventArgs e)
        {
            // Sets every row's tick to the box's new Checked value, overwriting any individual
            // ticks.
            if (chkAll.Checked)
            {
                foreach (GridRow gridRow in primaryGrid.PrimaryGrid.Rows)
                {
                    gridRow.Cells[0].Value=true;
                }
            }
            else
            {
                foreach (GridRow gridRow in primaryGrid.PrimaryGrid.Rows)
                {
                    gridRow.Cells[0].Value = false;
                }
            }
        }
        #endregion

        #region Designer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the folder tree on the left, the grid on the right, and the buttons
        /// with the "select all" box below. It also attaches every handler in this class except
        /// chkCheck_CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            SelectedElements selectedElements1 = new SelectedElements();
            SelectedElements selectedElements2 = new SelectedElements();
            SelectedElements selectedElements3 = new SelectedElements();
            SelectedElements selectedElements4 = new SelectedElements();
            SelectedElements selectedElements5 = new SelectedElements();
            this.primaryGrid = new SuperGridControl();
            this.colCheck = new GridColumn();
            this.colName = new GridColumn();
            this.colSize = new GridColumn();
            this.colType = new GridColumn();
            this.colDate = new GridColumn();
            this.explorerView = new ExplorerTree();
            this.btnAddfiles = new PowersoftButton();
            this.btnCancel = new PowersoftButton();
            this.chkAll = new CheckBox();
            this.SuspendLayout();
            // 
            // primaryGrid
            // 
            this.primaryGrid.EnableFastScrolling = false;
            this.primaryGrid.FilterExprColors.SysFunction = Color.DarkRed;
            this.primaryGrid.Location = new Point(271, 5);
            this.primaryGrid.Name = "primaryGrid";
            this.primaryGrid.PrimaryGrid.ActiveRowIndicatorStyle = ActiveRowIndicatorStyle.Highlight;
            this.primaryGrid.PrimaryGrid.AutoGenerateColumns = false;
            this.primaryGrid.PrimaryGrid.Columns.Add(this.colCheck);
            this.primaryGrid.PrimaryGrid.Columns.Add(this.colName);
            this.primaryGrid.PrimaryGrid.Columns.Add(this.colSize);
            this.primaryGrid.PrimaryGrid.Columns.Add(this.colType);
            this.primaryGrid.PrimaryGrid.Columns.Add(this.colDate);
            this.primaryGrid.PrimaryGrid.ImmediateResize = true;
            this.primaryGrid.PrimaryGrid.IndentGroups = false;
            this.primaryGrid.PrimaryGrid.InitialActiveRow = RelativeRow.None;
            this.primaryGrid.PrimaryGrid.InitialSelection = RelativeSelection.None;
            this.primaryGrid.PrimaryGrid.ShowGroupExpand = false;
            this.primaryGrid.PrimaryGrid.ShowRowHeaders = false;
            this.primaryGrid.PrimaryGrid.SortLevel = (SortLevel.Root | SortLevel.Expanded);
            this.primaryGrid.Size = new Size(595, 385);
            this.primaryGrid.TabIndex = 1;
            this.primaryGrid.Text = "";
            this.primaryGrid.CellClick += new EventHandler<GridCellClickEventArgs>(this.primaryGrid_CellClick);
            this.primaryGrid.CellDoubleClick += new EventHandler<GridCellDoubleClickEventArgs>(this.Grid_CellDoubleClick);
            this.primaryGrid.BeginEdit += new EventHandler<GridEditEventArgs>(this.primaryGrid_BeginEdit);
            this.primaryGrid.GetCellFormattedValue += new EventHandler<GridGetCellFormattedValueEventArgs>(this.primaryGrid_GetCellFormattedValue);
            this.primaryGrid.RowsGrouped += new EventHandler<GridEventArgs>(this.primaryGrid_RowsGrouped);
            // 
            // colCheck
            // 
            this.colCheck.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.colCheck.EditorType = typeof(GridCheckBoxXEditControl);
            this.colCheck.HeaderText = "Import";
            this.colCheck.Name = "colCheck";
            selectedElements1.ElementType = SelectedElementType.SelectedCells;
            this.colCheck.SelectedCells = selectedElements1;
            this.colCheck.Width = 40;
            // 
            // colName
            // 
            this.colName.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            selectedElements2.ElementType = SelectedElementType.SelectedCells;
            this.colName.SelectedCells = selectedElements2;
            this.colName.Width = 250;
            // 
            // colSize
            // 
            this.colSize.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
            this.colSize.HeaderText = "Size";
            this.colSize.Name = "colSize";
            selectedElements3.ElementType = SelectedElementType.SelectedCells;
            this.colSize.SelectedCells = selectedElements3;
            // 
            // colType
            // 
            this.colType.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.colType.HeaderText = "Type";
            this.colType.Name = "colType";
            selectedElements4.ElementType = SelectedElementType.SelectedCells;
            this.colType.SelectedCells = selectedElements4;
            // 
            // colDate
            // 
            this.colDate.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.colDate.HeaderText = "Date";
            this.colDate.Name = "colDate";
            selectedElements5.ElementType = SelectedElementType.SelectedCells;
            this.colDate.SelectedCells = selectedElements5;
            // 
            // explorerView
            // 
            this.explorerView.AllowFolderRename = false;
            this.explorerView.Cursor = Cursors.Default;
            this.explorerView.Location = new Point(5, 5);
            this.explorerView.Name = "explorerView";
            this.explorerView.ShowRootLines = false;
            this.explorerView.Size = new Size(260, 385);
            this.explorerView.StartUpDirectory = ExplorerTree.StartDir.Desktop;
            this.explorerView.TabIndex = 2;
            this.explorerView.ExpTreeNodeSelected += new ExplorerTree.ExpTreeNodeSelectedEventHandler(this.explorerView_ExpTreeNodeSelected);
            // 
            // btnAddfiles
            // 
            this.btnAddfiles.Location = new Point(726, 396);
            this.btnAddfiles.Name = "btnAddfiles";
            this.btnAddfiles.Size = new Size(67, 25);
            this.btnAddfiles.TabIndex = 9;
            this.btnAddfiles.Values.Text = "Add";
            this.btnAddfiles.Click += new EventHandler(this.btnAddfiles_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(799, 396);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(67, 25);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Values.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new Point(5, 398);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new Size(209, 17);
            this.chkAll.TabIndex = 10;
            this.chkAll.Text = "Select all files";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.Click += new EventHandler(this.chkAll_Click);
            // 
            // ImportExpoferiaView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(872, 427);
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.btnAddfiles);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.explorerView);
            this.Controls.Add(this.primaryGrid);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "ImportExpoferiaView";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Import files";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
