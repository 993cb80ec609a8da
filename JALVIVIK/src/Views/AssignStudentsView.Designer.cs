namespace JALVIVIK.Presentation.Views
{
    partial class AssignStudentsView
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements1 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            this.btCancelAssing = new Powersoft.Controls.Toolkit.PowersoftCheckButton();
            this.btSave = new Powersoft.Controls.Toolkit.PowersoftCheckButton();
            this.superGridControl1 = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.gridColumn1 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.SuspendLayout();
            // 
            // btCancelAssing
            // 
            this.btCancelAssing.Location = new System.Drawing.Point(632, 474);
            this.btCancelAssing.Name = "btCancelAssing";
            this.btCancelAssing.Size = new System.Drawing.Size(90, 25);
            this.btCancelAssing.TabIndex = 3;
            this.btCancelAssing.Values.Text = "Cancelar";
            this.btCancelAssing.Click += new System.EventHandler(this.btCancelAssing_Click);
            // 
            // btSave
            // 
            this.btSave.Location = new System.Drawing.Point(536, 474);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(90, 25);
            this.btSave.TabIndex = 6;
            this.btSave.Values.Text = "Guardar";
            this.btSave.Click += new System.EventHandler(this.OnSaveClick);
            // 
            // superGridControl1
            // 
            this.superGridControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.superGridControl1.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.superGridControl1.Location = new System.Drawing.Point(0, 0);
            this.superGridControl1.Name = "superGridControl1";
            this.superGridControl1.PrimaryGrid.ActiveRowIndicatorStyle = DevComponents.DotNetBar.SuperGrid.ActiveRowIndicatorStyle.None;
            this.superGridControl1.PrimaryGrid.ColumnGroupHeaderClickBehavior = DevComponents.DotNetBar.SuperGrid.ColumnHeaderClickBehavior.None;
            this.superGridControl1.PrimaryGrid.ColumnHeader.FilterImageAlignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.TopCenter;
            this.superGridControl1.PrimaryGrid.ColumnHeader.RowHeight = 140;
            this.superGridControl1.PrimaryGrid.ColumnHeaderClickBehavior = DevComponents.DotNetBar.SuperGrid.ColumnHeaderClickBehavior.Select;
            this.superGridControl1.PrimaryGrid.EnableColumnFiltering = true;
            this.superGridControl1.PrimaryGrid.EnableFiltering = true;
            this.superGridControl1.PrimaryGrid.EnableRowFiltering = true;
            this.superGridControl1.PrimaryGrid.Filter.Visible = true;
            this.superGridControl1.PrimaryGrid.FilterMatchType = DevComponents.DotNetBar.SuperGrid.FilterMatchType.Wildcards;
            this.superGridControl1.PrimaryGrid.FrozenColumnCount = 2;
            this.superGridControl1.PrimaryGrid.NoRowsText = string.Empty;
            this.superGridControl1.PrimaryGrid.RowFocusMode = DevComponents.DotNetBar.SuperGrid.RowFocusMode.FullRow;
            this.superGridControl1.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.superGridControl1.PrimaryGrid.RowHighlightType = DevComponents.DotNetBar.SuperGrid.RowHighlightType.None;
            this.superGridControl1.PrimaryGrid.RowWhitespaceClickBehavior = DevComponents.DotNetBar.SuperGrid.RowWhitespaceClickBehavior.ExtendSelection;
            this.superGridControl1.PrimaryGrid.ShowRowGridIndex = true;
            this.superGridControl1.PrimaryGrid.UseAlternateRowStyle = true;
            this.superGridControl1.ShowCustomFilterHelp = false;
            this.superGridControl1.Size = new System.Drawing.Size(734, 458);
            this.superGridControl1.TabIndex = 7;
            this.superGridControl1.Text = "superGridControl1";
            this.superGridControl1.DataBindingComplete += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridDataBindingCompleteEventArgs>(this.OnGridBindingComplete);
            // 
            // gridColumn1
            // 
            this.gridColumn1.DisplayIndex = 0;
            this.gridColumn1.HeaderText = "gridColumn1";
            selectedElements1.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedColumns;
            this.gridColumn1.SelectedCells = selectedElements1;
            // 
            // AssignStudentsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 511);
            this.Controls.Add(this.superGridControl1);
            this.Controls.Add(this.btSave);
            this.Controls.Add(this.btCancelAssing);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AssignStudentsView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Asignar alumnos";
            this.ResumeLayout(false);
        }

        #endregion

        private Powersoft.Controls.Toolkit.PowersoftCheckButton btCancelAssing;
        private Powersoft.Controls.Toolkit.PowersoftCheckButton btSave;
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl superGridControl1;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn1;
    }
}
