/*
 * Edits page-layout settings through a view: the constructor picks one of two settings objects
 * from the host's selected menu, then copies its values into the view. Save reverses the copy,
 * parsing margin text back to numbers, and hands the updated object to the repository. Both
 * directions use the same Settings instance, so Save writes back to whichever object the
 * constructor chose.
 */
using System;
using JALVIVIK.Models;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Models.Models;

namespace JALVIVIK.Modules.ProvisionModule
{
  public class PageSetupPresenter
  {
    private readonly IPageSetup _view;
    private readonly IPageSettingsRepository _repository;
    private PageSettings _settings;

    public PageSetupPresenter(IPageSetup view)
    {
      _view = view;
      _repository = RepositoryFactory.GetPageSettingsRepository();

      // If the selected menu matches the resolved string, the note settings are used; any other
      // menu gets the attendance settings.
      if (ProvisionCommandFacade.ModuleHandler.Host.GetSelectedMenu().Equals(StringTable.Resolve(1883171368)))
      {
        Settings = AppData.PageSettingsNote;
      }
      else
      {
        Settings = AppData.PageSettingsAttendance;
      }

      LoadView();
    }

    private PageSettings Settings
    {
      get { return _settings; }
      set { _settings = value; }
    }

    private void LoadView()
    {
      // Margins are numbers in the settings but text in the view, so they are formatted here and
      // parsed back by ParseMargin in Save.
      _view.MarginLeft = Settings.Margins.Left.ToString();
      _view.MarginRight = Settings.Margins.Right.ToString();
      _view.MarginTop = Settings.Margins.Top.ToString();
      _view.MarginBottom = Settings.Margins.Bottom.ToString();
      _view.Orientation = Settings.Landscape;
      _view.ScalePage = Settings.Scale;
      _view.PaperSize = Settings.PaperSize;
      _view.Header = Settings.FontHeader;
      _view.Body = Settings.FontBody;
      _view.AlternateColor = Settings.AlternateRowColor;
      _view.PaddingLeft = Settings.Paddings.Left;
      _view.PaddingRight = Settings.Paddings.Right;
      _view.PaddingTop = Settings.Paddings.Top;
      _view.PaddingBottom = Settings.Paddings.Bottom;
      _view.ClampLines = Settings.ClampLines;
      _view.WidthColumnName = Settings.WidthColumnName;
    }

    /// <summary>
    /// Removes every occurrence of the resolved substring, trims, then parses with the current
    /// culture; null text, empty text or non-numeric text throws.
    /// </summary>
    private static float ParseMargin(string text)
    {
      string value = text.Replace(StringTable.Resolve(1883171387), string.Empty).Trim();
      return float.Parse(value);
    }

    public void Save()
    {
      try
      {
        // Margins are parsed first, so a bad margin throws before Upsert, though margins parsed
        // earlier are already written into Settings.
        Settings.Margins.Left = ParseMargin(_view.MarginLeft);
        Settings.Margins.Right = ParseMargin(_view.MarginRight);
        Settings.Margins.Top = ParseMargin(_view.MarginTop);
        Settings.Margins.Bottom = ParseMargin(_view.MarginBottom);
        Settings.Landscape = _view.Orientation;
        Settings.Scale = _view.ScalePage;
        Settings.PaperSize = _view.PaperSize;
        Settings.FontHeader = _view.Header;
        Settings.FontBody = _view.Body;
        Settings.AlternateRowColor = _view.AlternateColor;
        Settings.Paddings.Left = _view.PaddingLeft;
        Settings.Paddings.Right = _view.PaddingRight;
        Settings.Paddings.Top = _view.PaddingTop;
        Settings.Paddings.Bottom = _view.PaddingBottom;
        Settings.ClampLines = _view.ClampLines;
        Settings.WidthColumnName = _view.WidthColumnName;
        _repository.Upsert(Settings);
      }
      catch (Exception)
      {
        throw;
      }
    }
  }
}
