/*
 * Small payload classes that carry a course-subject, a course with its period number, a read-only
 * flag or an exists answer. Each one is a plain get/set holder, and only VerifyEventArgs derives
 * from EventArgs.
 */
using System;

namespace JALVIVIK.Models.Events
{
    public class AddAttendance
    {
        DataModels.CursoMateria _curso;

        public DataModels.CursoMateria CursoMateria
        {
            get { return _curso; }
            set { _curso = value; }
        }
    }

    /// <summary>
    /// Pairs a CursoMateria with a bool ReadOnly that starts false.
    /// </summary>
    public class ReadOnlyColumn
    {
        DataModels.CursoMateria _curso;
        bool _readOnly;

        public DataModels.CursoMateria CursoMateria
        {
            get { return _curso; }
            set { _curso = value; }
        }

        public bool ReadOnly
        {
            get { return _readOnly; }
            set { _readOnly = value; }
        }
    }

    /// <summary>
    /// Carries a Curso plus an int Periodo, which stays 0 until set.
    /// </summary>
    public class RefreshCurso
    {
        DataModels.Curso _curso;
        int _periodo;

        public DataModels.Curso Curso
        {
            get { return _curso; }
            set { _curso = value; }
        }

        public int Periodo
        {
            get
            {
                return _periodo;
            }

            set
            {
                _periodo = value;
            }
        }
    }

    public class RefreshMateria
    {
        DataModels.CursoMateria _cm;

        public DataModels.CursoMateria CursoMateria
        {
            get { return _cm; }
            set { _cm = value; }
        }
    }

    public class RemoveAttendance
    {
        DataModels.CursoMateria _curso;

        public DataModels.CursoMateria CursoMateria
        {
            get { return _curso; }
            set { _curso = value; }
        }
    }

    /// <summary>
    /// Exists starts false and has a public setter, so whoever receives the instance can set the
    /// answer on it.
    /// </summary>
    public class VerifyEventArgs : EventArgs
    {
        bool _exists;

        public bool Exists
        {
            get { return _exists; }
            set { _exists = value; }
        }
    }
}
