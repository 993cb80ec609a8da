using System;
using System.Collections.Generic;
using JALVIVIK.Models.DataModels;
using CS = JALVIVIK.Models.AppBook;
using JALVIVIK.Presentation.Views.ViewContracts;
using System.Data;
using JALVIVIK.Models;

namespace JALVIVIK.Presentation.Presenters
{
    /// <summary>
    /// Reads the grade table for one course/subject and term and hands the view its criteria
    /// grouped by grade.
    /// </summary>
    public class CriterioWizardPanelDimensionPresenter
    {
        private readonly ICriterioWizardPanelDimension _view;
        private DataTable _dt;
        private Dictionary<string, List<Criterio>> _criterios;

        public CriterioWizardPanelDimensionPresenter(ICriterioWizardPanelDimension view)
        {
            _view = view;
        }

        public void LoadCriterios(CursoMateria cm, Periodo periodo)
        {
            // The table name is built from the course/subject and the term id, so each term has
            // its own grade table.
            _dt = CS.Get(CS.GetNameTableCalificacion(cm, periodo.id));

            _criterios = new Dictionary<string, List<Criterio>>();
            // Only columns tagged with an area (GroupFirst) are criteria; the area's DIMENSION
            // column is skipped even though tagged.
            foreach (DataColumn col in _dt.Columns)
                if (col.ExtendedProperties.ContainsKey("GroupFirst") && !col.ColumnName.StartsWith("DIMENSION"))
                {
                    // Groups are keyed by the GroupFirst value as a string; a group list is created
                    // the first time that value is seen.
                    if (!_criterios.ContainsKey(col.ExtendedProperties["GroupFirst"].ToString()))
                    {
                        _criterios.Add(col.ExtendedProperties["GroupFirst"].ToString(), new List<Criterio>());
                    }

                    // Caption becomes the description and the column name identifies the
                    // criterion; Index is always 0 and Dimension always null here.
                    _criterios[col.ExtendedProperties["GroupFirst"].ToString()].Add(new Criterio() { Descripcion = col.Caption, Index = 0, Name = col.ColumnName, Dimension = null });
                }

            _view.Criterios = _criterios;
        }

    }
}
