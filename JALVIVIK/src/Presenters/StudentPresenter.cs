/*
 * Keeps one course's student roster in sync between a DataTable from AppBook and a SuperGrid view.
 * The constructor loads the table, builds grid columns from its columns' extended properties and
 * binds it. The clipboard, PDF and progress-form portal imports fill the first blank grid rows and
 * mark them dirty. SaveData then turns dirty rows into table rows with generated codes, seeds new
 * students in related tables and persists through SaveData2. Transfers copy selected students into
 * another course's table, and DeleteCurso removes a course's tables by level. Most methods share
 * dataStudent, and the portal worker reads credential fields set just before it runs.
 */
using JALVIVIK.Controllers;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Infrastructure;
using JALVIVIK.Infrastructure.WaitWindow;
using JALVIVIK.Models;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Models.RPAFramework;
using JALVIVIK.Models.RPAFramework.Common;
using JALVIVIK.Models.RPAFramework.Models;
using JALVIVIK.Models.RPAFramework.PageRepository;
using JALVIVIK.Presentation.Views;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ViewContracts = JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Presenters
{
    /// <summary>
    /// Presenter for the student roster view. It holds one course's student table for its whole
    /// lifetime, so every method works on the course the view reported when the presenter was
    /// built.
    /// </summary>
    class StudentPresenter
    {
        /// <summary>
        /// Set once in the constructor. ChooseColumns takes a parameter of the same name, which
        /// hides this field inside that method.
        /// </summary>
        private readonly ViewContracts.IStudentControl view;
        /// <summary>
        /// Bold 8.25-point font applied to the "Filiación" group header that DataComplete and
        /// CreateColumns build.
        /// </summary>
        private readonly Font fontHeader = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
        /// <summary>
        /// Shared between ChooseColumns, which fills it, and columnsChanged, which reads the
        /// Visible flags back after the column dialog reports a change.
        /// </summary>
        private readonly List<Presentation.Models.Column> columns = new List<Presentation.Models.Column>();
        private readonly ICursoMateriaRepository cursoMateriaRepository;
        private readonly IStorageRepository storageRepository;
        private readonly ICursoRepository cursoRepository;
        private readonly INoteTableRepository noteTableRepository;
        /// <summary>
        /// portalUsername, portalPassword and browserType are written by AcademicoSigedDownloadLista
        /// just before the portal worker runs, and are read only by the worker overload of
        /// Form_DoWork and by Form_DoWork2.
        /// </summary>
        private string portalUsername;
        private string portalPassword;
        private string browserType;
        /// <summary>
        /// The course's student table from AppBook. Its primary key is what grid row Tags hold, and
        /// SaveData, the imports and the exports all read or change it in place.
        /// </summary>
        private DataTable dataStudent;
        /// <summary>
        /// AppBook table name of the course's student table. SaveData2 also uses it as the
        /// NoteTable Id when it stores the serialised table.
        /// </summary>
        private string nameBookStudent;
        /// <summary>
        /// Course prefix for generated student codes, fixed in the constructor from the view's
        /// course.
        /// </summary>
        private string courseNameSheet;

        /// <summary>
        /// With a null view nothing is loaded and dataStudent stays null, so only the repository
        /// fields are set. LoadData2 runs before the repositories are assigned, so neither it nor
        /// CreateColumns may use them.
        /// </summary>
        public StudentPresenter(ViewContracts.IStudentControl view)
        {
            this.view = view;
            if (view != null)
            {
                this.view.SetController(this);
                // The prefix is the first character of the level abbreviation, then the Grados2
                // entry for the course grade, then the parallel. getCodigoSaga puts it in front of
                // every code it generates.
                courseNameSheet = string.Format("{0}{1}{2}", this.view.Curso.nivel.abreviatura[0],
                    JALVIVIK.Models.AppData.Grados2[this.view.Curso.grado], this.view.Curso.paralelo);
                LoadData2();
            }
            cursoMateriaRepository = RepositoryFactory.GetCursoMateriaRepository();
            storageRepository = RepositoryFactory.GetStorageRepository();
            cursoRepository = RepositoryFactory.GetCursoRepository();
            noteTableRepository = RepositoryFactory.GetNoteTableRepository();
        }

        public void UpdateButtons()
        {
            view.UpdateButtons();
        }

        /// <summary>
        /// Undo and Redo are handled entirely by the view; the presenter only forwards the call.
        /// </summary>
        public void Undo()
        {
            view.Undo();
        }

        public void Redo()
        {
            view.Redo();
        }

        /// <summary>
        /// Reapplies column settings from the table's extended properties to grid columns that
        /// already exist, and adds the "Filiación" group header. The GroupHeaders.Count check makes
        /// it act only while the grid has no group headers, so after its first call, or after
        /// CreateColumns, it does nothing. Unlike CreateColumns, it does not give the birth date
        /// column a date editor.
        /// </summary>
        public void DataComplete()
        {
            if (view.GroupHeaders.Count == 0)
            {
                foreach (DataColumn column in dataStudent.Columns)
                {
                    // Every table column needs a grid column of the same name here. The indexer
                    // returns the existing column rather than creating one.
                    GridColumn gridColumn = view.Columns[column.ColumnName];
                    // Defaults when the extended property is missing: vertical header off,
                    // visible, width 30, editable. A value that is present must parse with
                    // bool.Parse or int.Parse, so text such as "yes" throws FormatException.
                    gridColumn.DirectionVertical = column.ExtendedProperties[Constants.DirectionVertical] != null &&
                        bool.Parse(column.ExtendedProperties[Constants.DirectionVertical].ToString());
                    gridColumn.Visible = column.ExtendedProperties[Constants.Visibility] == null ||
                        bool.Parse(column.ExtendedProperties[Constants.Visibility].ToString());
                    gridColumn.HeaderText = column.Caption;
                    gridColumn.Width = column.ExtendedProperties[Constants.Width] == null ? 30 :
                        int.Parse(column.ExtendedProperties[Constants.Width].ToString());
                    gridColumn.DataType = column.DataType;
                    gridColumn.Tag = column.Caption;
                    gridColumn.ReadOnly = column.ExtendedProperties[Constants.IsReadOnly] != null &&
                        bool.Parse(column.ExtendedProperties[Constants.IsReadOnly].ToString());
                    // Estado and Genero get a combo box editor, and SelectedCells restricts that
                    // editor's selection to cells.
                    if (gridColumn.Name.Equals(Student.Column.Estado) || gridColumn.Name.Equals(Student.Column.Genero))
                    {
                        var selectedelements = new SelectedElements
                        {
                            ElementType = SelectedElementType.SelectedCells
                        };
                        gridColumn.EditorType = typeof(GridComboBoxExEditControl);
                        gridColumn.SelectedCells = selectedelements;
                    }
                    // The Alignment property has no default: a column without it throws
                    // NullReferenceException on ToString. Only the Center value centres the cells;
                    // any other value aligns them left.
                    switch (column.ExtendedProperties[Constants.Alignment].ToString())
                    {
                        case Constants.Center:
                            gridColumn.CellStyles.Default.Alignment = Alignment.MiddleCenter; break;
                        default:
                            gridColumn.CellStyles.Default.Alignment = Alignment.MiddleLeft; break;
                    }
                    // Columns that do not scan values for filters lose both sorting and filtering.
                    if (!gridColumn.FilterAutoScan)
                    {
                        gridColumn.ColumnSortMode = ColumnSortMode.None;
                        gridColumn.EnableFiltering = Tbool.False;
                    }
                }
                // The group spans display indexes 11 through 20, so the filiation columns must sit
                // in those positions in the table's column order.
                ColumnGroupHeader newgroup = new ColumnGroupHeader
                {
                    HeaderText = "Filiación",
                    Name = "Filiación",
                    StartDisplayIndex = 11,
                    EndDisplayIndex = 20,
                    RowHeight = 26,
                };
                newgroup.ToolTip = newgroup.HeaderText;
                newgroup.HeaderStyles.Default.Font = fontHeader;
                newgroup.HeaderStyles.Default.AllowWrap = Tbool.NotSet;
                view.GroupHeaders.Add(newgroup);
            }
        }

        /// <summary>
        /// Builds one grid column per table column in table order, using the same defaults as
        /// DataComplete, then adds the "Filiación" group header. It adds to view.Columns without
        /// checking for existing columns, so it is meant to run once per grid; LoadData2 calls it
        /// before binding the data.
        /// </summary>
        public void CreateColumns()
        {
            foreach (DataColumn column in dataStudent.Columns)
            {
                GridColumn gridColumn = new GridColumn(column.ColumnName)
                {
                    DirectionVertical = column.ExtendedProperties[Constants.DirectionVertical] != null &&
                        bool.Parse(column.ExtendedProperties[Constants.DirectionVertical].ToString()),
                    Visible = column.ExtendedProperties[Constants.Visibility] == null ||
                        bool.Parse(column.ExtendedProperties[Constants.Visibility].ToString()),
                    HeaderText = column.Caption,
                    Width = column.ExtendedProperties[Constants.Width] == null ? 30 :
                    int.Parse(column.ExtendedProperties[Constants.Width].ToString()),
                    DataType = column.DataType,
                    Tag = column.Caption,
                    ReadOnly = column.ExtendedProperties[Constants.IsReadOnly] != null &&
                    bool.Parse(column.ExtendedProperties[Constants.IsReadOnly].ToString())
                };
                if (gridColumn.Name.Equals(Student.Column.Estado) || gridColumn.Name.Equals(Student.Column.Genero))
                {
                    var selementsDefault = new SelectedElements
                    {
                        ElementType = SelectedElementType.SelectedCells
                    };
                    gridColumn.EditorType = typeof(GridComboBoxExEditControl);
                    gridColumn.SelectedCells = selementsDefault;
                }
                switch (gridColumn.Name)
                {
                    // Only the birth date column gets the date-time input editor.
                    case Student.Column.FechaNacimiento:
                        var selementsDatetime = new SelectedElements
                        {
                            ElementType = SelectedElementType.SelectedCells
                        };
                        gridColumn.EditorType = typeof(GridDateTimeInputEditControl);
                        gridColumn.SelectedCells = selementsDatetime;
                        break;
                }
                switch (column.ExtendedProperties[Constants.Alignment].ToString())
                {
                    case Constants.Center:
                        gridColumn.CellStyles.Default.Alignment = Alignment.MiddleCenter; break;
                    default:
                        gridColumn.CellStyles.Default.Alignment = Alignment.MiddleLeft; break;
                }
                if (!gridColumn.FilterAutoScan)
                {
                    gridColumn.ColumnSortMode = ColumnSortMode.None;
                    gridColumn.EnableFiltering = Tbool.False;
                }
                // Adding in table order makes each grid display index equal its table column
                // index, which the 11-to-20 group range relies on.
                view.Columns.Add(gridColumn);
            }
            ColumnGroupHeader newgroup = new ColumnGroupHeader
            {
                HeaderText = "Filiación",
                Name = "Filiación",
                StartDisplayIndex = 11,
                EndDisplayIndex = 20,
                RowHeight = 26,
            };
            newgroup.ToolTip = newgroup.HeaderText;
            newgroup.HeaderStyles.Default.Font = fontHeader;
            newgroup.HeaderStyles.Default.AllowWrap = Tbool.NotSet;
            view.GroupHeaders.Add(newgroup);
        }

        /// <summary>
        /// Looks up the course's table in AppBook by name. If the table is missing, nothing is
        /// loaded, the grid gets no columns and dataStudent stays null, while later methods assume
        /// it is set.
        /// </summary>
        public void LoadData2()
        {
            nameBookStudent = AppBook.GetNameTableEstudiante(view.Curso);
            if (AppBook.Contains(nameBookStudent))
            {
                dataStudent = AppBook.Get(nameBookStudent);
                // A table that still has FechaActual loses it and four more columns before the
                // grid is built. DataColumnCollection.Remove throws ArgumentException for a
                // missing name, so all five must be present together.
                if (dataStudent.Columns.Contains(Student.Column.FechaActual))
                {
                    dataStudent.Columns.Remove(Student.Column.FechaActual);
                    dataStudent.Columns.Remove(Student.Column.Correo);
                    dataStudent.Columns.Remove(Student.Column.Celular);
                    dataStudent.Columns.Remove(Student.Column.Domicilio);
                    dataStudent.Columns.Remove(Student.Column.Observaciones);
                }
                // Columns must exist before view.Data is assigned, so the grid binds to the
                // prepared column set.
                CreateColumns();
                view.Data = dataStudent;
            }
        }

        /// <summary>
        /// Writes the grid back into dataStudent in one pass over the rows. Deleted saved rows are
        /// removed, dirty saved rows are overwritten, and untagged rows with any name that are not
        /// deleted become new students with a generated code and rows in the related tables. A
        /// saved row is one whose Tag holds its primary key. Afterwards the table is persisted
        /// through SaveData2 and rebound. An exception shows its message and stops the pass,
        /// leaving earlier changes in dataStudent but unsaved.
        /// </summary>
        public void SaveData()
        {
            try
            {
                // Commits any cell still in edit mode so the loop sees its value.
                view.EndEdit();
                foreach (GridRow rowdata in view.Rows)
                {
                    if (rowdata.IsDeleted && rowdata.Tag != null)
                    {
                        // Rows.Find requires dataStudent to have a primary key. Remove takes the
                        // row out of the table entirely rather than marking it deleted.
                        DataRow drrow = dataStudent.Rows.Find(rowdata.Tag);
                        dataStudent.Rows.Remove(drrow);
                        continue;
                    }
                    // actualizar información
                    if (rowdata.RowDirty && rowdata.Tag != null)
                    {
                        // Every cell is copied, edited or not, so the whole stored row mirrors the
                        // grid row.
                        DataRow drUpdate = dataStudent.Rows.Find(rowdata.Tag);
                        drUpdate[Student.Column.IdRude] = rowdata.Cells[Student.Column.IdRude].Value;
                        drUpdate[Student.Column.Ci] = rowdata.Cells[Student.Column.Ci].Value;
                        drUpdate[Constants.Paterno] = rowdata.Cells[Student.Column.Paterno].Value;
                        drUpdate[Constants.Materno] = rowdata.Cells[Student.Column.Materno].Value;
                        drUpdate[Constants.Nombres] = rowdata.Cells[Student.Column.Nombres].Value;
                        drUpdate[Student.Column.Genero] = rowdata.Cells[Student.Column.Genero].Value;
                        drUpdate[Student.Column.Celular] = rowdata.Cells[Student.Column.Celular].Value;
                        drUpdate[Student.Column.FechaNacimiento] = rowdata.Cells[Student.Column.FechaNacimiento].Value;
                        drUpdate[Student.Column.Edad] = rowdata.Cells[Student.Column.Edad].Value;
                        drUpdate[Student.Column.Estado] = rowdata.Cells[Student.Column.Estado].Value;
                        drUpdate[Student.Column.Correo] = rowdata.Cells[Student.Column.Correo].Value;
                        drUpdate[Student.Column.Parentesco] = rowdata.Cells[Student.Column.Parentesco].Value;
                        drUpdate[Student.Column.Ocupacion] = rowdata.Cells[Student.Column.Ocupacion].Value;
                        drUpdate[Student.Column.Domicilio] = rowdata.Cells[Student.Column.Domicilio].Value;
                        drUpdate[Student.Column.Observaciones] = rowdata.Cells[Student.Column.Observaciones].Value;
                        // The full name is "Paterno Materno, Nombres" with the surname part
                        // trimmed: "Rojas" with an empty second surname gives "Rojas, Ana". With
                        // both surnames empty the concatenation is a single space, which counts as
                        // whitespace, so only Nombres is stored.
                        string paternoMaterno = rowdata[Constants.Paterno].Value + " " + rowdata[Constants.Materno].Value;
                        if (string.IsNullOrWhiteSpace(paternoMaterno))
                        {
                            drUpdate[Constants.NombresCompletos] = rowdata[Constants.Nombres].Value;
                        }
                        else
                        {
                            drUpdate[Constants.NombresCompletos] = paternoMaterno.Trim() + ", " + rowdata[Constants.Nombres].Value;
                        }
                        continue;
                    }
                    // Crear nueva fila
                    if (!string.IsNullOrWhiteSpace(rowdata.Cells[Constants.Paterno].FormattedValue) ||
                        !string.IsNullOrWhiteSpace(rowdata.Cells[Constants.Materno].FormattedValue) ||
                        !string.IsNullOrWhiteSpace(rowdata.Cells[Constants.Nombres].FormattedValue))
                    {
                        // Rows that have a Tag but are neither deleted nor dirty are left
                        // unchanged.
                        if (rowdata.Tag == null && !rowdata.IsDeleted)
                        {
                            DataRow newInscrito = dataStudent.NewRow();
                            // The code is computed before the row is added, so the new row does
                            // not count itself. Once added, it is counted by later new rows in the
                            // same save, which therefore get the next number.
                            newInscrito[Student.Column.Id] = getCodigoSaga(rowdata.Cells[Constants.Paterno].Value?.ToString(),
                                rowdata.Cells[Constants.Materno].Value?.ToString(), rowdata.Cells[Constants.Nombres].Value?.ToString());
                            newInscrito[Student.Column.IdRude] = rowdata.Cells[Student.Column.IdRude].Value;
                            newInscrito[Student.Column.Ci] = rowdata.Cells[Student.Column.Ci].Value;
                            newInscrito[Constants.Paterno] = rowdata.Cells[Constants.Paterno].Value;
                            newInscrito[Constants.Materno] = rowdata.Cells[Constants.Materno].Value;
                            newInscrito[Constants.Nombres] = rowdata.Cells[Constants.Nombres].Value;
                            newInscrito[Student.Column.Genero] = rowdata.Cells[Student.Column.Genero].Value;
                            newInscrito[Student.Column.Celular] = rowdata.Cells[Student.Column.Celular].Value;
                            newInscrito[Student.Column.FechaNacimiento] = rowdata.Cells[Student.Column.FechaNacimiento].Value;
                            newInscrito[Student.Column.Edad] = rowdata.Cells[Student.Column.Edad].Value;
                            newInscrito[Student.Column.Estado] = rowdata.Cells[Student.Column.Estado].Value;
                            newInscrito[Student.Column.Correo] = rowdata.Cells[Student.Column.Correo].Value;
                            newInscrito[Student.Column.Parentesco] = rowdata.Cells[Student.Column.Parentesco].Value;
                            newInscrito[Student.Column.Ocupacion] = rowdata.Cells[Student.Column.Ocupacion].Value;
                            newInscrito[Student.Column.Domicilio] = rowdata.Cells[Student.Column.Domicilio].Value;
                            newInscrito[Student.Column.Observaciones] = rowdata.Cells[Student.Column.Observaciones].Value;
                            string paternoMaterno = rowdata[Constants.Paterno].Value + " " + rowdata[Constants.Materno].Value;
                            if (string.IsNullOrWhiteSpace(paternoMaterno))
                            {
                                newInscrito[Constants.NombresCompletos] = rowdata[Constants.Nombres].Value;
                            }
                            else
                            {
                                newInscrito[Constants.NombresCompletos] = paternoMaterno.Trim() + ", " + rowdata[Constants.Nombres].Value;
                            }
                            dataStudent.Rows.Add(newInscrito);
                            // Runs only for newly created students; updated rows already have
                            // their related rows.
                            addStudent2neednewtables(newInscrito[Student.Column.Id]);
                        }
                    }
                }
                // The view's action list is cleared before persisting, so it is cleared even if
                // SaveData2 then reports a failure.
                view.Action.Clear();
                view.UpdateButtons();
                SaveData2();
                // Asginar los datos actualizados
                view.Data = this.dataStudent;
            }
            catch (Exception ex)
            {
                view.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// Generates a student code from courseNameSheet, three initials and a three-digit sequence
        /// number. Each initial is the upper-cased first character of the trimmed name, or 'X' for
        /// a null or empty name: " pérez", null and "ana" give "PXA". If no existing ID starts with
        /// courseNameSheet plus "PXA", the result is that prefix plus "001". Otherwise the number
        /// is the largest one found plus one, formatted with "000", so 7 becomes "007" and 999
        /// becomes "1000".
        /// </summary>
        string getCodigoSaga(string paterno, string materno, string nombres)
        {
            char cpaterno = string.IsNullOrEmpty(paterno) ? 'X' : paterno.Trim().ToUpper()[0];
            char cmaterno = string.IsNullOrEmpty(materno) ? 'X' : materno.Trim().ToUpper()[0];
            char cnombres = string.IsNullOrEmpty(nombres) ? 'X' : nombres.Trim().ToUpper()[0];
            string iniciales = string.Format("{0}{1}{2}", cpaterno, cmaterno, cnombres);
            string courseCode = courseNameSheet;
            // Joining the initials string with an empty separator yields the same three
            // characters.
            var filter = courseCode + string.Join(string.Empty, iniciales);
            // The LIKE filter doubles single quotes, as DataTable expressions require, and the
            // trailing '*' matches any code that starts with the prefix.
            DataRow[] filterRows = dataStudent.Select(Student.Column.Id + " LIKE '" + filter.Replace("'", "''") + "*'");
            if (filterRows.Count() == 0)
            {
                return courseCode + string.Join(string.Empty, iniciales) + "001";
            }
            // The sequence number is read by parsing the ID text after the prefix and initials.
            int[] array = filterRows.Select(x => Convert.ToInt32(x.Field<string>(Student.Column.Id).Substring(filter.Length))).ToArray();
            return string.Format("{0}{1}{2}", courseCode, string.Join(string.Empty, iniciales), (array.Max() + 1).ToString("000"));
        }

        /// <summary>
        /// Serialises the whole table to XML and inserts it as a NoteTable record keyed by
        /// nameBookStudent, with Level 1 and type Estudiante. It then has AppBook save the same
        /// table for the course. Success and failure are both reported through MessageService and
        /// no exception reaches the caller, so SaveData goes on and rebinds the grid either way.
        /// </summary>
        public void SaveData2()
        {
            try
            {
                using (StringWriter writer = new StringWriter())
                {
                    // WriteXml without a mode argument writes the rows only, not the schema.
                    dataStudent.WriteXml(writer);
                    string data = writer.ToString();
                    // Insertar registro en la base de datos
                    var entity = new JALVIVIK.Models.DataModels.NoteTable
                    {
                        Id = nameBookStudent,
                        Level = 1,
                        Type = Constants.Estudiante,
                        Data = data,
                    };
                    noteTableRepository.Insert(entity);
                }
                // Runs only after the repository insert succeeds, because an exception there skips
                // straight to the catch.
                AppBook.SaveDataTableByCourse(nameBookStudent);
                view.MessageService.ShowMessage("Los datos se actualizaron correctamente.");
            }
            catch (Exception ex)
            {
                view.MessageService.ShowMessage(ex.Message);
            }
        }

        public void DiscardChanges()
        {

        }

        /// <summary>
        /// Seeds a row for a new student in each related table that needs one. The candidates are
        /// the child tables of dataStudent's relations whose names contain one of the listed
        /// markers. The auxiliary attendance tables are added only for the primary level, and the
        /// Ser table only for the initial level. A table matching two markers is
        /// listed twice, but the Find check keeps it to one row. Each related table needs a primary
        /// key for Find, and the student id fills only the first column of the new row.
        /// </summary>
        private void addStudent2neednewtables(object estudiantes)
        {
            var relaciones = dataStudent.ChildRelations.Cast<DataRelation>()
                .Select(x => x.ChildTable.TableName).ToList();
            List<string> tablas = new List<string>();
            tablas.AddRange(relaciones.Where(x => x.Contains(Constants.NotesCalificacion)));
            tablas.AddRange(relaciones.Where(x => x.Contains(Constants.FinalCalificacion)));
            if (view.Curso.nivel.abreviatura.Equals(Constants.PrimariaAbreviatura))
            {
                tablas.AddRange(relaciones.Where(x => x.Contains(Constants.AssistanceAuxiliarNivel0)));
            }
            tablas.AddRange(relaciones.Where(x => x.Contains(Constants.NotesCentralizador)));
            tablas.AddRange(relaciones.Where(x => x.Contains(Constants.TareaAula)));
            tablas.AddRange(relaciones.Where(x => x.Contains(Constants.AssistanceCognitiva)));
            tablas.AddRange(relaciones.Where(x => x.Contains(Constants.NotesAula)));
            tablas.AddRange(relaciones.Where(x => x.Contains(Constants.NotesAcumulative)));
            if (view.Curso.nivel.abreviatura.Equals(Constants.InicialAbreviatura))
            {
                tablas.AddRange(relaciones.Where(x => x.Contains(Constants.NotesSer)));
            }
            foreach (string tabla in tablas)
            {
                // Skipping existing keys avoids a ConstraintException from a duplicate primary
                // key.
                if (AppBook.DbBook.Tables[tabla].Rows.Find(estudiantes) == null)
                {
                    AppBook.DbBook.Tables[tabla].Rows.Add(new object[] { estudiantes });
                }
            }
        }

        /// <summary>
        /// Event-handler form of the same seeding. It reacts only to added rows and reads the id
        /// from the added row's Id column; changes, deletions and commits are ignored. Its table
        /// list has no NotesAula entry, unlike addStudent2neednewtables.
        /// </summary>
        private void updateTable(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Add)
            {
                var relaciones = dataStudent.ChildRelations.Cast<DataRelation>()
                .Select(x => x.ChildTable.TableName).ToList();
                List<string> tablas = new List<string>();
                tablas.AddRange(relaciones.Where(x => x.Contains(Constants.NotesCalificacion)));
                tablas.AddRange(relaciones.Where(x => x.Contains(Constants.FinalCalificacion)));
                if (view.Curso.nivel.abreviatura.Equals(Constants.PrimariaAbreviatura))
                {
                    tablas.AddRange(relaciones.Where(x => x.Contains(Constants.AssistanceAuxiliarNivel0)));
                }
                tablas.AddRange(relaciones.Where(x => x.Contains(Constants.NotesCentralizador)));
                tablas.AddRange(relaciones.Where(x => x.Contains(Constants.TareaAula)));
                tablas.AddRange(relaciones.Where(x => x.Contains(Constants.AssistanceCognitiva)));
                if (view.Curso.nivel.abreviatura.Equals(Constants.InicialAbreviatura))
                {
                    tablas.AddRange(relaciones.Where(x => x.Contains(Constants.NotesAcumulative)));
                    tablas.AddRange(relaciones.Where(x => x.Contains(Constants.NotesSer)));
                }
                foreach (string tabla in tablas)
                {
                    if (AppBook.DbBook.Tables[tabla].Rows.Find(e.Row.Field<string>(Student.Column.Id)) == null)
                    {
                        AppBook.DbBook.Tables[tabla].Rows.Add(new object[] { e.Row.Field<string>(Student.Column.Id) });
                    }
                }
            }
        }

        /// <summary>
        /// Deletes a course: first its DataSet tables and relations by level, then its
        /// course-subject records and the course record. Inicial goes through
        /// removeRelationCentralizadorAnualInicial. Primaria removes attendance, subject,
        /// auxiliary, annual, centralizador and student tables. Any other abbreviation takes the
        /// secondary path. Returns true only when every step completes; on an exception it shows
        /// the message and returns false, and the steps already done are not undone.
        /// </summary>
        public bool DeleteCurso(JALVIVIK.Models.DataModels.Curso curso)
        {
            try
            {
                if (curso.nivel.abreviatura.Equals(Constants.InicialAbreviatura))
                {
                    // Eliminar relación centralizador anual bimestre 1
                    removeRelationCentralizadorAnualInicial(curso);
                }
                else if (curso.nivel.abreviatura.Equals(Constants.PrimariaAbreviatura))
                {
                    // Eliminar asistencias cognitiva
                    JALVIVIK.Models.AppDelete.RemoveTableAssistance(curso, 2);
                    // Attendance periods 2 through 12 are removed with one call each.
                    JALVIVIK.Models.AppDelete.RemoveTableAssistance(curso, 3);
                    JALVIVIK.Models.AppDelete.RemoveTableAssistance(curso, 4);
                    JALVIVIK.Models.AppDelete.RemoveTableAssistance(curso, 5);
                    JALVIVIK.Models.AppDelete.RemoveTableAssistance(curso, 6);
                    JALVIVIK.Models.AppDelete.RemoveTableAssistance(curso, 7);
                    JALVIVIK.Models.AppDelete.RemoveTableAssistance(curso, 8);
                    JALVIVIK.Models.AppDelete.RemoveTableAssistance(curso, 9);
                    JALVIVIK.Models.AppDelete.RemoveTableAssistance(curso, 10);
                    JALVIVIK.Models.AppDelete.RemoveTableAssistance(curso, 11);
                    JALVIVIK.Models.AppDelete.RemoveTableAssistance(curso, 12);
                    // Eliminar relación boletin calificacion
                    removeCursoMateria(curso);
                    // Eliminar tablas asistencia auxiliar
                    JALVIVIK.Models.AppDelete.RemoveTableAssistanceAuxiliar(curso, 1);
                    JALVIVIK.Models.AppDelete.RemoveTableAssistanceAuxiliar(curso, 2);
                    JALVIVIK.Models.AppDelete.RemoveTableAssistanceAuxiliar(curso, 3);
                    JALVIVIK.Models.AppDelete.RemoveTableAnual(curso);
                    JALVIVIK.Models.AppDelete.RemoveTableCentralizador(curso, 1);
                    JALVIVIK.Models.AppDelete.RemoveTableCentralizador(curso, 2);
                    JALVIVIK.Models.AppDelete.RemoveTableCentralizador(curso, 3);
                    JALVIVIK.Models.AppDelete.RemoveTableEstudiante(curso);
                }
                else
                {
                    // Eliminar tablas que dependen de nombres de materias
                    removeCursoMateriaSecundaria(curso);
                    JALVIVIK.Models.AppDelete.RemoveTableAnual(curso);
                    JALVIVIK.Models.AppDelete.RemoveTableCentralizador(curso, 1);
                    JALVIVIK.Models.AppDelete.RemoveTableCentralizador(curso, 2);
                    JALVIVIK.Models.AppDelete.RemoveTableCentralizador(curso, 3);
                    JALVIVIK.Models.AppDelete.RemoveTableEstudiante(curso);
                }
                // The repository deletes come last because removeCursoMateria and
                // removeCursoMateriaSecundaria read the course's subjects from
                // cursoMateriaRepository. Deleting the records first would leave those loops with
                // nothing to remove.
                cursoMateriaRepository.DeleteByCurso(curso.id);
                cursoRepository.Delete(curso);
                return true;
            }
            catch (Exception ex)
            {
                view.MessageError(ex.Message);
                return false;
            }
        }

        private void removeRelationCentralizadorAnualInicial(JALVIVIK.Models.DataModels.Curso curso)
        {
            // Eliminar relación centralizador anual bimestre 1
            JALVIVIK.Models.AppDelete.RemoveRelationCentralizadorAnualInicial(curso, 1);
            // Removal order for an initial-level course: each group of relations goes before the
            // tables it links. Annual relations go before the annual table, and
            // calificación-centralizador relations before the three centralizador tables. The
            // attendance, note, ListaUtiles, Antropometrica and finally the student tables follow.
            JALVIVIK.Models.AppDelete.RemoveRelationCentralizadorAnualInicial(curso, 2);
            JALVIVIK.Models.AppDelete.RemoveRelationCentralizadorAnualInicial(curso, 3);
            JALVIVIK.Models.AppDelete.RemoveTableAnual(curso);
            // Eliminar relación calificacon centralizador bimestre 1
            JALVIVIK.Models.AppDelete.RemoveRelationCalificacionCentralizadorInicial(curso, 1);
            JALVIVIK.Models.AppDelete.RemoveRelationCalificacionCentralizadorInicial(curso, 2);
            JALVIVIK.Models.AppDelete.RemoveRelationCalificacionCentralizadorInicial(curso, 3);
            JALVIVIK.Models.AppDelete.RemoveTableCentralizador(curso, 1);
            JALVIVIK.Models.AppDelete.RemoveTableCentralizador(curso, 2);
            JALVIVIK.Models.AppDelete.RemoveTableCentralizador(curso, 3);
            // Eliminar asistencias cognitivas
            JALVIVIK.Models.AppDelete.RemoveTableAssistance(curso, 2);
            JALVIVIK.Models.AppDelete.RemoveTableAssistance(curso, 3);
            JALVIVIK.Models.AppDelete.RemoveTableAssistance(curso, 4);
            JALVIVIK.Models.AppDelete.RemoveTableAssistance(curso, 5);
            JALVIVIK.Models.AppDelete.RemoveTableAssistance(curso, 6);
            JALVIVIK.Models.AppDelete.RemoveTableAssistance(curso, 7);
            JALVIVIK.Models.AppDelete.RemoveTableAssistance(curso, 8);
            JALVIVIK.Models.AppDelete.RemoveTableAssistance(curso, 9);
            JALVIVIK.Models.AppDelete.RemoveTableAssistance(curso, 10);
            JALVIVIK.Models.AppDelete.RemoveTableAssistance(curso, 11);
            JALVIVIK.Models.AppDelete.RemoveTableAssistance(curso, 12);
            // Eliminar calificaciones de notas
            JALVIVIK.Models.AppDelete.RemoveTableNote(curso, 1);
            JALVIVIK.Models.AppDelete.RemoveTableNote(curso, 2);
            JALVIVIK.Models.AppDelete.RemoveTableNote(curso, 3);
            // Eliminar lista de utiles
            JALVIVIK.Models.AppDelete.RemoveTableListaUtiles(curso);
            // Eliminar antropometrica
            JALVIVIK.Models.AppDelete.RemoveTableAntropometrica(curso);
            JALVIVIK.Models.AppDelete.RemoveTableEstudiante(curso);
        }

        /// <summary>
        /// For every subject of a primary course, removes its boletín relations and table, its
        /// attendance links and its note tables for periods 1 to 3. Subjects flagged AreaTecnica
        /// have their own attendance tables, which are removed with their relations. The others
        /// only lose their relations to the auxiliary attendance tables, which DeleteCurso removes
        /// separately for the whole course.
        /// </summary>
        private void removeCursoMateria(JALVIVIK.Models.DataModels.Curso curso)
        {
            foreach (var materia in cursoMateriaRepository.GetAll(curso.id))
            {
                // Eliminar relación boletin calificacion
                JALVIVIK.Models.AppDelete.RemoveRelationCalificacionBoletin(materia, 1);
                JALVIVIK.Models.AppDelete.RemoveRelationCalificacionBoletin(materia, 2);
                JALVIVIK.Models.AppDelete.RemoveRelationCalificacionBoletin(materia, 3);
                JALVIVIK.Models.AppDelete.RemoveTableBoletin(materia);
                if (materia.AreaTecnica)
                {
                    // Eliminar relacion asistencia calificación
                    JALVIVIK.Models.AppDelete.RemoveRelationAsistenciaCalificacion(materia, 1);
                    JALVIVIK.Models.AppDelete.RemoveRelationAsistenciaCalificacion(materia, 2);
                    JALVIVIK.Models.AppDelete.RemoveRelationAsistenciaCalificacion(materia, 3);
                    JALVIVIK.Models.AppDelete.RemoveTableAssistance(materia, 1);
                    JALVIVIK.Models.AppDelete.RemoveTableAssistance(materia, 2);
                    JALVIVIK.Models.AppDelete.RemoveTableAssistance(materia, 3);
                }
                else
                {
                    JALVIVIK.Models.AppDelete.RemoveRelationAsistenciaAuxiliarCalificacion(materia, 1);
                    JALVIVIK.Models.AppDelete.RemoveRelationAsistenciaAuxiliarCalificacion(materia, 2);
                    JALVIVIK.Models.AppDelete.RemoveRelationAsistenciaAuxiliarCalificacion(materia, 3);
                }
                // Eliminar relacion calificaciones centralizadr
                JALVIVIK.Models.AppDelete.RemoveRelationCalificacionCentralizador(materia, 1);
                JALVIVIK.Models.AppDelete.RemoveRelationCalificacionCentralizador(materia, 2);
                JALVIVIK.Models.AppDelete.RemoveRelationCalificacionCentralizador(materia, 3);
                // Eliminar calificaciones de notas
                JALVIVIK.Models.AppDelete.RemoveTableNote(materia, 1);
                JALVIVIK.Models.AppDelete.RemoveTableNote(materia, 2);
                JALVIVIK.Models.AppDelete.RemoveTableNote(materia, 3);
            }
        }

        /// <summary>
        /// Secondary-level variant in which every subject is treated as having its own attendance
        /// tables. Each subject loses its boletín, attendance and centralizador relations, then its
        /// attendance and note tables for periods 1 to 3, with relations always removed before the
        /// tables they connect.
        /// </summary>
        private void removeCursoMateriaSecundaria(JALVIVIK.Models.DataModels.Curso curso)
        {
            foreach (var materia in cursoMateriaRepository.GetAll(curso.id))
            {
                // Eliminar relación boletin calificacion
                JALVIVIK.Models.AppDelete.RemoveRelationCalificacionBoletin(materia, 1);
                JALVIVIK.Models.AppDelete.RemoveRelationCalificacionBoletin(materia, 2);
                JALVIVIK.Models.AppDelete.RemoveRelationCalificacionBoletin(materia, 3);
                JALVIVIK.Models.AppDelete.RemoveTableBoletin(materia);
                // Eliminar relacion asistencia calificación
                JALVIVIK.Models.AppDelete.RemoveRelationAsistenciaCalificacion(materia, 1);
                JALVIVIK.Models.AppDelete.RemoveRelationAsistenciaCalificacion(materia, 2);
                JALVIVIK.Models.AppDelete.RemoveRelationAsistenciaCalificacion(materia, 3);
                JALVIVIK.Models.AppDelete.RemoveTableAssistance(materia, 1);
                JALVIVIK.Models.AppDelete.RemoveTableAssistance(materia, 2);
                JALVIVIK.Models.AppDelete.RemoveTableAssistance(materia, 3);
                // Eliminar relacion calificaciones centralizadr
                JALVIVIK.Models.AppDelete.RemoveRelationCalificacionCentralizador(materia, 1);
                JALVIVIK.Models.AppDelete.RemoveRelationCalificacionCentralizador(materia, 2);
                JALVIVIK.Models.AppDelete.RemoveRelationCalificacionCentralizador(materia, 3);
                // Eliminar calificaciones de notas
                JALVIVIK.Models.AppDelete.RemoveTableNote(materia, 1);
                JALVIVIK.Models.AppDelete.RemoveTableNote(materia, 2);
                JALVIVIK.Models.AppDelete.RemoveTableNote(materia, 3);
            }
        }

        /// <summary>
        /// Builds a student list PDF in the temp folder and returns its path, or an empty string if
        /// generation fails. The file name holds only the day, so a second export on the same day
        /// targets the same path. The logo downloads run outside the try, so their exceptions reach
        /// the caller instead of being shown as an error message.
        /// </summary>
        public string GeneratePdf()
        {
            string filename = string.Empty;
            string path = string.Empty;
            filename = string.Format("Informacion_alumnos_{0}.pdf", DateTime.Now.ToString("dd-MM-yyyy"));
            path = Path.Combine(Path.GetTempPath(), filename);
            // The APELLIDOS sort stays on dataStudent's DefaultView after the export, since the
            // view belongs to the table. The table must have that column.
            dataStudent.DefaultView.Sort = "APELLIDOS" + " " + "ASC";
            DataView dataView = dataStudent.DefaultView;
            // ToTable copies the rows in the view's sorted order into a new table named Student,
            // leaving dataStudent's own row order alone.
            DataTable bindableDataTable = dataView.ToTable("Student");
            var pdfReportData = new PdfReportData
            {
                Page = JALVIVIK.Models.AppData.PageSettingsCentralizador,
                Logo1 = storageRepository.DownloadImage(Constants.Logo1),
                Logo2 = storageRepository.DownloadImage(Constants.Logo2),
                Distrito = AppData.Parametros.unidad.distrito,
                UnidadEducativa = AppData.Parametros.unidad.nombre,
                CodigoSie = AppData.Parametros.unidad.sie,
                Titulo = "LISTA DE ESTUDIANTES",
                Nivel = view.Curso.nivel.descripcion,
                Campo = null,
                Area = null,
                Grado = view.Curso.ToString(),
                Profesor = AppData.Parametros.profesor.nombre,
                Idc = AppData.Parametros.profesor.ci,
                LugarFecha = AppData.Parametros.unidad.Lugar,
                TableDatos = bindableDataTable.GetSharpTableEstudiantes()
            };
            try
            {
                // FiliationReport receives PageSettingsFiliacion, while the data's Page field
                // carries PageSettingsCentralizador.
                using (var pdfReportGenerator = new FiliationReport(path, AppData.PageSettingsFiliacion, pdfReportData))
                {
                    pdfReportGenerator.GeneratePdf();
                }
                // The path is returned only after the using block has disposed the generator.
                return path;
            }
            catch (Exception ex)
            {
                view.MessageError(ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Runs the download dialog for the open course, with the school's SIE and shift from the
        /// settings and the given portal account, then copies the returned students into the
        /// grid. The dialog is modal, so GetInscritos is read only after it closes, and a null
        /// result leaves the grid untouched. Rows are filled
        /// downward from the first row whose three name cells are blank, so the grid needs that
        /// many rows from there. Students are not checked against existing IdRude values here.
        /// </summary>
        public void DownloadStudents(string username, string password, JALVIVIK.Models.DataModels.Browser browserType)
        {
            try
            {
                LoginCredentials login = new LoginCredentials();
                login.Username = username;
                login.Password = password;
                login.ValidateData = true;
                // para las sesiones
                RolSession session = new RolSession()
                {
                    Sie = AppData.Parametros.unidad.sie,
                };
                // curso del estudiante
                CourseStudent course = new CourseStudent()
                {
                    Turno = AppData.Parametros.unidad.turno,
                    Nivel = view.Curso.nivel.descripcion,
                    Grado = view.Curso.grado,
                    Paralelo = view.Curso.paralelo
                };
                JALVIVIK.Presentation.Automation.DownloadStudent downloadStudent = new Automation.DownloadStudent(login, session, course);
                downloadStudent.ShowDialog();
                List<JALVIVIK.Models.DataModels.Inscrito> students = downloadStudent.GetInscritos();
                if (students != null)
                {
                    // finalizo la descarga
                    int index = 0;
                    // Finds the first row whose three name cells are all blank. If none is blank,
                    // index ends equal to the row count.
                    foreach (GridRow row in view.Rows)
                    {
                        if (string.IsNullOrWhiteSpace(row.Cells[Constants.Paterno].FormattedValue) &&
                            string.IsNullOrWhiteSpace(row.Cells[Constants.Materno].FormattedValue) &&
                            string.IsNullOrWhiteSpace(row.Cells[Constants.Nombres].FormattedValue))
                        {
                            break;
                        }
                        index++;
                    }
                    foreach (var student in students)
                    {
                        GridRow newinscrito = view.Rows[index] as GridRow;
                        // RowDirty with no Tag is what makes SaveData treat the row as a new
                        // student.
                        newinscrito.RowDirty = true;
                        newinscrito.Cells[Student.Column.IdRude].Value = student.Rude;
                        newinscrito.Cells[Student.Column.Ci].Value = student.Ci;
                        newinscrito.Cells[Constants.Paterno].Value = student.Paterno;
                        newinscrito.Cells[Constants.Materno].Value = student.Materno;
                        newinscrito.Cells[Constants.Nombres].Value = student.Nombres;
                        newinscrito.Cells[Constants.Estado].Value = student.Estado.ToUpper();
                        // ParseExact with Patterns[0] and a null provider uses the current
                        // culture. A date that does not match throws FormatException, which ends
                        // the loop with earlier rows already filled.
                        newinscrito.Cells[Student.Column.FechaNacimiento].Value =
                            DateTime.ParseExact(student.Nacimiento, JALVIVIK.Models.AppData.Patterns[0], null);
                        newinscrito.Cells[Student.Column.Edad].Value = JALVIVIK.Infrastructure.Util.GetAge(DateTime.ParseExact(student.Nacimiento, JALVIVIK.Models.AppData.Patterns[0], null));
                        string paternoMaterno = newinscrito[Constants.Paterno].Value + " " + newinscrito[Constants.Materno].Value;
                        if (string.IsNullOrWhiteSpace(paternoMaterno))
                        {
                            newinscrito[Constants.NombresCompletos].Value = newinscrito[Constants.Nombres].Value;
                        }
                        else
                        {
                            newinscrito[Constants.NombresCompletos].Value = paternoMaterno.Trim() + ", " + newinscrito[Constants.Nombres].Value;
                        }
                        index++;
                    }
                }
            }
            catch (Exception ex)
            {
                view.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// Stores the portal credentials and browser id for the worker, attaches the worker to the
        /// progress form, then shows the form through the single-parameter Form_DoWork. Errors
        /// raised during this setup are shown with their message and stack trace.
        /// </summary>
        public void AcademicoSigedDownloadLista(string username, string password, JALVIVIK.Models.DataModels.Browser browser)
        {
            try
            {
                portalUsername = username;
                portalPassword = password;
                browserType = browser.Id;
                ProgressForm form = new ProgressForm();
                form.Text = "Descargando estudiantes";
                // The method group conversion picks the Form_DoWork overload that matches the
                // DoWork event's delegate.
                form.DoWork += Form_DoWork;
                Form_DoWork(form);
            }
            catch (Exception ex)
            {
                view.MessageError("No se pudo completar la operación, intente nuevamente." + Environment.NewLine +
                    ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Shows the progress form modally and acts on how it closed. Cancel reports that nothing
        /// was done, Abort logs and shows the worker's error, and OK fills grid rows from the
        /// downloaded list. The three checks are separate ifs on one result, so any other result
        /// does nothing.
        /// </summary>
        void Form_DoWork(ProgressForm form)
        {
            GridRow newinscrito;
            // ShowDialog blocks until the form closes, so form.Result is read only afterwards.
            DialogResult dialogResult = form.ShowDialog();
            if (dialogResult == DialogResult.Cancel)
            {
                view.MessageOk("No se completo la operación.");
            }
            if (dialogResult == DialogResult.Abort)
            {
                JALVIVIK.Packages.Logger.LogUtil.LogFatal(form.Result.Error.Message + Environment.NewLine
                    + form.Result.Error.StackTrace + Environment.NewLine + form.Result.Error.ToString());
                view.MessageError("No se completo la operación, intente nuevamente." + Environment.NewLine +
                    form.Result.Error.Message + Environment.NewLine + form.Result.Error.StackTrace);
            }
            if (dialogResult == DialogResult.OK)
            {
                // The worker stores a List of Inscrito in e.Result; a null or other type here
                // throws.
                List<JALVIVIK.Models.DataModels.Inscrito> inscritos =
                    (List<JALVIVIK.Models.DataModels.Inscrito>)form.Result.Result;
                if (inscritos.Count > 0)
                {
                    int index = 0;
                    foreach (GridRow row in view.Rows)
                    {
                        if (string.IsNullOrWhiteSpace(row.Cells[Constants.Paterno].FormattedValue) &&
                            string.IsNullOrWhiteSpace(row.Cells[Constants.Materno].FormattedValue) &&
                            string.IsNullOrWhiteSpace(row.Cells[Constants.Nombres].FormattedValue))
                        {
                            break;
                        }
                        index++;
                    }
                    foreach (JALVIVIK.Models.DataModels.Inscrito student in inscritos)
                    {
                        // A student is skipped when its upper-cased Rude equals an IdRude already
                        // stored in dataStudent. Only saved rows are compared, so duplicates
                        // inside the downloaded list or in unsaved grid rows are all filled in.
                        if (dataStudent.AsEnumerable().Any(r => r.Field<string>(Student.Column.IdRude) == student.Rude.ToUpper()))
                        {
                            continue;
                        }
                        // Skipped students do not advance index, so the next student takes the
                        // same row.
                        newinscrito = view.Rows[index] as GridRow;
                        newinscrito.RowDirty = true;
                        newinscrito.Cells[Student.Column.IdRude].Value = student.Rude;
                        newinscrito.Cells[Student.Column.Ci].Value = student.Ci;
                        newinscrito.Cells[Constants.Paterno].Value = student.Paterno;
                        newinscrito.Cells[Constants.Materno].Value = student.Materno;
                        newinscrito.Cells[Constants.Nombres].Value = student.Nombres;
                        newinscrito.Cells[Constants.Estado].Value = student.Estado.ToUpper();
                        newinscrito.Cells[Student.Column.FechaNacimiento].Value =
                            DateTime.ParseExact(student.Nacimiento, JALVIVIK.Models.AppData.Patterns[0], null);
                        newinscrito.Cells[Student.Column.Edad].Value =
                            JALVIVIK.Infrastructure.Util.GetAge(DateTime.ParseExact(student.Nacimiento, JALVIVIK.Models.AppData.Patterns[0], null));
                        string paternoMaterno = newinscrito[Constants.Paterno].Value + " " + newinscrito[Constants.Materno].Value;
                        if (string.IsNullOrWhiteSpace(paternoMaterno))
                        {
                            newinscrito[Constants.NombresCompletos].Value = newinscrito[Constants.Nombres].Value;
                        }
                        else
                        {
                            newinscrito[Constants.NombresCompletos].Value = paternoMaterno.Trim() + ", " + newinscrito[Constants.Nombres].Value;
                        }
                        index++;
                    }
                    // Lets the view react to the new cell values once the whole batch is written.
                    view.CellChangeValue();
                    view.MessageOk("Se cargaron corectamente los datos.");
                }
                else
                {
                    view.MessageOk("No se encontrar estudiantes para agregar.");
                }
            }
        }

        /// <summary>
        /// Background worker for the portal download. It launches the browser named by browserType
        /// and logs in, selecting the role when the portal lands on the sessions page. It then
        /// opens the enrolled-students page and picks turn, level, grade and parallel from the unit
        /// and course before reading the student list into e.Result. Between steps it checks
        /// CancellationPending; a pending cancel sets e.Cancel and returns.
        /// </summary>
        void Form_DoWork(ProgressForm form, DoWorkEventArgs e)
        {
            List<JALVIVIK.Models.DataModels.Inscrito> inscritos = new List<JALVIVIK.Models.DataModels.Inscrito>();
            try
            {
                // DriverUtilities is static, so the browser setting and the launched driver are
                // shared by everything that uses it.
                DriverUtilities.browser = browserType;
                DriverUtilities.LaunchBrowser();
                if (form.CancellationPending)
                {
                    e.Cancel = true;
                    NavigateTo.Clear();
                    DriverUtilities.Teardown();
                    return;
                }
                form.SetStatus("Iniciando sesion...");
                DriverUtilities.NavigateToURL(Constants.webpath_main);
                NavigateTo.AppLoginPage.Login(portalUsername, portalPassword);
                // Two-second pause after login before the current URL is read, since the next
                // check depends on which page the login ends on.
                Thread.Sleep(2000);
                if (form.CancellationPending)
                {
                    e.Cancel = true;
                    NavigateTo.Clear();
                    DriverUtilities.Teardown();
                    return;
                }
                // Role selection happens only when the portal lands on the sessions page, using
                // the unit's SIE code.
                if (DriverUtilities.GetURL().Equals(JALVIVIK.Presentation.Constants.webpath_sesiones))
                {
                    NavigateTo.AppSessionPage.SelectRol(AppData.Parametros.unidad.sie);
                }
                form.SetStatus("Cargando lanza mosca...");
                DriverUtilities.NavigateToURL(Constants.webpath_academico_inscritos);
                if (form.CancellationPending)
                {
                    e.Cancel = true;
                    NavigateTo.Clear();
                    DriverUtilities.Teardown();
                    return;
                }
                form.SetStatus("Seleccionamos el menú...");
                NavigateTo.AppMenuPage.SelectUnidad();
                if (form.CancellationPending)
                {
                    e.Cancel = true;
                    NavigateTo.Clear();
                    DriverUtilities.Teardown();
                    return;
                }
                form.SetStatus("Seleccionamos estudiantes inscritos...");
                NavigateTo.AppMenuPage.SelectEstudiantes();
                if (form.CancellationPending)
                {
                    e.Cancel = true;
                    NavigateTo.Clear();
                    DriverUtilities.Teardown();
                    return;
                }
                form.SetStatus("Seleccionado el turno...");
                NavigateTo.AppInfoEstudiantePage.SelectTurno(AppData.Parametros.unidad.turno);
                form.SetStatus("Seleccionado el nivel...");
                NavigateTo.AppInfoEstudiantePage.SelectNivel(view.Curso.nivel.abreviatura);
                form.SetStatus("Seleccionado el grado...");
                NavigateTo.AppInfoEstudiantePage.SelectGrado(view.Curso.grado);
                form.SetStatus("Seleccionado el paralelo...");
                NavigateTo.AppInfoEstudiantePage.SelectParalelo(view.Curso.paralelo);
                if (form.CancellationPending)
                {
                    e.Cancel = true;
                    NavigateTo.Clear();
                    DriverUtilities.Teardown();
                    return;
                }
                form.SetStatus("Comienza la descarga de estudiantes...");
                // SelectStudent returns the list that Form_DoWork(form) casts back from
                // form.Result.Result.
                inscritos = NavigateTo.AppInfoEstudiantePage.SelectStudent();
                e.Result = inscritos;
            }
            catch (Exception ex)
            {
                // Only the message is carried into the ApplicationException; the original
                // exception is not attached as the inner exception.
                NavigateTo.Clear();
                DriverUtilities.Teardown();
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                // The finally block also runs after the early cancel returns and after the catch,
                // so Clear and Teardown are called a second time on those paths and must cope with
                // that.
                NavigateTo.Clear();
                DriverUtilities.Teardown();
            }
        }

        /// <summary>
        /// Variant of the worker with no progress reporting or cancellation checks, which writes
        /// the downloaded students straight into dataStudent instead of into grid rows. Rows added
        /// this way get no generated Id and no rows in related tables. Its Rude check uses
        /// Constants.IdRude rather than Student.Column.IdRude. Failures are rethrown as
        /// ApplicationException carrying only the message.
        /// </summary>
        void Form_DoWork2(object sender, WaitDialogEventArgs e)
        {
            List<JALVIVIK.Models.DataModels.Inscrito> inscritos = new List<JALVIVIK.Models.DataModels.Inscrito>();
            try
            {
                DriverUtilities.browser = browserType;
                DriverUtilities.LaunchBrowser();
                DriverUtilities.NavigateToURL(Constants.webpath_main);
                NavigateTo.AppLoginPage.Login(portalUsername, portalPassword);
                Thread.Sleep(2000);
                if (DriverUtilities.GetURL().Equals(JALVIVIK.Presentation.Constants.webpath_sesiones))
                {
                    NavigateTo.AppSessionPage.SelectRol(AppData.Parametros.unidad.sie);
                }
                DriverUtilities.NavigateToURL(Constants.webpath_academico_inscritos);
                NavigateTo.AppMenuPage.SelectUnidad();
                NavigateTo.AppMenuPage.SelectEstudiantes();
                NavigateTo.AppInfoEstudiantePage.SelectTurno(AppData.Parametros.unidad.turno);
                NavigateTo.AppInfoEstudiantePage.SelectNivel(view.Curso.nivel.abreviatura);
                NavigateTo.AppInfoEstudiantePage.SelectGrado(view.Curso.grado);
                NavigateTo.AppInfoEstudiantePage.SelectParalelo(view.Curso.paralelo);
                inscritos = NavigateTo.AppInfoEstudiantePage.SelectStudent();
                // The browser is released as soon as the list is read, before any rows are built.
                NavigateTo.Clear();
                DriverUtilities.Teardown();
                if (inscritos.Count > 0)
                {
                    foreach (JALVIVIK.Models.DataModels.Inscrito student in inscritos)
                    {
                        if (dataStudent.AsEnumerable().Any(r => r.Field<string>(Constants.IdRude) == student.Rude.ToUpper()))
                        {
                            continue;
                        }
                        DataRow newrow = dataStudent.NewRow();
                        newrow.SetField<string>(Constants.IdRude, student.Rude);
                        newrow.SetField<string>(Constants.Ci, student.Ci);
                        newrow.SetField<string>(Constants.Paterno, student.Paterno);
                        newrow.SetField<string>(Constants.Materno, student.Materno);
                        newrow.SetField<string>(Constants.Nombres, student.Nombres);
                        newrow.SetField<string>(Constants.Estado, student.Estado.ToUpper());
                        // ParseExact uses Patterns[0] as elsewhere, and SetField<int> for the age
                        // expects GetAge to return an int.
                        newrow.SetField<DateTime>(Constants.FechaNacimiento, DateTime.ParseExact(student.Nacimiento, JALVIVIK.Models.AppData.Patterns[0], null));
                        newrow.SetField<int>(Constants.Edad, JALVIVIK.Infrastructure.Util.GetAge(DateTime.ParseExact(student.Nacimiento, JALVIVIK.Models.AppData.Patterns[0], null)));
                        string paternoMaterno = student.Paterno + " " + student.Materno;
                        if (string.IsNullOrWhiteSpace(paternoMaterno))
                        {
                            newrow.SetField<string>(Constants.NombresCompletos, student.Nombres);
                        }
                        else
                        {
                            newrow.SetField<string>(Constants.NombresCompletos, paternoMaterno.Trim() + ", " + student.Nombres);
                        }
                        // Each added row is seen by the Rude check of the following students, so
                        // repeats within one download are skipped here.
                        dataStudent.Rows.Add(newrow);
                    }
                }
            }
            catch (Exception ex)
            {
                NavigateTo.Clear();
                DriverUtilities.Teardown();
                throw new ApplicationException(ex.Message);
            }
        }

        #region Filiación Excel

        /// <summary>
        /// Runs the static FiliacionExcel steps in sequence: set-up, the teacher, unit and course
        /// data, the sorted student list, the logo, then save and open.
        /// </summary>
        public void ExportarFiliacionExcel()
        {
            JALVIVIK.Models.FiliacionExcel.InitializeExcel(); // Initializa el excel
            JALVIVIK.Models.FiliacionExcel.LlenarDatos(AppData.Parametros.profesor, AppData.Parametros.unidad, view.Curso); // Llena los datos
            // getListEstudiantes also leaves dataStudent's default view sorted by APELLIDOS.
            JALVIVIK.Models.FiliacionExcel.LlenarEstudiantes(getListEstudiantes());
            JALVIVIK.Models.FiliacionExcel.Logo1(storageRepository.DownloadImage(Constants.Logo2));
            JALVIVIK.Models.FiliacionExcel.Save();
            JALVIVIK.Models.FiliacionExcel.OpenFile();
        }

        #endregion

        #region Exportar plantilla Excel Expoferia

        /// <summary>
        /// Builds one sheet for every primary course in the repository, not only for the current
        /// course. It saves them into a dated .xlsx in the
        /// temp folder. Nothing is written or opened when no course matches, and both logos are
        /// downloaded again for each course.
        /// </summary>
        public void ExportarPlantillaExpoFeria()
        {
            // Ganerar lista reportes
            var listReports = new List<ExcelReportData>();
            // This local repository hides the field of the same name for the rest of the method.
            var storageRepository = RepositoryFactory.GetStorageRepository();
            List<JALVIVIK.Models.DataModels.Curso> cursos = cursoRepository.GetAll();
            string title = string.Empty;
            string namesheet = string.Empty;
            title = "LISTA DE ESTUDIANTES PARA EXPOFERIA";
            foreach (var curso in cursos)
            {
                if (curso.nivel.abreviatura.Equals(Constants.PrimariaAbreviatura))
                {
                    // AppBook.Get must find each primary course's student table. Its DefaultView
                    // sort is changed just as in GeneratePdf.
                    DataTable dataTable = AppBook.Get(AppBook.GetNameTableEstudiante(curso));
                    dataTable.DefaultView.Sort = "APELLIDOS" + " " + "ASC";
                    DataView dataView = dataTable.DefaultView;
                    DataTable bindableDataTable = dataView.ToTable("Student");
                    namesheet = curso.GetNameSheet();
                    var excelReporte = new ExcelReportData
                    {
                        NameSheet = namesheet,
                        Logo1 = storageRepository.DownloadImage(Constants.Logo1),
                        Logo2 = storageRepository.DownloadImage(Constants.Logo2),
                        UnidadEducativa = AppData.Parametros.unidad.nombre,
                        CodigoSie = AppData.Parametros.unidad.sie,
                        DireccionDistrital = AppData.Parametros.unidad.distrito,
                        TituloReporte = title,
                        Nivel = curso.nivel.descripcion,
                        Grado = curso.ToString(),
                        Profesor = AppData.Parametros.profesor.nombre,
                        Idc = AppData.Parametros.profesor.ci,
                        Lugar = AppData.Parametros.unidad.Lugar,
                        // Metodo reder de table
                        Table = bindableDataTable.XlTableDraftNote(),
                    };
                    listReports.Add(excelReporte);
                }
            }
            if (listReports.Count > 0)
            {
                // guardar plantilla
                string pathfile = Path.Combine(Path.GetTempPath(), "PlantillaExpoferia_" + DateTime.Now.ToString("dd-MM-yyyy") + ".xlsx");
                var xlReport = new PlantillaExpoferiaXlGenerator(listReports, "datos de los estudiantes");
                xlReport.SaveToFile(pathfile);
                // Starting explorer.exe with the file path opens the workbook in the program
                // registered for .xlsx files.
                System.Diagnostics.Process.Start("explorer.exe", pathfile);
            }
        }

        /// <summary>
        /// Returns the students of dataStudent sorted by APELLIDOS, casting each row of the sorted
        /// copy to Estudiante. The sort stays on dataStudent's DefaultView afterwards.
        /// </summary>
        private List<JALVIVIK.Models.DataModels.Estudiante> getListEstudiantes()
        {
            dataStudent.DefaultView.Sort = "APELLIDOS" + " " + "ASC";
            DataView dataView = dataStudent.DefaultView;
            DataTable bindableDataTable = dataView.ToTable("Student");
            List<JALVIVIK.Models.DataModels.Estudiante> estudiantes = new List<JALVIVIK.Models.DataModels.Estudiante>();
            foreach (DataRow row in bindableDataTable.Rows)
            {
                JALVIVIK.Models.DataModels.Estudiante newestudiante = (JALVIVIK.Models.DataModels.Estudiante)row;
                estudiantes.Add(newestudiante);
            }
            return estudiantes;
        }

        #endregion

        #region Escoger columnas

        /// <summary>
        /// Lists every column except Id and NombresCompletos for the column dialog, marking
        /// required ones and carrying the current visibility, then opens the dialog. The parameter
        /// named view is the dialog's view and hides the presenter's field inside this method.
        /// </summary>
        public void ChooseColumns(ViewContracts.IChooseColumns view)
        {
            // The list is rebuilt on every call so it mirrors the table's current columns.
            columns.Clear();
            foreach (DataColumn column in dataStudent.Columns)
            {
                if (column.ColumnName != Student.Column.Id && column.ColumnName != Constants.NombresCompletos)
                {
                    // A column with a ButtonLock property shows " (Requerido) " after its caption.
                    // Visibility defaults to true when the Visibility property is missing.
                    columns.Add(new Presentation.Models.Column
                    {
                        Name = column.ColumnName,
                        Text = column.Caption + (column.ExtendedProperties[Constants.ButtonLock] == null ?
                        string.Empty : " (Requerido) "),
                        Visible = column.ExtendedProperties[Constants.Visibility] == null ||
                        bool.Parse(column.ExtendedProperties[Constants.Visibility].ToString())
                    });
                }
            }
            view.Columns = columns;
            var presenter = new ChooseColumnsPresenter(view);
            // columnsChanged reads Visible from these same Column objects, so the dialog's choices
            // reach the grid only through this shared list.
            presenter.ChangedColumns += columnsChanged;
            presenter.Edit();
        }

        /// <summary>
        /// Applies each listed column's Visible flag to the grid column and stores it as lowercase
        /// "true" or "false" in the Visibility property. CreateColumns, DataComplete and
        /// ChooseColumns read that property back with bool.Parse. Names not present in dataStudent
        /// are skipped.
        /// </summary>
        void columnsChanged()
        {
            foreach (var column in columns)
            {
                if (dataStudent.Columns.Contains(column.Name))
                {
                    view.Columns[column.Name].Visible = column.Visible;
                    if (dataStudent.Columns[column.Name].ExtendedProperties[Constants.Visibility] == null)
                    {
                        dataStudent.Columns[column.Name].ExtendedProperties.Add(Constants.Visibility,
                            column.Visible.ToString().ToLower());
                    }
                    else
                    {
                        dataStudent.Columns[column.Name].ExtendedProperties[Constants.Visibility] =
                            column.Visible.ToString().ToLower();
                    }
                }
                // Called once per listed column, inside the loop, including for names that were
                // skipped.
                view.CellChangeValue();
            }
        }

        #endregion

        #region Importar datos

        /// <summary>
        /// Opens the clipboard import dialog. Its SaveData event is handled by the DataTable
        /// overload below, not by the parameterless SaveData that persists the grid.
        /// </summary>
        public void ImportData()
        {
            var presenter = new ImportClipboardPresenter(new ImportClipboardView());
            presenter.SaveData += SaveData;
            presenter.Edit();
        }

        /// <summary>
        /// Copies imported rows into the grid from the first row whose three name cells are blank,
        /// marking each row dirty so SaveData later creates it as a new student. Only imported
        /// columns with a Header extended property are copied, into the grid column that property
        /// names; the rest are ignored. A null table leaves the grid untouched.
        /// </summary>
        void SaveData(DataTable dataTable)
        {
            if (dataTable == null) return;
            int index = 0;
            foreach (GridRow row in view.Rows)
            {
                if (string.IsNullOrWhiteSpace(row.Cells[Constants.Paterno].FormattedValue) &&
                    string.IsNullOrWhiteSpace(row.Cells[Constants.Materno].FormattedValue) &&
                    string.IsNullOrWhiteSpace(row.Cells[Constants.Nombres].FormattedValue))
                {
                    break;
                }
                index++;
            }
            foreach (DataRow rowdata in dataTable.Rows)
            {
                GridRow newrow = view.Rows[index] as GridRow;
                newrow.RowDirty = true;
                foreach (DataColumn columndata in dataTable.Columns)
                {
                    if (columndata.ExtendedProperties.Contains(Constants.Header))
                    {
                        newrow.Cells[columndata.ExtendedProperties[Constants.Header].ToString()].Value = rowdata[columndata];
                    }
                }
                // The age is computed whenever the birth date cell has a value or shows text.
                // DateTime.TryParse uses the current culture; on failure both birth date and age
                // are cleared to DBNull, so an unparsable date is dropped rather than kept as
                // text.
                if (!newrow[Constants.FechaNacimiento].IsValueNull || !string.IsNullOrEmpty(newrow[Constants.FechaNacimiento].FormattedValue))
                {
                    if (DateTime.TryParse(newrow[Constants.FechaNacimiento].Value.ToString(), out DateTime datevalue))
                    {
                        newrow[Constants.Edad].Value = JALVIVIK.Infrastructure.Util.GetAge(datevalue);
                    }
                    else
                    {
                        newrow[Constants.FechaNacimiento].Value = DBNull.Value;
                        newrow[Constants.Edad].Value = DBNull.Value;
                    }
                }
                // Built from the cells just written, with the same "Paterno Materno, Nombres" rule
                // as SaveData.
                string paternoMaterno = newrow[Constants.Paterno].Value + " " + newrow[Constants.Materno].Value;
                if (string.IsNullOrWhiteSpace(paternoMaterno))
                {
                    newrow[Constants.NombresCompletos].Value = newrow[Constants.Nombres].Value;
                }
                else
                {
                    newrow[Constants.NombresCompletos].Value = paternoMaterno.Trim() + ", " + newrow[Constants.Nombres].Value;
                }
                index++;
            }
            // The page is marked changed once, as the other imports do, so Save all saves it.
            view.CellChangeValue();
        }

        #endregion

        #region Tranferencia de alumnos

        /// <summary>
        /// Moves the selected students to another course chosen in a dialog. Every selected row
        /// must be saved, with a Tag, or the method stops with a message before the dialog opens.
        /// After OK, each selected row still found in dataStudent is copied into the destination
        /// course's table with a new code and seeded in that course's related tables. The view then
        /// deletes the transferred rows from this course.
        /// </summary>
        public void StudentTransfer()
        {
            foreach (GridRow row in view.SelectedRows)
            {
                if (row.Tag == null)
                {
                    view.MessageError("Verificar los datos de estudiantes que desea tranferir.");
                    return;
                }
            }
            if (view.SelectedRows.Count() > 0)
            {
                var stview = new StudentTransferView();
                // The source course label is written as the dialog writes its course nodes, so
                // the source course is left out of the list.
                stview.SourceCourse = "" + view.Curso.grado + " \" \" " + view.Curso.paralelo;
                // The presenter is created for its effect on the dialog view.
                new StudentTransferPresenter(stview);
                if (stview.OpenViewDialog() == DialogResult.OK)
                {
                    foreach (GridRow row in view.SelectedRows)
                    {
                        string namebook = AppBook.GetNameTableEstudiante(stview.DestinationCourse);
                        // Rows whose Tag no longer matches a row in dataStudent are skipped
                        // without a message.
                        if (dataStudent.Rows.Find(row.Tag) != null)
                        {
                            // getStudentCode saves the destination student table before the
                            // related tables are seeded, so each transferred student is persisted
                            // one at a time.
                            string codigo = getStudentCode(namebook, stview.DestinationCourse, row);
                            addStudent2neednewtables(namebook, codigo);
                        }
                    }
                    // eliminar y guardar datos actualizados
                    view.DeleteStudentTransfer();
                }
            }
            else
            {
                view.MessageError("No se seleccionaron estudiantes para transferir.");
            }
        }

        /// <summary>
        /// Creates the student's row in the destination table from the grid row's cells, with a
        /// code generated against that table, adds it and saves the table at once. Returns the new
        /// code for seeding the related tables. The three name cells must hold values, since
        /// Value.ToString is called on each.
        /// </summary>
        string getStudentCode(string namebook, JALVIVIK.Models.DataModels.Curso curso, GridRow row)
        {
            DataRow newrow = AppBook.DbBook.Tables[namebook].NewRow();
            // The destination course decides the prefix, so a transferred student gets a code for
            // the new course rather than keeping the old one.
            newrow[Student.Column.Id] = getStudentCode(namebook, curso, row.Cells[Constants.Paterno].Value.ToString(), row.Cells[Constants.Materno].Value.ToString(), row.Cells[Constants.Nombres].Value.ToString());
            newrow[Constants.IdRude] = row.Cells[Constants.IdRude].Value;
            newrow[Constants.Ci] = row.Cells[Constants.Ci].Value;
            newrow[Constants.Paterno] = row.Cells[Constants.Paterno].Value;
            newrow[Constants.Materno] = row.Cells[Constants.Materno].Value;
            newrow[Constants.Nombres] = row.Cells[Constants.Nombres].Value;
            newrow[Constants.Genero] = row.Cells[Constants.Genero].Value;
            newrow[Constants.Celular] = row.Cells[Constants.Celular].Value;
            newrow[Constants.FechaNacimiento] = row.Cells[Constants.FechaNacimiento].Value;
            newrow[Constants.Edad] = row.Cells[Constants.Edad].Value;
            newrow[Constants.Estado] = row.Cells[Constants.Estado].Value;
            newrow[Constants.Correo] = row.Cells[Constants.Correo].Value;
            newrow[Constants.Parentesco] = row.Cells[Constants.Parentesco].Value;
            newrow[Constants.Ocupacion] = row.Cells[Constants.Ocupacion].Value;
            newrow[Constants.Domicilio] = row.Cells[Constants.Domicilio].Value;
            newrow[Constants.Observaciones] = row.Cells[Constants.Observaciones].Value;
            string paternoMaterno = row[Constants.Paterno].Value + " " + row[Constants.Materno].Value;
            if (string.IsNullOrWhiteSpace(paternoMaterno))
            {
                newrow[Constants.NombresCompletos] = row[Constants.Nombres].Value;
            }
            else
            {
                newrow[Constants.NombresCompletos] = paternoMaterno.Trim() + ", " + row[Constants.Nombres].Value;
            }
            AppBook.DbBook.Tables[namebook].Rows.Add(newrow);
            AppBook.SaveTableData(namebook);
            return newrow[Student.Column.Id].ToString();
        }

        // Devuelve el código de estudiante Saga
        string getStudentCode(string namebook, JALVIVIK.Models.DataModels.Curso curso, string paterno, string materno, string nombres)
        {
            // Same scheme as getCodigoSaga, but the prefix comes from the given course and
            // existing codes are searched in the given table. The prefix is the first character of
            // the level abbreviation, the Grados2 entry for the grade, then the parallel. For
            // initials "RQA" and no matching code, the result is the prefix plus "RQA001".
            char cpaterno = string.IsNullOrEmpty(paterno) ? 'X' : paterno.Trim().ToUpper()[0];
            char cmaterno = string.IsNullOrEmpty(materno) ? 'X' : materno.Trim().ToUpper()[0];
            char cnombres = string.IsNullOrEmpty(nombres) ? 'X' : nombres.Trim().ToUpper()[0];
            string iniciales = string.Format("{0}{1}{2}", cpaterno, cmaterno, cnombres);
            string courseCode = string.Format("{0}{1}{2}", curso.nivel.abreviatura[0],
                   JALVIVIK.Models.AppData.Grados2[curso.grado], curso.paralelo);
            var filter = courseCode + string.Join(string.Empty, iniciales);
            // Quotes are doubled for the DataTable filter, and the number is parsed from the ID
            // after the prefix and initials, as in getCodigoSaga.
            DataRow[] filterRows = AppBook.DbBook.Tables[namebook].Select(Student.Column.Id + " LIKE '" + filter.Replace("'", "''") + "*'");
            if (filterRows.Count() == 0)
            {
                return courseCode + string.Join(string.Empty, iniciales) + "001";
            }
            int[] array = filterRows.Select(x => Convert.ToInt32(x.Field<string>(Student.Column.Id).Substring(filter.Length))).ToArray();
            return string.Format("{0}{1}{2}", courseCode, string.Join(string.Empty, iniciales), (array.Max() + 1).ToString("000"));
        }

        /// <summary>
        /// Seeds the transferred student in every child table of the destination student table
        /// whose name contains one of the listed markers. Unlike the single-argument version, the
        /// list is not filtered by level and includes AssistanceAreaTecnica and NotesActitudinal.
        /// Each table that receives a row is saved immediately; tables that already hold the
        /// student are neither changed nor saved.
        /// </summary>
        void addStudent2neednewtables(string namebook, string estudiante)
        {
            var relaciones = AppBook.DbBook.Tables[namebook].ChildRelations.Cast<DataRelation>()
                    .Select(x => x.ChildTable.TableName).ToList();
            List<string> tablas = new List<string>();
            tablas.AddRange(relaciones.Where(x => x.Contains(Constants.NotesCalificacion)));
            tablas.AddRange(relaciones.Where(x => x.Contains(Constants.FinalCalificacion)));
            tablas.AddRange(relaciones.Where(x => x.Contains(Constants.AssistanceAreaTecnica)));
            tablas.AddRange(relaciones.Where(x => x.Contains(Constants.AssistanceAuxiliarNivel0)));
            tablas.AddRange(relaciones.Where(x => x.Contains(Constants.NotesCentralizador)));
            tablas.AddRange(relaciones.Where(x => x.Contains(Constants.TareaAula)));
            tablas.AddRange(relaciones.Where(x => x.Contains(Constants.AssistanceCognitiva)));
            tablas.AddRange(relaciones.Where(x => x.Contains(Constants.NotesAula)));
            tablas.AddRange(relaciones.Where(x => x.Contains(Constants.NotesAcumulative)));
            tablas.AddRange(relaciones.Where(x => x.Contains(Constants.NotesActitudinal)));
            foreach (string tabla in tablas)
            {
                if (AppBook.DbBook.Tables[tabla].Rows.Find(estudiante) == null)
                {
                    AppBook.DbBook.Tables[tabla].Rows.Add(new object[] { estudiante });
                    AppBook.SaveTableData(tabla);
                }
            }
        }

        #endregion

        #region Importar datos desde SIGED PDF

        /// <summary>
        /// Opens the SIGED PDF import form without blocking. The form calls loadData with the
        /// students it reads, possibly after this method has returned.
        /// </summary>
        public void ImportSigedPdf()
        {
            var importForm = new ImportSigedPdfView
            {
                LoadData = loadData
            };
            importForm.Show();
        }

        /// <summary>
        /// Fills grid rows from the PDF import, starting at the first row whose three name cells
        /// are blank, and returns whether it finished. An empty list changes nothing and returns
        /// true. A student whose upper-cased CodigoRude matches a stored IdRude is skipped without
        /// using a row. Unlike the portal imports, Genero is filled, and birth date and age are set
        /// only when the text is non-empty, through ToDateTimeSiged.
        /// </summary>
        bool loadData(IList<JALVIVIK.Models.DataModels.EstudianteInscrito> inscritos)
        {
            try
            {
                if (inscritos.Count > 0)
                {
                    int index = 0;
                    foreach (GridRow row in view.Rows)
                    {
                        if (string.IsNullOrWhiteSpace(row.Cells[Constants.Paterno].FormattedValue) &&
                            string.IsNullOrWhiteSpace(row.Cells[Constants.Materno].FormattedValue) &&
                            string.IsNullOrWhiteSpace(row.Cells[Constants.Nombres].FormattedValue))
                        {
                            break;
                        }
                        index++;
                    }
                    foreach (var estu in inscritos)
                    {
                        if (dataStudent.AsEnumerable().Any(r => r.Field<string>(Student.Column.IdRude) == estu.CodigoRude.ToUpper()))
                        {
                            continue;
                        }
                        GridRow newinscrito = view.Rows[index] as GridRow;
                        newinscrito.RowDirty = true;
                        newinscrito.Cells[Student.Column.IdRude].Value = estu.CodigoRude;
                        newinscrito.Cells[Student.Column.Ci].Value = estu.Carnet;
                        newinscrito.Cells[Student.Column.Paterno].Value = estu.Paterno;
                        newinscrito.Cells[Student.Column.Materno].Value = estu.Materno;
                        newinscrito.Cells[Student.Column.Nombres].Value = estu.Nombres;
                        newinscrito.Cells[Student.Column.Genero].Value = estu.Genero;
                        // Matricula is upper-cased for the Estado cell; a null Matricula throws
                        // and ends the import.
                        newinscrito.Cells[Student.Column.Estado].Value = estu.Matricula.ToUpper();
                        if (!string.IsNullOrEmpty(estu.FechaNacimiento))
                        {
                            var dt = JALVIVIK.Infrastructure.Util.ToDateTimeSiged(estu.FechaNacimiento);
                            newinscrito.Cells[Constants.FechaNacimiento].Value = dt;
                            newinscrito.Cells[Student.Column.Edad].Value = JALVIVIK.Infrastructure.Util.GetAge(dt);
                        }
                        string paternoMaterno = newinscrito[Student.Column.Paterno].Value + " " + newinscrito[Student.Column.Materno].Value;
                        if (string.IsNullOrWhiteSpace(paternoMaterno))
                        {
                            newinscrito[Student.Column.NombresCompletos].Value = newinscrito[Student.Column.Nombres].Value;
                        }
                        else
                        {
                            newinscrito[Student.Column.NombresCompletos].Value = paternoMaterno.Trim() + ", " + newinscrito[Student.Column.Nombres].Value;
                        }
                        index++;
                    }
                    // The view is notified once, after all rows are written.
                    view.CellChangeValue();
                }
                return true;
            }
            catch (Exception)
            {
                // Any exception yields false; rows filled before it stay filled and dirty.
                return false;
            }
        }

        #endregion
    }
}
