namespace JALVIVIK.Presentation.Views
{
  partial class ImportBoletinView
  {
    private System.ComponentModel.IContainer components = null;

    private void InitializeComponent()
    {
      DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements1 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
      DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements2 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
      DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements3 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
      DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements4 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
      DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements5 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
      this.gridStamp = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
      this.colCheck = new DevComponents.DotNetBar.SuperGrid.GridColumn();
      this.colName = new DevComponents.DotNetBar.SuperGrid.GridColumn();
      this.colSize = new DevComponents.DotNetBar.SuperGrid.GridColumn();
      this.colType = new DevComponents.DotNetBar.SuperGrid.GridColumn();
      this.colInfo = new DevComponents.DotNetBar.SuperGrid.GridColumn();
      this.ExpTree = new JALVIVIK.Controls.ExplorerTree();
      this.BtAdd = new Powersoft.Controls.Toolkit.PowersoftButton();
      this.btDelete = new Powersoft.Controls.Toolkit.PowersoftButton();
      this.cbAll = new System.Windows.Forms.CheckBox();
      this.SuspendLayout();
      // 
      // gridStamp
      // 
      this.gridStamp.EnableFastScrolling = false;
      this.gridStamp.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
      this.gridStamp.Location = new System.Drawing.Point(271, 5);
      this.gridStamp.Name = "gridStamp";
      this.gridStamp.PrimaryGrid.ActiveRowIndicatorStyle = DevComponents.DotNetBar.SuperGrid.ActiveRowIndicatorStyle.None;
      this.gridStamp.PrimaryGrid.AutoGenerateColumns = false;
      this.gridStamp.PrimaryGrid.Columns.Add(this.colCheck);
      this.gridStamp.PrimaryGrid.Columns.Add(this.colName);
      this.gridStamp.PrimaryGrid.Columns.Add(this.colSize);
      this.gridStamp.PrimaryGrid.Columns.Add(this.colType);
      this.gridStamp.PrimaryGrid.Columns.Add(this.colInfo);
      this.gridStamp.PrimaryGrid.ImmediateResize = true;
      this.gridStamp.PrimaryGrid.IndentGroups = false;
      this.gridStamp.PrimaryGrid.InitialActiveRow = DevComponents.DotNetBar.SuperGrid.RelativeRow.None;
      this.gridStamp.PrimaryGrid.InitialSelection = DevComponents.DotNetBar.SuperGrid.RelativeSelection.None;
      this.gridStamp.PrimaryGrid.ShowGroupExpand = false;
      this.gridStamp.PrimaryGrid.ShowRowHeaders = false;
      this.gridStamp.PrimaryGrid.SortLevel = DevComponents.DotNetBar.SuperGrid.SortLevel.Root | DevComponents.DotNetBar.SuperGrid.SortLevel.Expanded;
      this.gridStamp.Size = new System.Drawing.Size(595, 385);
      this.gridStamp.TabIndex = 1;
      this.gridStamp.Text = "";
      this.gridStamp.CellClick += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellClickEventArgs>(this.gridStamp_CellClick);
      this.gridStamp.CellDoubleClick += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellDoubleClickEventArgs>(this.gridStamp_CellDoubleClick);
      this.gridStamp.BeginEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.gridStamp_BeginEdit);
      this.gridStamp.GetCellFormattedValue += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridGetCellFormattedValueEventArgs>(this.gridStamp_GetCellFormattedValue);
      this.gridStamp.RowsGrouped += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEventArgs>(this.gridStamp_RowsGrouped);
      // 
      // colCheck
      // 
      this.colCheck.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
      this.colCheck.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridCheckBoxXEditControl);
      this.colCheck.HeaderText = "";
      this.colCheck.Name = "colCheck";
      selectedElements1.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedCells;
      this.colCheck.SelectedCells = selectedElements1;
      this.colCheck.Width = 40;
      // 
      // colName
      // 
      this.colName.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
      this.colName.HeaderText = "Name";
      this.colName.Name = "colName";
      selectedElements2.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedCells;
      this.colName.SelectedCells = selectedElements2;
      this.colName.Width = 250;
      // 
      // colSize
      // 
      this.colSize.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
      this.colSize.HeaderText = "Size";
      this.colSize.Name = "colSize";
      selectedElements3.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedCells;
      this.colSize.SelectedCells = selectedElements3;
      // 
      // colType
      // 
      this.colType.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
      this.colType.HeaderText = "Type";
      this.colType.Name = "colType";
      selectedElements4.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedCells;
      this.colType.SelectedCells = selectedElements4;
      // 
      // colInfo
      // 
      this.colInfo.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
      this.colInfo.HeaderText = "";
      this.colInfo.Name = "colInfo";
      selectedElements5.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedCells;
      this.colInfo.SelectedCells = selectedElements5;
      // 
      // ExpTree
      // 
      this.ExpTree.AllowFolderRename = false;
      this.ExpTree.Cursor = System.Windows.Forms.Cursors.Default;
      this.ExpTree.Location = new System.Drawing.Point(5, 5);
      this.ExpTree.Name = "ExpTree";
      this.ExpTree.ShowRootLines = false;
      this.ExpTree.Size = new System.Drawing.Size(260, 385);
      this.ExpTree.StartUpDirectory = JALVIVIK.Controls.ExplorerTree.StartDir.Desktop;
      this.ExpTree.TabIndex = 2;
      this.ExpTree.ExpTreeNodeSelected += new JALVIVIK.Controls.ExplorerTree.ExpTreeNodeSelectedEventHandler(this.ExpTree_ExpTreeNodeSelected);
      // 
      // BtAdd
      // 
      this.BtAdd.Location = new System.Drawing.Point(726, 396);
      this.BtAdd.Name = "BtAdd";
      this.BtAdd.Size = new System.Drawing.Size(67, 25);
      this.BtAdd.TabIndex = 9;
      this.BtAdd.Values.Text = "Add";
      this.BtAdd.Click += new System.EventHandler(this.BtAdd_Click);
      // 
      // btDelete
      // 
      this.btDelete.Location = new System.Drawing.Point(799, 396);
      this.btDelete.Name = "btDelete";
      this.btDelete.Size = new System.Drawing.Size(67, 25);
      this.btDelete.TabIndex = 8;
      this.btDelete.Values.Text = "Close";
      this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
      // 
      // cbAll
      // 
      this.cbAll.AutoSize = true;
      this.cbAll.Location = new System.Drawing.Point(5, 398);
      this.cbAll.Name = "cbAll";
      this.cbAll.Size = new System.Drawing.Size(209, 17);
      this.cbAll.TabIndex = 10;
      this.cbAll.Text = "Select all";
      this.cbAll.UseVisualStyleBackColor = true;
      this.cbAll.Click += new System.EventHandler(this.cbAll_Click);
      // 
      // ImportBoletinView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(872, 427);
      this.Controls.Add(this.cbAll);
      this.Controls.Add(this.BtAdd);
      this.Controls.Add(this.btDelete);
      this.Controls.Add(this.ExpTree);
      this.Controls.Add(this.gridStamp);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Name = "ImportBoletinView";
      this.ShowIcon = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Import";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private DevComponents.DotNetBar.SuperGrid.SuperGridControl gridStamp;
    private JALVIVIK.Controls.ExplorerTree ExpTree;
    private Powersoft.Controls.Toolkit.PowersoftButton BtAdd;
    private Powersoft.Controls.Toolkit.PowersoftButton btDelete;
    private System.Windows.Forms.CheckBox cbAll;
    private DevComponents.DotNetBar.SuperGrid.GridColumn colCheck;
    private DevComponents.DotNetBar.SuperGrid.GridColumn colName;
    private DevComponents.DotNetBar.SuperGrid.GridColumn colSize;
    private DevComponents.DotNetBar.SuperGrid.GridColumn colType;
    private DevComponents.DotNetBar.SuperGrid.GridColumn colInfo;
  }
}
