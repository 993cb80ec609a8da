/*
 * Lets the user browse folders in an explorer tree, lists the .xlsx files of the selected folder
 * in a grid with a check column, and exposes the checked file paths through FilesXlsx. Selecting a
 * tree node clears the grid, refills it through LoadItems, and writes a file count and total size
 * into the footer. The Add button raises AddFiles, so a handler can read FilesXlsx. The Close
 * button and CloseView close the form.
 */
using System;
using System.Windows.Forms;
using Powersoft.Controls.Toolkit;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Infrastructure;
using JALVIVIK.Localization;
using System.IO;
using System.Collections.Generic;
using System.Linq;

using DevComponents.DotNetBar.SuperGrid;
using System.Diagnostics;
using JALVIVIK.Core;
using JALVIVIK.Controls;

namespace JALVIVIK.Presentation.Views
{
  public partial class ImportBoletinView : PowersoftForm, IImportBoletinView
  {
    public ImportBoletinView()
    {
      InitializeComponent();
    }

    #region Implementation of IImportBoletinView

    public event Action AddFiles;

    public IList<string> FilesXlsx
    {
      get
      {
        List<string> items = new List<string>();
        foreach (GridRow row in this.gridStamp.PrimaryGrid.Rows)
        {
          // Cell 0 holds the false given in LoadItems or the value set by cbAll_Click, so the cast
          // always sees a bool for rows built here.
          if ((bool)row.Cells[0].Value)
          {
            // Tag holds the full path stored by LoadItems, not just the displayed file name.
            items.Add(row.Tag.ToString());
          }
        }

        return items;
      }
    }

    public void CloseView()
    {
      Close();
    }

    public void OpenView()
    {
      // ShowDialog blocks, so OpenView returns only after the form is closed.
      ShowDialog();
    }

    public void MessageError(string message)
    {
      PowersoftMessageBox.Show(this, message, BaseMethods.GetText(ResourceKeys.Error), MessageBoxButtons.OK,
              MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
    }

    #endregion

    public void Message()
    {
      DialogResult result = PowersoftMessageBox.Show(this, BaseMethods.GetText(ResourceKeys.AddSomeRecords),
            BaseMethods.GetText(ResourceKeys.Error), MessageBoxButtons.YesNo,
            MessageBoxIcon.Question);

      // Yes keeps the dialog open so the user can pick more files, and No closes it.
      if (result == DialogResult.No)
      {
        CloseView();
      }
    }

    private void btDelete_Click(object sender, EventArgs e)
    {
      Close();
    }

    private void BtAdd_Click(object sender, EventArgs e)
    {
      AddFiles?.Invoke();
    }


    private void gridStamp_BeginEdit(object sender, GridEditEventArgs e)
    {
      // Every in-place edit is cancelled, so the grid never opens an editor for any cell.
      e.Cancel = true;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    private void gridStamp_CellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
    {
      var tag = e.GridCell.GridRow.Tag;
      var path = tag as string;
      // Tag may be a FileInfo or a path string, and LoadItems stores a string, so both are turned
      // into a FileInfo before the file is started.
      var gi = tag as FileInfo ?? (path != null ? new FileInfo(path) : null);
      if (gi != null)
      {
        Process.Start(new ProcessStartInfo(gi.FullName));
      }
    }

    private void gridStamp_GetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
    {
      if (e.GridCell.ColumnIndex == 2)
      {
        var value = (long)e.GridCell.Value;
        // Column 2 holds the long size given to the row constructor. For example, 1500 bytes gives
        // 1500/1024 = 1.46, rounded up to "2 KB", while 1023 bytes stays "1023".
        e.FormattedValue = value >= 1024 ? Math.Ceiling(value / 1024.0) + " KB" : value.ToString();
      }
    }

    private void gridStamp_RowsGrouped(object sender, GridEventArgs e)
    {
      e.GridPanel.ExpandAll();
    }

    private void ExpTree_ExpTreeNodeSelected(string fullPath, CShItem objCShItem)
    {
      int count = 0;
      long size = 0;

      var panel = gridStamp.PrimaryGrid;

      panel.Rows.Clear();
      
      var fi = new FileInfo(fullPath);
      // Only a directory is loaded; any other path leaves the grid empty and the footer blank.
      if ((fi.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
      {
        size += LoadItems(fullPath, panel, ref count);
      }
      
      var footer = string.Empty;
      if (count > 0)
      {
        // For example, 3 files totalling 5000 bytes give "3 files - 5 Kb".
        footer = $"{count} file{(count == 1 ? string.Empty : "s")} - {Math.Ceiling((double)size / 1024)} Kb";
      }

      ((GridTextRow)panel.Footer).Text = footer;
    }
    
    private long LoadItems(string fullPath, GridContainer destPanel, ref int count)
    {
      GridRow row;
      var imgFiles = new string[0];
      try
      {
        // The "*.xls*" pattern can match other Excel extensions, so the filter keeps only paths
        // that contain ".xlsx". Any error while listing the folder leaves the array empty.
        imgFiles =  Directory.GetFiles(fullPath, "*.xls*", SearchOption.TopDirectoryOnly)
        .Where(f => f.IndexOf(".xlsx", StringComparison.OrdinalIgnoreCase) >= 0)
        .ToArray();
      }
      catch
      {
      }

      var sumSize = 0L;
      // With more than 100 files the busy cursor is shown, and it is reset after the loop.
      if (imgFiles.Length > 100)
      {
        Cursor = Cursors.AppStarting;
      }

      foreach (var imgFile in imgFiles)
      {
        var fi = new FileInfo(imgFile);
        // Hidden and system files are skipped, so they are neither counted nor added to the size.
        if ((fi.Attributes & (FileAttributes.Hidden | FileAttributes.System)) != 0)
          continue;

        var size = fi.Length;
        // Cell values follow the column order: unchecked, name, size in bytes, shell file type,
        // and an empty info cell.
        row = new GridRow(false, fi.Name, size, ShellServices.GetFileType(imgFile), null);
        row.RowHeight = 0;
        row.Tag = imgFile;
        row.Cells[1].CellStyles.Default.Image = ShellServices.GetFileImage(imgFile, false, false);

        destPanel.Rows.Add(row);
        count++;
        sumSize += size;
      }

      Cursor = Cursors.Default;

      return sumSize;
    }

    

    private void gridStamp_AfterCheck(object sender, GridAfterCheckEventArgs e)
    {
    }

    private void gridStamp_CellClick(object sender, GridCellClickEventArgs e)
    {
      if (e.GridCell.ColumnIndex == 0)
      {
        // After one check cell is clicked, the select-all box may no longer match every row, so it
        // is shown as indeterminate.
        cbAll.CheckState = CheckState.Indeterminate;
      }

    }

    private void cbAll_Click(object sender, EventArgs e)
    {
      // Sets every row's check cell to match the select-all box.
      if (cbAll.Checked)
      {
        foreach (GridRow item in gridStamp.PrimaryGrid.Rows)
        {
          item.Cells[0].Value = true;
        }
      }
      else
      {
        foreach (GridRow item in gridStamp.PrimaryGrid.Rows)
        {
          item.Cells[0].Value = false;
        }
      }
    }
  }
}
