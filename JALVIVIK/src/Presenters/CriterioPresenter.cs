/*
 * Runs an add/edit dialog for one Criterio, which is a description tied to a Dimension. The
 * constructor subscribes to the view's SaveCriterio and DeleteCriterio events, so the handlers
 * stay private. Saving copies the view into Criterio and asks the Verify handler whether the entry
 * exists. It then either shows a localized error with the dialog open, or closes it and raises
 * Save; deleting closes the view and raises Delete.
 */
using System;
using JALVIVIK.Localization;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Events;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Presenters
{
    public class CriterioPresenter
    {
        #region Fields and Properties

        private readonly ICriterioView _view;
        private readonly IDimensionRepository _dimensionRepository;
        public event Action Save;
        public event Action Delete;
        public EventHandler<VerifyEventArgs> Verify;
        private Criterio _criterio;

        public Criterio Criterio
        {
            get { return _criterio; }
            set { _criterio = value; }
        }

        #endregion

        public CriterioPresenter(ICriterioView view)
        {
            _view = view;
            _dimensionRepository = RepositoryFactory.GetDimensionRepository();

            _view.SaveCriterio += SaveCriterio;
            _view.DeleteCriterio += DeleteCriterio;

            // The dimension choices are loaded once, when the presenter is constructed.
            _view.Dimensiones = _dimensionRepository.GetAll();
        }
        #region Events

        private void DeleteCriterio()
        {
            _view.CloseView();
            if (Delete != null)
            {
                Delete();
            }
        }

        private void SaveCriterio()
        {
            SetCriterioFromView();

            // The Verify handler sets Exists to report a duplicate. Criterio already holds the
            // edited values, even if the save is refused.
            var e = new VerifyEventArgs();
            Verify(this, e);

            if (e.Exists)
            {
                // Informacion ya existente,
                _view.MessageError(LocalizationManager.GetLocalizedString(StringId.Save), LocalizationManager.GetLocalizedString(StringId.InfoExists));
                return;
            }

            _view.CloseView();
            if (Save != null)
            {
                Save();
            }
        }

        public void Edit()
        {
            // A null or empty description selects New mode; anything else selects Edit.
            _view.EditMode = string.IsNullOrEmpty(Criterio.Descripcion) ? Infrastructure.Enums.DataFormEditMode.New : Infrastructure.Enums.DataFormEditMode.Edit;

            SetViewFromCriterio();
            _view.OpenView();
        }
        
        /// <summary>
        /// The dimension is shown in both modes, and the description only when editing.
        /// </summary>
        void SetViewFromCriterio()
        {
            if (_view.EditMode.Equals(Infrastructure.Enums.DataFormEditMode.Edit))
            {
                _view.Dimension = Criterio.Dimension;
                _view.Descripcion = Criterio.Descripcion;
                return;
            }

            _view.Dimension = Criterio.Dimension;
        }

        void SetCriterioFromView()
        {
            Criterio.Dimension = _view.Dimension;
            // The description is trimmed before it is stored.
            Criterio.Descripcion = _view.Descripcion.Trim();
        }
        #endregion
    }
}
