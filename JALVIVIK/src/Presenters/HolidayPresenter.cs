/*
 * Names a class date as a holiday. The caller puts the date into the view and opens it; the view
 * asks this presenter before it closes with OK, and the presenter accepts only a named holiday.
 */
using JALVIVIK.Infrastructure.Enums;
using JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Presenters
{
    public class HolidayPresenter
    {
        private readonly IHolidayView _view;

        public HolidayPresenter(IHolidayView view)
        {
            _view = view;
            _view.EditMode = DataFormEditMode.New;
            _view.SetController(this);
        }

        /// <summary>
        /// True when the holiday can be kept; without a description the view shows why and stays
        /// open.
        /// </summary>
        public bool Save()
        {
            if (string.IsNullOrWhiteSpace(_view.Descripcion))
            {
                _view.MessageError("Escriba el nombre del feriado.");
                return false;
            }
            return true;
        }
    }
}
