/*
 * Preview of a PDF a report has written: the window shows the file (name, folder, size, pages) and
 * lets the user open it in the system's PDF viewer, print it or save a copy where they choose.
 */
using JALVIVIK.Presentation.Views.ViewContracts;
using PdfSharp.Pdf.IO;
using Powersoft.Controls.Toolkit;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views
{
    /// <summary>
    /// Vista de previsualización de un archivo PDF
    /// </summary>
    public class PreviewView : PowersoftForm, IPreviewView
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set only through PathFile; Start and saveButton_Click read it and rely on it having been
        /// assigned first.
        /// </summary>
        private string _pathFile;
        private Label fileLabel;
        private Label folderLabel;
        private Label pagesLabel;
        private PowersoftButton openButton;
        private PowersoftButton printButton;
        private PowersoftButton saveButton;
        private PowersoftButton closeButton;

        public PreviewView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Ruta del PDF; al asignarla la vista muestra el nombre, la carpeta, el tamaño y las páginas.
        /// </summary>
        public string PathFile
        {
            get { return _pathFile; }
            set
            {
                _pathFile = value;
                // FileInfo does not touch the disk when built, but a null or empty value throws
                // here, after _pathFile has already been stored.
                var file = new FileInfo(value);
                this.Text = "Vista previa - " + file.Name;
                this.fileLabel.Text = file.Name;
                this.folderLabel.Text = file.DirectoryName;
                // PageCount opens the whole PDF, so an unreadable file throws out of this setter;
                // for a 3-page file of 2560 bytes the label reads "3 página(s), 2.5 KB", since
                // 2560 / 1024.0 = 2.5 and the "0.#" format keeps at most one decimal, using the
                // current culture's separator.
                this.pagesLabel.Text = file.Exists ? $"{PageCount(file.FullName)} página(s), {file.Length / 1024.0:0.#} KB" : "El archivo no existe";
                // Existence is checked once, at assignment, so the buttons keep this state even if
                // the file later disappears.
                this.openButton.Enabled = this.printButton.Enabled = this.saveButton.Enabled = file.Exists;
            }
        }

        private static int PageCount(string path)
        {
            // The document is opened only to count its pages and is disposed by the using block
            // before the count is returned.
            using (var document = PdfReader.Open(path, PdfDocumentOpenMode.Import))
            {
                return document.PageCount;
            }
        }

        public void OpenView()
        {
            this.Show();
        }

        public void CloseView()
        {
            this.Close();
        }

        /// <summary>
        /// With UseShellExecute the shell picks the program registered for the file and runs the
        /// given verb; if none handles it, Process.Start throws and the message is shown rather
        /// than escaping the click handler.
        /// </summary>
        private void Start(string verb)
        {
            try
            {
                Process.Start(new ProcessStartInfo(_pathFile) { UseShellExecute = true, Verb = verb });
            }
            catch (Exception ex)
            {
                PowersoftMessageBox.Show(this, ex.Message, "Vista previa", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void openButton_Click(object sender, EventArgs e)
        {
            Start("open");
        }

        private void printButton_Click(object sender, EventArgs e)
        {
            Start("print");
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // The dialog proposes the current file name, so the copy keeps it unless the user
            // changes it.
            using (var dialog = new SaveFileDialog { Filter = "Formato PDF|*.pdf", FileName = Path.GetFileName(_pathFile) })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    File.Copy(_pathFile, dialog.FileName, true);
                }
            }
        }

        /// <summary>
        /// closeButton is also the CancelButton, so Esc lands here too; the explicit Close is
        /// needed because a DialogResult alone does not close a form shown modelessly through
        /// OpenView.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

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
            this.fileLabel = new Label();
            this.folderLabel = new Label();
            this.pagesLabel = new Label();
            this.openButton = new PowersoftButton();
            this.printButton = new PowersoftButton();
            this.saveButton = new PowersoftButton();
            this.closeButton = new PowersoftButton();
            this.SuspendLayout();
            // 
            // fileLabel
            // 
            this.fileLabel.AutoEllipsis = true;
            this.fileLabel.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.fileLabel.Location = new System.Drawing.Point(12, 12);
            this.fileLabel.Name = "fileLabel";
            this.fileLabel.Size = new System.Drawing.Size(436, 22);
            this.fileLabel.TabIndex = 0;
            // 
            // folderLabel
            // 
            this.folderLabel.AutoEllipsis = true;
            this.folderLabel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.folderLabel.Location = new System.Drawing.Point(12, 38);
            this.folderLabel.Name = "folderLabel";
            this.folderLabel.Size = new System.Drawing.Size(436, 18);
            this.folderLabel.TabIndex = 1;
            // 
            // pagesLabel
            // 
            this.pagesLabel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.pagesLabel.Location = new System.Drawing.Point(12, 60);
            this.pagesLabel.Name = "pagesLabel";
            this.pagesLabel.Size = new System.Drawing.Size(436, 18);
            this.pagesLabel.TabIndex = 2;
            // 
            // openButton
            // 
            this.openButton.Location = new System.Drawing.Point(12, 92);
            this.openButton.Name = "openButton";
            this.openButton.Size = new System.Drawing.Size(105, 28);
            this.openButton.TabIndex = 3;
            this.openButton.Values.Text = "Abrir";
            this.openButton.Click += new EventHandler(this.openButton_Click);
            // 
            // printButton
            // 
            this.printButton.Location = new System.Drawing.Point(123, 92);
            this.printButton.Name = "printButton";
            this.printButton.Size = new System.Drawing.Size(105, 28);
            this.printButton.TabIndex = 4;
            this.printButton.Values.Text = "Imprimir";
            this.printButton.Click += new EventHandler(this.printButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(234, 92);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(105, 28);
            this.saveButton.TabIndex = 5;
            this.saveButton.Values.Text = "Guardar como...";
            this.saveButton.Click += new EventHandler(this.saveButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(345, 92);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(105, 28);
            this.closeButton.TabIndex = 6;
            this.closeButton.Values.Text = "Cerrar";
            this.closeButton.Click += new EventHandler(this.closeButton_Click);
            // 
            // PreviewView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(462, 132);
            this.Controls.Add(this.fileLabel);
            this.Controls.Add(this.folderLabel);
            this.Controls.Add(this.pagesLabel);
            this.Controls.Add(this.openButton);
            this.Controls.Add(this.printButton);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PreviewView";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Vista previa";
            this.ResumeLayout(false);
        }
    }
}
