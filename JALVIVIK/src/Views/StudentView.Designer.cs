using System;
using System.Drawing;
using System.Windows.Forms;
using Powersoft.Controls.Navigator;
using Powersoft.Controls.Toolkit;
using JALVIVIK.Infrastructure.Enums;
using JALVIVIK.Presentation.Views.ViewContracts;
using System.Collections.Generic;
using JALVIVIK.Models.DataModels;
namespace JALVIVIK.Presentation.Views
{
    public class StudentView: PowersoftForm, IStudentView
    {
        public StudentView()
        {
            InitializeComponent();
            cboEstado.DataSource = new List<Estado>() { new Estado() { Value = 0, Description = "Creado" }, new Estado() { Value = 1, Description = "Admitido" }, new Estado() { Value = 2, Description = "Inscrito" }, new Estado() { Value = 3, Description = "Egresado" }, new Estado() { Value = 4, Description = "Retirado" } };
            cboEstado.DisplayMember = "Description";
            cboEstado.ValueMember = "Value";
            ActiveControl = txtPaterno;
        }
        private DataFormEditMode editMode;
        private Action DeleteAction;
        public event Action DeleteEstudiante
        {
            add
            {
                DeleteAction = (Action)System.Delegate.Combine(DeleteAction, value);
            }

            remove
            {
                DeleteAction = (Action)System.Delegate.Remove(DeleteAction, value);
            }
        }
        /// <summary>
        /// Gets or sets RU
        /// </summary>

