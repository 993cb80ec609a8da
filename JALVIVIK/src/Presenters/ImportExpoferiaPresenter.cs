/*
 * Reads score sheets and writes each student's four dimension averages into the matching grade
 * tables in AppBook. For each file, GetData parses the student rows, then FillCell walks the fixed
 * list of figure names. For each matching table present in AppBook it links students to row ids by
 * name, adds one new column per dimension, rebuilds that dimension's average expression to include
 * it, and fills the column. Tables are changed in place, so importing the same file again adds
 * another set of columns.
 */
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Presentation.Views.ViewContracts;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DataTableExtensions = JALVIVIK.Controllers.DataTableExtensions;

namespace JALVIVIK.Presentation.Presenters
{
    public class ImportExpoferiaPresenter
    {
        private readonly IImportExpoferiaView view;
        private readonly ICursoMateriaRepository cursoMateriaRepository;

        /// <summary>
        /// Figure names tried for every file; a figure whose table isn't in AppBook is skipped.
        /// </summary>
        private readonly string[] figuras = { "SERES HUMANOS", "TEATROS", "CASTILLOS", "HABITAT", "VIDA INANIMADA", "MONUMENTOS", "ESPONTANEO", "LOGO" };


        public ImportExpoferiaPresenter(IImportExpoferiaView view)
        {
            this.view = view;
            this.cursoMateriaRepository = RepositoryFactory.GetCursoMateriaRepository();
            this.view.AddFiles += new Action(AddFilesFromFolder);
        }

        public void Edit()
        {
            view.OpenView();
        }

        private string GetCampo(string kg, string campo, string figura)
        {
            return AppData.Grados[kg] + "_" + campo + "_" + "_" + figura + 3;
        }

        /// <summary>
        /// Rewrites the dimension's expression column as the mean of every column whose name
        /// contains "{figura}_", including the one just added. For a dimension D with columns D_5
        /// and D_6 it becomes round((D_5+D_6)/2); with tipoCalificacion set, rounding is dropped
        /// and 0.05 times the column's factor property is subtracted, giving (D_5+D_6)/2-(F*0.05)
        /// for factor F.
        /// </summary>
        private void AddColumnFigura(DataTable tabla, string figura)
        {
            var headers = tabla.Columns.Cast<DataColumn>().Where(x => x.ColumnName.Contains(string.Format("{0}_", figura))).Select(x => x.ColumnName).ToList();
            DataColumn column = tabla.Columns[DataTableExtensions.ExpresionColumnName + figura];
            if (AppData.Parametros.tipoCalificacion)
            {
                column.Expression = string.Format("({0})/{1}-({2}*0.05)", string.Join("+", headers), headers.Count(),
                    column.ExtendedProperties[DataTableExtensions.FactorPropertyName]);
            }
            else
            {
                column.Expression = string.Format("round(({0})/{1})", string.Join("+", headers), headers.Count());
            }
        }

        /// <summary>
        /// Adds an int column for the dimension, tagged with the same properties its own filter
        /// matches, and returns its name. The name is the description plus one more than the
        /// highest ordinal among the dimension's tagged columns, so ordinals 4 and 7 give D_8. With
        /// no tagged column, Max throws and the import stops.
        /// </summary>
        private string AddColumnDimension(DataTable tabla, Dimension dimension)
        {
            var headers = tabla.Columns.Cast<DataColumn>()
                .Where(x =>
                {
                    if (x.ExtendedProperties.ContainsKey(DataTableExtensions.ExpresionDimensionPropertyName) && x.ExtendedProperties.ContainsKey(DataTableExtensions.FullPercentPropertyName))
                    {
                        return x.ExtendedProperties[DataTableExtensions.ExpresionDimensionPropertyName].Equals(dimension.descripcion) && x.ExtendedProperties[DataTableExtensions.FullPercentPropertyName].Equals("Si");
                    }
                    return false;
                })
                .Select(x => x.Ordinal).ToArray();

            var columnName = dimension.descripcion + "_" + (headers.Max() + 1).ToString();
            var dimensionColumn = new DataColumn(columnName, typeof(int))
            {
                Caption = "Dimension",
                DefaultValue = 0
            };
            dimensionColumn.ExtendedProperties.Add(DataTableExtensions.ExpresionDimensionPropertyName, dimension.descripcion);
            dimensionColumn.ExtendedProperties.Add(DataTableExtensions.FullPercentPropertyName, "Si");
            dimensionColumn.ExtendedProperties.Add(DataTableExtensions.FactorPropertyName, dimension.puntaje.ToString());
            dimensionColumn.ExtendedProperties.Add(DataTableExtensions.ExportExcelPropertyName, "No");

            tabla.Columns.Add(dimensionColumn);
            // Taking the expression column's ordinal shifts that column one place right, so the
            // new column sits just before it.
            dimensionColumn.SetOrdinal(tabla.Columns[DataTableExtensions.ExpresionColumnName + dimension.descripcion].Ordinal);

            return columnName;
        }

        /// <summary>
        /// Copies each table row's id onto the sheet entry whose trimmed full name exactly equals
        /// the row's trimmed real name; unmatched entries keep their previous Id.
        /// </summary>
        private void AddData(DataTable tabla, List<ExpoferiaDatos> item)
        {
            foreach (DataRow datos in tabla.Rows)
            {
                var dato = item.FirstOrDefault(x => x.NombreCompleto.Trim().Equals(datos.Field<string>(DataTableExtensions.RealNameColumnName).Trim()));
                if (dato != null)
                {
                    dato.Id = datos.Field<string>(DataTableExtensions.IdColumnName);
                }
            }
        }

