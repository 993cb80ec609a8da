namespace JALVIVIK.Presentation.Views
{
    partial class AntropometricaControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AntropometricaControl));
            this.gridControl1 = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.EnableFastScrolling = false;
            this.gridControl1.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.PrimaryGrid.ActiveRowIndicatorStyle = DevComponents.DotNetBar.SuperGrid.ActiveRowIndicatorStyle.None;
            this.gridControl1.PrimaryGrid.ColumnGroupHeaderClickBehavior = DevComponents.DotNetBar.SuperGrid.ColumnHeaderClickBehavior.None;
            this.gridControl1.PrimaryGrid.ColumnHeader.RowHeight = 20;
            this.gridControl1.PrimaryGrid.ColumnHeaderClickBehavior = DevComponents.DotNetBar.SuperGrid.ColumnHeaderClickBehavior.Select;
            this.gridControl1.PrimaryGrid.EnableColumnFiltering = true;
            this.gridControl1.PrimaryGrid.EnableFiltering = true;
            this.gridControl1.PrimaryGrid.EnableRowFiltering = true;
            this.gridControl1.PrimaryGrid.Filter.Visible = true;
            this.gridControl1.PrimaryGrid.FilterMatchType = DevComponents.DotNetBar.SuperGrid.FilterMatchType.Wildcards;
            this.gridControl1.PrimaryGrid.Footer.Text = resources.GetString("gridControl1.PrimaryGrid.Footer.Text");
            this.gridControl1.PrimaryGrid.FrozenColumnCount = 2;
            this.gridControl1.PrimaryGrid.NoRowsText = "No hay datos para mostrar";
            this.gridControl1.PrimaryGrid.RowFocusMode = DevComponents.DotNetBar.SuperGrid.RowFocusMode.FullRow;
            this.gridControl1.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.gridControl1.PrimaryGrid.RowHighlightType = DevComponents.DotNetBar.SuperGrid.RowHighlightType.PartialRow;
            this.gridControl1.PrimaryGrid.RowWhitespaceClickBehavior = DevComponents.DotNetBar.SuperGrid.RowWhitespaceClickBehavior.ExtendSelection;
            this.gridControl1.PrimaryGrid.ShowRowGridIndex = true;
            this.gridControl1.PrimaryGrid.UseAlternateRowStyle = true;
            this.gridControl1.ShowCustomFilterHelp = false;
            this.gridControl1.Size = new System.Drawing.Size(850, 456);
            this.gridControl1.TabIndex = 2;
            this.gridControl1.Text = "superGridControl1";
            this.gridControl1.DataBindingComplete += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridDataBindingCompleteEventArgs>(this.EventosGrid_DataBindingComplete);
            this.gridControl1.BeginEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.EventosGrid_BeginEdit);
            this.gridControl1.EndEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.EventosGrid_EndEdit);
            this.gridControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AntropometricaControl_KeyDown);
            // 
            // AntropometricaControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Name = "AntropometricaControl";
            this.Size = new System.Drawing.Size(850, 456);
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.SuperGrid.SuperGridControl gridControl1;
    }
}
