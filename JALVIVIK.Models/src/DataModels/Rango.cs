/*
 * LiteDB record holding four strings named ED, DA, DO and DP, together with int period and course
 * numbers. The class adds no rules, so the strings can hold any text, null included.
 */
using LiteDB;

namespace JALVIVIK.Models.DataModels
{
    public class Rango
    {
        private int _id;
        private string _ED;
        private string _DA;
        private string _DO;
        private string _DP;
        private int _periodo;
        private int _curso;

        /// <summary>
        /// Marked as the LiteDB document id, so it must be unique within the collection it is
        /// stored in.
        /// </summary>
        [BsonIdAttribute]
        public int Id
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
        public string ED
        {
            get
            {
                return _ED;
            }
            set
            {
                _ED = value;
            }
        }
        public string DA
        {
            get {
                return _DA; 
            }
            set
            {
                _DA = value;
            }
        }
        public string DO
        {
            get
            {
                return _DO;
            }
            set
            {
                _DO = value;
            }
        }
        public string DP
        {
            get
            {
                return _DP;
            }
            set
            {
                _DP = value;
            }
        }
        /// <summary>
        /// Periodo and Curso hold plain int numbers rather than Periodo or Curso objects, so
        /// nothing checks that a matching record exists.
        /// </summary>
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
        public int Curso
        {
            get
            {
                return _curso;
            }

            set
            {
                _curso = value;
            }
        }
    }
}
