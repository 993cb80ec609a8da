/*
 * Plain holder that pairs a date with an integer index and a name. It has no behavior or checks,
 * so Index may be any value, and an unset Date stays at DateTime.MinValue.
 */
using System;

namespace JALVIVIK.Presentation.Models
{
    public class ColumnDate
    {
        public ColumnDate() { }

        private DateTime _Date;
        private int _Index;
        private string _Name;

        public DateTime Date
        {
            get { return _Date; }
            set { _Date = value; }
        }

        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
    }
}
