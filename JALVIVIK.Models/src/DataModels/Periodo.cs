/*
 * Stores a period with a description and start and end dates. From these it derives two values
 * that LiteDB skips when saving: codigo, the start year, and estado, whether today lies inside the
 * range.
 */
namespace JALVIVIK.Models.DataModels
{
    using LiteDB;
    using System;

    public class Periodo
    {
        private int _id;
        private string _descripcion;
        private DateTime _fechaInicio;
        private DateTime _fechaFinal;

        /// <summary>
        /// LiteDB uses this property as the document's _id.
        /// </summary>
        [BsonIdAttribute]
        public int id
        { 
            get
            { 
                return _id; 
            } 
            set 
            { 
                _id = value; 
            } 
        }
        public string descripcion 
        { 
            get 
            { 
                return _descripcion; 
            } 
            set
            { 
                _descripcion = value; 
            } 
        }
        /// <summary>
        /// Only the date part of fechaInicio and fechaFinal counts in estado, so both end days
        /// belong to the period for the whole day, whatever times are stored.
        /// </summary>
        public DateTime fechaInicio 
        { 
            get 
            { 
                return _fechaInicio; 
            } 
            set 
            { 
                _fechaInicio = value; 
            } 
        }
        public DateTime fechaFinal 
        { 
            get 
            { 
                return _fechaFinal; 
            } 
            set 
            { 
                _fechaFinal = value; 
            } 
        }

        /// <summary>
        /// School year of the period, the year it starts in.
        /// </summary>
        [BsonIgnore]
        public int codigo => _fechaInicio.Year;

        /// <summary>
        /// True while today falls within the period.
        /// </summary>
        [BsonIgnore]
        public bool estado => DateTime.Today >= _fechaInicio.Date && DateTime.Today <= _fechaFinal.Date;
    }
}
