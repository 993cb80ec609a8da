namespace JALVIVIK.Presentation.Views
{
    internal partial class AssistanceControl
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl xGrid;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private Powersoft.Controls.Toolkit.PowersoftContextMenu powersoftContextMenu;
        private Powersoft.Controls.Toolkit.PowersoftContextMenuItems powersoftContextMenuItems;
        private Powersoft.Controls.Toolkit.PowersoftContextMenuItem toolStripAdd;
        private Powersoft.Controls.Toolkit.PowersoftContextMenuItem toolStripMoreOptions;
        private Powersoft.Controls.Toolkit.PowersoftContextMenuItem toolStripDelete;
        private System.Windows.Forms.ToolStripMenuItem eraseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dateEraserToolStripMenuItem;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.xGrid = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eraseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.powersoftContextMenu = new Powersoft.Controls.Toolkit.PowersoftContextMenu();
            this.powersoftContextMenuItems = new Powersoft.Controls.Toolkit.PowersoftContextMenuItems();
            this.toolStripAdd = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.toolStripMoreOptions = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.toolStripDelete = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.dateEraserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // xGrid
            // 
            this.xGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xGrid.EnableFastScrolling = false;
            this.xGrid.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.xGrid.Location = new System.Drawing.Point(0, 0);
            this.xGrid.Name = "xGrid";
            this.xGrid.PrimaryGrid.ActiveRowIndicatorStyle = DevComponents.DotNetBar.SuperGrid.ActiveRowIndicatorStyle.None;
            this.xGrid.PrimaryGrid.ColumnHeader.FilterImageAlignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.TopLeft;
            this.xGrid.PrimaryGrid.ColumnHeader.RowHeight = 85;
            this.xGrid.PrimaryGrid.ColumnHeaderClickBehavior = DevComponents.DotNetBar.SuperGrid.ColumnHeaderClickBehavior.Select;
            this.xGrid.PrimaryGrid.EnableColumnFiltering = true;
            this.xGrid.PrimaryGrid.EnableFiltering = true;
            this.xGrid.PrimaryGrid.EnableRowFiltering = true;
            this.xGrid.PrimaryGrid.Filter.Visible = true;
            this.xGrid.PrimaryGrid.FilterMatchType = DevComponents.DotNetBar.SuperGrid.FilterMatchType.RegularExpressions;
            this.xGrid.PrimaryGrid.FrozenColumnCount = 2;
            this.xGrid.PrimaryGrid.NoRowsText = "No hay registros";
            this.xGrid.PrimaryGrid.RowFocusMode = DevComponents.DotNetBar.SuperGrid.RowFocusMode.FullRow;
            this.xGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.xGrid.PrimaryGrid.RowHighlightType = DevComponents.DotNetBar.SuperGrid.RowHighlightType.None;
            this.xGrid.PrimaryGrid.RowWhitespaceClickBehavior = DevComponents.DotNetBar.SuperGrid.RowWhitespaceClickBehavior.ExtendSelection;
            this.xGrid.PrimaryGrid.ShowRowGridIndex = true;
            this.xGrid.PrimaryGrid.UseAlternateRowStyle = true;
            this.xGrid.ShowCustomFilterHelp = false;
            this.xGrid.Size = new System.Drawing.Size(700, 400);
            this.xGrid.TabIndex = 1;
            this.xGrid.Text = "xGrid";
            this.xGrid.CellClick += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellClickEventArgs>(this.OnCellClick);
            this.xGrid.ColumnHeaderClick += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridColumnHeaderClickEventArgs>(this.OnColumnHeaderClick);
            this.xGrid.DataBindingComplete += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridDataBindingCompleteEventArgs>(this.OnDataBindingComplete);
            this.xGrid.BeginEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.XGridBeginEdit);
            this.xGrid.EndEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.XGridEndEdit);
            this.xGrid.GetCellFormattedValue += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridGetCellFormattedValueEventArgs>(this.OnGetCellFormattedValue);
            this.xGrid.RowActivated += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridRowActivatedEventArgs>(this.OnRowActivate);
            this.xGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.eraseToolStripMenuItem,
            this.dateEraserToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(181, 114);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = global::JALVIVIK.Presentation.Properties.Resources.copyToolStripMenuItem_Image;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.copyToolStripMenuItem.Text = "Copiar";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.runCopyClipBoard);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Image = global::JALVIVIK.Presentation.Properties.Resources.pasteToolStripMenuItem_Image;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.pasteToolStripMenuItem.Text = "Pegar";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.RunPaste2);
            // 
            // eraseToolStripMenuItem
            // 
            this.eraseToolStripMenuItem.Image = global::JALVIVIK.Presentation.Properties.Resources.eraseToolStripMenuItem_Image;
            this.eraseToolStripMenuItem.Name = "eraseToolStripMenuItem";
            this.eraseToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.eraseToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.eraseToolStripMenuItem.Text = "Borrar";
            this.eraseToolStripMenuItem.Click += new System.EventHandler(this.OnEraser);
            // 
            // powersoftContextMenu
            // 
            this.powersoftContextMenu.Items.AddRange(new Powersoft.Controls.Toolkit.PowersoftContextMenuItemBase[] {
            this.powersoftContextMenuItems});
            // 
            // powersoftContextMenuItems
            // 
            this.powersoftContextMenuItems.Items.AddRange(new Powersoft.Controls.Toolkit.PowersoftContextMenuItemBase[] {
            this.toolStripAdd,
            this.toolStripMoreOptions,
            this.toolStripDelete});
            // 
            // toolStripAdd
            // 
            this.toolStripAdd.Text = "Agregar fecha";
            this.toolStripAdd.Click += new System.EventHandler(this.OnAddDate);
            // 
            // toolStripMoreOptions
            // 
            this.toolStripMoreOptions.Text = "Editar fecha";
            this.toolStripMoreOptions.Click += new System.EventHandler(this.OnEditDate);
            // 
            // toolStripDelete
            // 
            this.toolStripDelete.Text = "Eliminar fecha";
            this.toolStripDelete.Click += new System.EventHandler(this.OnDeleteDate);
            // 
            // dateEraserToolStripMenuItem
            // 
            this.dateEraserToolStripMenuItem.Name = "dateEraserToolStripMenuItem";
            this.dateEraserToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.dateEraserToolStripMenuItem.Text = "Marcar como T";
            this.dateEraserToolStripMenuItem.Click += new System.EventHandler(this.OnDateEraser);
            // 
            // AssistanceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xGrid);
            this.Name = "AssistanceControl";
            this.Size = new System.Drawing.Size(700, 400);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