        /// <summary>
        /// Chooses the average by a case-sensitive substring of the column name; a name with none
        /// of the four words gets no value. Entries whose Id finds no row are skipped, and
        /// Rows.Find needs the table to have a primary key.
        /// </summary>
        private void AddValue(string campo, DataTable datos, List<ExpoferiaDatos> lst)
        {
            foreach (ExpoferiaDatos item in lst)
            {
                DataRow result = datos.Rows.Find(item.Id);
                if (result == null)
                {
                    continue;
                }
                if (campo.Contains("Ser"))
                {
                    result.SetField<int>(campo, item.PromedioSer);
                }
                else if (campo.Contains("Saber"))
                {
                    result.SetField<int>(campo, item.PromedioSaber);
                }
                else if (campo.Contains("Hacer"))
                {
                    result.SetField<int>(campo, item.PromedioHacer);
                }
                else if (campo.Contains("Decidir"))
                {
                    result.SetField<int>(campo, item.PromedioDecidir);
                }
            }
        }

        private void FillCell(string year, string campo, List<ExpoferiaDatos> lst)
        {
            foreach (var figura in figuras)
            {
                var nameTable = GetCampo(year, campo, figura);
                if (AppBook.Contains(nameTable))
                {
                    var tabla = AppBook.Get(nameTable);
                    AddData(tabla, lst);
                    // Order matters: the column must exist before AddColumnFigura so the average
                    // includes it, and AddValue needs its name.
                    foreach (var dimension in AppData.Dimensiones)
                    {
                        var item = AddColumnDimension(tabla, dimension);
                        AddColumnFigura(tabla, dimension.descripcion);
                        AddValue(item, tabla, lst);
                    }
                }
            }
        }

        private List<ExpoferiaDatos> GetData(ReadSheet sheet)
        {
            var lst = new List<ExpoferiaDatos>();
            // Student rows are 11 to 59; reading stops at the first row whose columns 1 and 2 are
            // both empty.
            for (int i = 11; i < 60; i++)
            {
                if (string.IsNullOrEmpty(sheet.Worksheet.Cells[i, 1].GetValue<string>()) &&
                    string.IsNullOrEmpty(sheet.Worksheet.Cells[i, 2].GetValue<string>()))
                {
                    break;
                }

                var centralizadorDatos = new ExpoferiaDatos();
                centralizadorDatos.NombreCompleto = sheet.Worksheet.Cells[i, 2].GetValue<string>();
                decimal temp;
                // With tipoCalificacion set, each raw score is scaled to 100 by its divisor and
                // rounded half away from zero: a Saber score of 36 gives 36*100/45 = 80, and a Ser
                // score of 4.5 gives 90. Otherwise the score is only rounded, so 3.5 becomes 4.
                if (AppData.Parametros.tipoCalificacion)
                {
                    temp = sheet.Worksheet.Cells[i, 5].GetValue<decimal>();
                    centralizadorDatos.PromedioSer = (int)Math.Round(temp * 100 / 5, 0, MidpointRounding.AwayFromZero);
                    temp = sheet.Worksheet.Cells[i, 8].GetValue<decimal>();
                    centralizadorDatos.PromedioSaber = (int)Math.Round(temp * 100 / 45, 0, MidpointRounding.AwayFromZero);
                    temp = sheet.Worksheet.Cells[i, 11].GetValue<decimal>();
                    centralizadorDatos.PromedioHacer = (int)Math.Round(temp * 100 / 40, 0, MidpointRounding.AwayFromZero);
                    temp = sheet.Worksheet.Cells[i, 14].GetValue<decimal>();
                    centralizadorDatos.PromedioDecidir = (int)Math.Round(temp * 100 / 5, 0, MidpointRounding.AwayFromZero);
                }
                else
                {
                    temp = sheet.Worksheet.Cells[i, 5].GetValue<decimal>();
                    centralizadorDatos.PromedioSer = (int)Math.Round(temp, 0, MidpointRounding.AwayFromZero);
                    temp = sheet.Worksheet.Cells[i, 8].GetValue<decimal>();
                    centralizadorDatos.PromedioSaber = (int)Math.Round(temp, 0, MidpointRounding.AwayFromZero);
                    temp = sheet.Worksheet.Cells[i, 11].GetValue<decimal>();
                    centralizadorDatos.PromedioHacer = (int)Math.Round(temp, 0, MidpointRounding.AwayFromZero);
                    temp = sheet.Worksheet.Cells[i, 14].GetValue<decimal>();
                    centralizadorDatos.PromedioDecidir = (int)Math.Round(temp, 0, MidpointRounding.AwayFromZero);
                }

                lst.Add(centralizadorDatos);
            }
            return lst;
        }

        private void AddFilesFromFolder()
        {
            try
            {
                var cursos = cursoMateriaRepository.GetAll();
                foreach (var file in view.FilesXlsx)
                {
                    if (new FileInfo(file).Exists)
                    {
                        var sheet = new ReadSheet(file, "datos");
                        var name = sheet.Worksheet.Cells["E6"].GetValue<string>();
                        // Files whose E7 lacks "ÁREA DE" or whose E6 lacks the level text are
                        // skipped without notice.
                        if (!sheet.Worksheet.Cells["E7"].GetValue<string>().Contains("ÁREA DE") || !name.Contains("NIVEL CIENCIA Y TECNOLOGÍA"))
                        {
                            continue;
                        }
                        var lst = GetData(sheet);
                        // E6 is split on '-': the first part is used as the grade key, the second
                        // as the field; text without a '-' throws and ends the import.
                        var year = name.Split(new char[] { '-' })[0];
                        var campo = name.Split(new char[] { '-' })[1];
                        FillCell(year, campo, lst);
                    }
                }
                // The success message appears only when every file got through without an
                // exception.
                view.Message();
            }
            catch (Exception ex)
            {
                view.MessageError(ex.Message);
            }
        }
    }
}
