using JALVIVIK.Models.DataModels;
using System;
using System.Collections.Generic;
using System.Data;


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

        #region Estudiante
        /// <summary>
        /// Student data grid with one row per student, keyed by cedulaEstudiante. The table must
        /// have no columns and no constraints yet, because the key constraint is looked up by
        /// position right after it is created.
        /// </summary>
        public static void GetTableStudent(this DataTable dt)
        {
            DataColumn dataColumn = dt.Columns.Add("cedulaEstudiante", typeof(string));
            dataColumn.Caption = "Cedula";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("requerido", "false");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("Requerido", "");

            // Setting PrimaryKey creates a UniqueConstraint on cedulaEstudiante, so adding a
            // second row with the same cedula throws ConstraintException.
            dt.PrimaryKey = new DataColumn[] { dataColumn };
            // Index 0 is the constraint just created only because the table had no constraints
            // before. On a reused table this would rename a different constraint. The name comes
            // out as, for example, "EstudianteKey1" for a table named "Estudiante".
            dt.Constraints[0].ConstraintName = dt.TableName + "Key1";

            dataColumn = dt.Columns.Add("nombreEstudiante", typeof(string));
            dataColumn.Caption = "Nombre";
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("patron", "NOMBRE");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("apellidoEstudiante", typeof(string));
            dataColumn.Caption = "apellidoEstudiante";
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("patron", "APELLIDO");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("indicacionatencionesp", typeof(string));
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

            dataColumn = dt.Columns.Add("direccion", typeof(string));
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
            dataColumn = dt.Columns.Add("nacimientoFecha", typeof(DateTime));
            dataColumn.Caption = "Fecha de Nacim";
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("patron", "FECHA");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // Integer column. Text typed into it must convert to int or the assignment fails.
            dataColumn = dt.Columns.Add("edad", typeof(int));
            dataColumn.Caption = "Edad";
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("sexo", typeof(string));
            dataColumn.Caption = "Sexo";
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("patron", "FECHA");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("parentesco", typeof(string));
            dataColumn.Caption = "Correo-e";
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("patron", "CORREO ELECTRONICO");
            dataColumn.ExtendedProperties.Add("Campo", "Representante");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("codigoInterno", typeof(string));
            dataColumn.Caption = "Codigo Interno";
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("Campo", "Representante");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("codigoEstudiante", typeof(string));
            dataColumn.Caption = "Lugar de Nacim";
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

        }
        #endregion

        #region Nota
        /// <summary>
        /// Grade grid per student. Several attendance columns are computed from the counts, and the
        /// formula depends on AppData.Parametros.tipoCalificacion. That flag is read only while the
        /// columns are built, so changing it later has no effect until the table is rebuilt.
        /// </summary>
        public static void GetTableNote(this DataTable dt)
        {
            DataColumn dataColumn = dt.Columns.Add("cedulaEstudiante", typeof(string));
            dataColumn.Caption = "Cedula";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "false");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");

            // The single-column key allows one row per cedula in this grid.
            dt.PrimaryKey = new DataColumn[] { dataColumn };
            dt.Constraints[0].ConstraintName = dt.TableName + "Key1";

            dataColumn = dt.Columns.Add("nombreEstudiante", typeof(string));
            dataColumn.Caption = "Nombre y Apellido";
            // ReadOnly makes any edit of this value throw ReadOnlyException once the row belongs
            // to the table, so names have to arrive with the loaded data.
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("inasistencias", typeof(int));
            dataColumn.Caption = "Cal";
            // DefaultValue 0 fills new rows so the integer formulas below never start from an
            // empty count.
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Lista", "ASISTENCIA");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("retardos", typeof(int));
            dataColumn.Caption = "Dim";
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
                // The value is the count divided by 5, rounded down, plus one when the fractional
                // part is exactly 0.5 and the second count equals 4. Otherwise it is just the
                // floor.
                dataColumn.Expression = "Iif(((asistencia / 5)  - (Floor((asistencia / 5) ) )) = 0.5 And retardo = 4, Floor((asistencia / 5))  + 1, Floor((asistencia / 5) )) ";
            }
            else
            {
                // Without the flag, the value is the plain floor of a fifth. For example, 12 gives
                // Floor(2.4) = 2 and 4 gives 0.
                dataColumn.Expression = "Floor(inasistencia / 5) ";
            }
            
            dataColumn = dt.Columns.Add("asistencia", typeof(int));
            dataColumn.Caption = "Cal";
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Lista", "ASISTENCIA");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("tardias", typeof(int));
            dataColumn.Caption = "Dim";
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Lista", "ASISTENCIA");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // The same two formulas are repeated for the tardias column, with tardia as the second
            // operand of the rounding rule.
            if (AppData.Parametros.tipoCalificacion)
            {
                dataColumn.Expression = "Iif(((asistencia / 5)  - (Floor((asistencia / 5) ) )) = 0.5 And tardia = 4, Floor((asistencia / 5))  + 1, Floor((asistencia / 5) )) ";
            }
            else
            {
                // For example, asistencia 17 gives Floor(3.4) = 3.
                dataColumn.Expression = "Floor(asistencia / 5) ";
            }

            dataColumn = dt.Columns.Add("inasistenciaa", typeof(int));
            dataColumn.Caption = "Cal";
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Lista", "DESCRIPCION");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("retardoo", typeof(int));
            dataColumn.Caption = "Dim";
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Lista", "DESCRIPCION");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // This third variant bases the rounding on inasistencia, with retardo as the value
            // compared against 4.
            if (AppData.Parametros.tipoCalificacion)
            {
                dataColumn.Expression = "Iif(((inasistencia / 5)  - (Floor((inasistencia / 5) ) )) = 0.5 And retardo = 4, Floor((inasistencia / 5))  + 1, Floor((inasistencia / 5) )) ";
            }
            else
            {
                dataColumn.Expression = "Floor(inasistencia / 5) ";
            }

            dataColumn = dt.Columns.Add("inasistenciap", typeof(int));
            dataColumn.Caption = "Final";
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Lista", "ASISTENCIA");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("retardop", typeof(int));
            dataColumn.Caption = "Final";
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Lista", "");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // This sums retardof over the child rows of the relation named NotaPeriodo. That
            // relation must exist on this table before the value can be evaluated. With no child
            // rows, Sum yields no value rather than 0.
            dataColumn.Expression = "Sum(Child(NotaPeriodo).retardof) ";

            // Every table ends with the same three read-only descriptor columns: nombreArea,
            // nombrAreaCurricular and dimension.
            dataColumn = dt.Columns.Add("nombreArea", typeof(string));
            dataColumn.Caption = "nombreArea";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("nombrAreaCurricular", typeof(string));
            dataColumn.Caption = "nombrAreaCurricular";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("dimension", typeof(string));
            dataColumn.Caption = "dimension";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");
        }
        #endregion

        #region Asistencia
        /// <summary>
        /// Attendance grid per student, with plain integer counts. Nothing in this table is
        /// computed.
        /// </summary>
        public static void GetTableAttendance(this DataTable dt)
        {
            DataColumn dataColumn = dt.Columns.Add("cedulaEstudiante", typeof(string));
            dataColumn.Caption = "Cedula";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "false");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");

            dt.PrimaryKey = new DataColumn[] { dataColumn };
            dt.Constraints[0].ConstraintName = dt.TableName + "Key1";

            dataColumn = dt.Columns.Add("nombreEstudiante", typeof(string));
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
            dataColumn = dt.Columns.Add("inasistenciap", typeof(int));
            dataColumn.Caption = "inasistenciap";
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("retardop", typeof(int));
            dataColumn.Caption = "Tardias";
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("faltap", typeof(int));
            dataColumn.Caption = "Falta";
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("permisop", typeof(int));
            dataColumn.Caption = "permisop";
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("justificacionp", typeof(int));
            dataColumn.Caption = "Justific";
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("totalp", typeof(int));
            dataColumn.Caption = "Total";
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("patron", "DESCRIPCION");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("nombreArea", typeof(string));
            dataColumn.Caption = "nombreArea";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("nombrAreaCurricular", typeof(string));
            dataColumn.Caption = "nombrAreaCurricular";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("dimension", typeof(string));
            dataColumn.Caption = "dimension";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");
        }
        #endregion

        #region nota inicial
        /// <summary>
        /// Early-years grading grid. Marks are kept as text, and each area has a pair of columns
        /// (an area column and its "general" column) that share the same Campo and nombreArea tags.
        /// </summary>
        public static void GetTableNoteInicial(this DataTable dt)
        {
            DataColumn dataColumn = dt.Columns.Add("cedulaEstudiante", typeof(string));
            dataColumn.Caption = "Cedula";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "false");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");

            dt.PrimaryKey = new DataColumn[] { dataColumn };
            dt.Constraints[0].ConstraintName = dt.TableName + "Key1";

            dataColumn = dt.Columns.Add("nombreEstudiante", typeof(string));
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

            dataColumn = dt.Columns.Add("lenguajegeneral", typeof(string));
            dataColumn.Caption = "Cal";
            dataColumn.ExtendedProperties.Add("Campo", "awFyN676V80qPBfJqegfzkvb");
            dataColumn.ExtendedProperties.Add("nombreArea", "awDbT342I99yNTVARNVoqsTT");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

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

            // This inasistenciap is a string, while the same name is an int in the grade and
            // attendance grids. Code that moves rows between these tables has to convert the
            // value.
            dataColumn = dt.Columns.Add("inasistenciap", typeof(string));
            dataColumn.Caption = "Inasistencia";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("retardop", typeof(string));
            dataColumn.Caption = "Atraso";
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("Area", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("nombreArea", typeof(string));
            dataColumn.Caption = "nombreArea";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("nombrAreaCurricular", typeof(string));
            dataColumn.Caption = "nombrAreaCurricular";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("dimension", typeof(string));
            dataColumn.Caption = "dimension";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

        }
        #endregion

        #region Nota historico
        /// <summary>
        /// Report card grid. Each row holds the current-year and transfer-year scores and their
        /// total.
        /// </summary>
        public static void GetTableBoletin(this DataTable dt)
        {
            DataColumn dataColumn = dt.Columns.Add("cedulaEstudiante", typeof(string));
            dataColumn.Caption = "Cedula";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "false");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");

            dt.PrimaryKey = new DataColumn[] { dataColumn };
            dt.Constraints[0].ConstraintName = dt.TableName + "Key1";

            dataColumn = dt.Columns.Add("nombreEstudiante", typeof(string));
            dataColumn.Caption = "Nombre y Apellido";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("nombreArea", typeof(string));
            dataColumn.Caption = "nombreArea";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("nombrAreaCurricular", typeof(string));
            dataColumn.Caption = "nombrAreaCurricular";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("dimension", typeof(string));
            dataColumn.Caption = "dimension";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "");
            dataColumn.ExtendedProperties.Add("bloqueo", "");

            dataColumn = dt.Columns.Add("puntajeactual", typeof(int));
            dataColumn.Caption = "Año Actual";
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "NUMCORT");
            dataColumn.ExtendedProperties.Add("numerico", "");
            // "Serie" holds a per-column value for the editor. On puntajetraslado it is
            // colon-separated, with "item1" first and then three labels.
            dataColumn.ExtendedProperties.Add("Serie", "p");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("leyendaactual", typeof(int));
            dataColumn.Caption = "Año Actual";
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "NUMCORT");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Serie", "matematica");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("puntajetraslado", typeof(int));
            dataColumn.Caption = "Año Traslado";
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "NUMCORT");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Serie", "item1:Satisfactorio:Regular:Deficiente");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // This Total is computed from the two score columns, which both default to 0, so a new
            // row totals 0.
            dataColumn = dt.Columns.Add("Total", typeof(int));
            dataColumn.Caption = "Puntaje Total";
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

            // Example: puntajeactual 15 and puntajetraslado 12 give Total 27. If either value is
            // null, Total is null too.
            dataColumn.Expression = "puntajeactual + puntajetraslado";


            dataColumn = dt.Columns.Add("leyenda", typeof(string));
            dataColumn.Caption = "Año Traslado";
            dataColumn.DefaultValue = string.Empty;
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "NUMCORT");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // This column uses the same sum as Total, passed to LETRA.
            dataColumn.Expression = "LETRA( puntajeactual + puntajetraslado )";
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

            DataColumn dataColumn = dt.Columns.Add("cedulaEstudiante", typeof(string));
            dataColumn.Caption = "Cedula";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "false");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");

            dt.PrimaryKey = new DataColumn[] { dataColumn };
            dt.Constraints[0].ConstraintName = dt.TableName + "Key1";

            dataColumn = dt.Columns.Add("nombreEstudiante", typeof(string));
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
            // match once the accents are removed throw DuplicateNameException.
            foreach (var item in materias)
            {
                // Only "á" and "é" are removed, and nothing else changes. For example,
                // "Matemáticas" becomes "Matemticas". The result is also used bare in the Total
                // expression, so it must not contain spaces, hyphens or other characters the
                // expression parser would read as operators.
                string nombreColumna = item.abreviatura.Replace("á", string.Empty).Replace("é", string.Empty);

                dataColumn = dt.Columns.Add(nombreColumna, typeof(int));
                dataColumn.Caption = item.area;
                dataColumn.DefaultValue = 0;
                dataColumn.ExtendedProperties.Add("Campo", item.campo);
                dataColumn.ExtendedProperties.Add("tabla", "Nota");
                dataColumn.ExtendedProperties.Add("Requerido", "");
                dataColumn.ExtendedProperties.Add("patron", "DESCRIPCION");
                dataColumn.ExtendedProperties.Add("requerido", "");
                // The names are collected in the order they were added, so the Total expression
                // matches the subject columns one to one.
                areas.Add(nombreColumna);
            }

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

            dataColumn = dt.Columns.Add("nombreArea", typeof(string));
            dataColumn.Caption = "nombreArea";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("nombrAreaCurricular", typeof(string));
            dataColumn.Caption = "nombrAreaCurricular";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("dimension", typeof(string));
            dataColumn.Caption = "dimension";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");
        }
        #endregion

        #region Nota Anual
        /// <summary>
        /// Yearly averages grid, with one column per subject and period. Each subject gets a
        /// "p"-prefixed average, and a Total averages every period cell. The period ids are taken
        /// as given and never checked for uniqueness.
        /// </summary>
        public static void GetTableAnual(this DataTable dt, IList<Materia> materias, IList<Periodo> periodos)
        {
            DataColumn dataColumn;
            // fd holds the period columns of the current subject only. numeros gathers the period
            // columns of all subjects for the overall Total.
            var fd = new List<string>();
            var numeros = new List<string>();

            dataColumn = dt.Columns.Add("cedulaEstudiante", typeof(string));
            dataColumn.Caption = "Cedula";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "false");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");

            dt.PrimaryKey = new DataColumn[] { dataColumn };
            dt.Constraints[0].ConstraintName = dt.TableName + "Key1";

            dataColumn = dt.Columns.Add("nombreEstudiante", typeof(string));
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
                string col = materia.abreviatura.Replace("á", string.Empty).Replace("é", string.Empty);

                // Clearing fd for each subject keeps every average limited to that subject's own
                // periods.
                fd.Clear();

                foreach (var periodo in periodos)
                {
                    // The column name is the abbreviation followed by the period id, with no
                    // separator. For example, "Mat" with period 2 gives "Mat2". "Ma" with period
                    // 11 and "Ma1" with period 1 would both produce "Ma11" and throw
                    // DuplicateNameException.
                    dataColumn = dt.Columns.Add($"{col}{periodo.id}", typeof(int));
                    dataColumn.Caption = $"{periodo.id}";
                    dataColumn.DefaultValue = 0;
                    dataColumn.ExtendedProperties.Add("Campo", materia.campo);
                    dataColumn.ExtendedProperties.Add("nombreArea", materia.area);
                    dataColumn.ExtendedProperties.Add("tabla", "Nota");
                    dataColumn.ExtendedProperties.Add("Requerido", "false");
                    dataColumn.ExtendedProperties.Add("patron", "CEDULA");
                    dataColumn.ExtendedProperties.Add("numerico", "");
                    dataColumn.ExtendedProperties.Add("Serie", periodo.id.ToString());
                    dataColumn.ExtendedProperties.Add("requerido", "");

                    numeros.Add($"{col}{periodo.id}");
                    fd.Add($"{col}{periodo.id}");
                }

                // For subject "Mat", the average column is named "pMat". It would clash with a
                // subject whose own abbreviation is "pMat".
                dataColumn = dt.Columns.Add($"p{col}", typeof(decimal));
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
                dataColumn.Expression = "(" + string.Join("+", fd.ToArray()) + ")" + "/" + fd.Count;
            }

            dataColumn = dt.Columns.Add("Total", typeof(decimal));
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

            dataColumn = dt.Columns.Add("nombreArea", typeof(string));
            dataColumn.Caption = "nombreArea";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("nombrAreaCurricular", typeof(string));
            dataColumn.Caption = "nombrAreaCurricular";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("dimension", typeof(string));
            dataColumn.Caption = "dimension";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");
        }
        #endregion

        #region Nota inicial anual
        /// <summary>
        /// Yearly early-years grid, with text marks for three fixed areas. Nothing in it is
        /// computed.
        /// </summary>
        public static void GetTableAnualInicial(this DataTable dt)
        {
            DataColumn dataColumn = dt.Columns.Add("cedulaEstudiante", typeof(string));
            dataColumn.Caption = "Cedula";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "false");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");

            dt.PrimaryKey = new DataColumn[] { dataColumn };
            dt.Constraints[0].ConstraintName = dt.TableName + "Key1";

            dataColumn = dt.Columns.Add("nombreEstudiante", typeof(string));
            dataColumn.Caption = "Nombre y Apellido";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("matematica", typeof(string));
            dataColumn.Caption = "Promedio";
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("Area", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("lenguage", typeof(string));
            dataColumn.Caption = "Promedio";
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("Area", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("logica", typeof(string));
            dataColumn.Caption = "Promedio";
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("Area", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("requerido", "");



            dataColumn = dt.Columns.Add("nombreArea", typeof(string));
            dataColumn.Caption = "nombreArea";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("nombrAreaCurricular", typeof(string));
            dataColumn.Caption = "nombrAreaCurricular";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("dimension", typeof(string));
            dataColumn.Caption = "dimension";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");
        }
        #endregion

        #region Nota antropmetrica
        /// <summary>
        /// Body-measurement grid. Each of the two weight and height pairs has a computed index
        /// column.
        /// </summary>
        public static void GetTableAntropometrica(this DataTable dt)
        {
            DataColumn dataColumn = dt.Columns.Add("cedulaEstudiante", typeof(string));
            dataColumn.Caption = "Cedula";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "false");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");

            dt.PrimaryKey = new DataColumn[] { dataColumn };
            dt.Constraints[0].ConstraintName = dt.TableName + "Key1";

            dataColumn = dt.Columns.Add("nombreEstudiante", typeof(string));
            dataColumn.Caption = "Nombre y Apellido";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            // Environment.NewLine splits the caption across two lines in the header.
            dataColumn = dt.Columns.Add("fecha", typeof(DateTime));
            dataColumn.Caption = "Fecha y" + Environment.NewLine + "Valoración";
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "FECHA");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("peso", typeof(decimal));
            dataColumn.Caption = "Peso";
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "NUMCORT");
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

            dataColumn = dt.Columns.Add("nombreArea", typeof(string));
            dataColumn.Caption = "nombreArea";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("nombrAreaCurricular", typeof(string));
            dataColumn.Caption = "nombrAreaCurricular";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("dimension", typeof(string));
            dataColumn.Caption = "dimension";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

        }
        #endregion

        #region Lista utiles
        /// <summary>
        /// School-supply delivery checklist with one boolean column per item, all unchecked by
        /// default.
        /// </summary>
        public static void GetTableListaUtiles(this DataTable dt)
        {
            DataColumn dataColumn = dt.Columns.Add("cedulaEstudiante", typeof(string));
            dataColumn.Caption = "Cedula";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "false");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");

            dt.PrimaryKey = new DataColumn[] { dataColumn };
            dt.Constraints[0].ConstraintName = dt.TableName + "Key1";

            dataColumn = dt.Columns.Add("nombreEstudiante", typeof(string));
            dataColumn.Caption = "Nombre y Apellido";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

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
            dataColumn.ExtendedProperties.Add("Bloqueo", "matematica");
            dataColumn.ExtendedProperties.Add("Lista", "1|2|3|4|5");
            dataColumn.ExtendedProperties.Add("Campo", "material");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("requerido", "");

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
            dataColumn.Caption = "Cuaderno rayado de 50 hojas";
            dataColumn.ExtendedProperties.Add("Bloqueo", "p");
            dataColumn.ExtendedProperties.Add("Lista", "1|2|3|4|5");
            dataColumn.ExtendedProperties.Add("Campo", "material");
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("nombreArea", typeof(string));
            dataColumn.Caption = "nombreArea";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("nombrAreaCurricular", typeof(string));
            dataColumn.Caption = "nombrAreaCurricular";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("dimension", typeof(string));
            dataColumn.Caption = "dimension";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

        }
        #endregion

        #region Nota centralizador inicial
        /// <summary>
        /// Summary grid for early-years grades, holding two text columns per student.
        /// </summary>
        public static void GetTableCentralizadorInicial(this DataTable dt)
        {
            DataColumn dataColumn = dt.Columns.Add("cedulaEstudiante", typeof(string));
            dataColumn.Caption = "Cedula";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "false");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");

            dt.PrimaryKey = new DataColumn[] { dataColumn };
            dt.Constraints[0].ConstraintName = dt.TableName + "Key1";

            dataColumn = dt.Columns.Add("nombreEstudiante", typeof(string));
            dataColumn.Caption = "Nombre y Apellido";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("inasistenciap", typeof(string));
            dataColumn.Caption = "Cal";
            dataColumn.DefaultValue = string.Empty;
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            dataColumn.ExtendedProperties.Add("Seccion", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "NUMCORT");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("retardop", typeof(string));
            dataColumn.Caption = "Cal";
            dataColumn.DefaultValue = string.Empty;
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Area", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add("nombreArea", typeof(string));
            dataColumn.Caption = "nombreArea";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("nombrAreaCurricular", typeof(string));
            dataColumn.Caption = "nombrAreaCurricular";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("dimension", typeof(string));
            dataColumn.Caption = "dimension";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("Campo", "calificacion");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");
        }
        #endregion

        #region Subcriterio
        /// <summary>
        /// Sub-criterion grid for one dimension. The entered value is stored in
        /// "&lt;dimension&gt;p" and the computed value in "p&lt;dimension&gt;". For example,
        /// dimension "logica" gives "logicap" and "plogica". Both dimension and puntaje are pasted
        /// into names and expression text, so they must be plain identifiers.
        /// </summary>
        public static void GetTableSubcriterio(this DataTable dt, string dimension, string puntaje)
        {
            DataColumn dataColumn;

            dataColumn = dt.Columns.Add("cedulaEstudiante", typeof(string));
            dataColumn.Caption = "Cedula";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "false");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");

            dt.PrimaryKey = new DataColumn[] { dataColumn };
            dt.Constraints[0].ConstraintName = dt.TableName + "Key1";

            dataColumn = dt.Columns.Add("nombreEstudiante", typeof(string));
            dataColumn.Caption = "Nombre y Apellido";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("caja", "");
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "CEDULA");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("bloqueo", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add($"{dimension}p", typeof(int));
            dataColumn.Caption = "Promedio";
            dataColumn.DefaultValue = 0;
            dataColumn.ExtendedProperties.Add("Campo", dimension);
            dataColumn.ExtendedProperties.Add("tabla", "Nota");
            // The puntaje value is stored as the list for the editor and is also used as the child
            // column that gets aggregated.
            dataColumn.ExtendedProperties.Add("Lista", puntaje);
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "");

            dataColumn = dt.Columns.Add($"p{dimension}", typeof(int));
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

            if (AppData.Parametros.tipoCalificacion)
            {
                // When the entered value is 0 the result stays 0. Otherwise it is the highest
                // puntaje among the child rows of the relation named NotaIndicador, which must
                // exist for the value to evaluate.
                dataColumn.Expression = "Iif(" + dimension + "p = 0, 0, Max(Child(NotaIndicador)." + puntaje + "))";
            }
            else
            {
                // When the entered value is empty the result stays empty. Otherwise it takes the
                // logica value of the last child row in NotaIndicador.
                dataColumn.Expression = "Iif(" + dimension + "p = '', '', Last(Child(NotaIndicador).logica))";
            }

            dataColumn = dt.Columns.Add("nombreArea", typeof(string));
            dataColumn.Caption = "nombreArea";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("nombrAreaCurricular", typeof(string));
            dataColumn.Caption = "nombrAreaCurricular";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("dimension", typeof(string));
            dataColumn.Caption = "dimension";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");
        }
        #endregion

        #region Nota Materia
        /// <summary>
        /// Subject assignment grid, with one checkbox column per subject. This table sets no
        /// primary key, so repeated cedulas are accepted.
        /// </summary>
        public static void GetTableAsignacion(this DataTable dt, IList<Materia> materias)
        {

            DataColumn dataColumn = dt.Columns.Add("cedulaEstudiante", typeof(string));
            dataColumn.Caption = "Cedula";
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "");
            dataColumn.ExtendedProperties.Add("requerido", "false");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");

            DataColumn col = dt.Columns.Add("nombreEstudiante", typeof(string));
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
                string nombreColumna = materia.abreviatura.Replace("á", string.Empty).Replace("é", string.Empty);

                // The column name has the accents removed, but "grupodemateria" keeps the original
                // abbreviation. Code that maps a column back to its subject should use that
                // property rather than the column name.
                dataColumn = dt.Columns.Add(nombreColumna, typeof(bool));
                dataColumn.Caption = materia.area;
                dataColumn.DefaultValue = false;
                dataColumn.ExtendedProperties.Add("grupodemateria", materia.abreviatura);
                dataColumn.ExtendedProperties.Add("tabla", "Nota");
                dataColumn.ExtendedProperties.Add("Requerido", "");
                dataColumn.ExtendedProperties.Add("patron", "DESCRIPCION");
                dataColumn.ExtendedProperties.Add("requerido", "");
            }

            dataColumn = dt.Columns.Add("nombreArea", typeof(string));
            dataColumn.Caption = "nombreArea";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("nombrAreaCurricular", typeof(string));
            dataColumn.Caption = "nombrAreaCurricular";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");

            dataColumn = dt.Columns.Add("dimension", typeof(string));
            dataColumn.Caption = "dimension";
            dataColumn.ReadOnly = true;
            dataColumn.ExtendedProperties.Add("numerico", "");
            dataColumn.ExtendedProperties.Add("Requerido", "false");
            dataColumn.ExtendedProperties.Add("patron", "");
            dataColumn.ExtendedProperties.Add("tabla", "Estudiante");
            dataColumn.ExtendedProperties.Add("requerido", "false");
        }
        #endregion

    }
}
