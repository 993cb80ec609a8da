/*
 * Runs an add/edit dialog for one CriterioInicial, which is a description tied to a Materia. The
 * owner sets Criterio and Verify, subscribes to Save or Delete, and calls Edit; the view calls
 * SaveCriterio or DeleteCriterio back. Saving copies the view into Criterio and asks Verify
 * whether that entry already exists. It then either shows an error with the dialog still open, or
 * closes it and raises Save.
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
    public class CriterioInicialPresenter
    {
        #region Fields and Properties

        private readonly ICriterioInicialView _view;
        private readonly IMateriaRepository _materiaRepository;
        public event Action Save;
        public event Action Delete;
        public EventHandler<VerifyEventArgs> Verify;
        private CriterioInicial _criterio;

        public CriterioInicial Criterio
        {
            get { return _criterio; }
            set { _criterio = value; }
        }

        #endregion

        /// <summary>
        /// The view's Curso must already be set, because the subject list it offers is loaded by
        /// that course's level id.
        /// </summary>
        public CriterioInicialPresenter(ICriterioInicialView view)
        {
            _view = view;
            _view.SetController(this);
            _materiaRepository = RepositoryFactory.GetMateriaRepository();
            _view.Materias = _materiaRepository.GetByNivel(_view.Curso.nivel.id);
        }

        #region Events

        public void DeleteCriterio()
        {
            _view.CloseView();
            if (Delete != null)
            {
                Delete();
            }
        }

        public void SaveCriterio()
        {
            SetCriterioFromView();

            // The Verify handler reports a duplicate by setting Exists. Criterio already holds the
            // edited values at this point, even when the save is then refused.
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
            // A null or empty description means a new entry, in which case only the subject is
            // pushed to the view. Otherwise the subject and the description are both shown.
            _view.EditMode = string.IsNullOrEmpty(Criterio.Descripcion) ? Infrastructure.Enums.DataFormEditMode.New : Infrastructure.Enums.DataFormEditMode.Edit;

            SetViewFromCriterio();
            _view.OpenView();
        }
        
        void SetViewFromCriterio()
        {
            if (_view.EditMode.Equals(Infrastructure.Enums.DataFormEditMode.Edit))
            {
                _view.Materia = Criterio.Materia;
                _view.Descripcion = Criterio.Descripcion;
                return;
            }

            _view.Materia = Criterio.Materia;
        }

        void SetCriterioFromView()
        {
            Criterio.Materia = _view.Materia;
            // Trim is applied to the view's text, so leading and trailing spaces are dropped
            // before the description is stored in Criterio.
            Criterio.Descripcion = _view.Descripcion.Trim();
        }
        #endregion
    }
}
