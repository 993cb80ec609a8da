/*
 * A settings dialog that moves school, teacher, grading, period, logo and update settings between
 * its controls and a SettingsPresenter. The presenter pushes values in through the property
 * setters and reads them back through the getters when Guardar is pressed. The three combo boxes
 * cascade. Picking a region or district calls the presenter with that Id, and picking a school
 * fills the address and Sie boxes. The Periodo list is held from set to get so the getter can
 * write picker dates into the same objects. The presenter must be attached with SetController
 * before any list or Id setter runs, because the selection handlers call it without a null check.
 */
using JALVIVIK.Models.DataModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JALVIVIK.Infrastructure.EAggregator;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
using Powersoft.Controls.Toolkit;
using Powersoft.Controls.Navigator;

namespace JALVIVIK.Presentation.Views
{
    /// <summary>
    /// Settings dialog. Properties move values between controls and the presenter, and the
    /// presenter handles loading and saving.
    /// </summary>
    internal class SettingsView : PowersoftForm, ISettingsView
    {
        /// <summary>
        /// Set only by SetController. Accept and the region and district handlers dereference it
        /// directly, so any selection change before it is set throws NullReferenceException.
        /// </summary>
        SettingsPresenter _presenter;
        /// <summary>
        /// Holds the last dictionary given to the NotasMinimas setter. The getter does not read it
        /// and rebuilds the values from the controls instead.
        /// </summary>
        private Dictionary<int, NotaMinima> _notasMinimas;
        /// <summary>
        /// Shared between the Periodos setter and getter. Reading Periodos before it is set passes
        /// null to FirstOrDefault, which throws ArgumentNullException.
        /// </summary>
        private IList<Periodo> _periodos;
        /// <summary>
        /// Logo path backing RutaLogotipo. It keeps the presenter's value unless the user picks a
        /// file in the dialog.
        /// </summary>
        private string _logotipo;
        /// <summary>
        /// Only stored and returned through EventAggregator. Nothing else in this class uses it.
        /// </summary>
        private IEventAggregator _eventAggregator;
        public SettingsView()
        {

            // Builds every control and wires the handlers. No data is loaded here, so all combos
            // and pickers stay empty or at designer defaults until the presenter assigns the
            // properties.
            InitializeComponent();
        }
        public IList<Departaments> Departamentos
        {
            set
            {
                // ValueMember and DisplayMember are set before DataSource so binding uses Id and
                // Description from the start.
                _Departamento.ValueMember = "Id";
                _Departamento.DisplayMember = "Description";
                // Binding can raise SelectedValueChanged with the first item selected, which
                // reaches the presenter. SetController must be called before this list is
                // assigned.
                _Departamento.DataSource = value;
                // Clears the automatic first-item selection so the user starts with no region
                // chosen.
                _Departamento.SelectedIndex = -1;
                // A new collection is created on each assignment, so suggestions from an earlier
                // region list do not carry over when the list is replaced.
                _Departamento.AutoCompleteCustomSource = new AutoCompleteStringCollection();
                // The autocomplete list is built from the same descriptions that are shown. A null
                // list throws here.
                _Departamento.AutoCompleteCustomSource.AddRange(value.Select(x => x.Description).ToArray());
                _Departamento.AutoCompleteSource = AutoCompleteSource.ListItems;
                // SuggestAppend both opens the matching list and completes the typed text inline.
                _Departamento.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            }
        }
        /// <summary>
        /// Follows the same pattern as Departamentos. If binding selects the first district, the
        /// handler calls ChangeDistrict and writes that district's name into _Lugar. Resetting the
        /// index to -1 fires the handler again with no item, which skips both steps, so _Lugar can
        /// keep the first district's name.
        /// </summary>
        public IList<Districts> Distritos
        {
            set
            {
                _Distrito.ValueMember = "Id";
                _Distrito.DisplayMember = "Description";
                _Distrito.DataSource = value;
                _Distrito.SelectedIndex = -1;
                _Distrito.AutoCompleteCustomSource = new AutoCompleteStringCollection();
                _Distrito.AutoCompleteCustomSource.AddRange(value.Select(x => x.Description).ToArray());
                _Distrito.AutoCompleteSource = AutoCompleteSource.ListItems;
                _Distrito.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            }
        }
        /// <summary>
        /// If binding selects the first school, its handler fills _Direccion and _SIE. The reset to
        /// -1 then runs the handler again with no item, which clears both boxes, so they end up
        /// empty after this setter.
        /// </summary>
        public IList<Schools> Escuelas
        {
            set
            {
                _CBUnidadEducativa.ValueMember = "Id";
                _CBUnidadEducativa.DisplayMember = "Description";
                _CBUnidadEducativa.DataSource = value;
                _CBUnidadEducativa.SelectedIndex = -1;
                _CBUnidadEducativa.AutoCompleteCustomSource = new AutoCompleteStringCollection();
                _CBUnidadEducativa.AutoCompleteCustomSource.AddRange(value.Select(x => x.Description).ToArray());
                _CBUnidadEducativa.AutoCompleteSource = AutoCompleteSource.ListItems;
                _CBUnidadEducativa.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            }
        }
        /// <summary>
        /// The getter takes Id from the selected object, not from SelectedValue. The setter matches
        /// the value against the "Id" ValueMember. When the selection changes, SelectedValueChanged
        /// fires and calls ChangeDepartament, so setting this cascades into the district list.
        /// </summary>
        public int IdDepartamento
        {
            get
            {
                // Throws when nothing is selected, because the as cast yields null. This can
                // happen when the combo text matches no item.
                return (_Departamento.SelectedItem as Departaments).Id;
            }
            set
            {
                // A value of 0 is taken to mean no value, so the current selection is kept.
                if(value!=0)_Departamento.SelectedValue = value;               
            }
        }
        /// <summary>
        /// Setting a new Id raises the district handler, which calls ChangeDistrict and overwrites
        /// _Lugar. Assign Lugar after this property, or the stored place text is replaced by the
        /// district name.
        /// </summary>
        public int IdDistrito
        {
            get
            {
                return (_Distrito.SelectedItem as Districts).Id;
            }
            set
            {
                if (value != 0) _Distrito.SelectedValue = value;
            }
        }
        /// <summary>
        /// Setting a new Id raises the school handler, which refills _Direccion and _SIE from that
        /// school. Direccion and Sie must be assigned after this property to keep stored text.
        /// </summary>
        public int IdUnidadEducativa
        {
            get
            {
                return (_CBUnidadEducativa.SelectedItem as Schools).Id;
            }
            set
            {
                if (value != 0) _CBUnidadEducativa.SelectedValue = value;
            }
        }
        /// <summary>
        /// Returns the visible combo text, not the selected item. The text can name no list item,
        /// and in that case this value and IdDepartamento disagree.
        /// </summary>
        public string Departamento
        {
            get { return _Departamento.Text; }
            set { _Departamento.Text = value; }
        }
        public string Distrito
        {
            get { return _Distrito.Text; }
            set { _Distrito.Text = value; }
        }
        public string UnidadEducativa
        {
            get { return _CBUnidadEducativa.Text; }
            set { _CBUnidadEducativa.Text = value; }
        }
        public string Direccion
        {
            get { return _Direccion.Text; }
            set { _Direccion.Text = value; }
        }
        public string Sie
        {
            get { return _SIE.Text; }
            set { _SIE.Text = value; }
        }
        public bool Tecnico
        {
            get { return _chTecnico.Checked; }
            set { _chTecnico.Checked = value; }
        }
        /// <summary>
        /// _Turno is a DropDownList with four fixed entries. Its text stays empty until one is
        /// selected, and Validations rejects an empty value.
        /// </summary>
        public string Turno
        {
            get { return _Turno.Text; }
            set { _Turno.Text = value; }
        }
        public string Director
        {
            get { return _Director.Text; }
            set { _Director.Text = value; }
        }
        public string Profesor
        {
            get { return _Profesor.Text; }
            set { _Profesor.Text = value; }
        }
        /// <summary>
        /// The box is capped at 12 characters and converts input to upper case.
        /// </summary>
        public string Ci
        {
            get { return _Ci.Text; }
            set { _Ci.Text = value; }
        }
        /// <summary>
        /// The box is capped at 8 characters and is not required by Validations.
        /// </summary>
        public string Celular
        {
            get { return _Celular.Text; }
            set { _Celular.Text = value; }
        }
        /// <summary>
        /// CharacterCasing is set to Upper on this box, so the returned address is all upper case.
        /// </summary>
        public string Email
        {
            get { return _Email.Text; }
            set { _Email.Text = value; }
        }
     

        public bool TipoCalificacion
        {
            get
            {
                // True means the first option is selected. If neither button is checked, the
                // result is false, the same as choosing the second option.
                var result = false;
                if (_rbTipoCalificacion1.Checked) result = true;
                if (_rbTipoCalificacion2.Checked) result = false;
                return result;
            }
            // Both buttons are set explicitly, so the pair is never left with both checked or both
            // cleared after assignment.
            set
            {
                if (value)
                {
                    _rbTipoCalificacion1.Checked = true;
                    _rbTipoCalificacion2.Checked = false;
                }
                else
                {
                    _rbTipoCalificacion1.Checked = false;
                    _rbTipoCalificacion2.Checked = true;
                }
            }
        }
        public bool UpdateAplicacion
        {
            get { return _chBuscarActualizacion.Checked; }
            set { _chBuscarActualizacion.Checked = value; }
        }
        public bool CalificarAsistencia
        {
            get { return _chCalAsistencia.Checked; }
            set { _chCalAsistencia.Checked = value; }
        }
        /// <summary>
        /// Covers only the first check box and number box pair. The other two pairs are reached
        /// only through NotasMinimas.
        /// </summary>
        public bool NotaMinima
        {
            get { return _chNotaMinima.Checked; }
            set
            {
                _chNotaMinima.Checked = value;
                // The number box is usable only while its check box is ticked.
                _nBNotaMinima.Enabled = value;
            }
        }

