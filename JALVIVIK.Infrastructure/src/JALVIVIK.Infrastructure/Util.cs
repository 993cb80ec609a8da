using System;
using System.Globalization;

namespace JALVIVIK.Infrastructure
{
    /// <summary>
    /// Small conversions shared by the reports, the Excel fillers and the student screens.
    /// </summary>
    public static class Util
    {
        private const float PointsPerInch = 72f;
        private const float MillimetersPerInch = 25.4f;

        /// <summary>
        /// Pixels of the widest digit of the default Excel font, and the pixels Excel adds to every
        /// column around its characters.
        /// </summary>
        private const double MaxDigitWidth = 7d;
        private const double ColumnPadding = 5d;

        /// <summary>
        /// Date formats of the dates of birth read from the SIGED portal and its PDF files.
        /// </summary>
        private static readonly string[] SigedDateFormats = { "dd/MM/yyyy", "d/M/yyyy", "dd-MM-yyyy", "yyyy-MM-dd" };

        /// <summary>
        /// Page-setting margins are kept in centimetres; PDF layout works in points.
        /// </summary>
        public static float ToPoints(this float centimeters)
        {
            return MillimetersToPoints(centimeters * 10f);
        }

        public static float MillimetersToPoints(float millimeters)
        {
            return millimeters / MillimetersPerInch * PointsPerInch;
        }

        /// <summary>
        /// The width to give an Excel column so that it shows the given number of characters:
        /// Excel keeps a column's width with the padding added and cut to 1/256 of a character.
        /// </summary>
        public static double GetTrueColumnWidth(double characters)
        {
            return Math.Truncate((characters * MaxDigitWidth + ColumnPadding) / MaxDigitWidth * 256d) / 256d;
        }

        /// <summary>
        /// Level and type of a grade-book table, from its name: the course prefix, then "_" and
        /// the kind of table ("SIA_estudiante", "SIA_asistencia_MAT1", "SIA_centralizador1"...).
        /// The level orders the tables so that each one is loaded after the tables it hangs from:
        /// students, then attendance and other per-student tables, grades, period summaries and
        /// report cards, and the annual summary last. The type is the kind of table.
        /// </summary>
        public static Tuple<int, string> GetTypeTable(string tableName)
        {
            string kind = tableName.Substring(tableName.IndexOf('_') + 1);
            foreach (var type in TableTypes)
            {
                if (kind.StartsWith(type.Item2, StringComparison.Ordinal))
                {
                    return type;
                }
            }
            return Tuple.Create(0, kind);
        }

        /// <summary>
        /// Longer names come before the names they start with.
        /// </summary>
        private static readonly Tuple<int, string>[] TableTypes =
        {
            Tuple.Create(1, "estudiante"),
            Tuple.Create(2, "asistencia_auxiliar"),
            Tuple.Create(2, "asistencia"),
            Tuple.Create(2, "subcriterio"),
            Tuple.Create(2, "antropometrica"),
            Tuple.Create(2, "lista_utiles"),
            Tuple.Create(3, "calificacion"),
            Tuple.Create(4, "centralizador"),
            Tuple.Create(4, "boletin"),
            Tuple.Create(5, "anual")
        };

        /// <summary>
        /// Age in whole years today; the year counts only once the birthday is reached.
        /// </summary>
        public static int GetAge(DateTime birthDate)
        {
            DateTime today = DateTime.Today;
            int age = today.Year - birthDate.Year;
            if (birthDate.Date > today.AddYears(-age))
            {
                age--;
            }
            return age;
        }

        public static bool TryParseSiged(string text, out DateTime date)
        {
            return DateTime.TryParseExact((text ?? string.Empty).Trim(), SigedDateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
        }

        public static DateTime ToDateTimeSiged(string text)
        {
            DateTime date;
            if (!TryParseSiged(text, out date))
            {
                throw new FormatException(string.Format("Fecha no válida: {0}", text));
            }
            return date;
        }
    }
}
