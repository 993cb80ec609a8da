/*
 * Routes the main window's menu commands to their handlers. A context-menu entry that carries a
 * course-subject pair becomes a calendar appointment. Import and export commands go to the
 * presenter stored in the Tag of the active student or register page. The indicators command
 * writes an embedded document template to a temporary file and opens it in the word processor.
 * Each handler does nothing when its page, tag or presenter is missing, and disposal releases one
 * extra owned component before the base form.
 */
namespace JALVIVIK.Presentation.Views
{
  using JALVIVIK.Core.Interfaces;
  using JALVIVIK.Infrastructure;
  using JALVIVIK.Models;
  using JALVIVIK.Models.DataModels;
  using JALVIVIK.Presentation.Presenters;
  using JALVIVIK.Presentation.Views.ViewContracts;
  using CP.Recursos.Properties;
  using DevComponents.DotNetBar.Schedule;
  using DevComponents.Schedule.Model;
  using Powersoft.Controls.Navigator;
  using Powersoft.Controls.Toolkit;
  using System;
  using System.ComponentModel.Composition;
  using System.Diagnostics;
  using System.IO;
  using System.Windows.Forms;

  /// <summary>
  /// Main view of the application
  /// </summary>
  public partial class MainView : PowersoftForm, IMainView
  {
    /// <summary>
    /// Ons the calendar item popup opening.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The e event data.</param>
    private void OnCalendarItemPopupOpening(object sender, EventArgs e)
    {
      // Only context-menu items whose Tag holds a CursoMateria create an appointment; any other
      // sender is ignored.
      PowersoftContextMenuItem item = sender as PowersoftContextMenuItem;
      if (item != null)
      {
        CursoMateria cm = item.Tag as CursoMateria;
        if (cm != null)
        {
          // The default slot is today from 08:00 to 08:40, used when the calendar has no complete
          // selection.
          DateTime toDay = DateTime.Today.AddHours(8);
          DateTime toDayNext = toDay.AddMinutes(40);
          DateTime? dtStart = this.calendarView1.DateSelectionStart;
          // The selection replaces the default only when both start and end are set; with only a
          // start, the 08:00 to 08:40 slot is kept.
          if (dtStart != null)
          {
            dtStart = this.calendarView1.DateSelectionEnd;
            if (dtStart != null)
            {
              dtStart = this.calendarView1.DateSelectionStart;
              toDay = dtStart.Value;
              dtStart = this.calendarView1.DateSelectionEnd;
              toDayNext = dtStart.Value;
            }
          }

          // creates an appointment
          Appointment Apt = CreateAppointment(cm.materia.abreviatura, AppData.Grados[cm.curso.grado] + " - " + cm.curso.paralelo + " - " + cm.curso.nivel.abreviatura, cm.materia.abreviatura + " - " + AppData.Grados[cm.curso.grado] + " - " + cm.curso.paralelo + " - " + cm.curso.nivel.abreviatura, toDay, toDayNext);
          // Brings the new appointment into view in the calendar.
          this.calendarView1.EnsureVisible(Apt);
        }
      }
    }

    /// <summary>
    /// Ons the import SIGED estudiante.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The e event data.</param>
    private void OnImportSigedEstudiante(object sender, EventArgs e)
    {
      if (this.ActivePageEstudiante != null)
      {
        // The page's Tag holds its presenter; a page whose Tag is another type gets no import.
        StudentPresenter presenter = this.ActivePageEstudiante.Tag as StudentPresenter;
        if (presenter != null)
        {
          presenter.ImportSigedPdf();
        }
      }
    }

    /// <summary>
    /// Ons the export excel registro.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The e event data.</param>
    private void OnExportExcelRegistro(object sender, EventArgs e)
    {
      if (this.ActivePageRegistro != null)
      {
        // Regular register pages are tried first, and returning stops one page from also being
        // matched below.
        NoteBookPresenter _presenter = this.ActivePageRegistro.Tag as NoteBookPresenter;
        if (_presenter != null)
        {
          _presenter.ExportarEstadisticaExcel();
          return;
        }

        // Early-education register pages use a separate presenter with the same export call; if
        // neither type matches, nothing happens.
        NoteBookInicialPresenter _presenterInicial = this.ActivePageRegistro.Tag as NoteBookInicialPresenter;
        if (_presenterInicial != null)
        {
          _presenterInicial.ExportarEstadisticaExcel();
          return;
        }
      }
    }

    /// <summary>
    /// Ons the indicadores educacion inicial.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The e event data.</param>
    private void OnIndicadoresEducacionInicial(object sender, EventArgs e)
    {
      try
      {
        // The embedded template bytes are written to a temporary .docx path so the word processor
        // can open them as a file.
        string tmpFile = UtilsFileInfo.GetTempFile(".docx");
        File.WriteAllBytes(tmpFile, Templates.INDICADORES_NIVEL_INICIAL);
        // The executable path is fixed; if it is absent or the write fails, the exception is
        // caught below and its message is shown with the "Indicadores Nivel Inicial" title.
        Process.Start(@"C:\Program Files (x86)\Microsoft Office\root\Office16\WINWORD.EXE", tmpFile);
      }
      catch (Exception exc)
      {
        MessageError(exc.Message, "Indicadores Nivel Inicial");
      }
    }

    protected override void Dispose(bool disposing)
    {
      // components is released only on explicit disposal and only if it exists, while base disposal runs
      // in every case.
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }
  }
}
