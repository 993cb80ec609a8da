/*
 * Implements the IAssistanceEditView contract as a modal dialog whose logic lives in
 * AssistanceEditPresenter. SetController must be called before the user clicks Guardar or Agregar
 * fechas, since both handlers call the presenter with no null check. The presenter fills the
 * weekday list through DayWeeks and the date grid through Fechas, and can read the ticked Dias and
 * the FechaInicio and FechaFin range. The grid edits the same list that Fechas returns, so dates
 * added by code and by the user end up together. Nivel is only stored here for the presenter to
 * read back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Powersoft.Controls.Toolkit;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Models.DataModels;
using System.ComponentModel;

namespace JALVIVIK.Presentation.Views
{
    /// <summary>
    /// Dialog that turns ticked weekdays and a date range into editable dates; the presenter does
    /// the date work and saving through the members below.
    /// </summary>
    internal class AssistanceEditView : Powersoft.Controls.Toolkit.PowersoftForm, IAssistanceEditView
    {

        private BindingList<FechaEx> _fechaEx;
        private List<FechaEx> _listFechasEx;
        private AssistanceEditPresenter _controller;
        private string _nivel;
        private IContainer components;
        private PowersoftCheckButton btnCerrar;
        private PowersoftCheckButton btnGuardar;
        private PowersoftDataGridView dgvFechas;
        private PowersoftDateTimePicker dtpFechaInicio;
        private PowersoftCheckButton btnAddDates;
        private PowersoftDateTimePicker dtpFechaFin;
        private Label lblDias;
        private Label lblFechaInicio;
        private Label lblFechaFin;
        private PowersoftCheckedListBox cltDias;
        private PowersoftDataGridViewDateTimePickerColumn dtFechaCol;
        public AssistanceEditView()
        {
            InitializeComponent();
            // Overrides the designer minimum so the grid only accepts dates of the current year,
            // matching the maximum set next.
            dtFechaCol.MinDate = new DateTime(DateTime.Now.Year, 1, 1);
            dtFechaCol.MaxDate = new DateTime(DateTime.Now.Year, 12, 31);
        }

        /// <summary>
        /// Returns the binding list built by the most recent Fechas assignment, or null if Fechas
        /// has never been set.
        /// </summary>
        public BindingList<FechaEx> Bind
        {
            get { return _fechaEx; }
        }

        public List<FechaEx> Fechas
        {
            get { return _listFechasEx; }
            set
            {
                // Columns come only from the designer; with auto-generation left on, the grid
                // would also add columns for other public FechaEx properties next to dtFechaCol.
                dgvFechas.AutoGenerateColumns = false;
                _listFechasEx = value;
                // The binding list wraps the same list instance, so grid edits and new rows land
                // in the list that Fechas returns.
                _fechaEx = new BindingList<FechaEx>(_listFechasEx);
                dgvFechas.DataSource = this._fechaEx;
                // The handler is attached to each new binding list; without it added rows would be
                // created with no date.
                _fechaEx.AddingNew += new AddingNewEventHandler(OnAddNew);
            }
        }

        void OnAddNew(object sender, AddingNewEventArgs e)
        {
            // January 1 of the current year is the lowest date the column accepts, so a new row
            // starts valid.
            e.NewObject = new FechaEx
            {
                Fecha = new DateTime(DateTime.Now.Year, 1, 1) 
            };
        }

        public DateTime FechaFin
        {
            get { return dtpFechaFin.Value; }
            set { dtpFechaFin.Value = value; }
        }

        public DateTime FechaInicio
        {
            get { return dtpFechaInicio.Value; }
            set { dtpFechaInicio.Value = value; }
        }

        /// <summary>
        /// A live view of the ticked items, each a CheckListBoxItem whose Tag holds its Dia; it
        /// becomes empty once btnAddDates_Click unticks every item.
        /// </summary>
        public PowersoftCheckedListBox.CheckedItemCollection Dias
        {
            get { return cltDias.CheckedItems; }
        }

        
        public List<Dia> DayWeeks
        {
            set
            {
                // Items are appended, never cleared, so setting this twice duplicates the
                // weekdays.
                foreach (Dia item in value)
                {
                    cltDias.Items.Add(
                        new CheckListBoxItem
                            {
                                Tag = item, Text = item.Name
                            });
                }
            }
        }

        /// <summary>
        /// Only stored and returned; nothing in this form reads it.
        /// </summary>
        public string Nivel
        {
            get { return this._nivel; }
            set { this._nivel = value; }
        }

        /// <summary>
        /// Must run before either button is clicked, because GuardarAssistanceSchedule and
        /// btnAddDates_Click both dereference _controller.
        /// </summary>
        public void SetController(AssistanceEditPresenter controller)
        {
            this._controller = controller;
        }

        private void CloseButton(object sender, EventArgs e)
        {
            this.Close();
        }

        public void OpenView()
        {
            // Blocks until the form closes, so the caller resumes only after Cerrar or CloseView.
            this.ShowDialog();
        }

        public void CloseView()
        {
            // Ends the ShowDialog call started in OpenView.
            this.Close();
        }

        private void GuardarAssistanceSchedule(object sender, EventArgs e)
        {
            // Ticked weekdays mean a selection not yet turned into dates, so saving is refused
            // until the user adds them or clears the ticks.
            if (cltDias.CheckedItems.Count > 0)
            {
                // Nothing is saved and the ticks stay as they are, so the user can still press
                // Agregar fechas.
                MessageError(ResourceMessages.Resources.LocalValidationMsg, ResourceMessages.Resources.LocalValidationTitle);
                return;
            }
            _controller.SaveData();
        }
        
        public void MessageError(string message, string title)
        {
            PowersoftMessageBox.Show(this, message, title,
                     MessageBoxButtons.OK, MessageBoxIcon.Error,
                     MessageBoxDefaultButton.Button1);
        }

        private void btnAddDates_Click(object sender, EventArgs e)
        {
            // Ticks are cleared only after the presenter has read them, so the save check stops
            // blocking once dates are added.
            // Under Mono a grid that offers its new-row fails when rows reach its empty list, so
            // the new-row is off while the dates are added.
            this.dgvFechas.AllowUserToAddRows = false;
            this._controller.AddDates();
            this.dgvFechas.AllowUserToAddRows = true;
            // Walks every item by index, ticked or not, so afterwards Dias is empty.
            for (int i = 0; i < cltDias.Items.Count; i++)
            {
                this.cltDias.SetItemChecked(i, false);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so this test leaves disposal of
            // the controls to the base form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the weekday list and the Desde and Hasta pickers on the left, with the date
        /// grid on the right. The grid's single column is bound to Fecha and shown as dd/MM/yyyy,
        /// and users cannot delete rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCerrar = new PowersoftCheckButton();
            this.btnGuardar = new PowersoftCheckButton();
            this.dgvFechas = new PowersoftDataGridView();
            this.dtFechaCol = new PowersoftDataGridViewDateTimePickerColumn();
            this.dtpFechaInicio = new PowersoftDateTimePicker();
            this.btnAddDates = new PowersoftCheckButton();
            this.dtpFechaFin = new PowersoftDateTimePicker();
            this.lblDias = new Label();
            this.lblFechaInicio = new Label();
            this.lblFechaFin = new Label();
            this.cltDias = new PowersoftCheckedListBox();
            ((ISupportInitialize)(this.dgvFechas)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCerrar
            // 
            this.btnCerrar.Location = new Point(550, 370);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new Size(90, 25);
            this.btnCerrar.TabIndex = 3;
            this.btnCerrar.Values.Text = "Cerrar";
            this.btnCerrar.Click += new EventHandler(this.CloseButton);
            // 
            // btnGuardar
            // 
            this.btnGuardar.Location = new Point(454, 370);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new Size(90, 25);
            this.btnGuardar.TabIndex = 6;
            this.btnGuardar.Values.Text = "Guardar";
            this.btnGuardar.Click += new EventHandler(this.GuardarAssistanceSchedule);
            // 
            // dgvFechas
            // 
            this.dgvFechas.AllowUserToDeleteRows = false;
            this.dgvFechas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFechas.Columns.AddRange(new DataGridViewColumn[] {
            this.dtFechaCol});
            this.dgvFechas.Location = new Point(248, 12);
            this.dgvFechas.Name = "dgvFechas";
            this.dgvFechas.Size = new Size(392, 347);
            this.dgvFechas.TabIndex = 28;
            // 
            // dtFechaCol
            // 
            this.dtFechaCol.Checked = false;
            this.dtFechaCol.CustomFormat = "dd/MM/yyyy";
            this.dtFechaCol.DataPropertyName = "Fecha";
            this.dtFechaCol.Format = DateTimePickerFormat.Custom;
            this.dtFechaCol.HeaderText = "Fecha";
            this.dtFechaCol.MinDate = new DateTime(2025, 11, 20, 16, 41, 54, 0);
            this.dtFechaCol.Name = "dtFechaCol";
            this.dtFechaCol.Resizable = DataGridViewTriState.False;
            this.dtFechaCol.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.dtFechaCol.Width = 350;
            // 
            // dtpFechaInicio
            // 
            this.dtpFechaInicio.Format = DateTimePickerFormat.Short;
            this.dtpFechaInicio.Location = new Point(15, 299);
            this.dtpFechaInicio.Name = "dtpFechaInicio";
            this.dtpFechaInicio.Size = new Size(100, 21);
            this.dtpFechaInicio.TabIndex = 30;
            // 
            // btnAddDates
            // 
            this.btnAddDates.Location = new Point(118, 334);
            this.btnAddDates.Name = "btnAddDates";
            this.btnAddDates.Size = new Size(113, 25);
            this.btnAddDates.TabIndex = 31;
            this.btnAddDates.Values.Text = "Agregar fechas";
            this.btnAddDates.Click += new EventHandler(this.btnAddDates_Click);
            // 
            // dtpFechaFin
            // 
            this.dtpFechaFin.Format = DateTimePickerFormat.Short;
            this.dtpFechaFin.Location = new Point(131, 299);
            this.dtpFechaFin.Name = "dtpFechaFin";
            this.dtpFechaFin.Size = new Size(100, 21);
            this.dtpFechaFin.TabIndex = 32;
            // 
            // lblDias
            // 
            this.lblDias.AutoSize = true;
            this.lblDias.BackColor = Color.Transparent;
            this.lblDias.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblDias.Location = new Point(12, 19);
            this.lblDias.Name = "lblDias";
            this.lblDias.Size = new Size(104, 15);
            this.lblDias.TabIndex = 33;
            this.lblDias.Text = "Días de la semana";
            // 
            // lblFechaInicio
            // 
            this.lblFechaInicio.AutoSize = true;
            this.lblFechaInicio.BackColor = Color.Transparent;
            this.lblFechaInicio.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblFechaInicio.Location = new Point(12, 281);
            this.lblFechaInicio.Name = "lblFechaInicio";
            this.lblFechaInicio.Size = new Size(42, 15);
            this.lblFechaInicio.TabIndex = 34;
            this.lblFechaInicio.Text = "Desde";
            // 
            // lblFechaFin
            // 
            this.lblFechaFin.AutoSize = true;
            this.lblFechaFin.BackColor = Color.Transparent;
            this.lblFechaFin.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblFechaFin.Location = new Point(131, 281);
            this.lblFechaFin.Name = "lblFechaFin";
            this.lblFechaFin.Size = new Size(40, 15);
            this.lblFechaFin.TabIndex = 35;
            this.lblFechaFin.Text = "Hasta";
            // 
            // cltDias
            // 
            this.cltDias.BackStyle = PaletteBackStyle.ControlClient;
            this.cltDias.CheckOnClick = true;
            this.cltDias.Location = new Point(12, 42);
            this.cltDias.Name = "cltDias";
            this.cltDias.Size = new Size(216, 222);
            this.cltDias.TabIndex = 36;
            // 
            // AssistanceEditView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(654, 406);
            this.Controls.Add(this.cltDias);
            this.Controls.Add(this.lblFechaFin);
            this.Controls.Add(this.lblFechaInicio);
            this.Controls.Add(this.lblDias);
            this.Controls.Add(this.dtpFechaFin);
            this.Controls.Add(this.btnAddDates);
            this.Controls.Add(this.dtpFechaInicio);
            this.Controls.Add(this.dgvFechas);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.btnCerrar);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "AssistanceEditView";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Agregar fechas";
            ((ISupportInitialize)(this.dgvFechas)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
