/*
 * A modal date-picker dialog that holds one selected calendar date and passes save and delete
 * clicks to whatever subscribes to its events. Set EditMode before Fecha: the Fecha setter checks
 * the mode to retitle the window and clear old selections, and setting Add afterwards would
 * replace the date with the current time. The subscriber decides what happens and may close the
 * dialog through CloseView.
 */
using JALVIVIK.Infrastructure.Enums;
using JALVIVIK.Presentation.Views.ViewContracts;
using Powersoft.Controls.Toolkit;
using System;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views
{
    /// <summary>
    /// Calendario de seleccion de fecha
    /// </summary>
    
    public partial class MonthView : PowersoftForm, IMonthView
    {
        private DataFormEditMode cgbbEditMode;

        #region Constructor
        public MonthView()
        {
            InitializeComponent();
        }
        #endregion

        #region Propiedades
        public DateTime Fecha
        {
            get
            {
                // Only the start of the range is returned, so a multi-day selection yields its
                // first day.
                return this.monthCalendar.SelectionRange.Start;
            }
            set
            {
                if (cgbbEditMode == DataFormEditMode.Edit)
                {
                    // The custom format uses the current culture's date separator, so 5 March 2024
                    // shows as "05/03/2024" under a slash culture.
                    Text = @"Seleccione Feha para la actividad el " + value.ToString(@"dd/MM/yyyy");
                    this.monthCalendar.SelectionRanges.Clear();
                }

                // Both range ends and both selection bounds get the same value, so the selection
                // is exactly one day.
                this.monthCalendar.SelectionRange.End = value;
                this.monthCalendar.SelectionRange.Start = value;
                this.monthCalendar.SelectionStart = value;
                this.monthCalendar.SelectionEnd = value;
                this.monthCalendar.ViewStart = value;
            }
        }

        public DataFormEditMode EditMode
        {
            get { return cgbbEditMode; }
            set
            {
                cgbbEditMode = value;
                // Each assignment forces Manual selection mode, whatever mode value is passed.
                this.monthCalendar.SelectionMode = CustomControls.MonthCalendarSelectionMode.Manual;

                if (value == DataFormEditMode.Add)
                {
                    // DateTime.Now is read separately for each assignment and keeps the time of
                    // day.
                    this.monthCalendar.SelectionStart = DateTime.Now;
                    this.monthCalendar.SelectionEnd = DateTime.Now;
                    this.monthCalendar.SelectionRange.Start = DateTime.Now;
                    this.monthCalendar.SelectionRange.End = DateTime.Now;
                }
            }
        }
        #endregion

        #region Eventos
        public event Action SaveFecha;
        public event Action DeleteFecha;

        // Button click
        private void cmdDeleteSave_Click(object sender, EventArgs e)
        {
                // With no subscriber, the click does nothing and the dialog stays open.
                DeleteFecha?.Invoke();
        }

        // Button click
        private void cmdUpdateSave_Click(object sender, EventArgs e)
        {
                SaveFecha?.Invoke();
        }

        // Button click
        private void cmdCancelClose_Click(object sender, EventArgs e)
        {
            // Cancel closes without raising either event.
            Close();
        }
        #endregion

        #region Métodos Publicos
        public void MessageError(string message, string title)
        {
            PowersoftMessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }

        public void OpenView()
        {
            // ShowDialog blocks the caller until the form closes.
            ShowDialog();
        }

        public void CloseView()
        {
            Close();
        }
        #endregion
    }
}
