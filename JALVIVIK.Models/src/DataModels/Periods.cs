/*
 * Plain period record with an id, a description and start and end dates; unlike Periodo, it has no
 * LiteDB attributes and no derived year or open flag.
 */
using System;

namespace JALVIVIK.Models.DataModels
{
    public class Periods
    {
        private int _id;
        private string _descripcion;
        private DateTime _fechaInicio;
        private DateTime _fechaFinal;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string Descripcion
        {
            get { return _descripcion; }
            set { _descripcion = value; }
        }
        public DateTime Inicio
        {
            get { return _fechaInicio; }
            set { _fechaInicio = value; }
        }
        public DateTime Final
        {
            get { return _fechaFinal; }
            set { _fechaFinal = value; }
        }
    }
}
