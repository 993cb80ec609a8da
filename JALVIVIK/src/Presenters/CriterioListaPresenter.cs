/*
 * Runs an add/edit dialog for one Material, exposed as UtilEscolar, with a category, a quantity
 * and a description. The owner sets UtilEscolar and Verify, subscribes to Save or Delete, and
 * calls Edit. The view, given this presenter through SetController, calls SaveMaterial or
 * DeleteMaterial. Saving copies the view into the material and asks Verify whether it already
 * exists; it then either keeps the dialog open with a localized error or closes it and raises
 * Save.
 */
using System;
using System.Collections.Generic;
using JALVIVIK.Infrastructure.Enums;
using JALVIVIK.Localization;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Events;
using JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Presenters
{
    public class CriterioListaPresenter
    {
        #region Fields and Properties

        private readonly ICriterioListaView _view;
        public event Action Save;
        public event Action Delete;
        public EventHandler<VerifyEventArgs> Verify;
        private Material _utilEscolar;

        public Material UtilEscolar
        {
            get { return _utilEscolar; }
            set { _utilEscolar = value; }
        }

        #endregion

        /// <summary>
        /// The category choices come from the caller and are passed straight to the view.
        /// </summary>
        public CriterioListaPresenter(ICriterioListaView view, IList<ListBoxItem> categorias)
        {
            _view = view;
            _view.SetController(this);
            _view.Categorias = categorias;
        }

        #region Events

        /// <summary>
        /// Closes the view first; Delete carries no argument.
        /// </summary>
        public void DeleteMaterial()
        {
            _view.CloseView();
            if (Delete != null)
            {
                Delete();
            }
        }

        public void SaveMaterial()
        {
            SetUtilEscolarFromView();

            // Handlers set Exists to reject a duplicate. By this point the material has already
            // been overwritten with the view's values.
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
            // The mode follows the description alone: null or empty means New, anything else means
            // Edit.
            _view.EditMode = string.IsNullOrEmpty(UtilEscolar.Descripcion) ? DataFormEditMode.New : DataFormEditMode.Edit;

            SetViewFromUtilEscolar();
            _view.OpenView();
        }

        /// <summary>
        /// In New mode the category and quantity are still pushed, so whatever UtilEscolar holds
        /// for them appears; the description box is left untouched.
        /// </summary>
        void SetViewFromUtilEscolar()
        {
            if (_view.EditMode.Equals(DataFormEditMode.Edit))
            {
                _view.Categoria = UtilEscolar.Categoria;
                _view.Cantidad = UtilEscolar.Cantidad;
                _view.Descripcion = UtilEscolar.Descripcion;
                return;
            }

            _view.Categoria = UtilEscolar.Categoria;
            _view.Cantidad = UtilEscolar.Cantidad;
        }

        void SetUtilEscolarFromView()
        {
            UtilEscolar.Cantidad = _view.Cantidad;
            UtilEscolar.Categoria = _view.Categoria;
            // Only the description is trimmed; the quantity and category are copied as given.
            UtilEscolar.Descripcion = _view.Descripcion.Trim();
        }

        #endregion
    }
}