        public Dictionary<int, NotaMinima> NotasMinimas
        {
            // A new dictionary is built on every read. Key 0 is always disabled with score 0, and
            // keys 1 to 3 mirror the three check box and number box pairs.
            get { return new Dictionary<int, NotaMinima>()
            {
                {0, new NotaMinima(){Enabled=false,Score=0} },
                {1, new NotaMinima(){Enabled=_chNotaMinima.Checked,Score=(int)_nBNotaMinima.Value} },
                {2, new NotaMinima(){Enabled=_chAPR.Checked,Score=(int)_nBAPR.Value} },
                {3, new NotaMinima(){Enabled= _chPMAN.Checked,Score=(int)_nBPMAN.Value} }
            }; }
            set
            {
                _notasMinimas = value;
                // The setter needs keys 1, 2 and 3. Enabled is set together with Checked so each
                // number box matches its check box even if CheckedChanged does not fire.
                _nBNotaMinima.Enabled = _chNotaMinima.Checked = _notasMinimas[1].Enabled;
                // Every number box has a Minimum of 20. A stored score below that makes
                // NumericUpDown.Value throw ArgumentOutOfRangeException.
                _nBNotaMinima.Value = _notasMinimas[1].Score;
                _nBAPR.Enabled = _chAPR.Checked = _notasMinimas[2].Enabled;
                // Maximum is left at the NumericUpDown default of 100, so each score must lie
                // between 20 and 100. For example, 51 is accepted, while 0 or 101 throws
                // ArgumentOutOfRangeException.
                _nBAPR.Value = _notasMinimas[2].Score;
                _nBPMAN.Enabled = _chPMAN.Checked = _notasMinimas[3].Enabled;
                _nBPMAN.Value = _notasMinimas[3].Score;
            }
        }
        /// <summary>
        /// Reads and writes the same number box as key 1 of NotasMinimas and the NotaMinima flag.
        /// The setter is bound by the same 20 to 100 range.
        /// </summary>
        public int Nota
        {
            // The cast drops any decimal part, e.g. 51.7 becomes 51.
            get { return (int)_nBNotaMinima.Value; }
            set { _nBNotaMinima.Value = value; }
        }
        /// <summary>
        /// The box is required by Validations, holds at most 50 upper-case characters, and is
        /// overwritten whenever a district is selected.
        /// </summary>
        public string Lugar
        {
            get { return _Lugar.Text; }
            set { _Lugar.Text = value; }
        }

        public IList<Periodo> Periodos
        {
            get
            {
                // The three periods are found here by Id 1, 2 and 3. If any of them is missing
                // from the list, FirstOrDefault returns null and the next line throws.
                var periodoOne = _periodos.FirstOrDefault(x => x.id == 1);
                // Picker values are written into the same Periodo objects the presenter passed in.
                // The list returned is that same list, not a copy made by this view.
                periodoOne.fechaInicio = _dateOneStart.Value;
                periodoOne.fechaFinal = _dateOneEnd.Value;
                var periodoTwo = _periodos.FirstOrDefault(x => x.id == 2);
                periodoTwo.fechaInicio= _DateTwoStart.Value;
                periodoTwo.fechaFinal = _DateTwoEnd.Value;
                var periodoThree = _periodos.FirstOrDefault(x => x.id == 3);
                periodoThree.fechaInicio= _DateThreeStart.Value;
                periodoThree.fechaFinal = _DateThreeEnd.Value;
                // The caller receives the same list the setter stored, now with the three periods'
                // dates taken from the pickers. Any other entries in the list are returned
                // unchanged.
                return _periodos;
            }
            set
            {
                // The list is kept so the getter can update these objects later.
                _periodos = value;
                // Each pair of pickers is filled from the period with Id 1, 2 or 3. Each of the
                // three must be present, or p is null and the next line throws.
                var p = _periodos.FirstOrDefault(x => x.id == 1);
                // The DateTimePicker Value setter throws ArgumentOutOfRangeException for a date
                // outside MinDate and MaxDate. For example, a Periodo left at default(DateTime)
                // fails here.
                _dateOneStart.Value = p.fechaInicio;
                _dateOneEnd.Value = p.fechaFinal;
                p = _periodos.FirstOrDefault(x => x.id == 2);
                _DateTwoStart.Value = p.fechaInicio;
                _DateTwoEnd.Value = p.fechaFinal;
                p = _periodos.FirstOrDefault(x => x.id == 3);
                _DateThreeStart.Value= p.fechaInicio;
                _DateThreeEnd.Value = p.fechaFinal;

            }
        }
        /// <summary>
        /// Holds only a path, set by the Buscar handler or by the presenter. The image shown in
        /// _LogoCurso is not exposed through this property.
        /// </summary>
        public string RutaLogotipo { get { return _logotipo; } set { _logotipo = value; } }
        /// <summary>
        /// Null or empty streams are ignored and the current logo is kept. With GDI+, the stream
        /// must stay open for as long as the image is shown.
        /// </summary>
        public MemoryStream Logotipo { set { if (value != null && value.Length > 0) { _LogoCurso.Image = Image.FromStream(value); } } }
        public bool UseNewReport
        {
            get { return _chUseNewReport.Checked; }
            set { _chUseNewReport.Checked = value; }
        }
        public IEventAggregator EventAggregator { get { return _eventAggregator; } set { _eventAggregator = value; } }

        /// <summary>
        /// Asigna el controlador correspondiente a la vista
        /// </summary>
        /// <param name="c">Controlador que se asigna el la vista</param>
        public void SetController(SettingsPresenter presenter)
        {
            _presenter = presenter;
        }

        /// <summary>
        /// Cierra la vista activa
        /// </summary>
        public void CloseView()
        {
            // Closing a form shown with ShowDialog ends the modal loop, so OpenView returns to its
            // caller after this runs.
            this.Close();
        }

        /// <summary>
        /// Abre la vista
        /// </summary>
        public void OpenView()
        {
            // Shows the form as a modal dialog, so the caller waits until the form closes.
            this.ShowDialog();
        }

        /// <summary>
        /// el boton cancelar que cierra la vista
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _Cancel_Click(object sender, EventArgs e)
        {
            // Closes without calling the presenter. The Periodo objects are only updated when the
            // Periodos getter is read, so nothing typed is written back.
            this.Close();
        }

        /// <summary>
        /// manda al presentador que realice el proceso de editar los parámetros
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _Accept_Click(object sender, EventArgs e)
        {
            // The presenter is only called once every required field has text, and it reads its
            // values back through this view's properties.
            if (Validations())
            {
                // This handler does not close the form, so the dialog stays open after the
                // presenter runs unless something closes it.
                _presenter.EditParametros();
            }
            else
            {
                // The form stays open so the user can fill the fields marked with a red asterisk
                // and press Guardar again.
                MessageError("Asegurese de Completar todos los campos", "Validación");
            }
        }

        private void SettingsView_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        private bool Validations()
        {
            // Only the text of each box is checked. Director, Email, Celular and Direccion may be
            // left empty, and text typed into a combo box is accepted even when it matches no list
            // item.
            if(string.IsNullOrEmpty(_Departamento.Text)) return false;
            if(string.IsNullOrEmpty(_Distrito.Text)) return false;
            if (string.IsNullOrEmpty(_CBUnidadEducativa.Text)) return false;
            if (string.IsNullOrEmpty(_SIE.Text)) return false;
            if (string.IsNullOrEmpty(_Profesor.Text)) return false;
            if (string.IsNullOrEmpty(_Ci.Text)) return false;
            if (string.IsNullOrEmpty(_Turno.Text)) return false;
            if (string.IsNullOrEmpty(_Lugar.Text)) return false;
            return true;
        }

