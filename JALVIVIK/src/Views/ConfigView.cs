/*
 * Shows a fixed dialog holding a checked list of configuration section names, with Accept and
 * Cancel buttons. Both buttons carry a DialogResult, so a click closes a modal dialog with OK or
 * Cancel without any handler code.
 */
using Powersoft.Controls.Toolkit;

namespace JALVIVIK.Presentation.Views
{
    /// <summary>
    ///     Descripción breve de ConfigView.
    /// </summary>
    public class ConfigView : PowersoftForm
    {
        /// <summary>
        ///     Constructor predeterminado.
        /// </summary>
        public ConfigView()
        {
            InitializeComponent();
        }

        /// <summary>
        ///     Limpiar los recursos que se estén utilizando.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing
                && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        ///     Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// With DialogResult set to OK, clicking this button ends ShowDialog and returns OK.
        /// </summary>
        private PowersoftButton btnAceptar;
        private PowersoftButton btnCancelar;
        /// <summary>
        /// Public, so code outside the form can read the checked items after the dialog returns.
        /// </summary>
        public System.Windows.Forms.CheckedListBox checkedListBox;

        /// <summary>
        ///     Método necesario para admitir el Diseñador. No se puede modificar
        ///     el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            btnAceptar = new PowersoftButton();
            btnCancelar = new PowersoftButton();
            checkedListBox = new System.Windows.Forms.CheckedListBox();
            SuspendLayout();
            // 
            // btnAceptar
            // 
            btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnAceptar.Location = new System.Drawing.Point(107, 214);
            btnAceptar.Name = "btnAceptar";
            btnAceptar.Size = new System.Drawing.Size(67, 25);
            btnAceptar.TabIndex = 9;
            btnAceptar.Values.Text = "Accept";
            // 
            // btnCancelar
            // 
            btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancelar.Location = new System.Drawing.Point(180, 214);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new System.Drawing.Size(67, 25);
            btnCancelar.TabIndex = 8;
            btnCancelar.Values.Text = "Cancel";
            // 
            // checkedListBox
            // 
            checkedListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            checkedListBox.FormattingEnabled = true;
            checkedListBox.Items.AddRange(new object[]
                                              {
                                                  "Perfil", "Unidad Educativa", "Dirección", "Feriados",
                                                  "Nota Máxima de Aporte", "Media Beca", "Beca", "Porc. Descuento",
                                                  "Provincia", "Configuración General", "Temas"
                                              });
            checkedListBox.Location = new System.Drawing.Point(12, 12);
            checkedListBox.Name = "checkedListBox";
            checkedListBox.Size = new System.Drawing.Size(231, 180);
            checkedListBox.TabIndex = 10;
            // 
            // ConfigView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(259, 251);
            Controls.Add(checkedListBox);
            Controls.Add(btnAceptar);
            Controls.Add(btnCancelar);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConfigView";
            Text = "User Configuration";
            ResumeLayout(false);
        }
        #endregion
    }
}
