/*
 * Builds the schema of each of the course's grids on an empty DataTable. A builder adds the
 * IdEstudiante column, makes it the primary key (all but GetTableAsignacion) and renames the key
 * constraint, adds its screen's columns, and finally calls SetView for the display defaults.
 * Computed columns get DataColumn expression text assembled here: RoundedMean for rounded means,
 * Valoracion for the letter scale, and Puntaje for scores read from AppData.Dimensiones. A column
 * named in an expression is always added before the expression is set. Values read from AppData
 * are fixed into the schema while it is built.
 */
using JALVIVIK.Models.DataModels;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace JALVIVIK.Models
{
    /// <summary>
    /// Extension methods that fill an empty DataTable with the grid columns of one screen. Each
    /// column gets a caption and ExtendedProperties entries that the grid editors read.
    /// ExtendedProperties is case-sensitive, so "Requerido" and "requerido" are separate keys and
    /// both are kept. Adding the same key twice to one column throws ArgumentException. Calling a
    /// method twice on the same table throws DuplicateNameException on the first column.
    /// </summary>
    public static class AppTable
    {
        /// <summary>
        /// The key of every table of a course, and the columns AppCreate.AddRelationID fills from
        /// the student table that the grids hide.
        /// </summary>
        const string Key = "IdEstudiante";
        /// <summary>
        /// SetView hides these four in every grid except the student grid, which hides only Key,
        /// and GetTableNote adds its own hidden columns to them. The array is static and shared, so
        /// changing it changes every grid built afterwards.
        /// </summary>
        static readonly string[] Mirrors = { Key, "Codigo", "Nombres", "Orden" };

        /// <summary>
        /// Writes the settings the book's grids and reports read from each column's
        /// ExtendedProperties (the keys of AppData.XDataName), keeping any already there: visible
        /// unless named in hidden, read-only when computed, text left-aligned and filterable,
        /// numbers centred.
        /// </summary>
        internal static void SetView(this DataTable dt, params string[] hidden)
        {
            // SetView reads each column's type, name, ReadOnly flag and Expression, so it has to
            // run after the builder's last column is added and configured. A column added later
            // gets none of these settings.
            foreach (DataColumn column in dt.Columns)
            {
                bool text = column.DataType == typeof(string);
                // Array.IndexOf compares names exactly and with case: "Orden" in hidden hides the
                // Orden column, but "orden" would not. An empty hidden list leaves every column
                // visible.
                column.SetDefault(AppData.XDataName.Visibility, Array.IndexOf(hidden, column.ColumnName) < 0 ? AppData.XDataName.Normal : AppData.XDataName.Hidden);
                // The ?: binds more loosely than ||, so it tests the whole OR. A computed column
                // counts as read-only through its Expression alone, so the grade grid's Promedio,
                // which has an Expression, gets "true".
                column.SetDefault(AppData.XDataName.ReadOnly, column.ReadOnly || column.Expression.Length > 0 ? "true" : "false");
                // Widths are stored as text. Apellidos gets 220 in every grid, any other string
                // column 100, and every other type, bool, DateTime and decimal included, 30.
                column.SetDefault(AppData.XDataName.Width, column.ColumnName == "Apellidos" ? "220" : text ? "100" : "30");
                // Only string columns are left-aligned. Dates and checkboxes are centred like
                // numbers.
                column.SetDefault(AppData.XDataName.Alignment, text ? AppData.XDataName.Left : AppData.XDataName.Center);
                // Value scanning for the filter is on only for text, so a DateTime or bool column
                // gets "false".
                column.SetDefault(AppData.XDataName.FilterAutoScan, text ? "true" : "false");
            }
        }

        /// <summary>
        /// Adds the value only when the key is missing, so anything a builder wrote before SetView
        /// wins over the default. Keys match with case, so a differently cased key does not block
        /// the default.
        /// </summary>
        static void SetDefault(this DataColumn column, string key, string value)
        {
            if (!column.ExtendedProperties.ContainsKey(key))
            {
                column.ExtendedProperties.Add(key, value);
            }
        }

        /// <summary>
        /// Marks a column of a dimension's group, which the grade grid heads and sums: the
        /// dimension, its score and the vertical header text.
        /// </summary>
        static void Dimension(this DataColumn column, string dimension)
        {
            // Uses Add, not SetDefault, so calling Dimension twice on one column, or after one of
            // these keys was set, throws ArgumentException. The criterion column and its DIMENSION
            // column get the same three entries.
            column.ExtendedProperties.Add(AppData.XDataName.GroupFirst, dimension);
            // Puntaje runs on every call, so the score is read from AppData.Dimensiones while the
            // column is built and stored as text.
            column.ExtendedProperties.Add(AppData.XDataName.Value, Puntaje(dimension));
            column.ExtendedProperties.Add(AppData.XDataName.DirectionVertical, "true");
        }

        /// <summary>
        /// The score of the configured dimension whose description starts with the name, as
        /// "SER" for Ser.
        /// </summary>
        static string Puntaje(string dimension)
        {
            // First throws InvalidOperationException when no configured dimension's description
            // starts with the name. The prefix test ignores case and takes the first match in list
            // order, so when several descriptions match, the earlier one decides.
            return AppData.Dimensiones.First(d => d.descripcion.StartsWith(dimension, StringComparison.OrdinalIgnoreCase)).puntaje.ToString();
        }

        /// <summary>
        /// Expression of an integer sum's mean over count, rounded half up. The expression
        /// language has no Floor or Round and takes % on integers only, so floor((2 sum + count) /
        /// (2 count)) is written with %.
        /// </summary>
        internal static string RoundedMean(string sum, int count)
        {
            // The sum is put in parentheses before it is doubled, so "a + b" gives 2 * (a + b),
            // not 2 * a + b. Adding count before halving is what lifts a mean at .5 or above to
            // the next integer.
            string p = "(2 * (" + sum + ") + " + count + ")";
            // Subtracting p % (2 count) leaves an exact multiple of 2 count, so the division has
            // no remainder. Example: sum 227 over 3 gives p = 457, 457 % 6 = 1 and (457 - 1) / 6 =
            // 76, the rounded 75.67. With count 1 and a non-negative integer sum, p is odd and the
            // result is the sum itself.
            return "(" + p + " - " + p + " % " + (2 * count) + ") / " + (2 * count);
        }

        /// <summary>
        /// Expression of a grade's valuation out of 100 on the scale of AppData.RangosValoracion:
        /// up to 50 ED, up to 68 DA, up to 84 DO, above DP.
        /// </summary>
        static string Valoracion(string grade)
        {
            // The bounds are inclusive: 50 is ED, 51 and 68 are DA, 69 and 84 are DO, and 85 or
            // more is DP. The grade text is pasted into each IIF, so it is evaluated up to three
            // times.
            return "IIF(" + grade + " <= 50, 'ED', IIF(" + grade + " <= 68, 'DA', IIF(" + grade + " <= 84, 'DO', 'DP')))";
        }

        #region Estudiante
        /// <summary>
        /// Student data grid with one row per student, keyed by IdEstudiante. The table must
        /// have no columns and no constraints yet, because the key constraint is looked up by
        /// position right after it is created.
        /// </summary>
        public static void GetTableStudent(this DataTable dt)
        {
            // The id is text, so "7" and "07" are different keys. As the primary key it also may
            // not be null, and adding a row without an IdEstudiante throws NoNullAllowedException.
            DataColumn dataColumn = dt.Columns.Add("IdEstudiante", typeof(string));
            dataColumn.Caption = "Id";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("requerido", "false");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("Requerido", "");

            // Setting PrimaryKey creates a UniqueConstraint on IdEstudiante, so adding a
            // second row with the same id throws ConstraintException.
            dt.PrimaryKey = new DataColumn[] { dataColumn };
            // Index 0 is the constraint just created only because the table had no constraints
            // before. On a reused table this would rename a different constraint. The name comes
            // out as, for example, "EstudianteKey1" for a table named "Estudiante".
            dt.Constraints[0].ConstraintName = dt.TableName + "Key1";

            // Given names are entered here. In the other grids a read-only column with the same
            // name, Nombres, holds the copy.
            dataColumn = dt.Columns.Add("Nombres", typeof(string));
            dataColumn.Caption = "Nombres";
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("patron", "NOMBRE");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // Paterno and Materno have no ExtendedProperties of their own, yet SetView still gives
            // them the text defaults: width 100, left alignment and scanning. Both must exist
            // before Apellidos, whose Expression names them.
            dataColumn = dt.Columns.Add("Paterno", typeof(string));
            dataColumn.Caption = "Paterno";
            dataColumn = dt.Columns.Add("Materno", typeof(string));
            dataColumn.Caption = "Materno";

            // The surnames the course's other tables show, from the two the student grid keeps.
            dataColumn = dt.Columns.Add("Apellidos", typeof(string));
            dataColumn.Caption = "Apellidos";
            // IsNull turns a missing surname into an empty string so the concatenation is not
            // null, and Trim removes the space left over. Paterno "Lima" with Materno null gives
            // "Lima". As a computed column it cannot be written directly.
            dataColumn.Expression = "Trim(IsNull(Paterno, '') + ' ' + IsNull(Materno, ''))";
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("patron", "APELLIDO");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("nombre_apoderado", typeof(string));
            dataColumn.Caption = "Representante";
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("patron", "NOMBRE COMPLETO");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("celular", typeof(string));
            dataColumn.Caption = "Telefono";
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("patron", "CELULAR");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("email", typeof(string));
            dataColumn.Caption = "Correo-e";
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("patron", "CORREO ELECTRONICO");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // direccion_apoderado, nacimiento, Edad and genero carry tabla "Nota". The other
            // tagged columns of this grid carry "Estudiante".
            dataColumn = dt.Columns.Add("direccion_apoderado", typeof(string));
            dataColumn.Caption = "Direccion";
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("patron", "DESCRIPCION");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("nacimientoLugar", typeof(string));
            dataColumn.Caption = "Lugar de Nacim";
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("patron", "LUGAR");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // This is a DateTime column, so values that cannot be converted to a date are rejected
            // when they are assigned to the row.
            dataColumn = dt.Columns.Add("nacimiento", typeof(DateTime));
            dataColumn.Caption = "Fecha de Nacim";
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("patron", "FECHA");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // Integer column. Text typed into it must convert to int or the assignment fails.
            dataColumn = dt.Columns.Add("Edad", typeof(int));
            dataColumn.Caption = "Edad";
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("genero", typeof(string));
            dataColumn.Caption = "Sexo";
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("patron", "FECHA");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // parentesco_apoderado, ci, Codigo, codigoNivel and codigoGrado all carry Campo
            // "Representante".
            dataColumn = dt.Columns.Add("parentesco_apoderado", typeof(string));
            dataColumn.Caption = "Parentesco";
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("patron", "CORREO ELECTRONICO");
            dataColumn.ExtendedProperties.Add("Campo", "Representante");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("ci", typeof(string));
            dataColumn.Caption = "C.I.";
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("Campo", "Representante");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // Codigo is editable here under the caption RUDE. The other grids show their copy
            // under the caption Codigo and make it ReadOnly.
            dataColumn = dt.Columns.Add("Codigo", typeof(string));
            dataColumn.Caption = "RUDE";
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("patron", "LUGAR");
            dataColumn.ExtendedProperties.Add("Campo", "Representante");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("codigoNivel", typeof(string));
            dataColumn.Caption = "Nivel";
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("Campo", "Representante");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("codigoGrado", typeof(string));
            dataColumn.Caption = "Grado";
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("Campo", "Representante");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // This is the only student column without a "caja" entry, and its pattern is empty.
            dataColumn = dt.Columns.Add("codigoSeccion", typeof(string));
            dataColumn.Caption = "Seccion";
            dataColumn.ExtendedProperties.Add("requerido", "false");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("patron", "");

            // The list number the course's other tables sort by, the full name and notes the
            // student screen writes, the enrolment state and the guardian's details the Estudiante
            // conversion reads.
            dataColumn = dt.Columns.Add("Orden", typeof(int));
            dataColumn.Caption = "Nro.";
            dataColumn = dt.Columns.Add("NombresCompletos", typeof(string));
            dataColumn.Caption = "Apellidos y Nombres";
            dataColumn = dt.Columns.Add("Observaciones", typeof(string));
            dataColumn.Caption = "Observaciones";
            dataColumn = dt.Columns.Add("estado", typeof(string));
            dataColumn.Caption = "Estado";
            dataColumn = dt.Columns.Add("ocupacion_apoderado", typeof(string));
            dataColumn.Caption = "Ocupacion";
            dataColumn = dt.Columns.Add("celular_apoderado", typeof(string));
            dataColumn.Caption = "Celular Apoderado";

            // SetView(Key) hides only IdEstudiante. Codigo, Nombres and Orden, which every other
            // grid hides through Mirrors, stay visible here, and Apellidos is marked read-only
            // because it has an Expression.
            dt.SetView(Key);
        }
        #endregion

        #region Nota
        /// <summary>
        /// Grade grid per student: for each dimension (Ser, Saber, Hacer) a first criterion column and
        /// its DIMENSION column, the rounded mean of the dimension's criteria; Promedio adds up the
        /// dimensions and Nota is the period's grade the report card and the summary read. The
        /// formula depends on AppData.Parametros.tipoCalificacion. That flag is read only while the
        /// columns are built, so changing it later has no effect until the table is rebuilt.
        /// </summary>
        public static void GetTableNote(this DataTable dt)
        {
            // The caption reads Cedula, but the column name stays IdEstudiante, the name the key
            // and Mirrors use.
            DataColumn dataColumn = dt.Columns.Add("IdEstudiante", typeof(string));
            dataColumn.Caption = "Cedula";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "false");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");

            // The single-column key allows one row per student in this grid.
            dt.PrimaryKey = new DataColumn[] { dataColumn };
            dt.Constraints[0].ConstraintName = dt.TableName + "Key1";

            dataColumn = dt.Columns.Add("Apellidos", typeof(string));
            dataColumn.Caption = "Nombre y Apellido";
            // ReadOnly makes any edit of this value throw ReadOnlyException once the row belongs
            // to the table; AppCreate.AddRelationID fills it from the student table.
            dataColumn.ReadOnly = true;
            // Apellidos in this grid is plain text filled from outside, not the student grid's
            // Expression column. It has no link to the Paterno and Materno columns this table adds
            // later.
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("Ser1", typeof(int));
            dataColumn.Caption = "Cal";
            // Dimension calls Puntaje whatever tipoCalificacion holds. This grid therefore needs
            // configured dimensions whose descriptions start with Ser, Saber and Hacer; without
            // one, First throws InvalidOperationException here, before any formula is chosen.
            dataColumn.Dimension("Ser");
            // DefaultValue 0 fills new rows so the integer formulas below never start from an
            // empty count.
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Lista", "ASISTENCIA");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // DIMENSIONSer carries "Seccion", "numerico" and "bloqueo", which Ser1 lacks. Both
            // columns share the three Dimension entries and Campo "calificacion", and DIMENSIONSer
            // comes after Ser1 because its expression names it.
            dataColumn = dt.Columns.Add("DIMENSIONSer", typeof(int));
            dataColumn.Caption = "Dim";
            dataColumn.Dimension("Ser");
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Lista", "ASISTENCIA");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // Setting Expression turns the column into a computed, read-only column, so its
            // DefaultValue no longer applies.
            if (AppData.Parametros.tipoCalificacion)
            {
                // The criteria's mean is scaled by the dimension's score, then rounded half up.
                dataColumn.Expression = RoundedMean("Ser1 * " + Puntaje("Ser"), 1);
            }
            else
            {
                // Without the flag, the value is the criteria's mean rounded half up.
                dataColumn.Expression = RoundedMean("Ser1", 1);
            }
            
            // The Saber pair repeats the Ser pair's entries exactly, changing only the dimension
            // name and therefore the score.
            dataColumn = dt.Columns.Add("Saber1", typeof(int));
            dataColumn.Caption = "Cal";
            dataColumn.Dimension("Saber");
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Lista", "ASISTENCIA");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("DIMENSIONSaber", typeof(int));
            dataColumn.Caption = "Dim";
            dataColumn.Dimension("Saber");
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Lista", "ASISTENCIA");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // The same two formulas are repeated for the Saber dimension.
            if (AppData.Parametros.tipoCalificacion)
            {
                // With count 1 the product passes through unchanged: if the Saber score were 35,
                // Saber1 = 3 would give 105. The score is fixed into the text here, so a later
                // change to AppData.Dimensiones takes effect only when the table is rebuilt.
                dataColumn.Expression = RoundedMean("Saber1 * " + Puntaje("Saber"), 1);
            }
            else
            {
                // For example, Saber1 17 gives 17.
                dataColumn.Expression = RoundedMean("Saber1", 1);
            }

            // Hacer's pair differs from the other two only in Lista, which is "DESCRIPCION"
            // instead of "ASISTENCIA".
            dataColumn = dt.Columns.Add("Hacer1", typeof(int));
            dataColumn.Caption = "Cal";
            dataColumn.Dimension("Hacer");
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Lista", "DESCRIPCION");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("DIMENSIONHacer", typeof(int));
            dataColumn.Caption = "Dim";
            dataColumn.Dimension("Hacer");
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Lista", "DESCRIPCION");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // The third variant is for the Hacer dimension.
            if (AppData.Parametros.tipoCalificacion)
            {
                dataColumn.Expression = RoundedMean("Hacer1 * " + Puntaje("Hacer"), 1);
            }
            else
            {
                // The unscaled form leaves Hacer1 as it is: 12 gives p = 25, 25 % 2 = 1 and (25 -
                // 1) / 2 = 12.
                dataColumn.Expression = RoundedMean("Hacer1", 1);
            }

            // Promedio is added after the three DIMENSION columns because its expression names
            // them. A null in any of them, for example from a Ser1 explicitly set to DBNull, makes
            // the whole sum null.
            dataColumn = dt.Columns.Add("Promedio", typeof(int));
            dataColumn.Caption = "Promedio";
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Lista", "ASISTENCIA");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // The dimensions' scores add up to the period's grade out of 100.
            dataColumn.Expression = "DIMENSIONSer + DIMENSIONSaber + DIMENSIONHacer";

            // Nota only copies Promedio, so the two always hold the same value. Nota carries
            // "Seccion", "numerico" and "bloqueo", which Promedio lacks, and its Lista is empty
            // where Promedio's is "ASISTENCIA".
            dataColumn = dt.Columns.Add("Nota", typeof(int));
            dataColumn.Caption = "Nota";
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Lista", "");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // Nota is the grade the report card and the summary read from this table.
            dataColumn.Expression = "Promedio";

            // Every table ends with the same three read-only columns AppCreate.AddRelationID fills
            // from the student table: Codigo, Nombres and Orden.
            dataColumn = dt.Columns.Add("Codigo", typeof(string));
            dataColumn.Caption = "Codigo";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("Nombres", typeof(string));
            dataColumn.Caption = "Nombres";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            // Orden is an int, so sorting on it puts 10 after 9, which a text list number would
            // not.
            dataColumn = dt.Columns.Add("Orden", typeof(int));
            dataColumn.Caption = "Nro.";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            // The student's surnames, which AppCreate.TableNote fills from the student table, and
            // the self-evaluation the dimension-averages import writes; hidden, as are the mirrors.
            dt.Columns.Add("Paterno", typeof(string));
            dt.Columns.Add("Materno", typeof(string));
            // The chained DefaultValue applies to the column Add returns. The name starts with
            // "#", the expression language's date delimiter, so an expression would have to put it
            // in square brackets.
            dt.Columns.Add("##Autoevaluacion", typeof(int)).DefaultValue = 0;

            // Concat is lazy and SetView takes an array, so ToArray builds a new array and leaves
            // Mirrors unchanged.
            dt.SetView(Mirrors.Concat(new[] { "Paterno", "Materno", "##Autoevaluacion" }).ToArray());
        }
        #endregion

        #region Asistencia
        /// <summary>
        /// Attendance grid per student: the attendance screen inserts the class days after the
        /// name and counts them into the six totals that follow. Nothing in this table is computed.
        /// </summary>
        public static void GetTableAttendance(this DataTable dt)
        {
            // The attendance grid starts with the same IdEstudiante and Apellidos columns as the
            // grade grid, entry for entry.
            DataColumn dataColumn = dt.Columns.Add("IdEstudiante", typeof(string));
            dataColumn.Caption = "Cedula";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "false");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");

            dt.PrimaryKey = new DataColumn[] { dataColumn };
            dt.Constraints[0].ConstraintName = dt.TableName + "Key1";

            dataColumn = dt.Columns.Add("Apellidos", typeof(string));
            dataColumn.Caption = "Nombre y Apellido";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // All the count columns default to 0, so an untouched row shows zeros instead of empty
            // cells.
            dataColumn = dt.Columns.Add("Asistencia", typeof(int));
            dataColumn.Caption = "Asistencia";
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("Atraso", typeof(int));
            dataColumn.Caption = "Atrasos";
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("Falta", typeof(int));
            dataColumn.Caption = "Falta";
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("Permiso", typeof(int));
            dataColumn.Caption = "Permiso";
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // All six counts carry "Seccion"; DiasTrabajados is the only one that also carries
            // "bloqueo".
            dataColumn = dt.Columns.Add("DiasTrabajados", typeof(int));
            dataColumn.Caption = "Dias";
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // Porcentaje is a whole-number column with no Expression. Nothing in this table
            // derives it from Asistencia and DiasTrabajados, so it shows 0 until a value is
            // written.
            dataColumn = dt.Columns.Add("Porcentaje", typeof(int));
            dataColumn.Caption = "%";
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("patron", "DESCRIPCION");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("Codigo", typeof(string));
            dataColumn.Caption = "Codigo";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("Nombres", typeof(string));
            dataColumn.Caption = "Nombres";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("Orden", typeof(int));
            dataColumn.Caption = "Nro.";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            // All six counts are int, so SetView gives each of them width 30 and centring. Day
            // columns inserted after this call get no SetView defaults unless they are set again.
            dt.SetView(Mirrors);
        }
        #endregion

        #region nota inicial
        /// <summary>
        /// Early-years grading grid. Marks are kept as text, and each area has a pair of columns
        /// (an area column and its "general" column) that share the same Campo and nombreArea tags.
        /// </summary>
        public static void GetTableNoteInicial(this DataTable dt)
        {
            DataColumn dataColumn = dt.Columns.Add("IdEstudiante", typeof(string));
            dataColumn.Caption = "Cedula";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "false");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");

            dt.PrimaryKey = new DataColumn[] { dataColumn };
            dt.Constraints[0].ConstraintName = dt.TableName + "Key1";

            dataColumn = dt.Columns.Add("Apellidos", typeof(string));
            dataColumn.Caption = "Nombre y Apellido";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // The Campo and nombreArea values are opaque keys the editors match on. They are
            // identical within each pair and must stay so.
            dataColumn = dt.Columns.Add("lenguaje", typeof(string));
            dataColumn.Caption = "Cal";
            dataColumn.ExtendedProperties.Add("Campo", "awFyN676V80qPBfJqegfzkvb");
            dataColumn.ExtendedProperties.Add("nombreArea", "awDbT342I99yNTVARNVoqsTT");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // lenguajegeneral repeats lenguaje's entries exactly; the two differ only in column
            // name.
            dataColumn = dt.Columns.Add("lenguajegeneral", typeof(string));
            dataColumn.Caption = "Cal";
            dataColumn.ExtendedProperties.Add("Campo", "awFyN676V80qPBfJqegfzkvb");
            dataColumn.ExtendedProperties.Add("nombreArea", "awDbT342I99yNTVARNVoqsTT");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // Each of the four pairs has its own Campo and nombreArea values, shared with no other
            // pair, so the two tags identify the area.
            dataColumn = dt.Columns.Add("logica", typeof(string));
            dataColumn.Caption = "Cal";
            dataColumn.ExtendedProperties.Add("Campo", "awaiLF80x6hpdTkn1SYBko2n");
            dataColumn.ExtendedProperties.Add("nombreArea", "awPQ9VSi4WHpzhKJauSUP5DL");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("logicageneral", typeof(string));
            dataColumn.Caption = "Cal";
            dataColumn.ExtendedProperties.Add("Campo", "awaiLF80x6hpdTkn1SYBko2n");
            dataColumn.ExtendedProperties.Add("nombreArea", "awPQ9VSi4WHpzhKJauSUP5DL");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // All eight mark columns are text with no default, so a new row holds DBNull in each
            // until a mark is written. SetView gives them width 100 and left alignment.
            dataColumn = dt.Columns.Add("mat", typeof(string));
            dataColumn.Caption = "Cal";
            dataColumn.ExtendedProperties.Add("Campo", "awPsxxjvj18NqFCxjHEwJhZa");
            dataColumn.ExtendedProperties.Add("nombreArea", "awszojZCJr5RLthbAbD3btxk");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("matgeneral", typeof(string));
            dataColumn.Caption = "Cal";
            dataColumn.ExtendedProperties.Add("Campo", "awPsxxjvj18NqFCxjHEwJhZa");
            dataColumn.ExtendedProperties.Add("nombreArea", "awszojZCJr5RLthbAbD3btxk");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("ambiente", typeof(string));
            dataColumn.Caption = "Cal";
            dataColumn.ExtendedProperties.Add("Campo", "awrZI6Tn5BPGQFFv3DM9nkOB");
            dataColumn.ExtendedProperties.Add("nombreArea", "awhLMiqxkxghAoDxfJ8dMxe3");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("ambientegeneral", typeof(string));
            dataColumn.Caption = "Cal";
            dataColumn.ExtendedProperties.Add("Campo", "awrZI6Tn5BPGQFFv3DM9nkOB");
            dataColumn.ExtendedProperties.Add("nombreArea", "awhLMiqxkxghAoDxfJ8dMxe3");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // TotalTemas and Promedio are what the period's summary shows for the student; they are
            // text, like the marks. TotalTemas takes one of the period's valuation texts for the
            // student's Promedio from a list.
            dataColumn = dt.Columns.Add("TotalTemas", typeof(string));
            dataColumn.Caption = "Total Temas";
            // IsListValue is set on no other column of this grid.
            dataColumn.ExtendedProperties.Add("IsListValue", "true");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("Promedio", typeof(string));
            dataColumn.Caption = "Promedio";
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            // This Promedio is text with no Expression and carries tabla "Estudiante". It is not
            // the computed int Promedio of the grade grid, so nothing in this table derives it
            // from the marks.
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("Area", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("Codigo", typeof(string));
            dataColumn.Caption = "Codigo";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("Nombres", typeof(string));
            dataColumn.Caption = "Nombres";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("Orden", typeof(int));
            dataColumn.Caption = "Nro.";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            // None of the marks, TotalTemas or Promedio is ReadOnly or computed, so SetView marks
            // them editable ("false"), while the Apellidos and copy columns get "true".
            dt.SetView(Mirrors);
        }
        #endregion

        #region Nota historico
        /// <summary>
        /// Report card grid. Each row holds the grade of each of the three periods, which
        /// AppCreate.TableBoletin reads from the period's grade table, their rounded mean and the
        /// mean's valuation (ED, DA, DO, DP).
        /// </summary>
        public static void GetTableBoletin(this DataTable dt)
        {
            DataColumn dataColumn = dt.Columns.Add("IdEstudiante", typeof(string));
            dataColumn.Caption = "Cedula";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "false");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");

            dt.PrimaryKey = new DataColumn[] { dataColumn };
            dt.Constraints[0].ConstraintName = dt.TableName + "Key1";

            // This Apellidos has requerido "false" and no "bloqueo". The other grids' read-only
            // Apellidos carry "bloqueo" and an empty requerido.
            dataColumn = dt.Columns.Add("Apellidos", typeof(string));
            dataColumn.Caption = "Nombre y Apellido";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            // Here the Codigo, Nombres and Orden copies come right after Apellidos, before the
            // period columns, and carry Campo "calificacion" and "caja".
            dataColumn = dt.Columns.Add("Codigo", typeof(string));
            dataColumn.Caption = "Codigo";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("Nombres", typeof(string));
            dataColumn.Caption = "Nombres";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("Orden", typeof(int));
            dataColumn.Caption = "Nro.";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "");
            dataColumn.ExtendedProperties.Add("bloqueo", "");

            // The column is ReadOnly with DefaultValue 0. A new row starts at 0, and the grade can
            // be written only before the row is added; after that, any change throws
            // ReadOnlyException.
            dataColumn = dt.Columns.Add("Periodo1", typeof(int));
            dataColumn.Caption = "1er Trim.";
            dataColumn.ReadOnly = true;
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "NUMCORT");
            dataColumn.ExtendedProperties.Add("numerico", "");
            // "Serie" holds a per-column value for the editor. On Periodo3 it is
            // colon-separated, with "item1" first and then three labels.
            dataColumn.ExtendedProperties.Add("Serie", "p");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("Periodo2", typeof(int));
            dataColumn.Caption = "2do Trim.";
            dataColumn.ReadOnly = true;
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "NUMCORT");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Serie", "matematica");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("Periodo3", typeof(int));
            dataColumn.Caption = "3er Trim.";
            dataColumn.ReadOnly = true;
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "NUMCORT");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Serie", "item1:Satisfactorio:Regular:Deficiente");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // Promedio is computed from the three period columns, so a student without grades
            // averages 0.
            dataColumn = dt.Columns.Add("Promedio", typeof(int));
            // As an int, Promedio holds the exact whole result of RoundedMean. For 70, 76 and 81
            // the sum is 227, p = 457, 457 % 6 = 1 and 456 / 6 = 76.
            dataColumn.Caption = "Promedio";
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "NUMCORT");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("requerido", "");
            dataColumn.ExtendedProperties.Add("bloqueo", "");

            // Example: 70, 75 and 81 give 75.33, rounded to 75. If a period is null, Promedio is
            // null too.
            dataColumn.Expression = RoundedMean("Periodo1 + Periodo2 + Periodo3", 3);


            // leyenda is added after Promedio, which its expression tests. A change in a period
            // recomputes Promedio and then this text: Promedio 84 gives DO and 85 gives DP.
            dataColumn = dt.Columns.Add("leyenda", typeof(string));
            dataColumn.Caption = "Valoración";
            dataColumn.DefaultValue = string.Empty;
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "NUMCORT");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // The valuation of Promedio on the scale of AppData.RangosValoracion.
            dataColumn.Expression = Valoracion("Promedio");

            // leyenda is text with an Expression, so SetView marks it read-only and left-aligned.
            // The three ReadOnly int periods are marked read-only and centred.
            dt.SetView(Mirrors);
        }
        #endregion

        #region Nota centralizador
        /// <summary>
        /// Subject summary grid. It adds one integer column per subject and a Total that averages
        /// them. The column order and the average follow the order of materias.
        /// </summary>
        public static void GetTableCentralizador(this DataTable dt, IList<Materia> materias)
        {
            var areas = new List<string>();

            // The grid starts with the same key and Apellidos columns as the other grade grids.
            DataColumn dataColumn = dt.Columns.Add("IdEstudiante", typeof(string));
            dataColumn.Caption = "Cedula";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "false");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");

            dt.PrimaryKey = new DataColumn[] { dataColumn };
            dt.Constraints[0].ConstraintName = dt.TableName + "Key1";

            dataColumn = dt.Columns.Add("Apellidos", typeof(string));
            dataColumn.Caption = "Nombre y Apellido";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // Each subject's abbreviation becomes a column name. Two subjects whose abbreviations
            // match once "MP" and "MC" are removed throw DuplicateNameException.
            foreach (var item in materias)
            {
                // "MP" and "MC" are removed, as AppCreate names and looks up the subject columns;
                // for example, "MPMAT" becomes "MAT". The result is also used bare in the Total
                // expression, so it must not contain spaces, hyphens or other characters the
                // expression parser would read as operators.
                string nombreColumna = item.abreviatura.Replace("MP", string.Empty).Replace("MC", string.Empty);

                // Replace removes every occurrence anywhere in the abbreviation and matches case,
                // so "MATMC" also becomes "MAT" while "mpMAT" stays whole. The caption is the
                // subject's area, so two subjects of one area share a header; only their column
                // names must differ.
                dataColumn = dt.Columns.Add(nombreColumna, typeof(int));
                dataColumn.Caption = item.area;
                // A subject with no grade keeps its default 0 and still counts in Total. Grades 80
                // and 0 over two subjects give (80+0)/2 = 40.
                dataColumn.DefaultValue = 0;
                dataColumn.ExtendedProperties.Add("Campo", item.campo);
                dataColumn.ExtendedProperties.Add(AppData.XDataName.IsMateria, AppData.XDataName.Hidden);
                dataColumn.ExtendedProperties.Add("tabla", "Nota");
                dataColumn.ExtendedProperties.Add("Requerido", "");
                dataColumn.ExtendedProperties.Add("patron", "DESCRIPCION");
                dataColumn.ExtendedProperties.Add("requerido", "");
                // The names are collected in the order they were added, so the Total expression
                // matches the subject columns one to one.
                areas.Add(nombreColumna);
            }

            // Total is decimal, and unlike the RoundedMean columns its division is not rounded
            // here. It is added after every subject column because its expression names them all.
            dataColumn = dt.Columns.Add("Total", typeof(decimal));
            dataColumn.Caption = "Total";
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("patron", "DESCRIPCION");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // Example: columns Mat, Len and Cie give "(Mat+Len+Cie)/3". With an empty materias
            // list the text is "()/0", which the expression parser rejects, so at least one
            // subject is required.
            dataColumn.Expression = "(" + string.Join("+", areas.ToArray()) + ")" + "/" + areas.Count;

            dataColumn = dt.Columns.Add("Codigo", typeof(string));
            dataColumn.Caption = "Codigo";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("Nombres", typeof(string));
            dataColumn.Caption = "Nombres";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("Orden", typeof(int));
            dataColumn.Caption = "Nro.";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            // The subject columns are int and Total is decimal, so SetView centres them at width
            // 30 and marks Total read-only through its Expression.
            dt.SetView(Mirrors);
        }
        #endregion

        #region Nota Anual
        /// <summary>
        /// Yearly averages grid, with one column per subject and period. Each subject gets a
        /// "p"-prefixed average, and a TotalAnual averages every period cell. The period ids are taken
        /// as given and never checked for uniqueness.
        /// </summary>
        public static void GetTableAnual(this DataTable dt, IList<Materia> materias, IList<Periodo> periodos)
        {
            DataColumn dataColumn;
            // columnasMateria holds the period columns of the current subject only. numeros gathers
            // the period columns of all subjects for the overall TotalAnual.
            var columnasMateria = new List<string>();
            var numeros = new List<string>();

            dataColumn = dt.Columns.Add("IdEstudiante", typeof(string));
            dataColumn.Caption = "Cedula";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "false");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");

            dt.PrimaryKey = new DataColumn[] { dataColumn };
            dt.Constraints[0].ConstraintName = dt.TableName + "Key1";

            dataColumn = dt.Columns.Add("Apellidos", typeof(string));
            dataColumn.Caption = "Nombre y Apellido";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            foreach (var materia in materias)
            {
                // This uses the same MP and MC removal as the subject summary grid, so for the
                // same abbreviation a subject's period columns start with the name of its column
                // there.
                string col = materia.abreviatura.Replace("MP", string.Empty).Replace("MC", string.Empty);

                // Clearing columnasMateria for each subject keeps every average limited to that
                // subject's own periods.
                columnasMateria.Clear();

                // Periods are taken in list order within each subject, so each subject's block
                // holds its period columns in that order, followed by its p column.
                foreach (var periodo in periodos)
                {
                    // The column name is the abbreviation followed by the period id, with no
                    // separator. For example, "Mat" with period 2 gives "Mat2". "Ma" with period
                    // 11 and "Ma1" with period 1 would both produce "Ma11" and throw
                    // DuplicateNameException.
                    dataColumn = dt.Columns.Add($"{col}{periodo.id}", typeof(int));
                    // The caption is the period id alone, so every subject's period columns show
                    // the same headers; Campo and nombreArea carry the subject.
                    dataColumn.Caption = $"{periodo.id}";
                    dataColumn.DefaultValue = 0;
                    dataColumn.ExtendedProperties.Add("Campo", materia.campo);
                    dataColumn.ExtendedProperties.Add("nombreArea", materia.area);
                    dataColumn.ExtendedProperties.Add("tabla", "Nota");
                    dataColumn.ExtendedProperties.Add("Requerido", "false");
                    dataColumn.ExtendedProperties.Add("patron", "CEDULA");
                    dataColumn.ExtendedProperties.Add("numerico", "");
                    dataColumn.ExtendedProperties.Add("Serie", periodo.id.ToString());
                    dataColumn.ExtendedProperties.Add(AppData.XDataName.IsAnualBehavior, AppData.XDataName.Hidden);
                    dataColumn.ExtendedProperties.Add("requerido", "");

                    // numeros receives the name of the column just added, so each period column of
                    // each subject enters TotalAnual exactly once.
                    numeros.Add($"{col}{periodo.id}");
                    columnasMateria.Add($"{col}{periodo.id}");
                }

                // For subject "Mat", the average column is named "pMat". It would clash with a
                // subject whose own abbreviation is "pMat".
                dataColumn = dt.Columns.Add($"p{col}", typeof(decimal));
                // pMat is decimal and its division is not rounded. Ungraded periods keep their
                // default 0 and pull the average down: 90, 60 and 0 give 150/3 = 50.
                dataColumn.Caption = "Promedio";
                dataColumn.DefaultValue = 0;
                dataColumn.ExtendedProperties.Add("Campo", materia.campo);
                dataColumn.ExtendedProperties.Add("nombreArea", materia.area);
                dataColumn.ExtendedProperties.Add("tabla", "Nota");
                dataColumn.ExtendedProperties.Add("Seccion", "");
                dataColumn.ExtendedProperties.Add("Requerido", "false");
                dataColumn.ExtendedProperties.Add("patron", "DESCRIPCION");
                dataColumn.ExtendedProperties.Add("numerico", "");
                dataColumn.ExtendedProperties.Add("Serie", "");
                dataColumn.ExtendedProperties.Add("requerido", "");
                // Example: with periods 1, 2 and 3, the expression is "(Mat1+Mat2+Mat3)/3". With
                // no periods it becomes "()/0" and is rejected, so periods must not be empty.
                dataColumn.Expression = "(" + string.Join("+", columnasMateria.ToArray()) + ")" + "/" + columnasMateria.Count;
            }

            // With an empty materias list the loop adds nothing and this expression also becomes
            // "()/0", so at least one subject is needed as well.
            dataColumn = dt.Columns.Add("TotalAnual", typeof(decimal));
            dataColumn.Caption = "Total";
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("patron", "DESCRIPCION");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("Serie", "");
            dataColumn.ExtendedProperties.Add("requerido", "");
            // This is the mean of every period cell, not the mean of the subject averages.
            // Example: 2 subjects and 3 periods give (6 cells)/6. The two agree only because every
            // subject has the same number of periods.
            dataColumn.Expression = "(" + string.Join("+", numeros.ToArray()) + ")" + "/" + numeros.Count;

            dataColumn = dt.Columns.Add("Codigo", typeof(string));
            dataColumn.Caption = "Codigo";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("Nombres", typeof(string));
            dataColumn.Caption = "Nombres";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("Orden", typeof(int));
            dataColumn.Caption = "Nro.";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            // The period cells, the p columns and TotalAnual are numeric, so SetView gives them
            // width 30 and centring; the p columns and TotalAnual are marked read-only through
            // their Expressions.
            dt.SetView(Mirrors);
        }
        #endregion

        #region Nota inicial anual
        /// <summary>
        /// Yearly early-years grid, with the text mark of each of the three periods, which
        /// AppCreate.AddRelationCentralizadorAnualInicial reads from the period's summary.
        /// </summary>
        public static void GetTableAnualInicial(this DataTable dt)
        {
            DataColumn dataColumn = dt.Columns.Add("IdEstudiante", typeof(string));
            dataColumn.Caption = "Cedula";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "false");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");

            dt.PrimaryKey = new DataColumn[] { dataColumn };
            dt.Constraints[0].ConstraintName = dt.TableName + "Key1";

            dataColumn = dt.Columns.Add("Apellidos", typeof(string));
            dataColumn.Caption = "Nombre y Apellido";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // Promedio1 to Promedio3 share the caption Promedio, which is allowed because only
            // column names must be unique. They are read-only text with no default, so each holds
            // DBNull until it is set before the row joins the table.
            dataColumn = dt.Columns.Add("Promedio1", typeof(string));
            dataColumn.Caption = "Promedio";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("Area", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("Promedio2", typeof(string));
            dataColumn.Caption = "Promedio";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("Area", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("Promedio3", typeof(string));
            dataColumn.Caption = "Promedio";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("Area", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("requerido", "");



            // These copies carry Campo "calificacion", as the copies of the report card and the
            // early-years summary grid do.
            dataColumn = dt.Columns.Add("Codigo", typeof(string));
            dataColumn.Caption = "Codigo";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("Nombres", typeof(string));
            dataColumn.Caption = "Nombres";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("Orden", typeof(int));
            dataColumn.Caption = "Nro.";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dt.SetView(Mirrors);
        }
        #endregion

        #region Nota antropmetrica
        /// <summary>
        /// Body-measurement grid: the student's age, then each of the two weight and height pairs
        /// has a computed index column.
        /// </summary>
        public static void GetTableAntropometrica(this DataTable dt)
        {
            DataColumn dataColumn = dt.Columns.Add("IdEstudiante", typeof(string));
            dataColumn.Caption = "Cedula";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "false");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");

            dt.PrimaryKey = new DataColumn[] { dataColumn };
            dt.Constraints[0].ConstraintName = dt.TableName + "Key1";

            dataColumn = dt.Columns.Add("Apellidos", typeof(string));
            dataColumn.Caption = "Nombre y Apellido";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // The student's age, which AppCreate.TableAntropometrica reads from the student table.
            dataColumn = dt.Columns.Add("Year", typeof(int));
            // Year has no ExtendedProperties and no default. SetView alone marks it read-only, 30
            // wide and centred.
            dataColumn.Caption = "Edad";
            dataColumn.ReadOnly = true;

            // Environment.NewLine splits the caption across two lines in the header.
            dataColumn = dt.Columns.Add("fecha", typeof(DateTime));
            dataColumn.Caption = "Fecha y" + Environment.NewLine + "Valoración";
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "FECHA");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // peso and talla are decimal, so a height such as 1.10 is kept exactly. Neither has a
            // default value.
            dataColumn = dt.Columns.Add("peso", typeof(decimal));
            dataColumn.Caption = "Peso";
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "NUMCORT");
            // Only the measurement columns carry tabla "AntropometricaValoracion"; fecha carries
            // "Nota".
            dataColumn.ExtendedProperties.Add("tabla", "AntropometricaValoracion");
            dataColumn.ExtendedProperties.Add("Campo", "PesoTalla");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("talla", typeof(decimal));
            dataColumn.Caption = "Talla";
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "NUMCORT");
            dataColumn.ExtendedProperties.Add("tabla", "AntropometricaValoracion");
            dataColumn.ExtendedProperties.Add("Campo", "PesoTalla");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // imc is added after peso and talla because its expression names them.
            dataColumn = dt.Columns.Add("imc", typeof(decimal));
            dataColumn.Caption = "Imc";
            // The index is weight over height squared. Example: peso 20 and talla 1.10 give 20 /
            // 1.21 ≈ 16.53. If peso or talla is null, the index is null.
            dataColumn.Expression = "peso / (talla * talla)";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "NUMCORT");
            dataColumn.ExtendedProperties.Add("tabla", "AntropometricaValoracion");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // The second group repeats the captions Peso, Talla and Imc under the column names
            // uno, dos and tres, with Campo "Resultado" in place of "PesoTalla".
            dataColumn = dt.Columns.Add("uno", typeof(decimal));
            dataColumn.Caption = "Peso";
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "NUMCORT");
            dataColumn.ExtendedProperties.Add("tabla", "AntropometricaValoracion");
            dataColumn.ExtendedProperties.Add("Campo", "Resultado");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("dos", typeof(decimal));
            dataColumn.Caption = "Talla";
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "NUMCORT");
            dataColumn.ExtendedProperties.Add("tabla", "AntropometricaValoracion");
            dataColumn.ExtendedProperties.Add("Campo", "Resultado");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // tres must follow uno and dos, which its expression names.
            dataColumn = dt.Columns.Add("tres", typeof(decimal));
            dataColumn.Caption = "Imc";
            // This is the same formula applied to the second pair: uno over dos squared.
            dataColumn.Expression = "uno / (dos * dos)";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "NUMCORT");
            dataColumn.ExtendedProperties.Add("tabla", "AntropometricaValoracion");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("Codigo", typeof(string));
            dataColumn.Caption = "Codigo";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("Nombres", typeof(string));
            dataColumn.Caption = "Nombres";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("Orden", typeof(int));
            dataColumn.Caption = "Nro.";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            // fecha is a DateTime and the measurements are decimal, so SetView gives all of them
            // width 30 and centring. Year, imc and tres are marked read-only.
            dt.SetView(Mirrors);
        }
        #endregion

        #region Lista utiles
        /// <summary>
        /// School-supply delivery checklist with one boolean column per item, all unchecked by
        /// default.
        /// </summary>
        public static void GetTableListaUtiles(this DataTable dt)
        {
            DataColumn dataColumn = dt.Columns.Add("IdEstudiante", typeof(string));
            dataColumn.Caption = "Cedula";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "false");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");

            dt.PrimaryKey = new DataColumn[] { dataColumn };
            dt.Constraints[0].ConstraintName = dt.TableName + "Key1";

            dataColumn = dt.Columns.Add("Apellidos", typeof(string));
            dataColumn.Caption = "Nombre y Apellido";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // Each item is a bool defaulting to false, so a new row shows every item unchecked
            // instead of DBNull.
            dataColumn = dt.Columns.Add("Mochila", typeof(bool));
            dataColumn.DefaultValue = false;
            dataColumn.Caption = "Mochila";
            // "Bloqueo" with a capital B is a separate key from the lowercase "bloqueo" used in
            // the other grids.
            dataColumn.ExtendedProperties.Add("Bloqueo", "p");
            // The list holds the values 1 to 5, separated by "|".
            dataColumn.ExtendedProperties.Add("Lista", "1|2|3|4|5");
            dataColumn.ExtendedProperties.Add("Campo", "material");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("Cartuchera", typeof(bool));
            dataColumn.DefaultValue = false;
            dataColumn.Caption = "Cartuchera";
            dataColumn.ExtendedProperties.Add("Bloqueo", "p");
            dataColumn.ExtendedProperties.Add("Lista", "1|2|3|4|5");
            dataColumn.ExtendedProperties.Add("Campo", "material");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("Sacapuntas", typeof(bool));
            dataColumn.DefaultValue = false;
            dataColumn.Caption = "Sacapuntas";
            // Bloqueo is "matematica" for Sacapuntas, Borrador-pinal and Resma de papel bond, and
            // "p" for the other three items.
            dataColumn.ExtendedProperties.Add("Bloqueo", "matematica");
            dataColumn.ExtendedProperties.Add("Lista", "1|2|3|4|5");
            dataColumn.ExtendedProperties.Add("Campo", "material");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // The hyphen is allowed in a column name, but an expression would read it as
            // subtraction unless the name were put in square brackets.
            dataColumn = dt.Columns.Add("Borrador-pinal", typeof(bool));
            dataColumn.DefaultValue = false;
            dataColumn.Caption = "Borrador-pinal";
            dataColumn.ExtendedProperties.Add("Bloqueo", "matematica");
            dataColumn.ExtendedProperties.Add("Lista", "1|2|3|4|5");
            dataColumn.ExtendedProperties.Add("Campo", "material");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // This column name contains spaces. That is allowed for a DataColumn name, but an
            // expression would have to put it in square brackets to refer to it.
            dataColumn = dt.Columns.Add("Resma de papel bond", typeof(bool));
            dataColumn.DefaultValue = false;
            dataColumn.Caption = "Res-bond";
            dataColumn.ExtendedProperties.Add("Bloqueo", "matematica");
            dataColumn.ExtendedProperties.Add("Lista", "1|2|3|4|5");
            dataColumn.ExtendedProperties.Add("Campo", "material");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("Cuaderno rayado de 50 hojas", typeof(bool));
            dataColumn.DefaultValue = false;
            // This caption repeats the full column name, while Resma de papel bond is shown as
            // Res-bond.
            dataColumn.Caption = "Cuaderno rayado de 50 hojas";
            dataColumn.ExtendedProperties.Add("Bloqueo", "p");
            dataColumn.ExtendedProperties.Add("Lista", "1|2|3|4|5");
            dataColumn.ExtendedProperties.Add("Campo", "material");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("Codigo", typeof(string));
            dataColumn.Caption = "Codigo";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("Nombres", typeof(string));
            dataColumn.Caption = "Nombres";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("Orden", typeof(int));
            dataColumn.Caption = "Nro.";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            // All six items are bool, so SetView gives them width 30, centring and no value scan.
            // None of them is read-only.
            dt.SetView(Mirrors);
        }
        #endregion

        #region Nota centralizador inicial
        /// <summary>
        /// Summary grid for early-years grades, holding two text columns per student that
        /// AppCreate.AddRelationCalificacionCentralizadorInicial reads from the period's grades.
        /// </summary>
        public static void GetTableCentralizadorInicial(this DataTable dt)
        {
            DataColumn dataColumn = dt.Columns.Add("IdEstudiante", typeof(string));
            dataColumn.Caption = "Cedula";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "false");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");

            dt.PrimaryKey = new DataColumn[] { dataColumn };
            dt.Constraints[0].ConstraintName = dt.TableName + "Key1";

            dataColumn = dt.Columns.Add("Apellidos", typeof(string));
            dataColumn.Caption = "Nombre y Apellido";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // Total and Promedio are read-only text defaulting to an empty string, so a new row
            // shows empty cells, not the DBNull of Promedio1 to Promedio3 in the yearly
            // early-years grid.
            dataColumn = dt.Columns.Add("Total", typeof(string));
            dataColumn.Caption = "Total Temas";
            dataColumn.ReadOnly = true;
            dataColumn.DefaultValue = string.Empty;
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "NUMCORT");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // This Promedio carries tabla "Estudiante", patron "CEDULA" and "Area", as Promedio of
            // the early-years grade grid does.
            dataColumn = dt.Columns.Add("Promedio", typeof(string));
            dataColumn.Caption = "Promedio";
            dataColumn.ReadOnly = true;
            dataColumn.DefaultValue = string.Empty;
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Area", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("Codigo", typeof(string));
            dataColumn.Caption = "Codigo";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("Nombres", typeof(string));
            dataColumn.Caption = "Nombres";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("Orden", typeof(int));
            dataColumn.Caption = "Nro.";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dt.SetView(Mirrors);
        }
        #endregion

        #region Subcriterio
        /// <summary>
        /// Sub-criterion grid for one dimension. The entered value is stored in
        /// "&lt;dimension&gt;p" and the value the grade table reads in "&lt;dimension&gt;". For
        /// example, dimension "Ser" gives "Serp" and "Ser". Dimension is pasted into names and
        /// expression text, so it must be a plain identifier.
        /// </summary>
        public static void GetTableSubcriterio(this DataTable dt, string dimension, string puntaje)
        {
            DataColumn dataColumn;

            dataColumn = dt.Columns.Add("IdEstudiante", typeof(string));
            dataColumn.Caption = "Cedula";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "false");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");

            dt.PrimaryKey = new DataColumn[] { dataColumn };
            dt.Constraints[0].ConstraintName = dt.TableName + "Key1";

            dataColumn = dt.Columns.Add("Apellidos", typeof(string));
            dataColumn.Caption = "Nombre y Apellido";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // The entered column is int with default 0, so a student left blank also gives 0 in
            // the dimension column.
            dataColumn = dt.Columns.Add($"{dimension}p", typeof(int));
            dataColumn.Caption = "Promedio";
            dataColumn.DefaultValue = 0;
            // Campo holds the dimension's name on both columns, where the grade grid's criterion
            // columns carry "calificacion".
            dataColumn.ExtendedProperties.Add("Campo", dimension);
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            // The puntaje value is stored as the list for the editor.
            dataColumn.ExtendedProperties.Add("Lista", puntaje);
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // The column takes the dimension's bare name. A dimension named Apellidos or
            // IdEstudiante throws DuplicateNameException here, and one named Codigo, Nombres or
            // Orden throws when that copy is added below.
            dataColumn = dt.Columns.Add(dimension, typeof(int));
            dataColumn.Caption = "Dim";
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("Campo", dimension);
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Lista", puntaje);
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // The sub-criteria's grade, which AppCreate.AddRelationSubcriterioCalificacion hands to
            // the criterion column of the grade table.
            dataColumn.Expression = dimension + "p";

            dataColumn = dt.Columns.Add("Codigo", typeof(string));
            dataColumn.Caption = "Codigo";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("Nombres", typeof(string));
            dataColumn.Caption = "Nombres";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("Orden", typeof(int));
            dataColumn.Caption = "Nro.";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dt.SetView(Mirrors);
        }
        #endregion

        #region Nota Materia
        /// <summary>
        /// Subject assignment grid, with one checkbox column per subject. This table sets no
        /// primary key, so repeated student ids are accepted.
        /// </summary>
        public static void GetTableAsignacion(this DataTable dt, IList<Materia> materias)
        {

            DataColumn dataColumn = dt.Columns.Add("IdEstudiante", typeof(string));
            dataColumn.Caption = "Cedula";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "false");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");

            // The Apellidos column is set through a second variable, col. Its entries match the
            // read-only Apellidos of the other keyed grids.
            DataColumn col = dt.Columns.Add("Apellidos", typeof(string));
            col.Caption = "Nombre y Apellido";
            col.ReadOnly = true;
            col.ExtendedProperties.Add("caja", "");
            col.ExtendedProperties.Add("numerico", "");
            col.ExtendedProperties.Add("Requerido", "false");
            col.ExtendedProperties.Add("patron", "CEDULA");
            col.ExtendedProperties.Add("tabla", "Estudiante");
            col.ExtendedProperties.Add("bloqueo", "");
            col.ExtendedProperties.Add("requerido", "");

            foreach (var materia in materias)
            {
                // Only lowercase á and é are removed, and the letter is dropped rather than
                // replaced: "Inglés" becomes "Ingls", while í, ó, ú and capital accents stay. MP
                // and MC are kept here, unlike in the summary grids. Two abbreviations that match
                // once the letters are dropped throw DuplicateNameException.
                string nombreColumna = materia.abreviatura.Replace("á", string.Empty).Replace("é", string.Empty);

                // The column name has the accents removed, but "grupodemateria" keeps the original
                // abbreviation. Code that maps a column back to its subject should use that
                // property rather than the column name.
                dataColumn = dt.Columns.Add(nombreColumna, typeof(bool));
                dataColumn.Caption = materia.area;
                // Each subject checkbox starts unchecked, so a new row has no subject ticked until
                // one is set.
                dataColumn.DefaultValue = false;
                dataColumn.ExtendedProperties.Add("grupodemateria", materia.abreviatura);
                dataColumn.ExtendedProperties.Add("Materia", materia.id);
                dataColumn.ExtendedProperties.Add("tabla", "Nota");
                dataColumn.ExtendedProperties.Add("Requerido", "");
                dataColumn.ExtendedProperties.Add("patron", "DESCRIPCION");
                dataColumn.ExtendedProperties.Add("requerido", "");
            }

            dataColumn = dt.Columns.Add("Codigo", typeof(string));
            dataColumn.Caption = "Codigo";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("Nombres", typeof(string));
            dataColumn.Caption = "Nombres";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("Orden", typeof(int));
            dataColumn.Caption = "Nro.";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            // SetView hides IdEstudiante here as in the keyed grids. The subject checkboxes, being
            // bool, get width 30 and centring.
            dt.SetView(Mirrors);
        }
        #endregion

    }
}