        /// <summary>
        /// Shows a modal error box owned by this form, with a single OK button that is also the
        /// default.
        /// </summary>
        public void MessageError(string text, string caption)
        {
             PowersoftMessageBox.Show(this, text,caption, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Busca el logo del curso
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _LengthLogotipo_Click(object sender, EventArgs e)
        {
            // The filter lists only .jpg and .png, so other image types are hidden in the dialog.
            var file = new OpenFileDialog
            {
                Title = "Seleccionar Logotipo en formato:",
                Filter = "Archivos de imagen (*.jpg;*.png)|*.jpg;*.png"
            };
            if (file.ShowDialog() == DialogResult.OK)
            {
                // When the dialog is cancelled, neither the path nor the shown image changes.
                RutaLogotipo = file.FileName;
                // Only the path is stored for saving. A Bitmap built from a file keeps that file
                // locked while the image lives.
                _LogoCurso.Image = new Bitmap(file.FileName);
            }
        }

        private void _chNotaMinima_CheckedChanged(object sender,EventArgs e)
        {
             // The number box is enabled only while its check box is ticked.
             _nBNotaMinima.Enabled =_chNotaMinima.Checked;
        }

        /// <summary>
        /// Does the same for the second pair as the handler above, keeping the number box enabled
        /// only while its check box is ticked.
        /// </summary>
        private void _chAPR_CheckedChanged(object sender, EventArgs e)
        {
            _nBAPR.Enabled = _chAPR.Checked;
        }

        private void _chPMAN_CheckedChanged(object sender, EventArgs e)
        {
            _nBPMAN.Enabled = _chPMAN.Checked;
        }

        private void _chCalAsistencia_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void _Departamento_SelectedValueChanged(object sender, EventArgs e)
        {
            // Each change of region asks the presenter to reload the districts for that region.
            if(_Departamento.SelectedItem != null) _presenter.ChangeDepartament((_Departamento.SelectedItem as Departaments).Id);
        }

        private void _Distrito_SelectedValueChanged(object sender, EventArgs e)
        {
            if (_Distrito.SelectedItem != null) 
            {
                _presenter.ChangeDistrict((_Distrito.SelectedItem as Districts).Id);
                // The place field is overwritten with the district name, replacing anything the
                // user typed there.
                _Lugar.Text = (_Distrito.SelectedItem as Districts).Description;
            }
        }

        private void _CBUnidadEducativa_SelectedValueChanged(object sender, EventArgs e)
        {
            // Both fields are cleared first so they end up empty when the selection is removed.
            _Direccion.Clear();
            _SIE.Clear();
            if (_CBUnidadEducativa.SelectedItem != null) 
            {
                // The as cast assumes items come from Escuelas. An item of another type gives
                // null, and the next line throws.
                var school = (_CBUnidadEducativa.SelectedItem as Schools);
                _Direccion.Text = school.Address;
                _SIE.Text = school.Sie;
            }
        }

        /// <summary>
        /// InitializeComponent never assigns components, so the check is skipped and base.Dispose
        /// releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Batches setup with BeginInit and SuspendLayout, then lays out six navigator pages and
        /// wires the combo, check box, button and FormClosing handlers before resuming layout. Each
        /// number box starts at its Minimum of 20. _Turno gets a fixed list of four shifts, and
        /// only the three location combos have selection handlers.
        /// </summary>
        private void InitializeComponent()
        {
            _panelHeader = new PowersoftPanel();
            _pbHeader = new PictureBox();
            _lblHeaderDescription = new PowersoftLabel();
            _lblHeaderTitle = new PowersoftLabel();
            _navigator = new PowersoftNavigator();
            _pageGeneral = new PowersoftPage();
            _gbDatos = new PowersoftGroupBox();
            _reqLugar = new Label();
            _Lugar = new PowersoftTextBox();
            _lblLugar = new PowersoftLabel();
            _reqCi = new Label();
            _reqProfesor = new Label();
            _reqTurno = new Label();
            _reqSie = new Label();
            _reqDistrito = new Label();
            _reqUnidadEducativa = new Label();
            _reqDepartamento = new Label();
            _Turno = new PowersoftComboBox();
            _lblTurno = new PowersoftLabel();
            _chTecnico = new PowersoftCheckBox();
            _lblEmail = new PowersoftLabel();
            _Email = new PowersoftTextBox();
            _Celular = new PowersoftTextBox();
            _lblCelular = new PowersoftLabel();
            _Ci = new PowersoftTextBox();
            _Profesor = new PowersoftTextBox();
            _Director = new PowersoftTextBox();
            _SIE = new PowersoftTextBox();
            _Direccion = new PowersoftTextBox();
            _lblCi = new PowersoftLabel();
            _lblProfesor = new PowersoftLabel();
            _lblDirector = new PowersoftLabel();
            _lblSie = new PowersoftLabel();
            _lblDireccion = new PowersoftLabel();
            _CBUnidadEducativa = new PowersoftComboBox();
            _Distrito = new PowersoftComboBox();
            _lblUnidadEducativa = new PowersoftLabel();
            _lblDistrito = new PowersoftLabel();
            _Departamento = new PowersoftComboBox();
            _lblDepartamento = new PowersoftLabel();
            _pageLogotipo = new PowersoftPage();
            _gbLogotipo = new PowersoftGroupBox();
            _LogoCurso = new PictureBox();
            _LengthLogotipo = new PowersoftButton();
            _pagePeriodos = new PowersoftPage();
            _DateThreeEnd = new PowersoftDateTimePicker();
            _DateThreeStart = new PowersoftDateTimePicker();
            _lblThreeEnd = new PowersoftLabel();
            _lblThreeStart = new PowersoftLabel();
            _lblThree = new PowersoftLabel();
            _DateTwoEnd = new PowersoftDateTimePicker();
            _DateTwoStart = new PowersoftDateTimePicker();
            _lblTwoEnd = new PowersoftLabel();
            _lblTwoStart = new PowersoftLabel();
            _lblTwo = new PowersoftLabel();
            _dateOneEnd = new PowersoftDateTimePicker();
            _dateOneStart = new PowersoftDateTimePicker();
            _lblOneEnd = new PowersoftLabel();
            _lblOneStart = new PowersoftLabel();
            _lblOne = new PowersoftLabel();
            _pageCalificacion = new PowersoftPage();
            _gbNotaMinima = new PowersoftGroupBox();
            _nBPMAN = new PowersoftNumericUpDown();
            _chPMAN = new PowersoftCheckBox();
            _nBAPR = new PowersoftNumericUpDown();
            _chAPR = new PowersoftCheckBox();
            _nBNotaMinima = new PowersoftNumericUpDown();
            _pbNotaMinima = new PictureBox();
            _chNotaMinima = new PowersoftCheckBox();
            _lblNotaMinimaInfo = new Label();
            _gbAsistencia = new PowersoftGroupBox();
            _pbAsistencia = new PictureBox();
            _chCalAsistencia = new PowersoftCheckBox();
            _lblAsistenciaInfo = new Label();
            _gbTipoCalificacion = new PowersoftGroupBox();
            _rbTipoCalificacion2 = new PowersoftRadioButton();
            _rbTipoCalificacion1 = new PowersoftRadioButton();
            _pbTipoCalificacion = new PictureBox();
            _pageReportes = new PowersoftPage();
            _gbReportes = new PowersoftGroupBox();
            _pbReportes = new PictureBox();
            _chUseNewReport = new PowersoftCheckBox();
            _lblReportesInfo = new Label();
            _pageActualizacion = new PowersoftPage();
            _gbActualizacion = new PowersoftGroupBox();
            _pbActualizacion = new PictureBox();
            _chBuscarActualizacion = new PowersoftCheckBox();
            _lblActualizacionInfo = new Label();
            _panelButtons = new PowersoftPanel();
            _Accept = new PowersoftButton();
            _Cancel = new PowersoftButton();
            ((ISupportInitialize)_panelHeader).BeginInit();
            _panelHeader.SuspendLayout();
            ((ISupportInitialize)_pbHeader).BeginInit();
            ((ISupportInitialize)_navigator).BeginInit();
            _navigator.SuspendLayout();
            ((ISupportInitialize)_pageGeneral).BeginInit();
            _pageGeneral.SuspendLayout();
            ((ISupportInitialize)_gbDatos).BeginInit();
            ((ISupportInitialize)_gbDatos.Panel).BeginInit();
            _gbDatos.Panel.SuspendLayout();
            _gbDatos.SuspendLayout();
            ((ISupportInitialize)_Turno).BeginInit();
            ((ISupportInitialize)_CBUnidadEducativa).BeginInit();
            ((ISupportInitialize)_Distrito).BeginInit();
            ((ISupportInitialize)_Departamento).BeginInit();
            ((ISupportInitialize)_pageLogotipo).BeginInit();
            _pageLogotipo.SuspendLayout();
            ((ISupportInitialize)_gbLogotipo).BeginInit();
            ((ISupportInitialize)_gbLogotipo.Panel).BeginInit();
            _gbLogotipo.Panel.SuspendLayout();
            _gbLogotipo.SuspendLayout();
            ((ISupportInitialize)_LogoCurso).BeginInit();
            ((ISupportInitialize)_pagePeriodos).BeginInit();
            _pagePeriodos.SuspendLayout();
            ((ISupportInitialize)_pageCalificacion).BeginInit();
            _pageCalificacion.SuspendLayout();
            ((ISupportInitialize)_gbNotaMinima).BeginInit();
            ((ISupportInitialize)_gbNotaMinima.Panel).BeginInit();
            _gbNotaMinima.Panel.SuspendLayout();
            _gbNotaMinima.SuspendLayout();
            ((ISupportInitialize)_pbNotaMinima).BeginInit();
            ((ISupportInitialize)_gbAsistencia).BeginInit();
            ((ISupportInitialize)_gbAsistencia.Panel).BeginInit();
            _gbAsistencia.Panel.SuspendLayout();
            _gbAsistencia.SuspendLayout();
            ((ISupportInitialize)_pbAsistencia).BeginInit();
            ((ISupportInitialize)_gbTipoCalificacion).BeginInit();
            ((ISupportInitialize)_gbTipoCalificacion.Panel).BeginInit();
            _gbTipoCalificacion.Panel.SuspendLayout();
            _gbTipoCalificacion.SuspendLayout();
            ((ISupportInitialize)_pbTipoCalificacion).BeginInit();
            ((ISupportInitialize)_pageReportes).BeginInit();
            _pageReportes.SuspendLayout();
            ((ISupportInitialize)_gbReportes).BeginInit();
            ((ISupportInitialize)_gbReportes.Panel).BeginInit();
            _gbReportes.Panel.SuspendLayout();
            _gbReportes.SuspendLayout();
            ((ISupportInitialize)_pbReportes).BeginInit();
            ((ISupportInitialize)_pageActualizacion).BeginInit();
            _pageActualizacion.SuspendLayout();
            ((ISupportInitialize)_gbActualizacion).BeginInit();
            ((ISupportInitialize)_gbActualizacion.Panel).BeginInit();
            _gbActualizacion.Panel.SuspendLayout();
            _gbActualizacion.SuspendLayout();
            ((ISupportInitialize)_pbActualizacion).BeginInit();
            ((ISupportInitialize)_panelButtons).BeginInit();
            _panelButtons.SuspendLayout();
            SuspendLayout();
            // 
            // _panelHeader
            // 
            _panelHeader.Controls.Add(_pbHeader);
            _panelHeader.Controls.Add(_lblHeaderDescription);
            _panelHeader.Controls.Add(_lblHeaderTitle);
            _panelHeader.Dock = DockStyle.Top;
            _panelHeader.Location = new Point(0, 0);
            _panelHeader.Name = "_panelHeader";
            _panelHeader.Size = new Size(754, 80);
            _panelHeader.TabIndex = 0;
            // 
            // _pbHeader
            // 
            _pbHeader.BackColor = Color.Transparent;
            _pbHeader.Image = Properties.Resources.application_tools;
            _pbHeader.Location = new Point(22, 22);
            _pbHeader.Name = "_pbHeader";
            _pbHeader.Size = new Size(32, 32);
            _pbHeader.SizeMode = PictureBoxSizeMode.StretchImage;
            _pbHeader.TabIndex = 2;
            _pbHeader.TabStop = false;
            // 
            // _lblHeaderDescription
            // 
            _lblHeaderDescription.Location = new Point(58, 40);
            _lblHeaderDescription.Name = "_lblHeaderDescription";
            _lblHeaderDescription.Size = new Size(203, 20);
            _lblHeaderDescription.TabIndex = 1;
            _lblHeaderDescription.Values.Text = "Datos de la unidad educativa, del profesor y de las calificaciones.";
            // 
            // _lblHeaderTitle
            // 
            _lblHeaderTitle.LabelStyle = LabelStyle.TitleControl;
            _lblHeaderTitle.Location = new Point(58, 15);
            _lblHeaderTitle.Name = "_lblHeaderTitle";
            _lblHeaderTitle.Size = new Size(76, 29);
            _lblHeaderTitle.TabIndex = 0;
            _lblHeaderTitle.Values.Text = "Configuración";
            // 
            // _navigator
            // 
            _navigator.Bar.BarOrientation = VisualOrientation.Left;
            _navigator.Bar.ItemOrientation = ButtonOrientation.FixedTop;
            _navigator.Button.ButtonDisplayLogic = ButtonDisplayLogic.None;
            _navigator.Button.CloseButtonDisplay = ButtonDisplay.Hide;
            _navigator.Dock = DockStyle.Fill;
            _navigator.Location = new Point(0, 80);
            _navigator.Name = "_navigator";
            _navigator.NavigatorMode = NavigatorMode.BarRibbonTabGroup;
            _navigator.Pages.AddRange(new PowersoftPage[] { _pageGeneral, _pageLogotipo, _pagePeriodos, _pageCalificacion, _pageReportes, _pageActualizacion });
            _navigator.SelectedIndex = 0;
            _navigator.Size = new Size(754, 381);
            _navigator.TabIndex = 1;
            _navigator.Text = "Configuración";
            // 
            // _pageGeneral
            // 
            _pageGeneral.AutoHiddenSlideSize = new Size(200, 200);
            _pageGeneral.Controls.Add(_gbDatos);
            _pageGeneral.Flags = 65534;
            _pageGeneral.LastVisibleSet = true;
            _pageGeneral.MinimumSize = new Size(50, 50);
            _pageGeneral.Name = "_pageGeneral";
            _pageGeneral.Padding = new Padding(10);
            _pageGeneral.Size = new Size(655, 379);
            _pageGeneral.Text = "General";
            _pageGeneral.ToolTipTitle = "";
            _pageGeneral.UniqueName = "";
            // 
            // _gbDatos
            // 
            _gbDatos.Dock = DockStyle.Fill;
            _gbDatos.Location = new Point(10, 10);
            _gbDatos.Name = "_gbDatos";
            _gbDatos.Panel.Controls.Add(_reqLugar);
            _gbDatos.Panel.Controls.Add(_Lugar);
            _gbDatos.Panel.Controls.Add(_lblLugar);
            _gbDatos.Panel.Controls.Add(_reqCi);
            _gbDatos.Panel.Controls.Add(_reqProfesor);
            _gbDatos.Panel.Controls.Add(_reqTurno);
            _gbDatos.Panel.Controls.Add(_reqSie);
            _gbDatos.Panel.Controls.Add(_reqDistrito);
            _gbDatos.Panel.Controls.Add(_reqUnidadEducativa);
            _gbDatos.Panel.Controls.Add(_reqDepartamento);
            _gbDatos.Panel.Controls.Add(_Turno);
            _gbDatos.Panel.Controls.Add(_lblTurno);
            _gbDatos.Panel.Controls.Add(_chTecnico);
            _gbDatos.Panel.Controls.Add(_lblEmail);
            _gbDatos.Panel.Controls.Add(_Email);
            _gbDatos.Panel.Controls.Add(_Celular);
            _gbDatos.Panel.Controls.Add(_lblCelular);
            _gbDatos.Panel.Controls.Add(_Ci);
            _gbDatos.Panel.Controls.Add(_Profesor);
            _gbDatos.Panel.Controls.Add(_Director);
            _gbDatos.Panel.Controls.Add(_SIE);
            _gbDatos.Panel.Controls.Add(_Direccion);
            _gbDatos.Panel.Controls.Add(_lblCi);
            _gbDatos.Panel.Controls.Add(_lblProfesor);
            _gbDatos.Panel.Controls.Add(_lblDirector);
            _gbDatos.Panel.Controls.Add(_lblSie);
            _gbDatos.Panel.Controls.Add(_lblDireccion);
            _gbDatos.Panel.Controls.Add(_CBUnidadEducativa);
            _gbDatos.Panel.Controls.Add(_Distrito);
            _gbDatos.Panel.Controls.Add(_lblUnidadEducativa);
            _gbDatos.Panel.Controls.Add(_lblDistrito);
            _gbDatos.Panel.Controls.Add(_Departamento);
            _gbDatos.Panel.Controls.Add(_lblDepartamento);
            _gbDatos.Size = new Size(635, 359);
            _gbDatos.StateCommon.Back.Color1 = Color.White;
            _gbDatos.TabIndex = 1;
            _gbDatos.Values.Heading = "Datos de la unidad educativa";
            // 
            // _reqLugar
            // 
            _reqLugar.AutoSize = true;
            _reqLugar.BackColor = Color.Transparent;
            _reqLugar.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            _reqLugar.ForeColor = Color.Red;
            _reqLugar.Location = new Point(129, 133);
            _reqLugar.Name = "_reqLugar";
            _reqLugar.Size = new Size(14, 13);
            _reqLugar.TabIndex = 30;
            _reqLugar.Text = "*";
            // 
            // _Lugar
            // 
            _Lugar.CharacterCasing = CharacterCasing.Upper;
            _Lugar.Location = new Point(145, 130);
            _Lugar.MaxLength = 50;
            _Lugar.Name = "_Lugar";
            _Lugar.Size = new Size(460, 23);
            _Lugar.TabIndex = 29;
            // 
            // _lblLugar
            // 
            _lblLugar.Location = new Point(94, 130);
            _lblLugar.Name = "_lblLugar";
            _lblLugar.Size = new Size(41, 20);
            _lblLugar.TabIndex = 28;
            _lblLugar.Values.Text = "Lugar";
            // 
            // _reqCi
            // 
            _reqCi.AutoSize = true;
            _reqCi.BackColor = Color.Transparent;
            _reqCi.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            _reqCi.ForeColor = Color.Red;
            _reqCi.Location = new Point(129, 250);
            _reqCi.Name = "_reqCi";
            _reqCi.Size = new Size(14, 13);
            _reqCi.TabIndex = 27;
            _reqCi.Text = "*";
            // 
            // _reqProfesor
            // 
            _reqProfesor.AutoSize = true;
            _reqProfesor.BackColor = Color.Transparent;
            _reqProfesor.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            _reqProfesor.ForeColor = Color.Red;
            _reqProfesor.Location = new Point(129, 221);
            _reqProfesor.Name = "_reqProfesor";
            _reqProfesor.Size = new Size(14, 13);
            _reqProfesor.TabIndex = 26;
            _reqProfesor.Text = "*";
            // 
            // _reqTurno
            // 
            _reqTurno.AutoSize = true;
            _reqTurno.BackColor = Color.Transparent;
            _reqTurno.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            _reqTurno.ForeColor = Color.Red;
            _reqTurno.Location = new Point(398, 22);
            _reqTurno.Name = "_reqTurno";
            _reqTurno.Size = new Size(14, 13);
            _reqTurno.TabIndex = 25;
            _reqTurno.Text = "*";
            // 
            // _reqSie
            // 
            _reqSie.AutoSize = true;
            _reqSie.BackColor = Color.Transparent;
            _reqSie.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            _reqSie.ForeColor = Color.Red;
            _reqSie.Location = new Point(129, 163);
            _reqSie.Name = "_reqSie";
            _reqSie.Size = new Size(14, 13);
            _reqSie.TabIndex = 24;
            _reqSie.Text = "*";
            // 
            // _reqDistrito
            // 
            _reqDistrito.AutoSize = true;
            _reqDistrito.BackColor = Color.Transparent;
            _reqDistrito.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            _reqDistrito.ForeColor = Color.Red;
            _reqDistrito.Location = new Point(129, 49);
            _reqDistrito.Name = "_reqDistrito";
            _reqDistrito.Size = new Size(14, 13);
            _reqDistrito.TabIndex = 24;
            _reqDistrito.Text = "*";
            // 
            // _reqUnidadEducativa
            // 
            _reqUnidadEducativa.AutoSize = true;
            _reqUnidadEducativa.BackColor = Color.Transparent;
            _reqUnidadEducativa.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            _reqUnidadEducativa.ForeColor = Color.Red;
            _reqUnidadEducativa.Location = new Point(129, 76);
            _reqUnidadEducativa.Name = "_reqUnidadEducativa";
            _reqUnidadEducativa.Size = new Size(14, 13);
            _reqUnidadEducativa.TabIndex = 23;
            _reqUnidadEducativa.Text = "*";
            // 
            // _reqDepartamento
            // 
            _reqDepartamento.AutoSize = true;
            _reqDepartamento.BackColor = Color.Transparent;
            _reqDepartamento.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            _reqDepartamento.ForeColor = Color.Red;
            _reqDepartamento.Location = new Point(129, 22);
            _reqDepartamento.Name = "_reqDepartamento";
            _reqDepartamento.Size = new Size(14, 13);
            _reqDepartamento.TabIndex = 23;
            _reqDepartamento.Text = "*";
            // 
            // _Turno
            // 
            _Turno.DropDownStyle = ComboBoxStyle.DropDownList;
            _Turno.DropDownWidth = 191;
            _Turno.Items.AddRange(new object[] { "MAÑANA", "TARDE", "NOCHE", "MAÑANA Y TARDE" });
            _Turno.Location = new Point(414, 19);
            _Turno.MaxLength = 25;
            _Turno.Name = "_Turno";
            _Turno.Size = new Size(191, 21);
            _Turno.TabIndex = 22;
            // 
            // _lblTurno
            // 
            _lblTurno.Location = new Point(362, 20);
            _lblTurno.Name = "_lblTurno";
            _lblTurno.Size = new Size(43, 20);
            _lblTurno.TabIndex = 21;
            _lblTurno.Values.Text = "Turno";
            // 
            // _chTecnico
            // 
            _chTecnico.Location = new Point(359, 162);
            _chTecnico.Name = "_chTecnico";
            _chTecnico.Size = new Size(193, 20);
            _chTecnico.TabIndex = 20;
            _chTecnico.Values.Text = "Técnico";
            // 
            // _lblEmail
            // 
            _lblEmail.Location = new Point(24, 276);
            _lblEmail.Name = "_lblEmail";
            _lblEmail.Size = new Size(111, 20);
            _lblEmail.TabIndex = 19;
            _lblEmail.Values.Text = "Correo";
            // 
            // _Email
            // 
            _Email.CharacterCasing = CharacterCasing.Upper;
            _Email.Location = new Point(145, 276);
            _Email.Name = "_Email";
            _Email.Size = new Size(460, 23);
            _Email.TabIndex = 18;
            // 
            // _Celular
            // 
            _Celular.CharacterCasing = CharacterCasing.Upper;
            _Celular.Location = new Point(414, 247);
            _Celular.MaxLength = 8;
            _Celular.Name = "_Celular";
            _Celular.Size = new Size(191, 23);
            _Celular.TabIndex = 17;
            // 
            // _lblCelular
            // 
            _lblCelular.Location = new Point(360, 247);
            _lblCelular.Name = "_lblCelular";
            _lblCelular.Size = new Size(48, 20);
            _lblCelular.TabIndex = 16;
            _lblCelular.Values.Text = "Celular";
            // 
            // _Ci
            // 
            _Ci.CharacterCasing = CharacterCasing.Upper;
            _Ci.Location = new Point(145, 247);
            _Ci.MaxLength = 12;
            _Ci.Name = "_Ci";
            _Ci.Size = new Size(191, 23);
            _Ci.TabIndex = 15;
            // 
            // _Profesor
            // 
            _Profesor.CharacterCasing = CharacterCasing.Upper;
            _Profesor.Location = new Point(145, 218);
            _Profesor.MaxLength = 50;
            _Profesor.Name = "_Profesor";
            _Profesor.Size = new Size(460, 23);
            _Profesor.TabIndex = 14;
            // 
            // _Director
            // 
            _Director.CharacterCasing = CharacterCasing.Upper;
            _Director.Location = new Point(145, 189);
            _Director.MaxLength = 50;
            _Director.Name = "_Director";
            _Director.Size = new Size(460, 23);
            _Director.TabIndex = 13;
            // 
            // _SIE
            // 
            _SIE.CharacterCasing = CharacterCasing.Upper;
            _SIE.Location = new Point(145, 160);
            _SIE.MaxLength = 10;
            _SIE.Name = "_SIE";
            _SIE.Size = new Size(191, 23);
            _SIE.TabIndex = 12;
            // 
            // _Direccion
            // 
            _Direccion.Location = new Point(145, 100);
            _Direccion.MaxLength = 80;
            _Direccion.Name = "_Direccion";
            _Direccion.Size = new Size(460, 23);
            _Direccion.TabIndex = 11;
            // 
            // _lblCi
            // 
            _lblCi.Location = new Point(108, 247);
            _lblCi.Name = "_lblCi";
            _lblCi.Size = new Size(27, 20);
            _lblCi.TabIndex = 10;
            _lblCi.Values.Text = "C.I.";
            // 
            // _lblProfesor
            // 
            _lblProfesor.Location = new Point(65, 218);
            _lblProfesor.Name = "_lblProfesor";
            _lblProfesor.Size = new Size(70, 20);
            _lblProfesor.TabIndex = 9;
            _lblProfesor.Values.Text = "Profesor";
            // 
            // _lblDirector
            // 
            _lblDirector.Location = new Point(67, 189);
            _lblDirector.Name = "_lblDirector";
            _lblDirector.Size = new Size(68, 20);
            _lblDirector.TabIndex = 8;
            _lblDirector.Values.Text = "Director";
            // 
            // _lblSie
            // 
            _lblSie.Location = new Point(65, 160);
            _lblSie.Name = "_lblSie";
            _lblSie.Size = new Size(70, 20);
            _lblSie.TabIndex = 7;
            _lblSie.Values.Text = "SIE";
            // 
            // _lblDireccion
            // 
            _lblDireccion.Location = new Point(73, 100);
            _lblDireccion.Name = "_lblDireccion";
            _lblDireccion.Size = new Size(62, 20);
            _lblDireccion.TabIndex = 6;
            _lblDireccion.Values.Text = "Dirección";
            // 
            // _CBUnidadEducativa
            // 
            _CBUnidadEducativa.DropDownWidth = 191;
            _CBUnidadEducativa.Location = new Point(145, 73);
            _CBUnidadEducativa.MaxLength = 60;
            _CBUnidadEducativa.Name = "_CBUnidadEducativa";
            _CBUnidadEducativa.Size = new Size(460, 21);
            _CBUnidadEducativa.TabIndex = 5;
            _CBUnidadEducativa.SelectedValueChanged += new EventHandler(_CBUnidadEducativa_SelectedValueChanged);
            // 
            // _Distrito
            // 
            _Distrito.DropDownWidth = 191;
            _Distrito.Location = new Point(145, 46);
            _Distrito.MaxLength = 50;
            _Distrito.Name = "_Distrito";
            _Distrito.Size = new Size(460, 21);
            _Distrito.TabIndex = 4;
            _Distrito.SelectedValueChanged += new EventHandler(_Distrito_SelectedValueChanged);
            // 
            // _lblUnidadEducativa
            // 
            _lblUnidadEducativa.Location = new Point(30, 73);
            _lblUnidadEducativa.Name = "_lblUnidadEducativa";
            _lblUnidadEducativa.Size = new Size(105, 20);
            _lblUnidadEducativa.TabIndex = 3;
            _lblUnidadEducativa.Values.Text = "Unidad educativa";
            // 
            // _lblDistrito
            // 
            _lblDistrito.Location = new Point(85, 46);
            _lblDistrito.Name = "_lblDistrito";
            _lblDistrito.Size = new Size(50, 20);
            _lblDistrito.TabIndex = 2;
            _lblDistrito.Values.Text = "Distrito";
            // 
            // _Departamento
            // 
            _Departamento.DropDownWidth = 191;
            _Departamento.Location = new Point(145, 19);
            _Departamento.MaxLength = 25;
            _Departamento.Name = "_Departamento";
            _Departamento.Size = new Size(191, 21);
            _Departamento.TabIndex = 1;
            _Departamento.SelectedValueChanged += new EventHandler(_Departamento_SelectedValueChanged);
            // 
            // _lblDepartamento
            // 
            _lblDepartamento.Location = new Point(46, 19);
            _lblDepartamento.Name = "_lblDepartamento";
            _lblDepartamento.Size = new Size(89, 20);
            _lblDepartamento.TabIndex = 0;
            _lblDepartamento.Values.Text = "Departamento";
            // 
            // _pageLogotipo
            // 
            _pageLogotipo.AutoHiddenSlideSize = new Size(200, 200);
            _pageLogotipo.Controls.Add(_gbLogotipo);
            _pageLogotipo.Flags = 65534;
            _pageLogotipo.LastVisibleSet = true;
            _pageLogotipo.MinimumSize = new Size(50, 50);
            _pageLogotipo.Name = "_pageLogotipo";
            _pageLogotipo.Padding = new Padding(10);
            _pageLogotipo.Size = new Size(655, 379);
            _pageLogotipo.Text = "Logotipo";
            _pageLogotipo.ToolTipTitle = "";
            _pageLogotipo.UniqueName = "";
            // 
            // _gbLogotipo
            // 
            _gbLogotipo.Dock = DockStyle.Fill;
            _gbLogotipo.Location = new Point(10, 10);
            _gbLogotipo.Name = "_gbLogotipo";
            _gbLogotipo.Panel.Controls.Add(_LogoCurso);
            _gbLogotipo.Panel.Controls.Add(_LengthLogotipo);
            _gbLogotipo.Size = new Size(635, 359);
            _gbLogotipo.StateCommon.Back.Color1 = Color.White;
            _gbLogotipo.TabIndex = 2;
            _gbLogotipo.Values.Heading = "Logotipo de la unidad educativa";
            // 
            // _LogoCurso
            // 
            _LogoCurso.Location = new Point(182, 31);
            _LogoCurso.Name = "_LogoCurso";
            _LogoCurso.Size = new Size(190, 190);
            _LogoCurso.SizeMode = PictureBoxSizeMode.StretchImage;
            _LogoCurso.TabIndex = 9;
            _LogoCurso.TabStop = false;
            // 
            // _LengthLogotipo
            // 
            _LengthLogotipo.Location = new Point(226, 240);
            _LengthLogotipo.Name = "_LengthLogotipo";
            _LengthLogotipo.Size = new Size(101, 25);
            _LengthLogotipo.TabIndex = 8;
            _LengthLogotipo.Values.Text = "Buscar";
            _LengthLogotipo.Click += new EventHandler(_LengthLogotipo_Click);
            // 
            // _pagePeriodos
            // 
            _pagePeriodos.AutoHiddenSlideSize = new Size(200, 200);
            _pagePeriodos.Controls.Add(_DateThreeEnd);
            _pagePeriodos.Controls.Add(_DateThreeStart);
            _pagePeriodos.Controls.Add(_lblThreeEnd);
            _pagePeriodos.Controls.Add(_lblThreeStart);
            _pagePeriodos.Controls.Add(_lblThree);
            _pagePeriodos.Controls.Add(_DateTwoEnd);
            _pagePeriodos.Controls.Add(_DateTwoStart);
            _pagePeriodos.Controls.Add(_lblTwoEnd);
            _pagePeriodos.Controls.Add(_lblTwoStart);
            _pagePeriodos.Controls.Add(_lblTwo);
            _pagePeriodos.Controls.Add(_dateOneEnd);
            _pagePeriodos.Controls.Add(_dateOneStart);
            _pagePeriodos.Controls.Add(_lblOneEnd);
            _pagePeriodos.Controls.Add(_lblOneStart);
            _pagePeriodos.Controls.Add(_lblOne);
            _pagePeriodos.Flags = 65534;
            _pagePeriodos.LastVisibleSet = true;
            _pagePeriodos.MinimumSize = new Size(50, 50);
            _pagePeriodos.Name = "_pagePeriodos";
            _pagePeriodos.Padding = new Padding(10);
            _pagePeriodos.Size = new Size(655, 379);
            _pagePeriodos.Text = "Periodos";
            _pagePeriodos.ToolTipTitle = "";
            _pagePeriodos.UniqueName = "";
            // 
            // _DateThreeEnd
            // 
            _DateThreeEnd.CustomFormat = "dd/MM/yyyy";
            _DateThreeEnd.Format = DateTimePickerFormat.Custom;
            _DateThreeEnd.Location = new Point(140, 236);
            _DateThreeEnd.Name = "_DateThreeEnd";
            _DateThreeEnd.Size = new Size(95, 21);
            _DateThreeEnd.TabIndex = 15;
            // 
            // _DateThreeStart
            // 
            _DateThreeStart.CustomFormat = "dd/MM/yyyy";
            _DateThreeStart.Format = DateTimePickerFormat.Custom;
            _DateThreeStart.Location = new Point(20, 236);
            _DateThreeStart.Name = "_DateThreeStart";
            _DateThreeStart.Size = new Size(95, 21);
            _DateThreeStart.TabIndex = 14;
            // 
            // _lblThreeEnd
            // 
            _lblThreeEnd.Location = new Point(140, 215);
            _lblThreeEnd.Name = "_lblThreeEnd";
            _lblThreeEnd.Size = new Size(24, 20);
            _lblThreeEnd.TabIndex = 13;
            _lblThreeEnd.Values.Text = "Fin";
            // 
            // _lblThreeStart
            // 
            _lblThreeStart.Location = new Point(20, 215);
            _lblThreeStart.Name = "_lblThreeStart";
            _lblThreeStart.Size = new Size(31, 20);
            _lblThreeStart.TabIndex = 12;
            _lblThreeStart.Values.Text = "Inicio";
            // 
            // _lblThree
            // 
            _lblThree.LabelStyle = LabelStyle.BoldControl;
            _lblThree.Location = new Point(20, 195);
            _lblThree.Name = "_lblThree";
            _lblThree.Size = new Size(125, 20);
            _lblThree.TabIndex = 11;
            _lblThree.Values.Text = "Tercer trimestre";
            // 
            // _DateTwoEnd
            // 
            _DateTwoEnd.CustomFormat = "dd/MM/yyyy";
            _DateTwoEnd.Format = DateTimePickerFormat.Custom;
            _DateTwoEnd.Location = new Point(140, 147);
            _DateTwoEnd.Name = "_DateTwoEnd";
            _DateTwoEnd.Size = new Size(95, 21);
            _DateTwoEnd.TabIndex = 10;
            // 
            // _DateTwoStart
            // 
            _DateTwoStart.CustomFormat = "dd/MM/yyyy";
            _DateTwoStart.Format = DateTimePickerFormat.Custom;
            _DateTwoStart.Location = new Point(20, 147);
            _DateTwoStart.Name = "_DateTwoStart";
            _DateTwoStart.Size = new Size(95, 21);
            _DateTwoStart.TabIndex = 9;
            // 
            // _lblTwoEnd
            // 
            _lblTwoEnd.Location = new Point(140, 126);
            _lblTwoEnd.Name = "_lblTwoEnd";
            _lblTwoEnd.Size = new Size(24, 20);
            _lblTwoEnd.TabIndex = 8;
            _lblTwoEnd.Values.Text = "Fin";
            // 
            // _lblTwoStart
            // 
            _lblTwoStart.Location = new Point(20, 126);
            _lblTwoStart.Name = "_lblTwoStart";
            _lblTwoStart.Size = new Size(31, 20);
            _lblTwoStart.TabIndex = 7;
            _lblTwoStart.Values.Text = "Inicio";
            // 
            // _lblTwo
            // 
            _lblTwo.LabelStyle = LabelStyle.BoldControl;
            _lblTwo.Location = new Point(20, 106);
            _lblTwo.Name = "_lblTwo";
            _lblTwo.Size = new Size(140, 20);
            _lblTwo.TabIndex = 6;
            _lblTwo.Values.Text = "Segundo trimestre";
            // 
            // _dateOneEnd
            // 
            _dateOneEnd.CustomFormat = "dd/MM/yyyy";
            _dateOneEnd.Format = DateTimePickerFormat.Custom;
            _dateOneEnd.Location = new Point(140, 62);
            _dateOneEnd.Name = "_dateOneEnd";
            _dateOneEnd.Size = new Size(95, 21);
            _dateOneEnd.TabIndex = 5;
            // 
            // _dateOneStart
            // 
            _dateOneStart.CustomFormat = "dd/MM/yyyy";
            _dateOneStart.Format = DateTimePickerFormat.Custom;
            _dateOneStart.Location = new Point(20, 62);
            _dateOneStart.Name = "_dateOneStart";
            _dateOneStart.Size = new Size(95, 21);
            _dateOneStart.TabIndex = 4;
            // 
            // _lblOneEnd
            // 
            _lblOneEnd.Location = new Point(140, 41);
            _lblOneEnd.Name = "_lblOneEnd";
            _lblOneEnd.Size = new Size(24, 20);
            _lblOneEnd.TabIndex = 3;
            _lblOneEnd.Values.Text = "Fin";
            // 
            // _lblOneStart
            // 
            _lblOneStart.Location = new Point(20, 41);
            _lblOneStart.Name = "_lblOneStart";
            _lblOneStart.Size = new Size(31, 20);
            _lblOneStart.TabIndex = 2;
            _lblOneStart.Values.Text = "Inicio";
            // 
            // _lblOne
            // 
            _lblOne.LabelStyle = LabelStyle.BoldControl;
            _lblOne.Location = new Point(20, 21);
            _lblOne.Name = "_lblOne";
            _lblOne.Size = new Size(126, 20);
            _lblOne.TabIndex = 1;
            _lblOne.Values.Text = "Primer trimestre";
            // 
            // _pageCalificacion
            // 
            _pageCalificacion.AutoHiddenSlideSize = new Size(200, 200);
            _pageCalificacion.Controls.Add(_gbNotaMinima);
            _pageCalificacion.Controls.Add(_gbAsistencia);
            _pageCalificacion.Controls.Add(_gbTipoCalificacion);
            _pageCalificacion.Flags = 65534;
            _pageCalificacion.LastVisibleSet = true;
            _pageCalificacion.MinimumSize = new Size(50, 50);
            _pageCalificacion.Name = "_pageCalificacion";
            _pageCalificacion.Padding = new Padding(10);
            _pageCalificacion.Size = new Size(655, 379);
            _pageCalificacion.Text = "Calificación";
            _pageCalificacion.ToolTipTitle = "";
            _pageCalificacion.UniqueName = "";
            // 
            // _gbNotaMinima
            // 
            _gbNotaMinima.Dock = DockStyle.Top;
            _gbNotaMinima.Location = new Point(10, 120);
            _gbNotaMinima.Name = "_gbNotaMinima";
            _gbNotaMinima.Panel.Controls.Add(_nBPMAN);
            _gbNotaMinima.Panel.Controls.Add(_chPMAN);
            _gbNotaMinima.Panel.Controls.Add(_nBAPR);
            _gbNotaMinima.Panel.Controls.Add(_chAPR);
            _gbNotaMinima.Panel.Controls.Add(_nBNotaMinima);
            _gbNotaMinima.Panel.Controls.Add(_pbNotaMinima);
            _gbNotaMinima.Panel.Controls.Add(_chNotaMinima);
            _gbNotaMinima.Panel.Controls.Add(_lblNotaMinimaInfo);
            _gbNotaMinima.Size = new Size(635, 140);
            _gbNotaMinima.StateCommon.Back.Color1 = Color.White;
            _gbNotaMinima.TabIndex = 4;
            _gbNotaMinima.Values.Heading = "Nota mínima";
            // 
            // _nBPMAN
            // 
            _nBPMAN.Location = new Point(462, 46);
            _nBPMAN.Minimum = new decimal(new int[] { 20, 0, 0, 0 });
            _nBPMAN.Name = "_nBPMAN";
            _nBPMAN.Size = new Size(61, 22);
            _nBPMAN.TabIndex = 8;
            _nBPMAN.TextAlign = HorizontalAlignment.Center;
            _nBPMAN.Value = new decimal(new int[] { 20, 0, 0, 0 });
            // 
            // _chPMAN
            // 
            _chPMAN.Location = new Point(437, 18);
            _chPMAN.Name = "_chPMAN";
            _chPMAN.Size = new Size(180, 20);
            _chPMAN.TabIndex = 7;
            _chPMAN.Values.Text = "Promedio anual";
            _chPMAN.CheckedChanged += new EventHandler(_chPMAN_CheckedChanged);
            // 
            // _nBAPR
            // 
            _nBAPR.Location = new Point(275, 46);
            _nBAPR.Minimum = new decimal(new int[] { 20, 0, 0, 0 });
            _nBAPR.Name = "_nBAPR";
            _nBAPR.Size = new Size(61, 22);
            _nBAPR.TabIndex = 6;
            _nBAPR.TextAlign = HorizontalAlignment.Center;
            _nBAPR.Value = new decimal(new int[] { 20, 0, 0, 0 });
            // 
            // _chAPR
            // 
            _chAPR.Location = new Point(253, 18);
            _chAPR.Name = "_chAPR";
            _chAPR.Size = new Size(184, 20);
            _chAPR.TabIndex = 5;
            _chAPR.Values.Text = "Aprobado / reprobado";
            _chAPR.CheckedChanged += new EventHandler(_chAPR_CheckedChanged);
            // 
            // _nBNotaMinima
            // 
            _nBNotaMinima.Location = new Point(94, 46);
            _nBNotaMinima.Minimum = new decimal(new int[] { 20, 0, 0, 0 });
            _nBNotaMinima.Name = "_nBNotaMinima";
            _nBNotaMinima.Size = new Size(61, 22);
            _nBNotaMinima.TabIndex = 4;
            _nBNotaMinima.TextAlign = HorizontalAlignment.Center;
            _nBNotaMinima.Value = new decimal(new int[] { 20, 0, 0, 0 });
            // 
            // _pbNotaMinima
            // 
            _pbNotaMinima.BackColor = Color.Transparent;
            _pbNotaMinima.Image = Properties.Resources.format_number;
            _pbNotaMinima.Location = new Point(16, 15);
            _pbNotaMinima.Name = "_pbNotaMinima";
            _pbNotaMinima.Size = new Size(32, 32);
            _pbNotaMinima.TabIndex = 2;
            _pbNotaMinima.TabStop = false;
            // 
            // _chNotaMinima
            // 
            _chNotaMinima.Location = new Point(73, 18);
            _chNotaMinima.Name = "_chNotaMinima";
            _chNotaMinima.Size = new Size(180, 20);
            _chNotaMinima.TabIndex = 1;
            _chNotaMinima.Values.Text = "Nota mínima";
            _chNotaMinima.CheckedChanged += new EventHandler(_chNotaMinima_CheckedChanged);
            // 
            // _lblNotaMinimaInfo
            // 
            _lblNotaMinimaInfo.AutoSize = true;
            _lblNotaMinimaInfo.BackColor = Color.Transparent;
            _lblNotaMinimaInfo.Font = new Font("Microsoft Sans Serif", 9F);
            _lblNotaMinimaInfo.Location = new Point(70, 79);
            _lblNotaMinimaInfo.Name = "_lblNotaMinimaInfo";
            _lblNotaMinimaInfo.Size = new Size(451, 30);
            _lblNotaMinimaInfo.TabIndex = 0;
            _lblNotaMinimaInfo.Text = "Las notas por debajo de la mínima se muestran con la mínima.";
            // 
            // _gbAsistencia
            // 
            _gbAsistencia.Location = new Point(10, 269);
            _gbAsistencia.Name = "_gbAsistencia";
            _gbAsistencia.Panel.Controls.Add(_pbAsistencia);
            _gbAsistencia.Panel.Controls.Add(_chCalAsistencia);
            _gbAsistencia.Panel.Controls.Add(_lblAsistenciaInfo);
            _gbAsistencia.Size = new Size(635, 100);
            _gbAsistencia.StateCommon.Back.Color1 = Color.White;
            _gbAsistencia.TabIndex = 3;
            _gbAsistencia.Values.Heading = "Asistencia";
            // 
            // _pbAsistencia
            // 
            _pbAsistencia.BackColor = Color.Transparent;
            _pbAsistencia.Image = Properties.Resources.remove_duplicates;
            _pbAsistencia.Location = new Point(16, 15);
            _pbAsistencia.Name = "_pbAsistencia";
            _pbAsistencia.Size = new Size(32, 32);
            _pbAsistencia.TabIndex = 2;
            _pbAsistencia.TabStop = false;
            // 
            // _chCalAsistencia
            // 
            _chCalAsistencia.Location = new Point(72, 14);
            _chCalAsistencia.Name = "_chCalAsistencia";
            _chCalAsistencia.Size = new Size(122, 20);
            _chCalAsistencia.TabIndex = 1;
            _chCalAsistencia.Values.Text = "Calificar la asistencia";
            _chCalAsistencia.CheckedChanged += new EventHandler(_chCalAsistencia_CheckedChanged);
            // 
            // _lblAsistenciaInfo
            // 
            _lblAsistenciaInfo.AutoSize = true;
            _lblAsistenciaInfo.BackColor = Color.Transparent;
            _lblAsistenciaInfo.Font = new Font("Microsoft Sans Serif", 9F);
            _lblAsistenciaInfo.Location = new Point(69, 40);
            _lblAsistenciaInfo.Name = "_lblAsistenciaInfo";
            _lblAsistenciaInfo.Size = new Size(533, 30);
            _lblAsistenciaInfo.TabIndex = 0;
            _lblAsistenciaInfo.Text = "La asistencia suma a la nota del periodo.";
            // 
            // _gbTipoCalificacion
            // 
            _gbTipoCalificacion.Dock = DockStyle.Top;
            _gbTipoCalificacion.Location = new Point(10, 10);
            _gbTipoCalificacion.Name = "_gbTipoCalificacion";
            _gbTipoCalificacion.Panel.Controls.Add(_rbTipoCalificacion2);
            _gbTipoCalificacion.Panel.Controls.Add(_rbTipoCalificacion1);
            _gbTipoCalificacion.Panel.Controls.Add(_pbTipoCalificacion);
            _gbTipoCalificacion.Size = new Size(635, 110);
            _gbTipoCalificacion.StateCommon.Back.Color1 = Color.White;
            _gbTipoCalificacion.TabIndex = 2;
            _gbTipoCalificacion.Values.Heading = "Tipo de calificación";
            // 
            // _rbTipoCalificacion2
            // 
            _rbTipoCalificacion2.Location = new Point(71, 43);
            _rbTipoCalificacion2.Name = "_rbTipoCalificacion2";
            _rbTipoCalificacion2.Size = new Size(92, 20);
            _rbTipoCalificacion2.TabIndex = 4;
            _rbTipoCalificacion2.Values.Text = "Por dimensiones";
            // 
            // _rbTipoCalificacion1
            // 
            _rbTipoCalificacion1.Location = new Point(71, 17);
            _rbTipoCalificacion1.Name = "_rbTipoCalificacion1";
            _rbTipoCalificacion1.Size = new Size(113, 20);
            _rbTipoCalificacion1.TabIndex = 3;
            _rbTipoCalificacion1.Values.Text = "Por criterios";
            // 
            // _pbTipoCalificacion
            // 
            _pbTipoCalificacion.BackColor = Color.Transparent;
            _pbTipoCalificacion.Image = Properties.Resources.computer_mac_table;
            _pbTipoCalificacion.Location = new Point(16, 15);
            _pbTipoCalificacion.Name = "_pbTipoCalificacion";
            _pbTipoCalificacion.Size = new Size(32, 32);
            _pbTipoCalificacion.TabIndex = 2;
            _pbTipoCalificacion.TabStop = false;
            // 
            // _pageReportes
            // 
            _pageReportes.AutoHiddenSlideSize = new Size(200, 200);
            _pageReportes.Controls.Add(_gbReportes);
            _pageReportes.Flags = 65534;
            _pageReportes.LastVisibleSet = true;
            _pageReportes.MinimumSize = new Size(50, 50);
            _pageReportes.Name = "_pageReportes";
            _pageReportes.Size = new Size(655, 379);
            _pageReportes.Text = "Reportes";
            _pageReportes.ToolTipTitle = "";
            _pageReportes.UniqueName = "";
            // 
            // _gbReportes
            // 
            _gbReportes.Location = new Point(10, 10);
            _gbReportes.Name = "_gbReportes";
            _gbReportes.Panel.Controls.Add(_pbReportes);
            _gbReportes.Panel.Controls.Add(_chUseNewReport);
            _gbReportes.Panel.Controls.Add(_lblReportesInfo);
            _gbReportes.Size = new Size(635, 124);
            _gbReportes.StateCommon.Back.Color1 = Color.White;
            _gbReportes.TabIndex = 4;
            _gbReportes.Values.Heading = "Reportes";
            // 
            // _pbReportes
            // 
            _pbReportes.BackColor = Color.Transparent;
            _pbReportes.Image = Properties.Resources.pdf_file_format_15266347;
            _pbReportes.Location = new Point(21, 19);
            _pbReportes.Name = "_pbReportes";
            _pbReportes.Size = new Size(32, 32);
            _pbReportes.TabIndex = 2;
            _pbReportes.TabStop = false;
            // 
            // _chUseNewReport
            // 
            _chUseNewReport.Location = new Point(64, 20);
            _chUseNewReport.Name = "_chUseNewReport";
            _chUseNewReport.Size = new Size(147, 20);
            _chUseNewReport.TabIndex = 1;
            _chUseNewReport.Values.Text = "Usar los reportes PDF nuevos";
            // 
            // _lblReportesInfo
            // 
            _lblReportesInfo.AutoSize = true;
            _lblReportesInfo.BackColor = Color.Transparent;
            _lblReportesInfo.Font = new Font("Microsoft Sans Serif", 9F);
            _lblReportesInfo.Location = new Point(83, 46);
            _lblReportesInfo.Name = "_lblReportesInfo";
            _lblReportesInfo.Size = new Size(500, 15);
            _lblReportesInfo.TabIndex = 0;
            _lblReportesInfo.Text = "Elige el formato de los reportes PDF.";
            // 
            // _pageActualizacion
            // 
            _pageActualizacion.AutoHiddenSlideSize = new Size(200, 200);
            _pageActualizacion.Controls.Add(_gbActualizacion);
            _pageActualizacion.Flags = 65534;
            _pageActualizacion.LastVisibleSet = true;
            _pageActualizacion.MinimumSize = new Size(50, 50);
            _pageActualizacion.Name = "_pageActualizacion";
            _pageActualizacion.Padding = new Padding(10);
            _pageActualizacion.Size = new Size(655, 379);
            _pageActualizacion.Text = "Actualización";
            _pageActualizacion.ToolTipTitle = "";
            _pageActualizacion.UniqueName = "";
            // 
            // _gbActualizacion
            // 
            _gbActualizacion.Location = new Point(10, 10);
            _gbActualizacion.Name = "_gbActualizacion";
            _gbActualizacion.Panel.Controls.Add(_pbActualizacion);
            _gbActualizacion.Panel.Controls.Add(_chBuscarActualizacion);
            _gbActualizacion.Panel.Controls.Add(_lblActualizacionInfo);
            _gbActualizacion.Size = new Size(635, 124);
            _gbActualizacion.StateCommon.Back.Color1 = Color.White;
            _gbActualizacion.TabIndex = 3;
            _gbActualizacion.Values.Heading = "Actualización";
            // 
            // _pbActualizacion
            // 
            _pbActualizacion.BackColor = Color.Transparent;
            _pbActualizacion.Image = Properties.Resources.computer_update;
            _pbActualizacion.Location = new Point(21, 19);
            _pbActualizacion.Name = "_pbActualizacion";
            _pbActualizacion.Size = new Size(32, 32);
            _pbActualizacion.TabIndex = 2;
            _pbActualizacion.TabStop = false;
            // 
            // _chBuscarActualizacion
            // 
            _chBuscarActualizacion.Location = new Point(64, 20);
            _chBuscarActualizacion.Name = "_chBuscarActualizacion";
            _chBuscarActualizacion.Size = new Size(343, 20);
            _chBuscarActualizacion.TabIndex = 1;
            _chBuscarActualizacion.Values.Text = "Buscar actualizaciones al iniciar";
            // 
            // _lblActualizacionInfo
            // 
            _lblActualizacionInfo.AutoSize = true;
            _lblActualizacionInfo.BackColor = Color.Transparent;
            _lblActualizacionInfo.Font = new Font("Microsoft Sans Serif", 9F);
            _lblActualizacionInfo.Location = new Point(83, 46);
            _lblActualizacionInfo.Name = "_lblActualizacionInfo";
            _lblActualizacionInfo.Size = new Size(460, 30);
            _lblActualizacionInfo.TabIndex = 0;
            _lblActualizacionInfo.Text = "El programa busca una versión nueva al iniciar.";
            // 
            // _panelButtons
            // 
            _panelButtons.Controls.Add(_Accept);
            _panelButtons.Controls.Add(_Cancel);
            _panelButtons.Dock = DockStyle.Bottom;
            _panelButtons.Location = new Point(0, 461);
            _panelButtons.Name = "_panelButtons";
            _panelButtons.Size = new Size(754, 50);
            _panelButtons.TabIndex = 3;
            // 
            // _Accept
            // 
            _Accept.Location = new Point(577, 11);
            _Accept.Name = "_Accept";
            _Accept.Size = new Size(80, 25);
            _Accept.TabIndex = 7;
            _Accept.Values.Text = "Guardar";
            _Accept.Click += new EventHandler(_Accept_Click);
            // 
            // _Cancel
            // 
            _Cancel.Location = new Point(663, 11);
            _Cancel.Name = "_Cancel";
            _Cancel.Size = new Size(80, 25);
            _Cancel.TabIndex = 6;
            _Cancel.Values.Text = "Cancelar";
            _Cancel.Click += new EventHandler(_Cancel_Click);
            // 
            // SettingsView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(754, 511);
            Controls.Add(_navigator);
            Controls.Add(_panelButtons);
            Controls.Add(_panelHeader);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "SettingsView";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Configuración";
            FormClosing += new FormClosingEventHandler(SettingsView_FormClosing);
            ((ISupportInitialize)_panelHeader).EndInit();
            _panelHeader.ResumeLayout(false);
            _panelHeader.PerformLayout();
            ((ISupportInitialize)_pbHeader).EndInit();
            ((ISupportInitialize)_navigator).EndInit();
            _navigator.ResumeLayout(false);
            ((ISupportInitialize)_pageGeneral).EndInit();
            _pageGeneral.ResumeLayout(false);
            ((ISupportInitialize)_gbDatos.Panel).EndInit();
            _gbDatos.Panel.ResumeLayout(false);
            _gbDatos.Panel.PerformLayout();
            ((ISupportInitialize)_gbDatos).EndInit();
            _gbDatos.ResumeLayout(false);
            ((ISupportInitialize)_Turno).EndInit();
            ((ISupportInitialize)_CBUnidadEducativa).EndInit();
            ((ISupportInitialize)_Distrito).EndInit();
            ((ISupportInitialize)_Departamento).EndInit();
            ((ISupportInitialize)_pageLogotipo).EndInit();
            _pageLogotipo.ResumeLayout(false);
            ((ISupportInitialize)_gbLogotipo.Panel).EndInit();
            _gbLogotipo.Panel.ResumeLayout(false);
            ((ISupportInitialize)_gbLogotipo).EndInit();
            _gbLogotipo.ResumeLayout(false);
            ((ISupportInitialize)_LogoCurso).EndInit();
            ((ISupportInitialize)_pagePeriodos).EndInit();
            _pagePeriodos.ResumeLayout(false);
            _pagePeriodos.PerformLayout();
            ((ISupportInitialize)_pageCalificacion).EndInit();
            _pageCalificacion.ResumeLayout(false);
            ((ISupportInitialize)_gbNotaMinima.Panel).EndInit();
            _gbNotaMinima.Panel.ResumeLayout(false);
            _gbNotaMinima.Panel.PerformLayout();
            ((ISupportInitialize)_gbNotaMinima).EndInit();
            _gbNotaMinima.ResumeLayout(false);
            ((ISupportInitialize)_pbNotaMinima).EndInit();
            ((ISupportInitialize)_gbAsistencia.Panel).EndInit();
            _gbAsistencia.Panel.ResumeLayout(false);
            _gbAsistencia.Panel.PerformLayout();
            ((ISupportInitialize)_gbAsistencia).EndInit();
            _gbAsistencia.ResumeLayout(false);
            ((ISupportInitialize)_pbAsistencia).EndInit();
            ((ISupportInitialize)_gbTipoCalificacion.Panel).EndInit();
            _gbTipoCalificacion.Panel.ResumeLayout(false);
            _gbTipoCalificacion.Panel.PerformLayout();
            ((ISupportInitialize)_gbTipoCalificacion).EndInit();
            _gbTipoCalificacion.ResumeLayout(false);
            ((ISupportInitialize)_pbTipoCalificacion).EndInit();
            ((ISupportInitialize)_pageReportes).EndInit();
            _pageReportes.ResumeLayout(false);
            ((ISupportInitialize)_gbReportes.Panel).EndInit();
            _gbReportes.Panel.ResumeLayout(false);
            _gbReportes.Panel.PerformLayout();
            ((ISupportInitialize)_gbReportes).EndInit();
            _gbReportes.ResumeLayout(false);
            ((ISupportInitialize)_pbReportes).EndInit();
            ((ISupportInitialize)_pageActualizacion).EndInit();
            _pageActualizacion.ResumeLayout(false);
            ((ISupportInitialize)_gbActualizacion.Panel).EndInit();
            _gbActualizacion.Panel.ResumeLayout(false);
            _gbActualizacion.Panel.PerformLayout();
            ((ISupportInitialize)_gbActualizacion).EndInit();
            _gbActualizacion.ResumeLayout(false);
            ((ISupportInitialize)_pbActualizacion).EndInit();
            ((ISupportInitialize)_panelButtons).EndInit();
            _panelButtons.ResumeLayout(false);
            ResumeLayout(false);
        }

        private IContainer components = null;
        private PowersoftPanel _panelHeader;
        private PowersoftLabel _lblHeaderDescription;
        private PowersoftLabel _lblHeaderTitle;
        private PowersoftNavigator _navigator;
        private PowersoftPage _pageGeneral;
        private PowersoftGroupBox _gbDatos;
        private PowersoftTextBox _Ci;
        private PowersoftTextBox _Profesor;
        private PowersoftTextBox _Director;
        private PowersoftTextBox _SIE;
        private PowersoftTextBox _Direccion;
        private PowersoftLabel _lblCi;
        private PowersoftLabel _lblProfesor;
        private PowersoftLabel _lblDirector;
        private PowersoftLabel _lblSie;
        private PowersoftLabel _lblDireccion;
        private PowersoftComboBox _CBUnidadEducativa;
        private PowersoftComboBox _Distrito;
        private PowersoftLabel _lblUnidadEducativa;
        private PowersoftLabel _lblDistrito;
        private PowersoftComboBox _Departamento;
        private PowersoftLabel _lblDepartamento;
        private PowersoftPage _pagePeriodos;
        private PowersoftPage _pageCalificacion;
        private PowersoftPage _pageActualizacion;
        private PictureBox _pbHeader;
        private PowersoftLabel _lblEmail;
        private PowersoftTextBox _Email;
        private PowersoftTextBox _Celular;
        private PowersoftLabel _lblCelular;
        private PowersoftGroupBox _gbTipoCalificacion;
        private PictureBox _pbTipoCalificacion;
        private PowersoftGroupBox _gbActualizacion;
        private PictureBox _pbActualizacion;
        private PowersoftCheckBox _chBuscarActualizacion;
        private Label _lblActualizacionInfo;
        private PowersoftPanel _panelButtons;
        private PowersoftButton _Accept;
        private PowersoftButton _Cancel;
        private PowersoftPage _pageLogotipo;
        private PowersoftGroupBox _gbLogotipo;
        private PictureBox _LogoCurso;
        private PowersoftButton _LengthLogotipo;
        private PowersoftGroupBox _gbAsistencia;
        private PictureBox _pbAsistencia;
        private PowersoftCheckBox _chCalAsistencia;
        private Label _lblAsistenciaInfo;
        private PowersoftGroupBox _gbNotaMinima;
        private PictureBox _pbNotaMinima;
        private PowersoftCheckBox _chNotaMinima;
        private Label _lblNotaMinimaInfo;
        /// <summary>
        /// Shared by the NotaMinima and Nota properties and by key 1 of NotasMinimas, so writing
        /// through any one of them changes what the others read.
        /// </summary>
        private PowersoftNumericUpDown _nBNotaMinima;
        private PowersoftCheckBox _chTecnico;
        /// <summary>
        /// Filled only by the designer item list. The presenter sets it through the Turno text
        /// property, not through a data source.
        /// </summary>
        private PowersoftComboBox _Turno;
        private PowersoftLabel _lblTurno;
        private Label _reqCi;
        private Label _reqProfesor;
        private Label _reqTurno;
        private Label _reqSie;
        private Label _reqDistrito;
        private Label _reqUnidadEducativa;
        private Label _reqDepartamento;
        private PowersoftDateTimePicker _DateThreeEnd;
        private PowersoftDateTimePicker _DateThreeStart;
        private PowersoftLabel _lblThreeEnd;
        private PowersoftLabel _lblThreeStart;
        private PowersoftLabel _lblThree;
        private PowersoftDateTimePicker _DateTwoEnd;
        private PowersoftDateTimePicker _DateTwoStart;
        private PowersoftLabel _lblTwoEnd;
        private PowersoftLabel _lblTwoStart;
        private PowersoftLabel _lblTwo;
        private PowersoftDateTimePicker _dateOneEnd;
        private PowersoftDateTimePicker _dateOneStart;
        private PowersoftLabel _lblOneEnd;
        private PowersoftLabel _lblOneStart;
        private PowersoftLabel _lblOne;
        private PowersoftRadioButton _rbTipoCalificacion2;
        /// <summary>
        /// When checked, this button makes TipoCalificacion return true. _rbTipoCalificacion2
        /// corresponds to false.
        /// </summary>
        private PowersoftRadioButton _rbTipoCalificacion1;
        private Label _reqLugar;
        /// <summary>
        /// Written both by the Lugar setter and by the district selection handler, so whichever
        /// runs last decides the shown text.
        /// </summary>
        private PowersoftTextBox _Lugar;
        private PowersoftLabel _lblLugar;
        private PowersoftNumericUpDown _nBPMAN;
        private PowersoftCheckBox _chPMAN;
        private PowersoftNumericUpDown _nBAPR;
        private PowersoftCheckBox _chAPR;
        private PowersoftPage _pageReportes;
        private PowersoftGroupBox _gbReportes;
        private PictureBox _pbReportes;
        private PowersoftCheckBox _chUseNewReport;
        private Label _lblReportesInfo;
    }
}
