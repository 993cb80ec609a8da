/*
 * Checks the students of a grade table (its parent student table), fetched by name through
 * AppBook, against a list supplied by the caller, and reports every outcome as messages on a CompareResult instead of
 * throwing. The checks run in a fixed order: null inputs, required headers, row count, then a
 * name-by-name difference in both directions that counts repeated names. Each of the first three
 * checks ends the run when it fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;

namespace JALVIVIK.Presentation.Service
{
    /// <summary>
    /// Servicio para comparar datos de Boletin_Promedio (Access) contra los obtenidos de la NUT.
    /// </summary>
    public class ComparerBoletinPromedioService
    {
        private readonly BoletinPromedioEqualityComparer comparer;
        /// <summary>
        /// Must match the literal column names read from each DataRow below. Those reads do not use
        /// this array, so both places have to change together.
        /// </summary>
        private readonly string[] requiredHeaders = { "Paterno", "Materno", "Nombres" };

        public ComparerBoletinPromedioService()
        {
            this.comparer = new BoletinPromedioEqualityComparer();
        }

        private List<BoletinDimension> Diferencia(List<BoletinDimension> origen, List<BoletinDimension> otros)
        {
            var restantes = new List<BoletinDimension>(otros);
            var resultado = new List<BoletinDimension>();
            foreach (var x in origen)
            {
                int i = restantes.FindIndex(y => comparer.Equals(x, y));
                if (i >= 0) restantes.RemoveAt(i); else resultado.Add(x);
            }
            return resultado;
        }

        /// <summary>
        /// Compara datos de la base Access para el boletín promedio contra lo obtenido de la NUT.
        /// Valida encabezado, conteo y diferencias.
        /// </summary>
        public CompareResult CompararDatosEstudiante(List<BoletinDimension> promedios, string table)
        {
            var c = new CompareResult();
            try
            {
                // The names are those of the course's students, the grade table's parent.
                var dataTable = AppBook.Get(table)?.ParentRelations.Cast<DataRelation>().Select(r => r.ParentTable)
                    .FirstOrDefault(t => t.Columns.Contains("Paterno"));
                if (promedios == null)
                    c.AddError("La lista de la NUT es nula.");

                if (dataTable == null)
                    c.AddError("La tabla es nula.");

                // Everything below dereferences both promedios and dataTable, so the run stops
                // here when either was reported null. Both null checks come first so that two null
                // inputs give two errors.
                if (!c.IsValid)
                    return c;

                // Validar encabezados para evitar mapeos incorrectos
                var faltantes = requiredHeaders.Where(h => !dataTable.Columns.Contains(h)).ToList();
                if (faltantes.Any())
                {
                    c.AddError("Faltan encabezados requeridos en la base: " + string.Join(", ", faltantes));
                    return c;
                }

                // A count mismatch ends the run before any names are compared, so the per-name
                // lists appear only when both sides have the same size.
                if (promedios.Count != dataTable.Rows.Count)
                {
                    c.AddError(string.Format("No hay coincidencia en la cantidad de promedios entre NUT y EGB. NUT={0}, EGB={1}.", promedios.Count, dataTable.Rows.Count));
                    return c;
                }

                var baseAccess = new List<BoletinDimension>();
                // DBNull cells read through Field<string> become empty strings, so Access rows
                // never give null name parts to the comparer. A column that is not string-typed
                // makes Field throw, and the catch turns that into an error.
                foreach (DataRow dr in dataTable.Rows)
                {
                    baseAccess.Add(new BoletinDimension
                    {
                        Paterno = dr.Field<string>("Paterno") ?? string.Empty,
                        Materno = dr.Field<string>("Materno") ?? string.Empty,
                        Nombres = dr.Field<string>("Nombres") ?? string.Empty
                    });
                }

                // Diferencia (unilateral) usando comparer, contando cada repetición.
                var faltantesNut = Diferencia(promedios, baseAccess);   // están en NUT pero no en Access
                // Each entry on one side cancels at most one equal entry on the other, so
                // NUT {A, A, B} against Access {A, B, C} gives a faltantesNut of {A} and a
                // faltantesAccess of {C}.
                var faltantesAccess = Diferencia(baseAccess, promedios); // están en Access pero no en NUT

                if (!faltantesNut.Any() && !faltantesAccess.Any() && promedios.Count == baseAccess.Count)
                {
                    c.AddSuccess($"Se corresponde la cantidad de promedios entre NUT y EGB ({promedios.Count} registros).");
                }
                else
                {
                    c.AddWarnings("La cantidad de promedios no se corresponde o hay diferencias.");
                    if (faltantesNut.Any())
                    {
                        c.AddWarnings($"Están en NUT y no en EGB ({faltantesNut.Count}):");
                        foreach (var f in faltantesNut)
                        {
                            c.AddWarnings("- " + f.Paterno + " " + f.Materno + " " + f.Nombres);
                        }
                    }
                    if (faltantesAccess.Any())
                    {
                        c.AddWarnings($"Están en EGB y no en NUT ({faltantesAccess.Count}):");
                        foreach (var f in faltantesAccess)
                        {
                            c.AddWarnings("- " + f.Paterno + " " + f.Materno + " " + f.Nombres);
                        }
                    }
                }
                return c;
            }
            catch (Exception ex)
            {
                c.AddError("Error: " + ex.Message, ex);
                return c;
            }
        }
    }
}
