/*
 * Settings record for the grade book. It groups the school unit, the teacher, several on/off
 * options and a table of minimum grades into one object. Every property is a plain get/set pair
 * over a private field, with no checks or derived values. Nothing in the class ties the flags
 * together, so callers decide how notaMinima and nota are used as a pair.
 */
namespace JALVIVIK.Models.DataModels
{
    using LiteDB;
    using System.Collections.Generic;

    public class Parametro
    {
        private int _id;
        private bool _calificarAsistencia;
        private UnidadEducativa _unidad;
        private Profesor _profesor;
        private bool _tipoCalificacion;
        /// <summary>
        /// Set explicitly to false, which is also the bool default, so a fresh instance reports no
        /// update until a caller sets it.
        /// </summary>
        private bool _updateAplicacion = false;

        /// <summary>
        /// Not created here, so NotasMinimas is null until a caller assigns a dictionary; each int
        /// key maps to one NotaMinima.
        /// </summary>
        private Dictionary<int, NotaMinima> _notasMinimas;

        private bool _notaMinimaChecked;
        private int _notaMinima;

        private bool _userNewReportPdf;

        public int id
        { 
            get { 
                return _id; 
            } 
            set 
            { 
                _id = value;
            }
        }

        public UnidadEducativa unidad
        {
            get { return _unidad; }
            set { _unidad = value; }
        }

        public Profesor profesor
        {
            get { return _profesor; }
            set { _profesor = value; }
        }

        public bool tipoCalificacion
        {
            get { return _tipoCalificacion; }
            set { _tipoCalificacion = value; }
        }

        /// <summary>
        /// La aplicacion se actualizo
        /// </summary>
        public bool updateAplicacion
        {
            get
            {
                return _updateAplicacion;
            }
            set
            {
                _updateAplicacion = value;
            }
        }

        public bool calificarAsistencia
        {
            get
            {
                return _calificarAsistencia;
            }
            set
            {
                _calificarAsistencia = value;
            }
        }

        public Dictionary<int, NotaMinima> NotasMinimas
        {
            get
            {
                return _notasMinimas;
            }
            set
            {
                _notasMinimas = value;
            }
        }

        /// <summary>
        /// Despite its name, this bool reads and writes _notaMinimaChecked; the number itself is
        /// held by nota below.
        /// </summary>
        public bool notaMinima
        {
            get
            {
                return _notaMinimaChecked;
            }
            set
            {
                _notaMinimaChecked = value;
            }
        }
        public int nota
        {
            get
            {
                return _notaMinima;
            }
            set
            {
                _notaMinima = value;
            }
        }

        public bool UseNewReportPdf
        {
            get
            {
                return _userNewReportPdf;
            }
            set
            {
                _userNewReportPdf = value;
            }
        }
    }
}
