using JALVIVIK.Localization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views
{
    partial class PopupEducationalCenter
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.eduCenterGrid = new Powersoft.Controls.Toolkit.PowersoftDataGridView();
            this.col_CodiceEducationalCenter = new Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn();
            this.col_CodiceFiscaleEducationalCenter = new Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn();
            this.col_Comune = new Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn();
            this.col_Cap = new Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn();
            this.col_Descrizione = new Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.eduCenterGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // eduCenterGrid
            // 
            this.eduCenterGrid.AllowUserToAddRows = false;
            this.eduCenterGrid.AllowUserToDeleteRows = false;
            this.eduCenterGrid.AllowUserToResizeColumns = false;
            this.eduCenterGrid.AllowUserToResizeRows = false;
            this.eduCenterGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.eduCenterGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.eduCenterGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.eduCenterGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.eduCenterGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_CodiceEducationalCenter,
            this.col_CodiceFiscaleEducationalCenter,
            this.col_Comune,
            this.col_Cap,
            this.col_Descrizione});
            this.eduCenterGrid.GridStyles.Style = Powersoft.Controls.Toolkit.DataGridViewStyle.Office2007Blue;
            this.eduCenterGrid.GridStyles.StyleBackground = Powersoft.Controls.Toolkit.PaletteBackStyle.PanelAlternate;
            this.eduCenterGrid.GridStyles.StyleColumn = Powersoft.Controls.Toolkit.GridStyle.Standard;
            this.eduCenterGrid.GridStyles.StyleDataCells = Powersoft.Controls.Toolkit.GridStyle.Standard;
            this.eduCenterGrid.GridStyles.StyleRow = Powersoft.Controls.Toolkit.GridStyle.Standard;
            this.eduCenterGrid.HideOuterBorders = true;
            this.eduCenterGrid.Location = new System.Drawing.Point(2, 2);
            this.eduCenterGrid.Name = "eduCenterGrid";
            this.eduCenterGrid.ReadOnly = true;
            this.eduCenterGrid.RowHeadersVisible = false;
            this.eduCenterGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.eduCenterGrid.Size = new System.Drawing.Size(414, 158);
            this.eduCenterGrid.TabIndex = 0;
            this.eduCenterGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.EduCenterGrid_CellDoubleClick);
            // 
            // col_CodiceEducationalCenter
            // 
            this.col_CodiceEducationalCenter.DataPropertyName = "Codice";
            this.col_CodiceEducationalCenter.HeaderText = "Codice";
            this.col_CodiceEducationalCenter.Name = "Codice";
            this.col_CodiceEducationalCenter.ReadOnly = true;
            this.col_CodiceEducationalCenter.Width = 51;
            // 
            // col_CodiceFiscaleEducationalCenter
            // 
            this.col_CodiceFiscaleEducationalCenter.DataPropertyName = "CodiceFiscale";
            this.col_CodiceFiscaleEducationalCenter.HeaderText = "Codice\r\nFiscale";
            this.col_CodiceFiscaleEducationalCenter.Name = "CodiceFiscale";
            this.col_CodiceFiscaleEducationalCenter.ReadOnly = true;
            this.col_CodiceFiscaleEducationalCenter.Width = 80;
            // 
            // col_Comune
            // 
            this.col_Comune.DataPropertyName = "Comune";
            this.col_Comune.HeaderText = "Comune";
            this.col_Comune.Name = "Comune";
            this.col_Comune.ReadOnly = true;
            this.col_Comune.Width = 112;
            // 
            // col_Cap
            // 
            this.col_Cap.DataPropertyName = "CAP";
            this.col_Cap.HeaderText = "CAP";
            this.col_Cap.Name = "CAP";
            this.col_Cap.ReadOnly = true;
            this.col_Cap.Width = 74;
            // 
            // col_Descrizione
            // 
            this.col_Descrizione.DataPropertyName = "Descrizione";
            this.col_Descrizione.HeaderText = "Descrizione";
            this.col_Descrizione.Name = "Descrizione";
            this.col_Descrizione.ReadOnly = true;
            this.col_Descrizione.Width = 86;
            // 
            // PopupEducationalCenter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.eduCenterGrid);
            this.Name = "PopupEducationalCenter";
            this.Size = new System.Drawing.Size(418, 178);
            ((System.ComponentModel.ISupportInitialize)(this.eduCenterGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Powersoft.Controls.Toolkit.PowersoftDataGridView eduCenterGrid;
        private Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn col_CodiceEducationalCenter;
        private Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn col_CodiceFiscaleEducationalCenter;
        private Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn col_Comune;
        private Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn col_Cap;
        private Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn col_Descrizione;
        private BindingSource eduCenterSource = new BindingSource();
    }
}
