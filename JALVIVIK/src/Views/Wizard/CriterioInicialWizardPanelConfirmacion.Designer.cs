namespace JALVIVIK.Presentation.Views.Wizard
{
  partial class CriterioInicialWizardPanelConfirmacion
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
      this.labelPeriodo = new System.Windows.Forms.Label();
      this.labelCurso = new System.Windows.Forms.Label();
      this.labelDescription = new System.Windows.Forms.Label();
      this.panelMain.SuspendLayout();
      this.SuspendLayout();
      this.panelMain.AutoScroll = true;
      this.panelMain.Controls.Add(this.labelDescription);
      this.panelMain.Controls.Add(this.labelCurso);
      this.panelMain.Controls.Add(this.labelPeriodo);
      this.labelPeriodo.AutoSize = true;
      this.labelPeriodo.Location = new System.Drawing.Point(17, 26);
      this.labelPeriodo.Name = "labelPeriodo";
      this.labelPeriodo.Size = new System.Drawing.Size(109, 13);
      this.labelPeriodo.TabIndex = 2;
      this.labelPeriodo.Text = "Periodo";
      this.labelCurso.AutoSize = true;
      this.labelCurso.Location = new System.Drawing.Point(17, 0);
      this.labelCurso.Name = "labelCurso";
      this.labelCurso.Size = new System.Drawing.Size(100, 13);
      this.labelCurso.TabIndex = 3;
      this.labelCurso.Text = "Curso";
      this.labelDescription.AutoSize = true;
      this.labelDescription.Location = new System.Drawing.Point(17, 50);
      this.labelDescription.Name = "labelDescription";
      this.labelDescription.Size = new System.Drawing.Size(110, 13);
      this.labelDescription.TabIndex = 4;
      this.labelDescription.Text = "Criterios";
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "CriterioInicialWizardPanelConfirmacion";
      this.panelMain.ResumeLayout(false);
      this.panelMain.PerformLayout();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.Label labelPeriodo;
    private System.Windows.Forms.Label labelCurso;
    private System.Windows.Forms.Label labelDescription;
  }
}
