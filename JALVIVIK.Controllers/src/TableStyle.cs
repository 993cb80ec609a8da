/*
 * Holds a named table template: an optional header cell style and table border, plus per-column
 * styles keyed by int and a list of conditional styles.
 */
using System.Collections.Generic;

namespace JALVIVIK.Controllers
{
    public class TableStyle
    {
        private string? name;
        private CellStyle? defaultHeaderStyle;
        private BorderStyle? tableBorder;
        /// <summary>
        /// These collections are created once and exposed without setters, so callers fill them in
        /// place rather than replacing them.
        /// </summary>
        private readonly Dictionary<int, ColumnStyle> columnStyles = new();
        private readonly List<ConditionalStyle> conditionalStyles = new();
        public TableStyle()
        {

        }

        // Nombre de la plantilla
        public string? Name
        {
            get { return name; }
            set { name = value; }
        }

        // Estilo de la cabecera
        public CellStyle? DefaultHeaderStyle
        {
            get { return defaultHeaderStyle; }
            set { defaultHeaderStyle = value; }
        }

        public Dictionary<int, ColumnStyle> ColumnStyles
        {
            get { return columnStyles; }
        }

        // Estilo del borde de table
        public BorderStyle? TableBorder
        {
            get { return tableBorder; }
            set { tableBorder = value; }
        }
        public List<ConditionalStyle> ConditionalStyles
        {
            get { return conditionalStyles; }
        }
    }
}
