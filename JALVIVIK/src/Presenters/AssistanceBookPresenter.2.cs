/*
 * Configures an attendance book view and forwards user commands to the per-page presenter. Courses
 * at level "BT" or "BS" that are not AreaTecnica get fixed week labels through Months. All others
 * get the period list through Periodos. The remaining methods act on the AssistancePresenter
 * stored in the selected page's Tag.
 */
namespace JALVIVIK.Presentation.Presenters
{
  using JALVIVIK.Models;
  using JALVIVIK.Models.DataModels;
  using JALVIVIK.Presentation.Views.ViewContracts;
  using System;

  internal class AssistanceBookPresenter :IDisposable
  {
    readonly IAssistanceBookControl _View;
    public string Name;
    /// <summary>
    /// Eleven labels: an opening, nine weeks and an exam.
    /// </summary>
    readonly string[] months = new string[] { "INAUGURACIÓN", "SEMANA 1", "SEMANA 2", "SEMANA 3", "SEMANA 4", "SEMANA 5", "SEMANA 6", "SEMANA 7", "SEMANA 8", "SEMANA 9", "EXAMEN" };

    public AssistanceBookPresenter(IAssistanceBookControl view)
    {
      _View = view; _View.SetController(this);
      Name = "Asistencia";

      if (_View.CursoMateria.curso.nivel.abreviatura.Equals("BT") || _View.CursoMateria.curso.nivel.abreviatura.Equals("BS"))
      {
        if (!_View.CursoMateria.AreaTecnica)
        {
          // Returning here means Periodos is never set for these courses.
          _View.Months = months;
          return;
        }
      }

      _View.Periodos = AppData.Periodos;
    }

    ~AssistanceBookPresenter()
    {

    }

    #region Methods
    public int GetSelectedPeriodo()
    {
      if (_View.SelectedPage != null)
      {
        // The page's TextDescription must be an integer string; int.Parse throws FormatException
        // otherwise. No selected page yields 0.
        var value = int.Parse(_View.SelectedPage.TextDescription);
        return value;
      }
      else return 0;
    }

    public string PreviewPdf()
    {
      // Assumes a page is selected and its Tag holds an AssistancePresenter; otherwise this
      // throws, unlike the checked Undo and Redo.
      var control = _View.SelectedPage.Tag as AssistancePresenter;
      return control.GeneratePdf();
    }

    public void OnChangeValue()
    {
      _View.OnChangeValue();
    }

    public void OpenEditAssists(IAssistanceEditView view)
    {
      var control = _View.SelectedPage.Tag as AssistancePresenter;
      control.EditColumns(view);
    }

    public void UpdateButtons()
    {
      // The type check makes pages without an AssistancePresenter a no-op. SelectedPage itself
      // must not be null.
      if( _View.SelectedPage.Tag is AssistancePresenter)
      {
        ( _View.SelectedPage.Tag as AssistancePresenter).UpdateButtons();
      }
    }

    public void Undo()
    {
      if (_View.SelectedPage.Tag is AssistancePresenter)
      {
        ( _View.SelectedPage.Tag as AssistancePresenter).Undo();
      }
    }

    public void Redo()
    {
      if (_View.SelectedPage.Tag is AssistancePresenter)
      {
        ( _View.SelectedPage.Tag as AssistancePresenter).Redo();
      }
    }

    public void Dispose()
    {
      // Stops the empty finalizer from running once Dispose has been called.
      GC.SuppressFinalize(this);
    }
    #endregion
  }
}
