/*
 * Builds the initial criteria of each subject for one course and period from the columns of a
 * grades table, and hands them to the wizard's subject page. LoadCriterios fetches the table by a
 * name built from the course and the period id. It creates an empty list, keyed by abbreviation,
 * for each subject of the course's level. Each column tagged with a subject abbreviation then
 * becomes a CriterioInicial in that subject's list.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Presenters
{
    public class CriterioInicialWizardPanelMateriaPresenter
    {
        #region Fields and Properties

        private readonly ICriterioInicialWizardPanelMateria _view;
        private readonly IMateriaRepository _materiaRepository;

        private DataTable materiasNotasDataTable;
        private Dictionary<string, List<CriterioInicial>> materiasCriterios;
        private IList<Materia> materias;

        #endregion

        public CriterioInicialWizardPanelMateriaPresenter(ICriterioInicialWizardPanelMateria view)
        {
            _view = view;
            _materiaRepository = RepositoryFactory.GetMateriaRepository();
        }

        public void LoadCriterios(Curso curso, Periodo periodo)
        {
            materiasNotasDataTable = AppBook.Get(AppBook.GetNameTableCalificacion(curso, periodo.id));
            materiasCriterios = new Dictionary<string, List<CriterioInicial>>();
            materias = _materiaRepository.GetByNivel(curso.nivel.id);
            foreach (Materia materia in materias)
            {
                // A second subject with the same abbreviation makes Add throw ArgumentException;
                // subjects with no tagged column keep an empty list.
                materiasCriterios.Add(materia.abreviatura, new List<CriterioInicial>());
            }

            foreach (DataColumn dColumn in materiasNotasDataTable.Columns)
            {
                // Untagged columns are skipped. Example: a column tagged X at ordinal 4 becomes an
                // entry in list X with Index 4, its caption as Descripcion and its column name as
                // Name.
                if (dColumn.ExtendedProperties.ContainsKey("espph_materia_abreviatura"))
                {
                    // A tag that matches no subject of the level makes the indexer throw
                    // KeyNotFoundException.
                    materiasCriterios[dColumn.ExtendedProperties["espph_materia_abreviatura"].ToString()].Add(new CriterioInicial()
                    {
                        Descripcion = dColumn.Caption,
                        Index = dColumn.Ordinal,
                        Name = dColumn.ColumnName,
                        Materia = materias.FirstOrDefault(m => m.abreviatura == dColumn.ExtendedProperties["espph_materia_abreviatura"].ToString())
                    });
                }
            }
            _view.Criterios = materiasCriterios;
        }
    }
}
