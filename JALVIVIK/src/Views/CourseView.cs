/*
 * A modal dialog for choosing a course's level, grade and parallel, which saves nothing itself and
 * only raises events for whoever listens. The caller fills Niveles and opens the dialog with
 * OpenView. Choosing a level raises NivelChanged so a listener can load the matching grades into
 * Cursos. On Accept, the three fields are checked, then AddCurso or EditCurso is raised depending
 * on EditMode. Listeners read the choices back through IdNivel, Abreviatura, Nivel, Grado and
 * Paralelo, and end the dialog with CloseView.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using JALVIVIK.Infrastructure.Enums;
using JALVIVIK.Presentation.Views.ViewContracts;
using Powersoft.Controls.Toolkit;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Properties;

namespace JALVIVIK.Presentation.Views
{
    internal class CourseView : PowersoftForm,
                                ICourseView
    {
        /// <summary>
        /// Set by the caller, and read only in BtnAcceptClick to choose between raising AddCurso
        /// and EditCurso.
        /// </summary>
        private DataFormEditMode _editMode;

        // <summary>
        //    Constructor predeterminado
        // </summary>
        public CourseView()
        {
            this.InitializeComponent();
        }

        #region ICourseView Members

        /// <summary>
        /// Write-only: the chosen level is read back through IdNivel, Nivel and Abreviatura, not
        /// through this list.
        /// </summary>
        public IList<Levels> Niveles
        {
            set
            {
                this.cmbLevel.ValueMember = "Id";
                this.cmbLevel.DisplayMember = "Descripcion";
                // ValueMember and DisplayMember are set before DataSource, so the list is bound
                // once with the right members.
                this.cmbLevel.DataSource = value;
                // Clearing the selection makes the user pick a level on purpose, which keeps Nivel
                // empty until then.
                this.cmbLevel.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Each assignment replaces the grade list shown for the level that is currently selected.
        /// </summary>
        public IList<Grades> Cursos
        {
            set
            {
                // Setting DataSource to null first lets ValueMember be changed safely when the new
                // grade list replaces the old one.
                this.cmbGrade.DataSource = null;
                this.cmbGrade.ValueMember = "Id";
                this.cmbGrade.DisplayMember = "Grado";
                this.cmbGrade.DataSource = value;
                // This resets the parallel to its first entry each time the grades are reloaded.
                this.cmbParallel.SelectedIndex = 0;
            }
        }

        public int IdNivel
        {
            // This throws if no level is selected, because SelectedItem is null then. Callers
            // should run CheckValidField first.
            get { return ((Levels)this.cmbLevel.SelectedItem).Id; }
        }

        public string Nivel
        {
            get { return this.cmbLevel.Text; }
            // If FindStringExact finds no match it returns -1, and that clears the selection.
            set { this.cmbLevel.SelectedIndex = this.cmbLevel.FindStringExact(value); }
        }

        /// <summary>
        /// Like IdNivel, this casts SelectedItem to Levels, so it needs a level to be selected.
        /// </summary>
        public string Abreviatura
        {
            get { return ((Levels)this.cmbLevel.SelectedItem).Abreviatura; }
        }

        /// <summary>
        /// Grado matches the Grado text of the grade items. If a NivelChanged listener reloads
        /// Cursos, Nivel must be set before Grado, because FindStringExact searches only the items
        /// loaded now, and a miss sets -1 and clears the grade.
        /// </summary>
        public string Grado
        {
            get { return this.cmbGrade.Text; }
            set { this.cmbGrade.SelectedIndex = this.cmbGrade.FindStringExact(value); }
        }

        /// <summary>
        /// The parallel choices are the fixed letters A to G added in InitializeComponent, so
        /// setting any other text clears the selection.
        /// </summary>
        public string Paralelo
        {
            get { return this.cmbParallel.Text; }
            set { this.cmbParallel.SelectedIndex = this.cmbParallel.FindStringExact(value); }
        }

        public DataFormEditMode EditMode
        {
            get { return this._editMode; }
            set { this._editMode = value; }
        }

        /// <summary>
        /// These events are null when nothing is subscribed, so each one is checked for null before
        /// it is raised.
        /// </summary>
        public event Action AddCurso;
        public event Action EditCurso;
        public event Action DeleteCurso;
        public event Action NivelChanged;

        /// <summary>
        /// ShowDialog blocks until the form is closed, so OpenView returns only after Cancel or
        /// CloseView.
        /// </summary>
        public void OpenView()
        {
            this.ShowDialog();
        }

        public void CloseView()
        {
            this.Close();
        }

        #endregion
        #region Eventos

        private void PwcLevelSelectedValueChanged(object sender,
                                                  EventArgs e)
        {
            // This is raised whenever the level selection changes, including when it is cleared to
            // -1. Handlers are expected to reload Cursos.
            if (this.NivelChanged != null)
            {
                this.NivelChanged();
            }
        }

        /// <summary>
        /// Cancel closes the dialog without raising any event, so listeners are not told that the
        /// user backed out.
        /// </summary>
        private void BtnCancelClick(object sender,
                                    EventArgs e)
        {
            this.Close();
        }

        private void BtnAcceptClick(object sender,
                                    EventArgs e)
        {
            // Validation runs first. If any field is empty, an error is shown and no add or edit
            // event is raised.
            string mensField = this.CheckValidField();

            if (!string.IsNullOrEmpty(mensField))
            {
                this.MessageError(mensField,
                                  "Error tratar de grabar el Curso");

                return;
            }

            // Any mode other than Insertar counts as an edit.
            if (this.EditMode == DataFormEditMode.Insertar)
            {

                if (this.AddCurso != null)
                {
                    this.AddCurso();
                }
            }
            else
            {
                if (this.EditCurso != null)
                {
                    this.EditCurso();
                }
            }
        }

        /// <summary>
        /// btnDelete starts hidden (Visible = false in InitializeComponent). When it is shown and
        /// clicked, DeleteCurso is raised with no validation and no EditMode check.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.DeleteCurso != null)
            {
                this.DeleteCurso();
            }
        }

        #endregion

        /// <summary>
        ///     Muestra el mensaje de error
        /// </summary>
        /// <param name="messageError">mensaje</param>
        /// <param name="titulo">título del mensaje</param>
        public void MessageError(string messageError,
                                 string titulo)
        {
            // Passing this as the owner keeps the message box modal over this dialog, and the user
            // must dismiss it before editing again.
            PowersoftMessageBox.Show(this,
                                     messageError,
                                     titulo,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error,
                                     MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        ///     Método para verificar que los controles de la vista contengan datos
        /// </summary>
        /// <returns>Mensaje de error, o cadena vacía si los datos son válidos</returns>
        private string CheckValidField()
        {
            // The checks run in order Level, Grade, Parallel, and only the first missing field is
            // reported.
            if (string.IsNullOrEmpty(this.Nivel))
                return "Seleccione el Nivel";
            if (string.IsNullOrEmpty(this.Grado))
                return "Escriba un Nombre o Código de Usuario";
            if (string.IsNullOrEmpty(this.Paralelo))
                return "Escriba un Password";

            // An empty string means every field is valid, and BtnAcceptClick relies on this.
            return string.Empty;
        }

        /// <summary>
        ///     Limpiar los recursos que se estén utilizando.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is released only when disposing is true, meaning an explicit Dispose
            // rather than finalization, and base.Dispose runs in both cases.
            if (disposing
                && components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        ///     Variable del diseñador requerida.
        /// </summary>
        private IContainer components;

        private PowersoftPanel pnlBotton;
        private PowersoftButton btnCancel;
        private PowersoftButton btnAccept;
        private PowersoftPanel pnlTop;
        private PowersoftButton btnDelete;
        /// <summary>
        /// A DropDownList combo accepts no typed text, so Paralelo can only be one of the listed
        /// letters or empty.
        /// </summary>
        private PowersoftComboBox cmbParallel;
        private Label label1;
        private PowersoftComboBox cmbGrade;
        private Label label2;
        private PowersoftComboBox cmbLevel;
        private Label label3;
        private PictureBox pictureBox1;

        /// <summary>
        ///     Método necesario para admitir el Diseñador. No se puede modificar
        ///     el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBotton = new PowersoftPanel();
            this.btnDelete = new PowersoftButton();
            this.btnAccept = new PowersoftButton();
            this.btnCancel = new PowersoftButton();
            this.pnlTop = new PowersoftPanel();
            this.cmbParallel = new PowersoftComboBox();
            this.label1 = new Label();
            this.cmbGrade = new PowersoftComboBox();
            this.label2 = new Label();
            this.cmbLevel = new PowersoftComboBox();
            this.label3 = new Label();
            this.pictureBox1 = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBotton)).BeginInit();
            this.pnlBotton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).BeginInit();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbParallel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGrade)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBotton
            // 
            this.pnlBotton.Controls.Add(this.btnDelete);
            this.pnlBotton.Controls.Add(this.btnAccept);
            this.pnlBotton.Controls.Add(this.btnCancel);
            this.pnlBotton.Dock = DockStyle.Bottom;
            this.pnlBotton.Location = new System.Drawing.Point(0, 109);
            this.pnlBotton.Name = "pnlBotton";
            this.pnlBotton.Size = new System.Drawing.Size(508, 46);
            this.pnlBotton.TabIndex = 0;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(282, 11);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(67, 25);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Values.Text = "Delete";
            this.btnDelete.Visible = false;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(355, 11);
            this.btnAccept.Name = "btnAceptar";
            this.btnAccept.Size = new System.Drawing.Size(67, 25);
            this.btnAccept.TabIndex = 1;
            this.btnAccept.Values.Text = "Accept";
            this.btnAccept.Click += new EventHandler(this.BtnAcceptClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(429, 11);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(67, 25);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Values.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.BtnCancelClick);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.cmbParallel);
            this.pnlTop.Controls.Add(this.label1);
            this.pnlTop.Controls.Add(this.cmbGrade);
            this.pnlTop.Controls.Add(this.label2);
            this.pnlTop.Controls.Add(this.cmbLevel);
            this.pnlTop.Controls.Add(this.label3);
            this.pnlTop.Controls.Add(this.pictureBox1);
            this.pnlTop.Dock = DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.PanelBackStyle = PaletteBackStyle.PanelAlternate;
            this.pnlTop.Size = new System.Drawing.Size(508, 109);
            this.pnlTop.TabIndex = 1;
            // 
            // cmbParallel
            // 
            this.cmbParallel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbParallel.DropDownWidth = 180;
            this.cmbParallel.Items.AddRange(new object[]
                                                {
                                                    "A",
                                                    "B",
                                                    "C",
                                                    "D",
                                                    "E",
                                                    "F",
                                                    "G"
                                                });
            this.cmbParallel.Location = new System.Drawing.Point(395,
                                                                 56);
            this.cmbParallel.Name = "cmbParallel";
            this.cmbParallel.Size = new System.Drawing.Size(87, 21);
            this.cmbParallel.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial",
                                                       9F,
                                                       System.Drawing.FontStyle.Regular,
                                                       System.Drawing.GraphicsUnit.Point,
                                                       ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(338,
                                                            59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52,
                                                       15);
            this.label1.TabIndex = 5;
            this.label1.Text = "Parallel:";
            // 
            // cmbGrade
            // 
            this.cmbGrade.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbGrade.DropDownWidth = 180;
            this.cmbGrade.Location = new System.Drawing.Point(147,
                                                              56);
            this.cmbGrade.Name = "cmbGrade";
            this.cmbGrade.Size = new System.Drawing.Size(180,
                                                         21);
            this.cmbGrade.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Arial",
                                                       9F,
                                                       System.Drawing.FontStyle.Regular,
                                                       System.Drawing.GraphicsUnit.Point,
                                                       ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(93,
                                                            59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42,
                                                       15);
            this.label2.TabIndex = 3;
            this.label2.Text = "Grade:";
            // 
            // cmbLevel
            // 
            this.cmbLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLevel.DropDownWidth = 330;
            this.cmbLevel.Location = new System.Drawing.Point(147,
                                                              21);
            this.cmbLevel.Name = "cmbLevel";
            this.cmbLevel.Size = new System.Drawing.Size(335,
                                                         21);
            this.cmbLevel.TabIndex = 2;
            this.cmbLevel.SelectedValueChanged += new EventHandler(this.PwcLevelSelectedValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Arial",
                                                       9F,
                                                       System.Drawing.FontStyle.Regular,
                                                       System.Drawing.GraphicsUnit.Point,
                                                       ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(93,
                                                            24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37,
                                                       15);
            this.label3.TabIndex = 1;
            this.label3.Text = "Level:";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::JALVIVIK.Presentation.Properties.Resources.organization_vendor48;
            this.pictureBox1.Location = new System.Drawing.Point(18,
                                                                 24);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48,
                                                            48);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // CourseView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F,
                                                                13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(508,
                                                      155);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBotton);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "CourseView";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Course";
            ((System.ComponentModel.ISupportInitialize)(this.pnlBotton)).EndInit();
            this.pnlBotton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbParallel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGrade)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
