namespace JALVIVIK.Presentation.Views.Wizard
{
  partial class CriterioInicialWizardPanelMateria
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
      System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup(CP.Localization.CoreMessage.View_Common_Yes, System.Windows.Forms.HorizontalAlignment.Left);
      this.listViewGroupCPControl1 = new System.Windows.Forms.ListView();
      this.columnHeaderDescripcion = new System.Windows.Forms.ColumnHeader();
      this.panelMain.SuspendLayout();
      this.SuspendLayout();
      this.panelMain.Controls.Add(this.listViewGroupCPControl1);
      this.listViewGroupCPControl1.CheckBoxes = true;
      this.listViewGroupCPControl1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeaderDescripcion});
      this.listViewGroupCPControl1.FullRowSelect = true;
      listViewGroup1.Header = CP.Localization.CoreMessage.View_Common_Yes;
      listViewGroup1.Name = CP.Localization.CoreMessage.View_Common_Yes;
      this.listViewGroupCPControl1.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
        listViewGroup1});
      this.listViewGroupCPControl1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.listViewGroupCPControl1.HideSelection = false;
      this.listViewGroupCPControl1.Location = new System.Drawing.Point(20, 0);
      this.listViewGroupCPControl1.MultiSelect = false;
      this.listViewGroupCPControl1.Name = "listViewGroupCPControl1";
      this.listViewGroupCPControl1.Size = new System.Drawing.Size(441, 255);
      this.listViewGroupCPControl1.TabIndex = 3;
      this.listViewGroupCPControl1.UseCompatibleStateImageBehavior = false;
      this.listViewGroupCPControl1.View = System.Windows.Forms.View.Details;
      this.columnHeaderDescripcion.Text = "Descripción";
      this.columnHeaderDescripcion.Width = 380;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "CriterioInicialWizardPanelMateria";
      this.panelMain.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.ListView listViewGroupCPControl1;
    private System.Windows.Forms.ColumnHeader columnHeaderDescripcion;
  }
}
