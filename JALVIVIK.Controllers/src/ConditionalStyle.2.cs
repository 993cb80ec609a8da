using System;

namespace JALVIVIK.Controllers
{
    /// <summary>
    /// Estilo condicional a una celda en base a una determinada condición
    /// </summary>
    public class ConditionalStyle
    {
        private int _columnIndex;
        private Func<object, bool> _condition;
        CellStyle _style;

        /// <summary>
        /// Indice de la columna donde se evaluará la condición
        /// </summary>
        public int ColumnIndex { get => _columnIndex; set => _columnIndex = value; }

        /// <summary>
        /// Función que evalua una determinada condición
        /// </summary>
        public Func<object, bool> Condition { get => _condition; set => _condition = value; }

        /// <summary>
        /// Objeto de tipo <see cref="CellStyle"/> 
        /// </summary>
        public CellStyle Style { get => _style; set => _style = value; }
    }
}
