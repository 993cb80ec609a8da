/*
 * Dialog for a single criterion: the user picks a subject from a combo box and types a
 * description, which the form exposes through its Materia and Descripcion properties. Aceptar runs
 * a local validation first and calls SaveCriterio on the presenter only when it passes. Borrar
 * asks for confirmation and then calls DeleteCriterio. Setting EditMode to Edit locks the subject
 * combo, and Curso is only held for callers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JALVIVIK.Infrastructure.Enums;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
using Powersoft.Controls.Toolkit;

namespace JALVIVIK.Presentation.Views
{
    public class CriterioInicialView : PowersoftForm, ICriterioInicialView
    {
        private CriterioInicialPresenter presenter;
        private CursoMateria materia;
        private DataFormEditMode _dataFormEditMode;
        private Curso curso;
        private IContainer components = null;
        private Label label1;
        private Label label2;
        private PowersoftComboBox cbMaterias;
        private PowersoftTextBox txtDescripcion;
        private PowersoftButton btnSalir;
        private PowersoftButton btnAceptar;
        /// <summary>
        /// The designer creates this button hidden.
        /// </summary>
        private PowersoftButton btnBorrar;
        public CriterioInicialView()
        {
            InitializeComponent();
            // Focus starts in the description box instead of the first control in tab order.
            this.ActiveControl = txtDescripcion;
        }

        public void SetController(CriterioInicialPresenter presenter)
        {
            this.presenter = presenter;
        }
        public IList<Materia> Materias
        {
            set
            {
                // DataSource is cleared before ValueMember and DisplayMember change so they are
                // not applied to the old list; selecting index 0 afterwards needs a non-empty
                // list.
                cbMaterias.DataSource = null;
                cbMaterias.ValueMember = "id";
                cbMaterias.DisplayMember = "area";
                cbMaterias.DataSource = value;
                cbMaterias.SelectedIndex = 0;
            }
        }

        public Materia Materia { get
            {
                // Null when nothing is selected, which ValidarDatosDeEntrada reports as an error.
                return cbMaterias.SelectedItem as Materia;
            }
            set
            {
                // Selection is by id through ValueMember, and value.id is read directly, so value
                // must not be null.
                cbMaterias.SelectedValue = value.id;
            }
        }

        public string Descripcion { get
            {
                return txtDescripcion.Text;
            }
            set
            {
                txtDescripcion.Text = value;
            }
        }

        /// <summary>
        /// Stored for callers; the form itself never reads it.
        /// </summary>
        public Curso Curso { get { return curso; } set { curso = value; } }
        /// <summary>
        /// Only Edit changes the combo; setting another mode later does not enable it again.
        /// </summary>
        public DataFormEditMode EditMode { get { return _dataFormEditMode; } set {
                _dataFormEditMode = value;
                if (value== DataFormEditMode.Edit)
                {
                    cbMaterias.Enabled = false;
                }
            } }




        public void CloseView()
        {
            this.Close();
        }
        public void MessageError(string message, string title)
        {
            PowersoftMessageBox.Show(this,message,title,MessageBoxButtons.OK,MessageBoxIcon.Error);
        }

        public void OpenView()
        {
            this.ShowDialog();
        }

        private void Cancelar(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Guardar(object sender, EventArgs e)
        {
            // The first failed check wins, and an empty string means the input passed.
            var vlErrorValidacion = ValidarDatosDeEntrada();
            if (!string.IsNullOrEmpty(vlErrorValidacion))
            {
                MessageError( vlErrorValidacion, "Error al validar los datos");
            }
            else
            {
                presenter.SaveCriterio();
            }

        }

        private void Borrar(object sender, EventArgs e)
        {
            // Only a Yes answer deletes; any other answer leaves the record as it is.
            var resp= PowersoftMessageBox.Show(this, "¿Está seguro de borrar registro?", "Error al validar los datos",MessageBoxButtons.YesNo,MessageBoxIcon.Error);
            if (resp== DialogResult.Yes)
            {
                presenter.DeleteCriterio();
            }
        }

        private string ValidarDatosDeEntrada()
        {
            if (Materia == null)
            {
                return "No se ha seleccionado ninguna materia";
            }
            // Text of only spaces passes this check, since just null or empty is rejected.
            if (string.IsNullOrEmpty(Descripcion))
            {
                return "No se ha especificado la descripcion";
            }
            return string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.cbMaterias = new PowersoftComboBox();
            this.txtDescripcion = new PowersoftTextBox();
            this.btnSalir = new PowersoftButton();
            this.btnAceptar = new PowersoftButton();
            this.btnBorrar = new PowersoftButton();
            ((ISupportInitialize)(this.cbMaterias)).BeginInit();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Segoe UI", 9F);
            this.label1.Location = new Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new Size(50, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Materia:";
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Segoe UI", 9F);
            this.label2.Location = new Point(12, 50);
            this.label2.Name = "label2";
            this.label2.Size = new Size(72, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "Descripción:";
            this.cbMaterias.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbMaterias.DropDownWidth = 234;
            this.cbMaterias.Location = new Point(108, 18);
            this.cbMaterias.Name = "cbMaterias";
            this.cbMaterias.Size = new Size(254, 21);
            this.cbMaterias.TabIndex = 2;
            this.txtDescripcion.Location = new Point(108, 50);
            this.txtDescripcion.Multiline = true;
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Size = new Size(254, 66);
            this.txtDescripcion.TabIndex = 3;
            this.btnSalir.Location = new Point(295, 134);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new Size(67, 25);
            this.btnSalir.TabIndex = 4;
            this.btnSalir.Values.Text = "Cancelar";
            this.btnSalir.Click += new EventHandler(this.Cancelar);
            this.btnAceptar.Location = new Point(222, 134);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(67, 25);
            this.btnAceptar.TabIndex = 5;
            this.btnAceptar.Values.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.Guardar);
            this.btnBorrar.Location = new Point(149, 134);
            this.btnBorrar.Name = "btnBorrar";
            this.btnBorrar.Size = new Size(67, 25);
            this.btnBorrar.TabIndex = 6;
            this.btnBorrar.Values.Text = "Borrar";
            this.btnBorrar.Visible = false;
            this.btnBorrar.Click += new EventHandler(this.Borrar);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(374, 171);
            this.Controls.Add(this.btnBorrar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.txtDescripcion);
            this.Controls.Add(this.cbMaterias);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "CriterioInicialView";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Criterio inicial";
            ((ISupportInitialize)(this.cbMaterias)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
