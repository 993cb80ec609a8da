/*
 * Holds one calendar entry's time span, texts and display settings as settable properties, with no
 * logic, so any start/end order or null text is kept as given.
 */
#region Usings

using JALVIVIK.Infrastructure.Enums;
using LiteDB;
using System;

#endregion

namespace JALVIVIK.Models.DataModels
{
    /// <summary>
    /// Calendar appointment stored by LiteDB with Id as its key.
    /// </summary>
    public class AppointmentDate
    {
        [BsonId]
        public int Id { get; set; }

        public DateTime StarTime { get; set; }

        public DateTime EndTime { get; set; }

        public string Subject { get; set; }

        public string Description { get; set; }

        public string Tooltip { get; set; }

        public string CategoryColor { get; set; }

        public string TimerMarker { get; set; }

        public int Type { get; set; }
    }
}