        public string Rude
        {
            get
            {
                return txtRu.Text;
            }

            set
            {
                txtRu.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets CI
        /// </summary>

        public string Ci
        {
            get
            {
                return txtCi.Text;
            }

            set
            {
                txtCi.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets Paterno
        /// </summary>

        public string Paterno
        {
            get
            {
                return txtPaterno.Text;
            }

            set
            {
                txtPaterno.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets Materno
        /// </summary>

        public string Materno
        {
            get
            {
                return txtMaterno.Text;
            }

            set
            {
                txtMaterno.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets Nombres
        /// </summary>

        public string Nombres
        {
            get
            {
                return txtNombres.Text;
            }

            set
            {
                txtNombres.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets Genero
        /// </summary>
        public string Genero
        {
            get
            {
                if (rdoFemenino.Checked)
                {
                    return "F";
                }
                else if (rdoMasculino.Checked)
                {
                    return "M";
                }
                return string.Empty;
            }
            set
            {
                if (value != null)
                {
                    if (value.Equals("F"))
                    {
                        rdoFemenino.Checked = true;
                    }

                    if (value.Equals("M"))
                    {
                        rdoMasculino.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets Celular
        /// </summary>
        public string Celular
        {
            get
            {
                return txtCelular.Text;
            }
            set
            {
                txtCelular.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets Nacimiento
        /// </summary>
        public string Nacimiento
        {
            get
            {
                return mtxtNacimiento.Text;
            }
            set
            {
                mtxtNacimiento.Text = value;
            }
        }



        /// <summary>
        /// Gets or sets PATERNO_P
        /// </summary>
        public string PaternoApoderado
        {
            get
            {
                return txtPaternoP.Text;
            }
            set
            {
                txtPaternoP.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets MATERNO_P
        /// </summary>
        public string MaternoApoderado
        {
            get
            {
                return txtMaternoP.Text;
            }
            set
            {
                txtMaternoP.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets nOMBRES_P
        /// </summary>
        public string NombresApoderado
        {
            get
            {
                return txtNombresP.Text;
            }
            set
            {
                txtNombresP.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets Ci_P
        /// </summary>
        public string CiApoderado
        {
            get
            {
                return txtCiP.Text;
            }
            set
            {
                txtCiP.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets NACIMIENTO_P
        /// </summary>
        public string NacimientoApoderado
        {
            get
            {
                return mtxtNacimientoP.Text;
            }
            set
            {
                mtxtNacimientoP.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets Ocupacion_P
        /// </summary>
        public string Ocupacion
        {
            get
            {
                return txtOcupacionP.Text;
            }
            set
            {
                txtOcupacionP.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets Celular_P
        /// </summary>
        public string CelularApoderado
        {
            get
            {
                return txtCelularP.Text;
            }
            set
            {
                txtCelularP.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets Parentesco
        /// </summary>
        public string Parentesco
        {
            get
            {
                return txtParentesco.Text;
            }
            set
            {
                txtParentesco.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets Direccion_P
        /// </summary>
        public string Direccion
        {
            get
            {
                return txtDireccionP.Text;
            }
            set
            {
                txtDireccionP.Text = value;
            }
        }
        public DataFormEditMode EditMode
        {
            get
            {
                return editMode;
            }
            set
            {
                editMode = value;
            }
        }
        public StudentState Estado
        {
            get
            {
                return (StudentState)cboEstado.SelectedValue;
            }
            set
            {
                cboEstado.SelectedValue = (int)value;
            }
        }
        public BindingSource BindSource
        {
            set
            {
                txtRu.DataBindings.Add("Text", value, "rude");
                txtCi.DataBindings.Add("Text", value, "ci");
                txtPaterno.DataBindings.Add("Text", value, "paterno");
                txtMaterno.DataBindings.Add("Text", value, "materno");
                txtNombres.DataBindings.Add("Text", value, "nombres");

                Binding bindingSexo = new Binding("Checked", value, "genero");
                bindingSexo.Format += delegate (object sender, ConvertEventArgs e)
                {
                    if (e.DesiredType == typeof(bool))
                    {
                        if (e.Value.Equals("F"))
                        {
                            e.Value = true;
                        }
                        else
                        {
                            e.Value = false;
                        }
                    }
                };
                bindingSexo.Parse += delegate (object sender, ConvertEventArgs e)
                {
                    if (e.DesiredType == typeof(bool))
                    {
                        if ((bool)e.Value == true)
                        {
                            e.Value = "F";
                        }
                        else {
                            e.Value = "M";
                        }
                    }
                };

                rdoFemenino.DataBindings.Add(bindingSexo);
                Binding bindingSexo2 = new Binding("Checked", value, "genero");
                bindingSexo2.Format += delegate (object sender, ConvertEventArgs e)
                {
                    if (e.DesiredType == typeof(bool))
                    {
                        if (e.Value.Equals("M"))
                        {
                            e.Value = true;
                        }
                        else
                        {
                            e.Value = false;
                        }
                    }
                };
                bindingSexo2.Parse += delegate (object sender, ConvertEventArgs e)
                {
                    if (e.DesiredType == typeof(bool))
                    {
                        if ((bool)e.Value == true)
                        {
                            e.Value = "M";
                        }
                        else
                        {
                            e.Value = "F";
                        }
                    }
                };

                rdoMasculino.DataBindings.Add(bindingSexo2);
                txtCelular.DataBindings.Add("Text", value, "telefono");
                mtxtNacimiento.DataBindings.Add("Text", value, "nacimiento");

                cboEstado.DataBindings.Add("SelectedValue", value, "estado", true, DataSourceUpdateMode.OnPropertyChanged);

                txtPaternoP.DataBindings.Add("Text", value, "paterno_p");
                txtMaternoP.DataBindings.Add("Text", value, "materno_p");
                txtNombresP.DataBindings.Add("Text", value, "nombres_p");
                txtCiP.DataBindings.Add("Text", value, "ci_p");
                mtxtNacimientoP.DataBindings.Add("Text", value, "nacimiento_p");
                txtOcupacionP.DataBindings.Add("Text", value, "ocupacion_p");
                txtCelularP.DataBindings.Add("Text", value, "celular_p");
                txtDireccionP.DataBindings.Add("Text", value, "direccion_p");

                txtParentesco.DataBindings.Add("Text", value, "parentesco");

            }
        }
        #region Events 
        public event Action SaveEstudiante;
        public event Action CancelEstudiante;
        #endregion Events

        public void MessageError(string message, string title)
        {
            PowersoftMessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }

        public void OpenView()
        {
            ShowDialog();
        }
        public void CloseView()
        {
            Close();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            string errorsValidation = IsValidData();
            if (!string.IsNullOrEmpty(errorsValidation))
            {
                MessageError(errorsValidation, "Error");
                return;
            }

            SaveEstudiante?.Invoke();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            CancelEstudiante?.Invoke();
            Close();
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            DeleteAction?.Invoke();
        }
        private string IsValidData()
        {
            if (Paterno.Trim().Length == 0)
            {
                return "Ingrese el apellido Paterno";
            }

            if (Nombres.Trim().Length == 0)
            {
                return "Ingrese o seleccione un Nombre";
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
            txtDireccionP = new PowersoftTextBox();
            lblDireccionP = new Label();
            txtParentesco = new PowersoftTextBox();
            lblParentesco = new Label();
            txtCelularP = new PowersoftTextBox();
            lblCelularP = new Label();
            txtOcupacionP = new PowersoftTextBox();
            lblOcupacionP = new Label();
            mtxtNacimientoP = new PowersoftMaskedTextBox();
            lblNacimientoP = new Label();
            txtCiP = new PowersoftTextBox();
            lblCiP = new Label();
            txtNombresP = new PowersoftTextBox();
            lblNombresP = new Label();
            txtMaternoP = new PowersoftTextBox();
            lblMaternoP = new Label();
            txtPaternoP = new PowersoftTextBox();
            lblPaternoP = new Label();
            txtEdad = new PowersoftTextBox();
            lblEdad = new Label();
            mtxtNacimiento = new PowersoftMaskedTextBox();
            lblNacimiento = new Label();
            rdoMasculino = new PowersoftRadioButton();
            rdoFemenino = new PowersoftRadioButton();
            txtCelular = new PowersoftTextBox();
            lblCelular = new Label();
            lblGenero = new Label();
            txtNombres = new PowersoftTextBox();
            lblNombres = new Label();
            txtMaterno = new PowersoftTextBox();
            lblMaterno = new Label();
            txtPaterno = new PowersoftTextBox();
            lblPaterno = new Label();
            txtRu = new PowersoftTextBox();
            txtCi = new PowersoftTextBox();
            lblRu = new Label();
            lblCi = new Label();
            imgPicTit = new PictureBox();
            pnlBotones = new PowersoftPanel();
            lblObligatorios = new Label();
            btnEliminar = new PowersoftButton();
            btnGuardar = new PowersoftButton();
            btnCancelar = new PowersoftButton();
            powersoftNavigator1 = new PowersoftNavigator();
            powersoftPage1 = new PowersoftPage();
            lblEstado = new Label();
            cboEstado = new PowersoftComboBox();
            lblObligatorioNombres = new Label();
            lblObligatorioPaterno = new Label();
            powersoftPage2 = new PowersoftPage();
            ((System.ComponentModel.ISupportInitialize)imgPicTit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pnlBotones).BeginInit();
            pnlBotones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)powersoftNavigator1).BeginInit();
            powersoftNavigator1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)powersoftPage1).BeginInit();
            powersoftPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cboEstado).BeginInit();
            ((System.ComponentModel.ISupportInitialize)powersoftPage2).BeginInit();
            powersoftPage2.SuspendLayout();
            SuspendLayout();
            // txtDireccionP
            txtDireccionP.CharacterCasing = CharacterCasing.Upper;
            txtDireccionP.Location = new Point(282, 132);
            txtDireccionP.Multiline = true;
            txtDireccionP.Name = "txtDireccionP";
            txtDireccionP.Size = new Size(238, 46);
            txtDireccionP.TabIndex = 42;
            // lblDireccionP
            lblDireccionP.AutoSize = true;
            lblDireccionP.BackColor = Color.Transparent;
            lblDireccionP.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblDireccionP.Location = new Point(218, 132);
            lblDireccionP.Name = "lblDireccionP";
            lblDireccionP.Size = new Size(60, 15);
            lblDireccionP.TabIndex = 41;
            lblDireccionP.Text = "Dirección:";
            // txtParentesco
            txtParentesco.CharacterCasing = CharacterCasing.Upper;
            txtParentesco.Location = new Point(83, 132);
            txtParentesco.Name = "txtParentesco";
            txtParentesco.Size = new Size(132, 23);
            txtParentesco.TabIndex = 40;
            // lblParentesco
            lblParentesco.AutoSize = true;
            lblParentesco.BackColor = Color.Transparent;
            lblParentesco.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblParentesco.Location = new Point(14, 132);
            lblParentesco.Name = "lblParentesco";
            lblParentesco.Size = new Size(68, 15);
            lblParentesco.TabIndex = 39;
            lblParentesco.Text = "Parentesco:";
            // txtCelularP
            txtCelularP.CharacterCasing = CharacterCasing.Upper;
            txtCelularP.Location = new Point(336, 103);
            txtCelularP.Name = "txtCelularP";
            txtCelularP.Size = new Size(184, 23);
            txtCelularP.TabIndex = 38;
            // lblCelularP
            lblCelularP.AutoSize = true;
            lblCelularP.BackColor = Color.Transparent;
            lblCelularP.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblCelularP.Location = new Point(279, 103);
            lblCelularP.Name = "lblCelularP";
            lblCelularP.Size = new Size(47, 15);
            lblCelularP.TabIndex = 37;
            lblCelularP.Text = "Celular:";
            // txtOcupacionP
            txtOcupacionP.CharacterCasing = CharacterCasing.Upper;
            txtOcupacionP.Location = new Point(83, 103);
            txtOcupacionP.Name = "txtOcupacionP";
            txtOcupacionP.Size = new Size(184, 23);
            txtOcupacionP.TabIndex = 36;
            // lblOcupacionP
            lblOcupacionP.AutoSize = true;
            lblOcupacionP.BackColor = Color.Transparent;
            lblOcupacionP.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblOcupacionP.Location = new Point(14, 103);
            lblOcupacionP.Name = "lblOcupacionP";
            lblOcupacionP.Size = new Size(68, 15);
            lblOcupacionP.TabIndex = 35;
            lblOcupacionP.Text = "Ocupación:";
            // mtxtNacimientoP
            mtxtNacimientoP.Location = new Point(405, 74);
            mtxtNacimientoP.Mask = "00/00/0000";
            mtxtNacimientoP.Name = "mtxtNacimientoP";
            mtxtNacimientoP.Size = new Size(115, 23);
            mtxtNacimientoP.TabIndex = 34;
            mtxtNacimientoP.Text = "  /  /";
            // lblNacimientoP
            lblNacimientoP.AutoSize = true;
            lblNacimientoP.BackColor = Color.Transparent;
            lblNacimientoP.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblNacimientoP.Location = new Point(198, 75);
            lblNacimientoP.Name = "lblNacimientoP";
            lblNacimientoP.Size = new Size(201, 15);
            lblNacimientoP.TabIndex = 33;
            lblNacimientoP.Text = "Fecha de Nacimiento (dd/mm/aaaa):";
            // txtCiP
            txtCiP.CharacterCasing = CharacterCasing.Upper;
            txtCiP.Location = new Point(83, 74);
            txtCiP.Name = "txtCiP";
            txtCiP.Size = new Size(113, 23);
            txtCiP.TabIndex = 32;
            // lblCiP
            lblCiP.AutoSize = true;
            lblCiP.BackColor = Color.Transparent;
            lblCiP.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblCiP.Location = new Point(14, 74);
            lblCiP.Name = "lblCiP";
            lblCiP.Size = new Size(27, 15);
            lblCiP.TabIndex = 31;
            lblCiP.Text = "C.I.:";
            // txtNombresP
            txtNombresP.CharacterCasing = CharacterCasing.Upper;
            txtNombresP.Location = new Point(83, 45);
            txtNombresP.Name = "txtNombresP";
            txtNombresP.Size = new Size(437, 23);
            txtNombresP.TabIndex = 30;
            // lblNombresP
            lblNombresP.AutoSize = true;
            lblNombresP.BackColor = Color.Transparent;
            lblNombresP.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblNombresP.Location = new Point(14, 45);
            lblNombresP.Name = "lblNombresP";
            lblNombresP.Size = new Size(67, 15);
            lblNombresP.TabIndex = 29;
            lblNombresP.Text = "Nombre(s):";
            // txtMaternoP
            txtMaternoP.CharacterCasing = CharacterCasing.Upper;
            txtMaternoP.Location = new Point(336, 16);
            txtMaternoP.Name = "txtMaternoP";
            txtMaternoP.Size = new Size(184, 23);
            txtMaternoP.TabIndex = 28;
            // lblMaternoP
            lblMaternoP.AutoSize = true;
            lblMaternoP.BackColor = Color.Transparent;
            lblMaternoP.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblMaternoP.Location = new Point(279, 16);
            lblMaternoP.Name = "lblMaternoP";
            lblMaternoP.Size = new Size(55, 15);
            lblMaternoP.TabIndex = 27;
            lblMaternoP.Text = "Materno:";
            // txtPaternoP
            txtPaternoP.CharacterCasing = CharacterCasing.Upper;
            txtPaternoP.Location = new Point(83, 16);
            txtPaternoP.Name = "txtPaternoP";
            txtPaternoP.Size = new Size(184, 23);
            txtPaternoP.TabIndex = 26;
            // lblPaternoP
            lblPaternoP.AutoSize = true;
            lblPaternoP.BackColor = Color.Transparent;
            lblPaternoP.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblPaternoP.Location = new Point(14, 16);
            lblPaternoP.Name = "lblPaternoP";
            lblPaternoP.Size = new Size(51, 15);
            lblPaternoP.TabIndex = 25;
            lblPaternoP.Text = "Paterno:";
            // txtEdad
            txtEdad.Location = new Point(405, 174);
            txtEdad.Name = "txtEdad";
            txtEdad.ReadOnly = true;
            txtEdad.Size = new Size(115, 23);
            txtEdad.TabIndex = 24;
            // lblEdad
            lblEdad.AutoSize = true;
            lblEdad.BackColor = Color.Transparent;
            lblEdad.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblEdad.Location = new Point(363, 174);
            lblEdad.Name = "lblEdad";
            lblEdad.Size = new Size(36, 15);
            lblEdad.TabIndex = 23;
            lblEdad.Text = "Edad:";
            // mtxtNacimiento
            mtxtNacimiento.Location = new Point(221, 173);
            mtxtNacimiento.Mask = "00/00/0000";
            mtxtNacimiento.Name = "mtxtNacimiento";
            mtxtNacimiento.Size = new Size(132, 23);
            mtxtNacimiento.TabIndex = 22;
            mtxtNacimiento.Text = "  /  /";
            // lblNacimiento
            lblNacimiento.AutoSize = true;
            lblNacimiento.BackColor = Color.Transparent;
            lblNacimiento.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblNacimiento.Location = new Point(14, 174);
            lblNacimiento.Name = "lblNacimiento";
            lblNacimiento.Size = new Size(201, 15);
            lblNacimiento.TabIndex = 21;
            lblNacimiento.Text = "Fecha de Nacimiento (dd/mm/aaaa):";
            // rdoMasculino
            rdoMasculino.Location = new Point(444, 147);
            rdoMasculino.Name = "rdoMasculino";
            rdoMasculino.Size = new Size(76, 20);
            rdoMasculino.TabIndex = 19;
            rdoMasculino.Values.Text = "Masculino";
            // rdoFemenino
            rdoFemenino.Location = new Point(352, 147);
            rdoFemenino.Name = "rdoFemenino";
            rdoFemenino.Size = new Size(78, 20);
            rdoFemenino.TabIndex = 18;
            rdoFemenino.Values.Text = "Femenino";
            // txtCelular
            txtCelular.CharacterCasing = CharacterCasing.Upper;
            txtCelular.Location = new Point(96, 144);
            txtCelular.Name = "txtCelular";
            txtCelular.Size = new Size(175, 23);
            txtCelular.TabIndex = 17;
            // lblCelular
            lblCelular.AutoSize = true;
            lblCelular.BackColor = Color.Transparent;
            lblCelular.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblCelular.Location = new Point(14, 144);
            lblCelular.Name = "lblCelular";
            lblCelular.Size = new Size(47, 15);
            lblCelular.TabIndex = 16;
            lblCelular.Text = "Celular:";
            // lblGenero
            lblGenero.AutoSize = true;
            lblGenero.BackColor = Color.Transparent;
            lblGenero.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblGenero.Location = new Point(279, 144);
            lblGenero.Name = "lblGenero";
            lblGenero.Size = new Size(48, 15);
            lblGenero.TabIndex = 14;
            lblGenero.Text = "Género:";
            // txtNombres
            txtNombres.CharacterCasing = CharacterCasing.Upper;
            txtNombres.Location = new Point(96, 115);
            txtNombres.Name = "txtNombres";
            txtNombres.Size = new Size(424, 23);
            txtNombres.TabIndex = 13;
            // lblNombres
            lblNombres.AutoSize = true;
            lblNombres.BackColor = Color.Transparent;
            lblNombres.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblNombres.Location = new Point(14, 115);
            lblNombres.Name = "lblNombres";
            lblNombres.Size = new Size(67, 15);
            lblNombres.TabIndex = 12;
            lblNombres.Text = "Nombre(s):";
            // txtMaterno
            txtMaterno.CharacterCasing = CharacterCasing.Upper;
            txtMaterno.Location = new Point(336, 86);
            txtMaterno.Name = "txtMaterno";
            txtMaterno.Size = new Size(184, 23);
            txtMaterno.TabIndex = 11;
            // lblMaterno
            lblMaterno.AutoSize = true;
            lblMaterno.BackColor = Color.Transparent;
            lblMaterno.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblMaterno.Location = new Point(279, 86);
            lblMaterno.Name = "lblMaterno";
            lblMaterno.Size = new Size(55, 15);
            lblMaterno.TabIndex = 10;
            lblMaterno.Text = "Materno:";
            // txtPaterno
            txtPaterno.CharacterCasing = CharacterCasing.Upper;
            txtPaterno.Location = new Point(96, 86);
            txtPaterno.Name = "txtPaterno";
            txtPaterno.Size = new Size(175, 23);
            txtPaterno.TabIndex = 9;
            // lblPaterno
            lblPaterno.AutoSize = true;
            lblPaterno.BackColor = Color.Transparent;
            lblPaterno.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblPaterno.Location = new Point(14, 86);
            lblPaterno.Name = "lblPaterno";
            lblPaterno.Size = new Size(51, 15);
            lblPaterno.TabIndex = 8;
            lblPaterno.Text = "Paterno:";
            // txtRu
            txtRu.CharacterCasing = CharacterCasing.Upper;
            txtRu.Location = new Point(125, 46);
            txtRu.Name = "txtRu";
            txtRu.Size = new Size(395, 23);
            txtRu.TabIndex = 7;
            // txtCi
            txtCi.CharacterCasing = CharacterCasing.Upper;
            txtCi.Location = new Point(125, 14);
            txtCi.Name = "txtCi";
            txtCi.Size = new Size(152, 23);
            txtCi.TabIndex = 6;
            // lblRu
            lblRu.AutoSize = true;
            lblRu.BackColor = Color.Transparent;
            lblRu.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblRu.Location = new Point(80, 46);
            lblRu.Name = "lblRu";
            lblRu.Size = new Size(39, 15);
            lblRu.TabIndex = 3;
            lblRu.Text = "RUDE:";
            // lblCi
            lblCi.AutoSize = true;
            lblCi.BackColor = Color.Transparent;
            lblCi.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblCi.Location = new Point(80, 14);
            lblCi.Name = "lblCi";
            lblCi.Size = new Size(27, 15);
            lblCi.TabIndex = 1;
            lblCi.Text = "C.I.:";
            // imgPicTit
            imgPicTit.BackColor = Color.Transparent;
            imgPicTit.Image = global::JALVIVIK.Presentation.Properties.Resources.record48;
            imgPicTit.Location = new Point(13, 13);
            imgPicTit.Name = "imgPicTit";
            imgPicTit.Size = new Size(48, 48);
            imgPicTit.TabIndex = 0;
            imgPicTit.TabStop = false;
            // pnlBotones
            pnlBotones.Controls.Add(lblObligatorios);
            pnlBotones.Controls.Add(btnEliminar);
            pnlBotones.Controls.Add(btnGuardar);
            pnlBotones.Controls.Add(btnCancelar);
            pnlBotones.Dock = DockStyle.Bottom;
            pnlBotones.Location = new Point(0, 240);
            pnlBotones.Name = "pnlBotones";
            pnlBotones.Size = new Size(534, 46);
            pnlBotones.TabIndex = 2;
            // lblObligatorios
            lblObligatorios.AutoSize = true;
            lblObligatorios.BackColor = Color.Transparent;
            lblObligatorios.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblObligatorios.ForeColor = Color.Red;
            lblObligatorios.Location = new Point(3, 3);
            lblObligatorios.Name = "lblObligatorios";
            lblObligatorios.Size = new Size(202, 15);
            lblObligatorios.TabIndex = 27;
            lblObligatorios.Text = "(*) Campos obligatorios";
            // btnEliminar
            btnEliminar.Location = new Point(309, 11);
            btnEliminar.Name = "btnEliminar";
            btnEliminar.Size = new Size(67, 25);
            btnEliminar.TabIndex = 2;
            btnEliminar.Values.Text = "Eliminar";
            btnEliminar.Visible = false;
            btnEliminar.Click += new EventHandler(btnEliminar_Click);
            // btnGuardar
            btnGuardar.Location = new Point(382, 11);
            btnGuardar.Name = "btnGuardar";
            btnGuardar.Size = new Size(67, 25);
            btnGuardar.TabIndex = 1;
            btnGuardar.Values.Text = "Guardar";
            btnGuardar.Click += new EventHandler(btnGuardar_Click);
            // btnCancelar
            btnCancelar.Location = new Point(455, 11);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new Size(67, 25);
            btnCancelar.TabIndex = 0;
            btnCancelar.Values.Text = "Cancelar";
            btnCancelar.Click += new EventHandler(btnCancelar_Click);
            // powersoftNavigator1
            powersoftNavigator1.Dock = DockStyle.Fill;
            powersoftNavigator1.Location = new Point(0, 0);
            powersoftNavigator1.Name = "powersoftNavigator1";
            powersoftNavigator1.Pages.AddRange(new PowersoftPage[] { powersoftPage1, powersoftPage2 });
            powersoftNavigator1.SelectedIndex = 0;
            powersoftNavigator1.Size = new Size(534, 240);
            powersoftNavigator1.TabIndex = 43;
            powersoftNavigator1.Text = "powersoftNavigator1";
            // powersoftPage1
            powersoftPage1.AutoHiddenSlideSize = new Size(200, 200);
            powersoftPage1.Controls.Add(lblEstado);
            powersoftPage1.Controls.Add(cboEstado);
            powersoftPage1.Controls.Add(lblObligatorioNombres);
            powersoftPage1.Controls.Add(lblObligatorioPaterno);
            powersoftPage1.Controls.Add(imgPicTit);
            powersoftPage1.Controls.Add(lblCi);
            powersoftPage1.Controls.Add(lblRu);
            powersoftPage1.Controls.Add(txtCi);
            powersoftPage1.Controls.Add(txtRu);
            powersoftPage1.Controls.Add(lblPaterno);
            powersoftPage1.Controls.Add(txtPaterno);
            powersoftPage1.Controls.Add(lblMaterno);
            powersoftPage1.Controls.Add(txtMaterno);
            powersoftPage1.Controls.Add(lblNombres);
            powersoftPage1.Controls.Add(txtNombres);
            powersoftPage1.Controls.Add(lblGenero);
            powersoftPage1.Controls.Add(lblCelular);
            powersoftPage1.Controls.Add(txtCelular);
            powersoftPage1.Controls.Add(rdoFemenino);
            powersoftPage1.Controls.Add(rdoMasculino);
            powersoftPage1.Controls.Add(lblNacimiento);
            powersoftPage1.Controls.Add(mtxtNacimiento);
            powersoftPage1.Controls.Add(lblEdad);
            powersoftPage1.Controls.Add(txtEdad);
            powersoftPage1.Flags = 65534;
            powersoftPage1.LastVisibleSet = true;
            powersoftPage1.MinimumSize = new Size(50, 50);
            powersoftPage1.Name = "powersoftPage1";
            powersoftPage1.Size = new Size(532, 213);
            powersoftPage1.Text = "Estudiante";
            powersoftPage1.ToolTipTitle = "Page ToolTip";
            powersoftPage1.UniqueName = "powersoftPage1";
            // lblEstado
            lblEstado.AutoSize = true;
            lblEstado.BackColor = Color.Transparent;
            lblEstado.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblEstado.Location = new Point(283, 16);
            lblEstado.Name = "lblEstado";
            lblEstado.Size = new Size(45, 15);
            lblEstado.TabIndex = 28;
            lblEstado.Text = "Estado:";
            // cboEstado
            cboEstado.DropDownStyle = ComboBoxStyle.DropDownList;
            cboEstado.DropDownWidth = 186;
            cboEstado.Location = new Point(334, 14);
            cboEstado.Name = "cboEstado";
            cboEstado.Size = new Size(186, 21);
            cboEstado.TabIndex = 27;
            // lblObligatorioNombres
            lblObligatorioNombres.AutoSize = true;
            lblObligatorioNombres.BackColor = Color.Transparent;
            lblObligatorioNombres.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblObligatorioNombres.ForeColor = Color.Red;
            lblObligatorioNombres.Location = new Point(78, 117);
            lblObligatorioNombres.Name = "lblObligatorioNombres";
            lblObligatorioNombres.Size = new Size(12, 15);
            lblObligatorioNombres.TabIndex = 26;
            lblObligatorioNombres.Text = "*";
            // lblObligatorioPaterno
            lblObligatorioPaterno.AutoSize = true;
            lblObligatorioPaterno.BackColor = Color.Transparent;
            lblObligatorioPaterno.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblObligatorioPaterno.ForeColor = Color.Red;
            lblObligatorioPaterno.Location = new Point(77, 88);
            lblObligatorioPaterno.Name = "lblObligatorioPaterno";
            lblObligatorioPaterno.Size = new Size(12, 15);
            lblObligatorioPaterno.TabIndex = 25;
            lblObligatorioPaterno.Text = "*";
            // powersoftPage2
            powersoftPage2.AutoHiddenSlideSize = new Size(200, 200);
            powersoftPage2.Controls.Add(lblPaternoP);
            powersoftPage2.Controls.Add(txtDireccionP);
            powersoftPage2.Controls.Add(txtPaternoP);
            powersoftPage2.Controls.Add(lblDireccionP);
            powersoftPage2.Controls.Add(lblMaternoP);
            powersoftPage2.Controls.Add(txtParentesco);
            powersoftPage2.Controls.Add(txtMaternoP);
            powersoftPage2.Controls.Add(lblParentesco);
            powersoftPage2.Controls.Add(lblNombresP);
            powersoftPage2.Controls.Add(txtCelularP);
            powersoftPage2.Controls.Add(txtNombresP);
            powersoftPage2.Controls.Add(lblCelularP);
            powersoftPage2.Controls.Add(lblCiP);
            powersoftPage2.Controls.Add(txtOcupacionP);
            powersoftPage2.Controls.Add(txtCiP);
            powersoftPage2.Controls.Add(lblOcupacionP);
            powersoftPage2.Controls.Add(lblNacimientoP);
            powersoftPage2.Controls.Add(mtxtNacimientoP);
            powersoftPage2.Flags = 65534;
            powersoftPage2.LastVisibleSet = true;
            powersoftPage2.MinimumSize = new Size(50, 50);
            powersoftPage2.Name = "powersoftPage2";
            powersoftPage2.Size = new Size(532, 213);
            powersoftPage2.Text = "Apoderado";
            powersoftPage2.ToolTipTitle = "Page ToolTip";
            powersoftPage2.UniqueName = "powersoftPage2";
            // StudentView
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(534, 286);
            Controls.Add(powersoftNavigator1);
            Controls.Add(pnlBotones);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "StudentView";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Estudiante";
            ((System.ComponentModel.ISupportInitialize)imgPicTit).EndInit();
            ((System.ComponentModel.ISupportInitialize)pnlBotones).EndInit();
            pnlBotones.ResumeLayout(false);
            pnlBotones.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)powersoftNavigator1).EndInit();
            powersoftNavigator1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)powersoftPage1).EndInit();
            powersoftPage1.ResumeLayout(false);
            powersoftPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)cboEstado).EndInit();
            ((System.ComponentModel.ISupportInitialize)powersoftPage2).EndInit();
            powersoftPage2.ResumeLayout(false);
            powersoftPage2.PerformLayout();
            ResumeLayout(false);
        }

        //Required by the Windows Form Designer
        private global::System.ComponentModel.IContainer components;

        private global::System.Windows.Forms.Label lblRu;
        private global::System.Windows.Forms.Label lblCi;
        private global::System.Windows.Forms.PictureBox imgPicTit;
        private global::Powersoft.Controls.Toolkit.PowersoftPanel pnlBotones;
        private global::Powersoft.Controls.Toolkit.PowersoftButton btnEliminar;
        private global::Powersoft.Controls.Toolkit.PowersoftButton btnGuardar;
        private global::Powersoft.Controls.Toolkit.PowersoftButton btnCancelar;
        private global::Powersoft.Controls.Toolkit.PowersoftTextBox txtCelular;
        private global::System.Windows.Forms.Label lblCelular;
        private global::System.Windows.Forms.Label lblGenero;
        private global::Powersoft.Controls.Toolkit.PowersoftTextBox txtNombres;
        private global::System.Windows.Forms.Label lblNombres;
        private global::Powersoft.Controls.Toolkit.PowersoftTextBox txtMaterno;
        private global::System.Windows.Forms.Label lblMaterno;
        private global::Powersoft.Controls.Toolkit.PowersoftTextBox txtPaterno;
        private global::System.Windows.Forms.Label lblPaterno;
        private global::Powersoft.Controls.Toolkit.PowersoftTextBox txtRu;
        private global::Powersoft.Controls.Toolkit.PowersoftTextBox txtCi;
        private global::Powersoft.Controls.Toolkit.PowersoftTextBox txtDireccionP;
        private global::System.Windows.Forms.Label lblDireccionP;
        private global::Powersoft.Controls.Toolkit.PowersoftTextBox txtParentesco;
        private global::System.Windows.Forms.Label lblParentesco;
        private global::Powersoft.Controls.Toolkit.PowersoftTextBox txtCelularP;
        private global::System.Windows.Forms.Label lblCelularP;
        private global::Powersoft.Controls.Toolkit.PowersoftTextBox txtOcupacionP;
        private global::System.Windows.Forms.Label lblOcupacionP;
        private global::Powersoft.Controls.Toolkit.PowersoftMaskedTextBox mtxtNacimientoP;
        private global::System.Windows.Forms.Label lblNacimientoP;
        private global::Powersoft.Controls.Toolkit.PowersoftTextBox txtCiP;
        private global::System.Windows.Forms.Label lblCiP;
        private global::Powersoft.Controls.Toolkit.PowersoftTextBox txtNombresP;
        private global::System.Windows.Forms.Label lblNombresP;
        private global::Powersoft.Controls.Toolkit.PowersoftTextBox txtMaternoP;
        private global::System.Windows.Forms.Label lblMaternoP;
        private global::Powersoft.Controls.Toolkit.PowersoftTextBox txtPaternoP;
        private global::System.Windows.Forms.Label lblPaternoP;
        private global::Powersoft.Controls.Toolkit.PowersoftTextBox txtEdad;
        private global::System.Windows.Forms.Label lblEdad;
        private global::Powersoft.Controls.Toolkit.PowersoftMaskedTextBox mtxtNacimiento;
        private global::System.Windows.Forms.Label lblNacimiento;
        private global::Powersoft.Controls.Toolkit.PowersoftRadioButton rdoMasculino;
        private global::Powersoft.Controls.Toolkit.PowersoftRadioButton rdoFemenino;
        private global::Powersoft.Controls.Navigator.PowersoftNavigator powersoftNavigator1;
        private global::Powersoft.Controls.Navigator.PowersoftPage powersoftPage1;
        private global::Powersoft.Controls.Navigator.PowersoftPage powersoftPage2;
        private global::System.Windows.Forms.Label lblObligatorios;
        private global::System.Windows.Forms.Label lblObligatorioNombres;
        private global::System.Windows.Forms.Label lblObligatorioPaterno;
        private global::System.Windows.Forms.Label lblEstado;
        private global::Powersoft.Controls.Toolkit.PowersoftComboBox cboEstado;
    }
}
