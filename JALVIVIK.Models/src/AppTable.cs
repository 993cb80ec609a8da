/*
 * Extension methods that lay out the columns of an empty ADO.NET DataTable for each kind of grid.
 * Columns are added in display order, and each one is tagged with string hints in its
 * ExtendedProperties. Every method is independent: it adds a string id column (usually made the
 * primary key, with that constraint renamed), then a student name column, then the columns of its
 * own layout, and most end with the same three read-only text columns ultima_falta, defn_fje and
 * defn_ie. Several layouts are driven by caller data (dimension tuples, Materia and Periodo
 * lists): each item yields generated columns, and the generated names are assembled into the
 * Expression text of computed columns. No state is shared between calls, and each method expects a
 * table with no columns and no constraints, because Columns.Add rejects a repeated name and the
 * key constraint is renamed by position.
 */
using JALVIVIK.Models.DataModels;
using System;
using System.Collections.Generic;
using System.Data;

namespace JALVIVIK.Models
{
	/// <summary>
	/// Stateless holder of the layout builders; each method changes only the DataTable it extends
	/// and returns nothing, so the caller keeps the table and fills its rows once the columns
	/// exist. The hints are added with ExtendedProperties.Add, which throws ArgumentException if
	/// the same key is added twice to one column, so every key appears at most once per column.
	/// </summary>
	public static class AppTable
	{
		/// <summary>
		/// Roster layout: a string id key, the name and document columns, C13 report fields, grade
		/// codes and five enrolment columns that share the CampoAcumulado value matricula. No
		/// column here gets a DefaultValue or an Expression, so a new row starts with DBNull in
		/// every field and nothing is computed; every value comes from whoever fills the rows.
		/// </summary>
		public static void GetTableStudent(this DataTable dt)
		{
			// id is created first and then made the key, so every row needs a distinct, non-null
			// id: adding a row whose id is already present throws ConstraintException, and a null
			// id is refused because primary key columns disallow DBNull.
			DataColumn colReporteC13 = dt.Columns.Add("id", typeof(string));
			colReporteC13.Caption = "Id";
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			// Assigning PrimaryKey creates a UniqueConstraint on id and adds it to dt.Constraints;
			// on a table with no earlier constraints it is the only entry, which is what lets the
			// next line reach it at index 0.
			dt.PrimaryKey = new DataColumn[] { colReporteC13 };
			// The key constraint is renamed to the table name plus PrimaryKey, e.g. a table named
			// Alumnos gets AlumnosPrimaryKey. Index 0 assumes no constraint existed before, so
			// this method must run on a fresh table.
			dt.Constraints[0].ConstraintName = dt.TableName + "PrimaryKey";
			// nombres is the first visible column and the widest of the roster at 200. Unlike the
			// nombre column of the other layouts it is not DataColumn.ReadOnly, so it stays
			// editable after the row is added.
			colReporteC13 = dt.Columns.Add("nombres", typeof(string));
			colReporteC13.Caption = "Apellido y Nombro";
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "200");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// documento is a plain editable text column 100 wide; like every visible roster column
			// it carries AutoFill.
			colReporteC13 = dt.Columns.Add("documento", typeof(string));
			colReporteC13.Caption = "documento";
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "100");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// In this roster ultima_falta is a visible, editable AutoFill text column with its own
			// caption, whereas most layouts below add a column of the same name as hidden and
			// read-only; code that reads it by name must allow for both shapes.
			colReporteC13 = dt.Columns.Add("ultima_falta", typeof(string));
			colReporteC13.Caption = "TI-CC-NUIP-CE-RC";
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "110");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// defn_fje and defn_ie also reuse names that other layouts append as hidden read-only
			// columns; here they are editable and shown, 120 and 130 wide.
			colReporteC13 = dt.Columns.Add("defn_fje", typeof(string));
			colReporteC13.Caption = "Nombre Ex";
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "120");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13 = dt.Columns.Add("defn_ie", typeof(string));
			colReporteC13.Caption = "Sexo Ex";
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "130");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// grado_codigo_ex stores text but carries the TipoDato hint Int4 and is one of the
			// filterable columns. The hint is metadata only and does not change DataType, so
			// values are kept as strings.
			colReporteC13 = dt.Columns.Add("grado_codigo_ex", typeof(string));
			colReporteC13.Caption = "Grado ";
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "60");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// reporte_c13 is an editable text column 140 wide; the roster keeps all C13 data as
			// three separate columns (report text, date and order), none derived from another.
			colReporteC13 = dt.Columns.Add("reporte_c13", typeof(string));
			colReporteC13.Caption = "Reporte C13";
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "140");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// fecha_c13 is the only DateTime column in the roster, so a value assigned to it must
			// convert to DateTime or ADO.NET throws ArgumentException on assignment; its TipoDato
			// hint Int4 is stored as given.
			colReporteC13 = dt.Columns.Add("fecha_c13", typeof(DateTime));
			colReporteC13.Caption = "Fecha C13";
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "90");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// orden_c13 is typed int, so text that is not an integer is refused on assignment. It
			// is one of only two roster columns tagged SortColumn (the other is id) and is also
			// filterable, at a narrow width of 40.
			colReporteC13 = dt.Columns.Add("orden_c13", typeof(int));
			colReporteC13.Caption = "Orden";
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "40");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// grado_codigo_llega mirrors grado_codigo_ex (string data, Int4 hint) but is not
			// tagged FilterColumn.
			colReporteC13 = dt.Columns.Add("grado_codigo_llega", typeof(string));
			colReporteC13.Caption = "Grado Llega";
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "90");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// This column and the four after it carry CampoAcumulado matricula, so all five share
			// one group key. The code only stores the key, so any grouping effect comes from
			// whatever reads these properties.
			colReporteC13 = dt.Columns.Add("estado_matricula", typeof(string));
			colReporteC13.Caption = "Sexo Ex";
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "130");
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "matricula");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// estado_matricula_desc is the widest member of the matricula group (150, like
			// nuevo_ingreso); like the rest of the group it is editable text with no default.
			colReporteC13 = dt.Columns.Add("estado_matricula_desc", typeof(string));
			colReporteC13.Caption = "Estado";
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "150");
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "matricula");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// estado_matricula_comp repeats the caption and width (140) of reporte_c13 but is a
			// separate column with its own name and group key.
			colReporteC13 = dt.Columns.Add("estado_matricula_comp", typeof(string));
			colReporteC13.Caption = "Reporte C13";
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "140");
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "matricula");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// nuevo_ingreso is stored as text rather than bool, so whatever marks a new student is
			// written as a string.
			colReporteC13 = dt.Columns.Add("nuevo_ingreso", typeof(string));
			colReporteC13.Caption = "Nuevo Ingreso";
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "150");
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "matricula");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// permitir_obs is also text in the matricula group; nothing in this method links it to
			// obs_estudiante below, so any such rule is kept by the code that fills the rows.
			colReporteC13 = dt.Columns.Add("permitir_obs", typeof(string));
			colReporteC13.Caption = "Permitir Obs";
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "80");
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "matricula");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// obs_estudiante closes the roster hidden. Apart from id, it is the only column here
			// without AutoFill.
			colReporteC13 = dt.Columns.Add("obs_estudiante", typeof(string));
			colReporteC13.Caption = "Observaciones";
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
		}
		/// <summary>
		/// Grade sheet. For each dimension tuple it adds Item2 numbered Int32 input columns and one
		/// computed defn_ column, then fixed overall columns and the trailing trio. Item1 is the
		/// name stem and the CampoAcumulado key, and Item2 is the count of numbered columns. Item3
		/// is stored as AumentarDatosTableModel and, when tipoCalificacion is true, is also spliced
		/// as literal text into the defn_ expression. Two tuples with the same Item1 generate the
		/// same names, and Columns.Add throws DuplicateNameException.
		/// </summary>
		public static void GetTableNote(this DataTable dt, List<Tuple<string, int, string>> dimensiones, bool tipoCalificacion = false)
		{
			// The key setup matches the roster: a unique non-null string id, made the primary key,
			// whose constraint is renamed at index 0 and so requires a table without earlier
			// constraints.
			DataColumn colReporteC13 = dt.Columns.Add("id", typeof(string));
			colReporteC13.Caption = "id";
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			dt.PrimaryKey = new DataColumn[] { colReporteC13 };
			dt.Constraints[0].ConstraintName = dt.TableName + "PrimaryKey";
			// nombre is DataColumn.ReadOnly, not just tagged, so once a row is in the table any
			// edit to it throws ReadOnlyException; the name must be set while the row is still
			// detached. FreezingCountColumn is stored on it and on each defn_ column.
			colReporteC13 = dt.Columns.Add("nombre", typeof(string));
			colReporteC13.Caption = "Estudiante";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "220");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("FreezingCountColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// colasignaturaacumulada collects the names generated for the current tuple only; it
			// is cleared at the top of each pass, so a defn_ expression never references another
			// dimension's columns.
			List<string> colasignaturaacumulada = new List<string>();
			foreach (Tuple<string, int, string> tupla in dimensiones)
			{
				colasignaturaacumulada.Clear();
				// i runs from 1 to Item2 inclusive, so names are 1-based: the tuple ("cog", 3,
				// "50") yields cog_1, cog_2 and cog_3, captioned _1, _2 and _3.
				for (Int32 i = 1; i <= tupla.Item2; i++)
				{
					colReporteC13 = dt.Columns.Add(string.Format("{0}_{1}", tupla.Item1, i), typeof(Int32));
					colReporteC13.Caption = string.Format("_{0}", i);
					// Each numbered input defaults to 0, so a newly added row holds zero rather
					// than DBNull in every grade cell that the defn_ expression reads.
					colReporteC13.DefaultValue = 0;
					// Every numbered column and its defn_ column share CampoAcumulado Item1, so
					// one dimension's cells carry one group key, e.g. all four cog columns carry
					// cog.
					colReporteC13.ExtendedProperties.Add("CampoAcumulado", tupla.Item1);
					colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
					// Item3 is stored unchanged as AumentarDatosTableModel on every numbered
					// column and on the defn_ column, as the string the caller passed.
					colReporteC13.ExtendedProperties.Add("AumentarDatosTableModel", tupla.Item3);
					colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
					colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
					colasignaturaacumulada.Add(colReporteC13.ColumnName);
				}
				// The defn_ column is added after its inputs because assigning Expression binds
				// the referenced names at once, and they must already exist in the table. An
				// Expression also makes the column computed and read-only in ADO.NET, on top of
				// the ReadOnly hint stored here.
				colReporteC13 = dt.Columns.Add("defn_" + tupla.Item1, typeof(Int32));
				colReporteC13.Caption = "Def num";
				colReporteC13.DefaultValue = 0;
				colReporteC13.ExtendedProperties.Add("CampoAcumulado", tupla.Item1);
				colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
				colReporteC13.ExtendedProperties.Add("AumentarDatosTableModel", tupla.Item3);
				colReporteC13.ExtendedProperties.Add("ReadOnly", "True");
				colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
				colReporteC13.ExtendedProperties.Add("SortColumn", "True");
				colReporteC13.ExtendedProperties.Add("FreezingCountColumn", "True");
				colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
				// tipoCalificacion picks one of two expression texts built from the same name
				// list. For ("cog", 2, "50") with tipoCalificacion true the text is
				// IIF(SUM(cog_1,cog_2)>0,Truncate(SUM(cog_1,cog_2)/2/(50/10),2),0), and the IIF
				// yields 0 when the first test is not above zero. Item3 is spliced in as literal
				// text, so it must read as a number in expression syntax.
				if (tipoCalificacion)
				{
					colReporteC13.Expression = string.Format("IIF(SUM({0})>0,Truncate(SUM({0})/{1}/({2}/10),2),0)", string.Join(",", colasignaturaacumulada.ToArray()), colasignaturaacumulada.Count, tupla.Item3);
				}
				else
				{
					// Without tipoCalificacion there is no IIF guard and no Item3 term: ("cog", 3,
					// "50") gives Truncate(SUM(cog_1,cog_2,cog_3)/3,2). Only the joined names and
					// the count vary between tuples.
					colReporteC13.Expression = string.Format("Truncate(SUM({0})/{1},2)", string.Join(",", colasignaturaacumulada.ToArray()), colasignaturaacumulada.Count);
				}
			}
			// defin_num is a plain editable Int32 input defaulting to 0, with the fixed
			// AumentarDatosTableModel value 10, independent of any tuple.
			colReporteC13 = dt.Columns.Add("defin_num", typeof(Int32));
			colReporteC13.Caption = "Calificacion Numerica";
			colReporteC13.DefaultValue = 0;
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("AumentarDatosTableModel", "10");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// defin_al is Int32 but computed from the constant expression 0.0, so every row holds
			// the same converted constant whatever its grades; it takes the fixed
			// AumentarDatosTableModel value 50.
			colReporteC13 = dt.Columns.Add("defin_al", typeof(Int32));
			colReporteC13.Caption = "Calificacion Alfabetica";
			colReporteC13.DefaultValue = 0;
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("AumentarDatosTableModel", "50");
			colReporteC13.ExtendedProperties.Add("ReadOnly", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FreezingCountColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13.Expression = "0.0";
			// The trio ultima_falta, defn_fje and defn_ie is hidden, read-only and 50 wide, the
			// same block most later layouts append. A dimension whose Item1 is fje or ie would
			// already have created defn_fje or defn_ie in the loop, and the matching add here
			// would throw DuplicateNameException.
			colReporteC13 = dt.Columns.Add("ultima_falta", typeof(string));
			colReporteC13.Caption = "ultima_falta";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			// Because the trio columns are DataColumn.ReadOnly, values can only be written while a
			// row is detached, the same rule as nombre.
			colReporteC13 = dt.Columns.Add("defn_fje", typeof(string));
			colReporteC13.Caption = "defn_fje";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13 = dt.Columns.Add("defn_ie", typeof(string));
			colReporteC13.Caption = "defn_ie";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
		}
		/// <summary>
		/// Attendance layout: key and name, six Int32 counters defaulting to 0, then the trailing
		/// trio. No expressions are involved; each counter is written directly by the caller, and
		/// new rows start at zero in all six.
		/// </summary>
		public static void GetTableAttendance(this DataTable dt)
		{
			DataColumn colReporteC13 = dt.Columns.Add("id", typeof(string));
			colReporteC13.Caption = "id";
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			dt.PrimaryKey = new DataColumn[] { colReporteC13 };
			// The constraint rename again takes index 0, so this layout also requires a table that
			// had no constraints before id became the key.
			dt.Constraints[0].ConstraintName = dt.TableName + "PrimaryKey";
			colReporteC13 = dt.Columns.Add("nombre", typeof(string));
			colReporteC13.Caption = "Estudiante";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "220");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("FreezingCountColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// Each counter carries the ReadOnly hint only as an extended property and leaves
			// DataColumn.ReadOnly false, so ADO.NET accepts writes to the counters at any time,
			// unlike nombre.
			colReporteC13 = dt.Columns.Add("atprm_etapa_aprendizaje", typeof(int));
			colReporteC13.Caption = "atprm_etapa_aprendizaje";
			colReporteC13.DefaultValue = 0;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("ReadOnly", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// atprm_asistencia and atprm_inasistencia are independent columns; nothing here links
			// them, so any total or consistency between them has to be kept by the code that fills
			// the rows.
			colReporteC13 = dt.Columns.Add("atprm_asistencia", typeof(int));
			colReporteC13.Caption = "Asistencia";
			colReporteC13.DefaultValue = 0;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("ReadOnly", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// Every counter is Int32, so assigning a non-integer string throws ArgumentException
			// on assignment rather than storing text.
			colReporteC13 = dt.Columns.Add("atprm_inasistencia", typeof(int));
			colReporteC13.Caption = "Inasistencia";
			colReporteC13.DefaultValue = 0;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("ReadOnly", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// atprm_responsabilidad, like atprm_etapa_aprendizaje, keeps its column name as its
			// caption, while the other counters carry a word caption.
			colReporteC13 = dt.Columns.Add("atprm_responsabilidad", typeof(int));
			colReporteC13.Caption = "atprm_responsabilidad";
			colReporteC13.DefaultValue = 0;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("ReadOnly", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// atprm_permiso is the only counter tagged FreezingCountColumn.
			colReporteC13 = dt.Columns.Add("atprm_permiso", typeof(int));
			colReporteC13.Caption = "Permiso";
			colReporteC13.DefaultValue = 0;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("ReadOnly", "True");
			colReporteC13.ExtendedProperties.Add("FreezingCountColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// atprm_cortesia is the only counter with an explicit WidthColumn (60); the others
			// carry no width entry.
			colReporteC13 = dt.Columns.Add("atprm_cortesia", typeof(int));
			colReporteC13.Caption = "Cortesia";
			colReporteC13.DefaultValue = 0;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "60");
			colReporteC13.ExtendedProperties.Add("ReadOnly", "True");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// The same hidden, read-only trio as the grade sheet, added last so the six counters
			// stay directly after nombre in column order.
			colReporteC13 = dt.Columns.Add("ultima_falta", typeof(string));
			colReporteC13.Caption = "ultima_falta";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			// defn_fje and defn_ie repeat ultima_falta's settings exactly; all three are string
			// columns without defaults, so they hold DBNull until supplied on a detached row.
			colReporteC13 = dt.Columns.Add("defn_fje", typeof(string));
			colReporteC13.Caption = "defn_fje";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13 = dt.Columns.Add("defn_ie", typeof(string));
			colReporteC13.Caption = "defn_ie";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
		}
		/// <summary>
		/// Report card layout: key, a hidden name, three visible text columns grouped as
		/// defnper_area, three period grades, and two computed columns. definitiva averages the
		/// periods, and defnper_curso_def turns it into a pass or fail label. The order of the adds
		/// matters because each Expression names columns that must already exist when it is
		/// assigned.
		/// </summary>
		public static void GetTableBoletin(this DataTable dt)
		{
			DataColumn colReporteC13 = dt.Columns.Add("id", typeof(string));
			colReporteC13.Caption = "Id";
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			dt.PrimaryKey = new DataColumn[] { colReporteC13 };
			dt.Constraints[0].ConstraintName = dt.TableName + "PrimaryKey";
			// Here nombre is hidden (VisibleColumn False) and carries no FreezingCountColumn,
			// although it is still AutoFill and DataColumn.ReadOnly; the other layouts show and
			// freeze the name column.
			colReporteC13 = dt.Columns.Add("nombre", typeof(string));
			colReporteC13.Caption = "Estudiante";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "220");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			// In this layout ultima_falta, defn_fje and defn_ie are visible, AutoFill and grouped
			// under CampoAcumulado defnper_area. They stay DataColumn.ReadOnly, so their values
			// must be set before the row is added.
			colReporteC13 = dt.Columns.Add("ultima_falta", typeof(string));
			colReporteC13.Caption = "ultima_falta";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "defnper_area");
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13 = dt.Columns.Add("defn_fje", typeof(string));
			colReporteC13.Caption = "defn_fje";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "defnper_area");
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// Of the three, only defn_ie carries FreezingCountColumn.
			colReporteC13 = dt.Columns.Add("defn_ie", typeof(string));
			colReporteC13.Caption = "defn_ie";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "defnper_area");
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13.ExtendedProperties.Add("FreezingCountColumn", "True");
			// The three period columns share CampoAcumulado calificacion_defn and are told apart
			// by corte 1, 2 and 3. Each defaults to 0, so an unfilled period enters the definitiva
			// sum as 0 rather than DBNull.
			colReporteC13 = dt.Columns.Add("defnper_periodo1", typeof(Int32));
			colReporteC13.Caption = "P1";
			colReporteC13.DefaultValue = 0;
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "calificacion_defn");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "70");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("corte", "1");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// Period two copies period one except for its name, caption P2 and corte 2; a fourth
			// period would need its own column and a change to the definitiva expression, which
			// lists the three names explicitly.
			colReporteC13 = dt.Columns.Add("defnper_periodo2", typeof(Int32));
			colReporteC13.Caption = "P2";
			colReporteC13.DefaultValue = 0;
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "calificacion_defn");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "70");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("corte", "2");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// Period three is the last column that definitiva reads; the divisor 3 in that
			// expression matches the number of these period columns.
			colReporteC13 = dt.Columns.Add("defnper_periodo3", typeof(Int32));
			colReporteC13.Caption = "P3";
			colReporteC13.DefaultValue = 0;
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "calificacion_defn");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "70");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("corte", "3");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// definitiva is computed, so it is read-only in ADO.NET whatever the ReadOnly hint
			// says. Worked case: periods 4, 3 and 2 sum to 9, and 9 divided by 3 is 3; periods 5,
			// 4 and 3 give 12 / 3 = 4.
			colReporteC13 = dt.Columns.Add("definitiva", typeof(Int32));
			colReporteC13.Caption = "Normal";
			colReporteC13.DefaultValue = 0;
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "calificacion_defn");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("ReadOnly", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "70");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13.ExtendedProperties.Add("FreezingCountColumn", "True");
			colReporteC13.Expression = "Truncate((defnper_periodo1+defnper_periodo2+defnper_periodo3)/3,0)";
			// defnper_curso_def is added after definitiva because its expression reads that
			// column. With definitiva 3 the test definitiva >= 3 holds and the cell reads
			// Aprobado; with 2 it reads Reprobado. The column is typed string so the IIF results
			// can be stored, and its Int4 TipoDato tag is metadata only.
			colReporteC13 = dt.Columns.Add("defnper_curso_def", typeof(string));
			colReporteC13.Caption = "def_grado";
			colReporteC13.DefaultValue = string.Empty;
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "75");
			colReporteC13.ExtendedProperties.Add("FreezingCountColumn", "True");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13.Expression = "IIF(definitiva >= 3, 'Aprobado', 'Reprobado')";
		}
		/// <summary>
		/// Summary layout: one Int32 column per Materia and a decimal average across them. Each
		/// column name is the subject's abbreviation with slashes and hyphens removed, its caption
		/// is the subject's area, and its CampoAcumulado is the subject's campo. The names are
		/// collected in colasignaturas to build the average's expression.
		/// </summary>
		public static void GetTableCentralizador(this DataTable dt, IList<Materia> materias)
		{
			DataColumn colReporteC13 = null;
			colReporteC13 = dt.Columns.Add("id", typeof(string));
			colReporteC13.Caption = "id";
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			dt.PrimaryKey = new DataColumn[] { colReporteC13 };
			dt.Constraints[0].ConstraintName = dt.TableName + "PrimaryKey";
			// nombre is read-only and frozen as in the grade sheet; it comes before the subject
			// columns, so their position follows the order of the materias list.
			colReporteC13 = dt.Columns.Add("nombre", typeof(string));
			colReporteC13.Caption = "Estudiante";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "220");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("FreezingCountColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// colasignaturas keeps the generated names in insertion order, so the expression lists
			// subjects in the same order as the grid columns.
			List<string> colasignaturas = new List<string>();
			string nombreOrdenamiento;
			foreach (Materia materia in materias)
			{
				// Only '/' and '-' are stripped, so an abreviatura of C/N-1 becomes CN1. Two
				// subjects whose abbreviations differ only by those characters map to the same
				// name, and the second Columns.Add throws DuplicateNameException; a name equal to
				// id, nombre or a trailing column collides the same way. A null abreviatura throws
				// NullReferenceException at Replace.
				nombreOrdenamiento = materia.abreviatura.Replace("/", string.Empty).Replace("-", string.Empty);
				colReporteC13 = dt.Columns.Add(nombreOrdenamiento, typeof(int));
				colReporteC13.Caption = materia.area;
				// Each subject defaults to 0, so a student without a grade in one subject still
				// counts in the average with zero.
				colReporteC13.DefaultValue = 0;
				// CampoAcumulado takes materia.campo, so subjects that share a campo share one
				// group key, while each keeps its own column.
				colReporteC13.ExtendedProperties.Add("CampoAcumulado", materia.campo);
				colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
				colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
				colReporteC13.ExtendedProperties.Add("WidthColumn", "60");
				colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
				colasignaturas.Add(nombreOrdenamiento);
			}
			// definitiva_centralizador is decimal and is added only after the loop, once every
			// subject column it references exists. With subjects MAT, ESP and ING the expression
			// text is SUM(MAT,ESP,ING)/3, where the divisor is the number of subjects added.
			colReporteC13 = dt.Columns.Add("definitiva_centralizador", typeof(decimal));
			colReporteC13.Caption = "Calificacion Final";
			colReporteC13.DefaultValue = 0;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("ReadOnly", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "60");
			colReporteC13.ExtendedProperties.Add("FreezingCountColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13.Expression = "SUM(" + string.Join(",", colasignaturas.ToArray()) + ")/" + colasignaturas.Count;
			// The hidden, read-only trio follows the average, so the computed column stays
			// directly after the last subject.
			colReporteC13 = dt.Columns.Add("ultima_falta", typeof(string));
			colReporteC13.Caption = "ultima_falta";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13 = dt.Columns.Add("defn_fje", typeof(string));
			colReporteC13.Caption = "defn_fje";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13 = dt.Columns.Add("defn_ie", typeof(string));
			colReporteC13.Caption = "defn_ie";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
		}
		/// <summary>
		/// Yearly layout. For every Materia it adds one Int32 column per Periodo plus a decimal
		/// def_ column averaging that subject's periods; after all subjects it adds a decimal
		/// definitiva averaging every subject-period column. Two lists track the names:
		/// colasignaturaperiodo is recreated for each subject and feeds its def_ expression, while
		/// colasignatura is never cleared and collects every period column for definitiva.
		/// </summary>
		public static void GetTableAnual(this DataTable dt, IList<Materia> materias, IList<Periodo> periodos)
		{
			DataColumn colReporteC13 = null;
			List<string> colasignatura = new List<string>();
			List<string> colasignaturaperiodo;
			colReporteC13 = dt.Columns.Add("id", typeof(string));
			colReporteC13.Caption = "id";
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			// Key setup as elsewhere: a unique non-null id whose constraint is renamed at index 0.
			dt.PrimaryKey = new DataColumn[] { colReporteC13 };
			dt.Constraints[0].ConstraintName = dt.TableName + "PrimaryKey";
			colReporteC13 = dt.Columns.Add("nombre", typeof(string));
			colReporteC13.Caption = "Estudiante";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "220");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("FreezingCountColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			foreach (Materia materia in materias)
			{
				// Names follow {abbreviation}_{periodo.id}: MAT with periods 1 and 2 gives MAT_1
				// and MAT_2, captioned P_1 and P_2. Two periods with the same id, or two subjects
				// with the same stripped abbreviation, produce a duplicate name, and Columns.Add
				// throws DuplicateNameException.
				string nombreOrdenamiento = materia.abreviatura.Replace("/", string.Empty).Replace("-", string.Empty);
				colasignaturaperiodo = new List<string>();
				foreach (Periodo periodo in periodos)
				{
					colReporteC13 = dt.Columns.Add(string.Format("{0}_{1}", nombreOrdenamiento, periodo.id), typeof(int));
					colReporteC13.Caption = string.Format("P_{0}", periodo.id);
					colReporteC13.DefaultValue = 0;
					// Each period column carries the subject's campo as CampoAcumulado and its
					// area as CaptionPeriodo, while corte holds the period id as text, so a cell
					// can be traced back to both its subject and its period.
					colReporteC13.ExtendedProperties.Add("CampoAcumulado", materia.campo);
					colReporteC13.ExtendedProperties.Add("CaptionPeriodo", materia.area);
					colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
					colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
					colReporteC13.ExtendedProperties.Add("WidthColumn", "40");
					colReporteC13.ExtendedProperties.Add("SortColumn", "True");
					colReporteC13.ExtendedProperties.Add("corte", periodo.id.ToString());
					colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
					// The same generated name is added to both lists, so the year average weights
					// every subject-period cell equally.
					colasignatura.Add(string.Format("{0}_{1}", nombreOrdenamiento, periodo.id));
					colasignaturaperiodo.Add(string.Format("{0}_{1}", nombreOrdenamiento, periodo.id));
				}
				// def_{abbreviation} comes right after its period columns and averages only them:
				// MAT with periods 1 and 2 gives SUM(MAT_1,MAT_2) / 2. Its corte tag is 0, which
				// sets it apart from the period columns, whose corte is the period id.
				colReporteC13 = dt.Columns.Add("def_" + nombreOrdenamiento, typeof(decimal));
				colReporteC13.Caption = "Final";
				colReporteC13.DefaultValue = 0;
				colReporteC13.ExtendedProperties.Add("CampoAcumulado", materia.campo);
				colReporteC13.ExtendedProperties.Add("CaptionPeriodo", materia.area);
				colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
				colReporteC13.ExtendedProperties.Add("ReadOnly", "True");
				colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
				colReporteC13.ExtendedProperties.Add("WidthColumn", "60");
				colReporteC13.ExtendedProperties.Add("SortColumn", "True");
				colReporteC13.ExtendedProperties.Add("corte", "0");
				colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
				colReporteC13.Expression = "SUM(" + string.Join(",", colasignaturaperiodo.ToArray()) + ") / " + colasignaturaperiodo.Count;
			}
			// definitiva averages the raw period cells, not the def_ columns: with MAT and ESP
			// over periods 1 and 2 the text is SUM(MAT_1,MAT_2,ESP_1,ESP_2) / 4. When every
			// subject has the same number of periods, this is arithmetically the same as the mean
			// of the def_ values.
			colReporteC13 = dt.Columns.Add("definitiva", typeof(decimal));
			colReporteC13.Caption = "Calificacion Normal";
			colReporteC13.DefaultValue = 0;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("ReadOnly", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "60");
			colReporteC13.ExtendedProperties.Add("FreezingCountColumn", "True");
			colReporteC13.ExtendedProperties.Add("corte", "0");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13.Expression = "SUM(" + string.Join(",", colasignatura.ToArray()) + ") / " + colasignatura.Count;
			// The trailing trio is added after definitiva; none of the expressions above reference
			// it, so its position does not affect them.
			colReporteC13 = dt.Columns.Add("ultima_falta", typeof(string));
			colReporteC13.Caption = "ultima_falta";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13 = dt.Columns.Add("defn_fje", typeof(string));
			colReporteC13.Caption = "defn_fje";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13 = dt.Columns.Add("defn_ie", typeof(string));
			colReporteC13.Caption = "defn_ie";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
		}
		/// <summary>
		/// Preschool progress layout. After key and name it adds four blocks of six text columns,
		/// one block per period, then a logros column, a multiline observacion and the trailing
		/// trio. Each block repeats the same six fields with a prefix from P1 to P4, a
		/// CampoAcumulado from notaInicial1 to notaInicial4 and a CaptionPeriodo label, so the
		/// columns of one period share both keys.
		/// </summary>
		public static void GetTableNoteInicial(this DataTable dt)
		{
			DataColumn colReporteC13 = dt.Columns.Add("id", typeof(string));
			colReporteC13.Caption = "id";
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			dt.PrimaryKey = new DataColumn[] { colReporteC13 };
			dt.Constraints[0].ConstraintName = dt.TableName + "PrimaryKey";
			colReporteC13 = dt.Columns.Add("nombre", typeof(string));
			colReporteC13.Caption = "Estudiante";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "220");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("FreezingCountColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// Block one uses prefix P1, CampoAcumulado notaInicial1 and CaptionPeriodo Periodo
			// agosto. Its six fields (Logros, Asignatura, Docente, Fortalezas, Debilidades,
			// Recomendaciones) are string columns tagged TipoDato Int4; the tag does not change
			// DataType.
			colReporteC13 = dt.Columns.Add("P1_Logros", typeof(string));
			colReporteC13.Caption = "Logros";
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "notaInicial1");
			colReporteC13.ExtendedProperties.Add("CaptionPeriodo", "Periodo agosto");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13 = dt.Columns.Add("P1_Asignatura", typeof(string));
			colReporteC13.Caption = "Asignatura";
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "notaInicial1");
			colReporteC13.ExtendedProperties.Add("CaptionPeriodo", "Periodo agosto");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13 = dt.Columns.Add("P1_Docente", typeof(string));
			colReporteC13.Caption = "Docente";
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "notaInicial1");
			colReporteC13.ExtendedProperties.Add("CaptionPeriodo", "Periodo agosto");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// The six field captions repeat in every block, so a field's period is told apart only
			// by its name prefix and its CaptionPeriodo, not by its caption.
			colReporteC13 = dt.Columns.Add("P1_Fortalezas", typeof(string));
			colReporteC13.Caption = "Fortalezas";
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "notaInicial1");
			colReporteC13.ExtendedProperties.Add("CaptionPeriodo", "Periodo agosto");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13 = dt.Columns.Add("P1_Debilidades", typeof(string));
			colReporteC13.Caption = "Debilidades";
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "notaInicial1");
			colReporteC13.ExtendedProperties.Add("CaptionPeriodo", "Periodo agosto");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13 = dt.Columns.Add("P1_Recomendaciones", typeof(string));
			colReporteC13.Caption = "Recomendaciones";
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "notaInicial1");
			colReporteC13.ExtendedProperties.Add("CaptionPeriodo", "Periodo agosto");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// Block two repeats the six fields with prefix P2, notaInicial2 and Periodo octubre.
			// The names differ only in their prefix, so a field added to one block has to be added
			// to all four to keep the blocks the same shape.
			colReporteC13 = dt.Columns.Add("P2_Logros", typeof(string));
			colReporteC13.Caption = "Logros";
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "notaInicial2");
			colReporteC13.ExtendedProperties.Add("CaptionPeriodo", "Periodo octubre");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13 = dt.Columns.Add("P2_Asignatura", typeof(string));
			colReporteC13.Caption = "Asignatura";
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "notaInicial2");
			colReporteC13.ExtendedProperties.Add("CaptionPeriodo", "Periodo octubre");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13 = dt.Columns.Add("P2_Docente", typeof(string));
			colReporteC13.Caption = "Docente";
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "notaInicial2");
			colReporteC13.ExtendedProperties.Add("CaptionPeriodo", "Periodo octubre");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13 = dt.Columns.Add("P2_Fortalezas", typeof(string));
			colReporteC13.Caption = "Fortalezas";
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "notaInicial2");
			colReporteC13.ExtendedProperties.Add("CaptionPeriodo", "Periodo octubre");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13 = dt.Columns.Add("P2_Debilidades", typeof(string));
			colReporteC13.Caption = "Debilidades";
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "notaInicial2");
			colReporteC13.ExtendedProperties.Add("CaptionPeriodo", "Periodo octubre");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13 = dt.Columns.Add("P2_Recomendaciones", typeof(string));
			colReporteC13.Caption = "Recomendaciones";
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "notaInicial2");
			colReporteC13.ExtendedProperties.Add("CaptionPeriodo", "Periodo octubre");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// Block three: prefix P3, notaInicial3 and Periodo noviembre.
			colReporteC13 = dt.Columns.Add("P3_Logros", typeof(string));
			colReporteC13.Caption = "Logros";
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "notaInicial3");
			colReporteC13.ExtendedProperties.Add("CaptionPeriodo", "Periodo noviembre");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13 = dt.Columns.Add("P3_Asignatura", typeof(string));
			colReporteC13.Caption = "Asignatura";
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "notaInicial3");
			colReporteC13.ExtendedProperties.Add("CaptionPeriodo", "Periodo noviembre");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13 = dt.Columns.Add("P3_Docente", typeof(string));
			colReporteC13.Caption = "Docente";
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "notaInicial3");
			colReporteC13.ExtendedProperties.Add("CaptionPeriodo", "Periodo noviembre");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13 = dt.Columns.Add("P3_Fortalezas", typeof(string));
			colReporteC13.Caption = "Fortalezas";
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "notaInicial3");
			colReporteC13.ExtendedProperties.Add("CaptionPeriodo", "Periodo noviembre");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13 = dt.Columns.Add("P3_Debilidades", typeof(string));
			colReporteC13.Caption = "Debilidades";
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "notaInicial3");
			colReporteC13.ExtendedProperties.Add("CaptionPeriodo", "Periodo noviembre");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13 = dt.Columns.Add("P3_Recomendaciones", typeof(string));
			colReporteC13.Caption = "Recomendaciones";
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "notaInicial3");
			colReporteC13.ExtendedProperties.Add("CaptionPeriodo", "Periodo noviembre");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// Block four: prefix P4, notaInicial4 and Periodo enero. None of the 24 block columns
			// has a DefaultValue, so unfilled cells hold DBNull.
			colReporteC13 = dt.Columns.Add("P4_Logros", typeof(string));
			colReporteC13.Caption = "Logros";
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "notaInicial4");
			colReporteC13.ExtendedProperties.Add("CaptionPeriodo", "Periodo enero");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13 = dt.Columns.Add("P4_Asignatura", typeof(string));
			colReporteC13.Caption = "Asignatura";
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "notaInicial4");
			colReporteC13.ExtendedProperties.Add("CaptionPeriodo", "Periodo enero");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13 = dt.Columns.Add("P4_Docente", typeof(string));
			colReporteC13.Caption = "Docente";
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "notaInicial4");
			colReporteC13.ExtendedProperties.Add("CaptionPeriodo", "Periodo enero");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13 = dt.Columns.Add("P4_Fortalezas", typeof(string));
			colReporteC13.Caption = "Fortalezas";
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "notaInicial4");
			colReporteC13.ExtendedProperties.Add("CaptionPeriodo", "Periodo enero");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13 = dt.Columns.Add("P4_Debilidades", typeof(string));
			colReporteC13.Caption = "Debilidades";
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "notaInicial4");
			colReporteC13.ExtendedProperties.Add("CaptionPeriodo", "Periodo enero");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13 = dt.Columns.Add("P4_Recomendaciones", typeof(string));
			colReporteC13.Caption = "Recomendaciones";
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "notaInicial4");
			colReporteC13.ExtendedProperties.Add("CaptionPeriodo", "Periodo enero");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// logros carries the ReadOnly hint and FreezingCountColumn but not
			// DataColumn.ReadOnly, so unlike nombre, ADO.NET still lets code overwrite it.
			colReporteC13 = dt.Columns.Add("logros", typeof(string));
			colReporteC13.Caption = "Logros del periodo";
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("ReadOnly", "True");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("FreezingCountColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// observacion is the layout's free-text column, 250 wide and tagged MultilineColumn
			// and AutoHeight; it is the only column in these layouts with AutoHeight.
			colReporteC13 = dt.Columns.Add("observacion", typeof(string));
			colReporteC13.Caption = "Observacion";
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "250");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("AutoHeight", "True");
			colReporteC13.ExtendedProperties.Add("MultilineColumn", "True");
			colReporteC13.ExtendedProperties.Add("FreezingCountColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// The trio is appended last, so the 24 block columns and the two summary columns keep
			// their positions after nombre.
			colReporteC13 = dt.Columns.Add("ultima_falta", typeof(string));
			colReporteC13.Caption = "ultima_falta";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13 = dt.Columns.Add("defn_fje", typeof(string));
			colReporteC13.Caption = "defn_fje";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13 = dt.Columns.Add("defn_ie", typeof(string));
			colReporteC13.Caption = "defn_ie";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
		}
		/// <summary>
		/// Body measurement layout: a date, height and weight grouped as medidas, two perimeters
		/// grouped as perimetros, and two decimal ratios computed from them. Each ratio is added
		/// after its inputs and guarded by an IIF that yields 0 when its divisor is not above zero.
		/// </summary>
		public static void GetTableAntropometrica(this DataTable dt)
		{
			DataColumn colReporteC13 = dt.Columns.Add("id", typeof(string));
			colReporteC13.Caption = "id";
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			dt.PrimaryKey = new DataColumn[] { colReporteC13 };
			dt.Constraints[0].ConstraintName = dt.TableName + "PrimaryKey";
			colReporteC13 = dt.Columns.Add("nombre", typeof(string));
			colReporteC13.Caption = "Estudiante";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "220");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("FreezingCountColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// The caption joins Fecha and fecha_c13 with Environment.NewLine, so the header text
			// spans two lines; the column stores DateTime values.
			colReporteC13 = dt.Columns.Add("atanprm_fecha", typeof(DateTime));
			colReporteC13.Caption = "Fecha" + Environment.NewLine + "fecha_c13";
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "85");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// Estatura and peso are decimal with no DefaultValue, so a row holds DBNull in both
			// until they are filled.
			colReporteC13 = dt.Columns.Add("atanprm_estatura", typeof(decimal));
			colReporteC13.Caption = "Estatura";
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "70");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Decimal");
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "medidas");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13 = dt.Columns.Add("atanprm_peso", typeof(decimal));
			colReporteC13.Caption = "Peso";
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "70");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Decimal");
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "medidas");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// IMC divides peso by estatura squared over 10000. Worked case: estatura 150 and peso
			// 45 give 150*150 = 22500, then 22500 / 10000 = 2.25, and 45 / 2.25 = 20. When
			// estatura is 0 or negative, the IIF returns 0 instead of dividing.
			colReporteC13 = dt.Columns.Add("atanprm_imc", typeof(decimal));
			colReporteC13.Caption = "IMC";
			colReporteC13.Expression = "IIF(atanprm_estatura>0, Truncate(atanprm_peso/(atanprm_estatura*atanprm_estatura/10000), 2),0)";
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "70");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Decimal");
			// Being computed, IMC is read-only in ADO.NET regardless of the ReadOnly hint, and it
			// changes whenever estatura or peso changes in the row.
			colReporteC13.ExtendedProperties.Add("ReadOnly", "True");
			colReporteC13.ExtendedProperties.Add("FreezingCountColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// The ratio below refers to the perimeters by their DataColumn names
			// atanprm_perimetro_cintura and atanprm_perimetro_cadera, not by caption, so renaming
			// either column means updating that expression text.
			colReporteC13 = dt.Columns.Add("atanprm_perimetro_cintura", typeof(decimal));
			colReporteC13.Caption = "Estatura";
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "70");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Decimal");
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "perimetros");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13 = dt.Columns.Add("atanprm_perimetro_cadera", typeof(decimal));
			colReporteC13.Caption = "Peso";
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "70");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Decimal");
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "perimetros");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// The index divides cintura by cadera: cintura 70 and cadera 100 give 0.7, and a
			// cadera of 0 or less yields 0. Like IMC it is computed and so read-only.
			colReporteC13 = dt.Columns.Add("atanprm_indice_cadera_cintura", typeof(decimal));
			colReporteC13.Caption = "IMC";
			colReporteC13.Expression = "IIF(atanprm_perimetro_cadera>0, Truncate(atanprm_perimetro_cintura/atanprm_perimetro_cadera,2), 0)";
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "70");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Decimal");
			colReporteC13.ExtendedProperties.Add("ReadOnly", "True");
			colReporteC13.ExtendedProperties.Add("FreezingCountColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// The hidden trio follows both ratios; neither expression references it.
			colReporteC13 = dt.Columns.Add("ultima_falta", typeof(string));
			colReporteC13.Caption = "ultima_falta";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13 = dt.Columns.Add("defn_fje", typeof(string));
			colReporteC13.Caption = "defn_fje";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13 = dt.Columns.Add("defn_ie", typeof(string));
			colReporteC13.Caption = "defn_ie";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
		}
		/// <summary>
		/// Supply checklist: one bool column per item, each defaulting to false so a new row starts
		/// with nothing ticked. Every item has a short Caption, a longer CaptionColumn text, a
		/// FuenteColumnaFila value and a CampoAcumulado group: cuadernos for the first four and
		/// lapices for the last two.
		/// </summary>
		public static void GetTableListaUtiles(this DataTable dt)
		{
			DataColumn colReporteC13 = dt.Columns.Add("id", typeof(string));
			colReporteC13.Caption = "id";
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			dt.PrimaryKey = new DataColumn[] { colReporteC13 };
			dt.Constraints[0].ConstraintName = dt.TableName + "PrimaryKey";
			colReporteC13 = dt.Columns.Add("nombre", typeof(string));
			colReporteC13.Caption = "Estudiante";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "220");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("FreezingCountColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// The FuenteColumnaFila values are 1, 1, 4, 5, 2 and 1 in the order the items are
			// added; they are stored as given and nothing here reads them.
			colReporteC13 = dt.Columns.Add("utlprm_cuaderno_cuadriculado", typeof(bool));
			colReporteC13.DefaultValue = false;
			colReporteC13.Caption = "Cuadriculado";
			colReporteC13.ExtendedProperties.Add("FuenteColumnaFila", "1");
			colReporteC13.ExtendedProperties.Add("CaptionColumn", "Cuaderno cuadriculado");
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "cuadernos");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// Bool columns accept only values convertible to Boolean; assigning other text throws
			// ArgumentException on assignment.
			colReporteC13 = dt.Columns.Add("utlprm_cuaderno_reglon_medio", typeof(bool));
			colReporteC13.DefaultValue = false;
			colReporteC13.Caption = "Renglon medio";
			colReporteC13.ExtendedProperties.Add("FuenteColumnaFila", "1");
			colReporteC13.ExtendedProperties.Add("CaptionColumn", "Cuaderno renglon medio");
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "cuadernos");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13 = dt.Columns.Add("utlprm_cuaderno_reglon_caligrafico", typeof(bool));
			colReporteC13.DefaultValue = false;
			colReporteC13.Caption = "Renglon caligrafico";
			colReporteC13.ExtendedProperties.Add("FuenteColumnaFila", "4");
			colReporteC13.ExtendedProperties.Add("CaptionColumn", "Cuaderno renglon caligrafico");
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "cuadernos");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13 = dt.Columns.Add("utlprm_cuaderno_reglon_corriente", typeof(bool));
			colReporteC13.DefaultValue = false;
			colReporteC13.Caption = "Renglon corriente";
			colReporteC13.ExtendedProperties.Add("FuenteColumnaFila", "5");
			colReporteC13.ExtendedProperties.Add("CaptionColumn", "Cuaderno renglon corriente");
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "cuadernos");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// utlprm_cuaderno_practica_reglon_corriente carries CampoAcumulado lapices together
			// with the pencil column, not cuadernos, so anything grouping by that key follows the
			// tag rather than the column name.
			colReporteC13 = dt.Columns.Add("utlprm_cuaderno_practica_reglon_corriente", typeof(bool));
			colReporteC13.DefaultValue = false;
			colReporteC13.Caption = "Practica renglon corriente";
			colReporteC13.ExtendedProperties.Add("FuenteColumnaFila", "2");
			colReporteC13.ExtendedProperties.Add("CaptionColumn", "Cuaderno practica de reglon corriente");
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "lapices");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13 = dt.Columns.Add("utlprm_lapiz_negro_no2", typeof(bool));
			colReporteC13.DefaultValue = false;
			colReporteC13.Caption = "Lapiz negro No 2";
			colReporteC13.ExtendedProperties.Add("FuenteColumnaFila", "1");
			colReporteC13.ExtendedProperties.Add("CaptionColumn", "Lapiz negro numero 2");
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "lapices");
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// The hidden trio closes the list, so a new supply item should be added before it to
			// keep the items together.
			colReporteC13 = dt.Columns.Add("ultima_falta", typeof(string));
			colReporteC13.Caption = "ultima_falta";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13 = dt.Columns.Add("defn_fje", typeof(string));
			colReporteC13.Caption = "defn_fje";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13 = dt.Columns.Add("defn_ie", typeof(string));
			colReporteC13.Caption = "defn_ie";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
		}
		/// <summary>
		/// Preschool summary layout: key and name, then two text columns logros and observacion
		/// that default to an empty string, and the hidden trio grouped under defnper_area. With
		/// those defaults a new row holds an empty string rather than DBNull in the two text
		/// fields.
		/// </summary>
		public static void GetTableCentralizadorInicial(this DataTable dt)
		{
			DataColumn colReporteC13 = null;
			colReporteC13 = dt.Columns.Add("id", typeof(string));
			colReporteC13.Caption = "Id";
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			dt.PrimaryKey = new DataColumn[] { colReporteC13 };
			dt.Constraints[0].ConstraintName = dt.TableName + "PrimaryKey";
			colReporteC13 = dt.Columns.Add("nombre", typeof(string));
			colReporteC13.Caption = "Estudiante";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "220");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("FreezingCountColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// logros is captioned Periodo 1 and has the ReadOnly hint without DataColumn.ReadOnly,
			// so ADO.NET still accepts writes to it.
			colReporteC13 = dt.Columns.Add("logros", typeof(string));
			colReporteC13.Caption = "Periodo 1";
			colReporteC13.DefaultValue = string.Empty;
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("ReadOnly", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "70");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// observacion is a 300-wide multiline column captioned as the subjects given in period
			// 1; it is the one frozen and sortable text field of this layout.
			colReporteC13 = dt.Columns.Add("observacion", typeof(string));
			colReporteC13.Caption = "Asignaturas dadas en el periodo 1";
			colReporteC13.DefaultValue = string.Empty;
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "300");
			colReporteC13.ExtendedProperties.Add("FreezingCountColumn", "True");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("MultilineColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// The trio here also carries CampoAcumulado defnper_area, as in the report card, but
			// stays hidden and DataColumn.ReadOnly.
			colReporteC13 = dt.Columns.Add("ultima_falta", typeof(string));
			colReporteC13.Caption = "ultima_falta";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "defnper_area");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13 = dt.Columns.Add("defn_fje", typeof(string));
			colReporteC13.Caption = "defn_fje";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "defnper_area");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13 = dt.Columns.Add("defn_ie", typeof(string));
			colReporteC13.Caption = "defn_ie";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "defnper_area");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
		}
		/// <summary>
		/// Preschool yearly layout: key, name and three editable multiline text columns, each 250
		/// wide, for the year's achievements, the responsible teacher and the final observation,
		/// followed by the hidden trio. There are no defaults, so the three text fields start as
		/// DBNull.
		/// </summary>
		public static void GetTableAnualInicial(this DataTable dt)
		{
			DataColumn colReporteC13 = dt.Columns.Add("id", typeof(string));
			colReporteC13.Caption = "Id";
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			dt.PrimaryKey = new DataColumn[] { colReporteC13 };
			dt.Constraints[0].ConstraintName = dt.TableName + "PrimaryKey";
			colReporteC13 = dt.Columns.Add("nombre", typeof(string));
			colReporteC13.Caption = "Estudiante";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "220");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("FreezingCountColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// The three yearly text columns have no hint of any kind that limits writes, so they
			// are the only editable fields in this layout.
			colReporteC13 = dt.Columns.Add("logros_anual", typeof(string));
			colReporteC13.Caption = "Logros del año";
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "250");
			colReporteC13.ExtendedProperties.Add("MultilineColumn", "True");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13 = dt.Columns.Add("docente_anual", typeof(string));
			colReporteC13.Caption = "Docente responsable";
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "250");
			colReporteC13.ExtendedProperties.Add("MultilineColumn", "True");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13 = dt.Columns.Add("observacion_anual", typeof(string));
			colReporteC13.Caption = "Observacion final";
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "250");
			colReporteC13.ExtendedProperties.Add("MultilineColumn", "True");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// The trio is grouped under defnper_area like the other preschool summary, hidden and
			// DataColumn.ReadOnly.
			colReporteC13 = dt.Columns.Add("ultima_falta", typeof(string));
			colReporteC13.Caption = "ultima_falta";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "defnper_area");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13 = dt.Columns.Add("defn_fje", typeof(string));
			colReporteC13.Caption = "defn_fje";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "defnper_area");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13 = dt.Columns.Add("defn_ie", typeof(string));
			colReporteC13.Caption = "defn_ie";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", "defnper_area");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
		}
		/// <summary>
		/// Assignment layout: one bool column per Materia, ticked to mark that subject for a
		/// student. Unlike the other layouts it sets no PrimaryKey, so id values may repeat or be
		/// null and dt.Constraints is left untouched.
		/// </summary>
		public static void GetTableAsignacion(this DataTable dt, IList<Materia> materias)
		{
			DataColumn colReporteC13 = null;
			colReporteC13 = dt.Columns.Add("id", typeof(string));
			colReporteC13.Caption = "id";
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13 = dt.Columns.Add("nombre", typeof(string));
			colReporteC13.Caption = "Estudiante";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "220");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("FreezingCountColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			foreach (Materia materia in materias)
			{
				// The column name strips '/' and '-' from the abbreviation while LogicValue keeps
				// the original text, so E/F-2 becomes the column EF2 whose LogicValue is still
				// E/F-2, and the original abbreviation can be read back from the column. Stripped
				// names that collide make Columns.Add throw DuplicateNameException.
				string nombreOrdenamiento = materia.abreviatura.Replace("/", string.Empty).Replace("-", string.Empty);
				colReporteC13 = dt.Columns.Add(nombreOrdenamiento, typeof(bool));
				colReporteC13.Caption = materia.area;
				// Each subject defaults to false, so a new row starts with no subject assigned.
				colReporteC13.DefaultValue = false;
				colReporteC13.ExtendedProperties.Add("LogicValue", materia.abreviatura);
				colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
				colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
				colReporteC13.ExtendedProperties.Add("WidthColumn", "60");
				colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			}
			// The hidden trio follows the subject columns, as in the grade summary.
			colReporteC13 = dt.Columns.Add("ultima_falta", typeof(string));
			colReporteC13.Caption = "ultima_falta";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13 = dt.Columns.Add("defn_fje", typeof(string));
			colReporteC13.Caption = "defn_fje";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13 = dt.Columns.Add("defn_ie", typeof(string));
			colReporteC13.Caption = "defn_ie";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
		}
		/// <summary>
		/// Sub-criterion layout for a single dimension: one Int32 input named dimension plus 1, and
		/// a computed defn_ column that truncates it. The dimension string is concatenated into
		/// both a column name and an expression, so it must work as a bare column name in
		/// expression syntax. puntaje is only stored as AumentarDatosTableModel on both columns.
		/// </summary>
		public static void GetTableSubcriterio(this DataTable dt, string dimension, string puntaje)
		{
			DataColumn colReporteC13 = dt.Columns.Add("id", typeof(string));
			colReporteC13.Caption = "id";
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			dt.PrimaryKey = new DataColumn[] { colReporteC13 };
			dt.Constraints[0].ConstraintName = dt.TableName + "PrimaryKey";
			colReporteC13 = dt.Columns.Add("nombre", typeof(string));
			colReporteC13.Caption = "Estudiante";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("AutoFill", "True");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "220");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("FreezingCountColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// The input is named dimension followed by 1 with no separator, e.g. cog1 for cog, not
			// the cog_1 pattern of the grade sheet, so code that finds these cells by name must
			// use this form. It defaults to 0.
			colReporteC13 = dt.Columns.Add(dimension + "1", typeof(Int32));
			colReporteC13.Caption = "Calificacion Num";
			colReporteC13.DefaultValue = 0;
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", dimension);
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("AumentarDatosTableModel", puntaje);
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			// Worked case: dimension cog gives the column defn_cog with the expression
			// Truncate(cog1,0); it is added after cog1 so that the name resolves when the
			// expression is bound. A dimension of fje or ie produces defn_fje or defn_ie here, and
			// the trio add below then throws DuplicateNameException.
			colReporteC13 = dt.Columns.Add("defn_" + dimension, typeof(Int32));
			colReporteC13.Caption = "Def num";
			colReporteC13.DefaultValue = 0;
			colReporteC13.ExtendedProperties.Add("CampoAcumulado", dimension);
			colReporteC13.ExtendedProperties.Add("TipoDato", "Int4");
			colReporteC13.ExtendedProperties.Add("AumentarDatosTableModel", puntaje);
			colReporteC13.ExtendedProperties.Add("ReadOnly", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "True");
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FreezingCountColumn", "True");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "True");
			colReporteC13.Expression = "Truncate(" + dimension + "1,0)";
			// The hidden, read-only trio closes the layout as in the grade sheet, so tables built
			// by either method end with the same three columns.
			colReporteC13 = dt.Columns.Add("ultima_falta", typeof(string));
			colReporteC13.Caption = "ultima_falta";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13 = dt.Columns.Add("defn_fje", typeof(string));
			colReporteC13.Caption = "defn_fje";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
			colReporteC13 = dt.Columns.Add("defn_ie", typeof(string));
			colReporteC13.Caption = "defn_ie";
			colReporteC13.ReadOnly = true;
			colReporteC13.ExtendedProperties.Add("SortColumn", "True");
			colReporteC13.ExtendedProperties.Add("FilterColumn", "False");
			colReporteC13.ExtendedProperties.Add("WidthColumn", "50");
			colReporteC13.ExtendedProperties.Add("TipoDato", "TextzC10");
			colReporteC13.ExtendedProperties.Add("VisibleColumn", "False");
		}
	}
}
