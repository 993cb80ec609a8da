/*
 * Pairs a DayOfWeek value with the name shown for it.
 */
using System;

namespace JALVIVIK.Models.DataModels
{
    public class Dia
    {
        public DayOfWeek Day { get; set; }
        public string Name { get; set; }
    }
}
