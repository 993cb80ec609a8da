namespace JALVIVIK.Presentation.Views.Wizard
{
  partial class CriterioInicialWizardPanelCourse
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

    private void InitializeComponent()
    {
      this.listViewGroupCPControl1 = new System.Windows.Forms.ListView();
      this.columnHeaderCurso = new System.Windows.Forms.ColumnHeader();
      this.panelMain.SuspendLayout();
      this.SuspendLayout();
      this.panelMain.Controls.Add(this.listViewGroupCPControl1);
      this.listViewGroupCPControl1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeaderCurso});
      this.listViewGroupCPControl1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.listViewGroupCPControl1.HideSelection = false;
      this.listViewGroupCPControl1.Location = new System.Drawing.Point(20, 0);
      this.listViewGroupCPControl1.MultiSelect = false;
      this.listViewGroupCPControl1.Name = "listViewGroupCPControl1";
      this.listViewGroupCPControl1.Size = new System.Drawing.Size(444, 258);
      this.listViewGroupCPControl1.TabIndex = 1;
      this.listViewGroupCPControl1.UseCompatibleStateImageBehavior = false;
      this.listViewGroupCPControl1.View = System.Windows.Forms.View.Details;
      this.columnHeaderCurso.Text = "Curso";
      this.columnHeaderCurso.Width = 200;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "CriterioInicialWizardPanelCourse";
      this.panelMain.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.ListView listViewGroupCPControl1;
    private System.Windows.Forms.ColumnHeader columnHeaderCurso;
  }
}
