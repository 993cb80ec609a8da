/*
 * Builds an editable grid of a course's students and saves it back into the shared table book.
 * Initialize fills _Data with one row per student and one boolean column per course subject whose
 * abbreviation starts with "A1". A cell starts checked when the student already has a row in that
 * subject's period-1 grade table. Save then reads the same _Data and, per subject column, adds or
 * removes the student's row in attendance and grade tables for periods 1 to 3 and in the bulletin
 * table. The constructor registers the presenter with the view before Initialize so the view can
 * be handed the finished grid.
 */
namespace JALVIVIK.Presentation.Presenters
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Linq;
  using JALVIVIK.Models;
  using JALVIVIK.Models.DataModels;
  using JALVIVIK.Models.Interfaces;
  using JALVIVIK.Presentation.Views.ViewContracts;

  public class AssignStudentsPresenter
  {
    private readonly IAssignStudents _View;
    private readonly ICursoMateriaRepository _Repo;
    /// <summary>
    /// Starts as an empty table with no columns. If Initialize finds no student table or no "A1"
    /// subjects, it stays that way, and Save then changes nothing but still closes the view.
    /// </summary>
    private DataTable _Data = new DataTable();

    public AssignStudentsPresenter(IAssignStudents view)
    {
      _View = view; _View.SetController(this);
      _Repo = RepositoryFactory.GetCursoMateriaRepository();

      Initialize();
    }

    private void Initialize()
    {
      var nombreTabla = AppBook.GetNameTableEstudiante(_View.Curso);
      if (AppBook.Contains(nombreTabla))
      {
        var tabla = AppBook.Get(nombreTabla);
        var listado = _Repo.GetAll(_View.Curso.id);
        var materias = new List<Materia>();

        foreach (var cursoMateria in listado)
          if (cursoMateria.materia.abreviatura.StartsWith("A1"))
            materias.Add(cursoMateria.materia);

        if (materias.Count > 0)
        {
          _Data = new DataTable("Asignacion");

          AppTable.GetTableAsignacion(_Data, materias);

          foreach (DataRow row in tabla.Rows)
          {
            var data = _Data.NewRow();
            data.SetField("id", row.Field<int>("id"));
            data.SetField("nombre", row.Field<string>("nombre"));
            data.SetField("documento", row.Field<string>("documento"));
            data.SetField("fecha nacio", row.Field<string>("fecha nacio"));
            data.SetField("email", row.Field<string>("email"));

            foreach (var materia in materias)
            {
              // Column names drop the "--A1" and "/A1" suffixes, so an abbreviation "X--A1" gives
              // column "X". The column must already exist in _Data, or SetField throws.
              var column = materia.abreviatura.Replace("--A1", string.Empty).Replace("/A1", string.Empty);
              // The student id is looked up once per subject, each time against that subject's
              // period-1 grade table.
              var value = ExistStudentInMateria(row.Field<int>("id"), materia);
              data.SetField(column, value);
            }

            _Data.Rows.Add(data);
          }

          _View.Data = _Data;
        }
      }
    }

    private bool ExistStudentInMateria(int idEstudiante, Materia materia)
    {
      var nmtabla = AppBook.GetNameTableCalificacion(new CursoMateria { curso = _View.Curso, materia = materia }, 1);
      // Rows.Find requires the grade table to have a primary key, here matched against the student
      // id, and throws MissingPrimaryKeyException otherwise. Absence of the table name in Tables
      // gives null and a NullReferenceException.
      return AppBook.DbBook.Tables[nmtabla].Rows.Find(idEstudiante) != null;
    }

    public void Save()
    {
      try
      {
        var cursoMaterias = _Repo.GetAll(_View.Curso.id);

        foreach (DataColumn column in _Data.Columns)
        {
          if (column.ExtendedProperties.Contains("materia"))
          {
            // Only columns carrying a "materia" extended property are treated as subject columns.
            // Its value is compared with the CursoMateria id, not the Materia id. Columns with no
            // matching CursoMateria for this course are skipped silently.
            var cursoMateria = cursoMaterias.FirstOrDefault(item => item.id.Equals((int)column.ExtendedProperties["materia"]));
            if (cursoMateria != null)
            {
              SaveAsistencia(cursoMateria, 1, column.ColumnName);
              SaveAsistencia(cursoMateria, 2, column.ColumnName);
              SaveAsistencia(cursoMateria, 3, column.ColumnName);

              SaveCalificaciones(cursoMateria, 1, column.ColumnName);
              SaveCalificaciones(cursoMateria, 2, column.ColumnName);
              SaveCalificaciones(cursoMateria, 3, column.ColumnName);

              SaveBoletin(cursoMateria, column.ColumnName);
            }
          }
        }

        // The view closes only when every write succeeds; an exception is passed on to the caller,
        // so the view stays open with any tables before the failure already changed.
        _View.CloseView();
      }
      catch (Exception) { throw; }
    }

    /// <summary>
    /// Makes the bulletin table mirror the grid for one subject column. For a checked student, a
    /// row holding only the id is added if none exists. For an unchecked student, any existing row
    /// is removed. Running it twice gives the same result.
    /// </summary>
    private void SaveBoletin(CursoMateria cursoMateria, string column)
    {
      var nombreTabla = AppBook.GetNameTableBoletin(cursoMateria);
      var boletin = AppBook.Get(nombreTabla);

      foreach (DataRow row in _Data.Rows)
      {
        if (row.Field<bool>(column))
        {
          if (boletin.Rows.Find(row.Field<int>("id")) == null)
          {
            boletin.Rows.Add(row.Field<int>("id"));
          }
        }
        else
        {
          if (boletin.Rows.Find(row.Field<int>("id")) != null)
          {
            var rowInsert = boletin.Rows.Find(row.Field<int>("id"));
            boletin.Rows.Remove(rowInsert);
          }
        }
      }
    }

    /// <summary>
    /// Same add-or-remove sync as SaveBoletin, applied to one period's attendance table. A removed
    /// row loses whatever attendance data it held.
    /// </summary>
    private void SaveAsistencia(CursoMateria cursoMateria, int periodo, string column)
    {
      var nombreTabla = AppBook.GetNameTableAsistencia(cursoMateria, periodo);
      var asistencia = AppBook.Get(nombreTabla);

      foreach (DataRow row in _Data.Rows)
      {
        if (row.Field<bool>(column))
        {
          if (asistencia.Rows.Find(row.Field<int>("id")) == null)
          {
            asistencia.Rows.Add(row.Field<int>("id"));
          }
        }
        else
        {
          if (asistencia.Rows.Find(row.Field<int>("id")) != null)
          {
            var rowInsert = asistencia.Rows.Find(row.Field<int>("id"));
            asistencia.Rows.Remove(rowInsert);
          }
        }
      }
    }

    /// <summary>
    /// Same sync for one period's grade table. Unchecking a student removes their grade row for
    /// that period, along with its values.
    /// </summary>
    private void SaveCalificaciones(CursoMateria cursoMateria, int periodo, string column)
    {
      var nombreTabla = AppBook.GetNameTableCalificacion(cursoMateria, periodo);
      var notas = AppBook.Get(nombreTabla);

      foreach (DataRow row in _Data.Rows)
      {
        if (row.Field<bool>(column))
        {
          if (notas.Rows.Find(row.Field<int>("id")) == null)
          {
            notas.Rows.Add(row.Field<int>("id"));
          }
        }
        else
        {
          if (notas.Rows.Find(row.Field<int>("id")) != null)
          {
            var rowInsert = notas.Rows.Find(row.Field<int>("id"));
            notas.Rows.Remove(rowInsert);
          }
        }
      }
    }

    public void Edit()
    {
      _View.OpenView();
    }
  }
}
