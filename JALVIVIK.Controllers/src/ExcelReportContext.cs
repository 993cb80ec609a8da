/*
 * Holds the mutable state that report components share while rendering: a write cursor (row and
 * column), an untyped data object and a parameter bag keyed by string.
 */
using System.Collections.Generic;

namespace JALVIVIK.Controllers
{
    /// <summary>
    /// Контекст выполнения отчета
    /// Содержит Данные и Общее состояние генератора (навигация, параметры)
    /// </summary>
    public class ExcelReportContext
    {
        /// <summary>
        /// Текущая строка для записи данных
        /// </summary>
        private int _currentRow;

        /// <summary>
        /// Текущий столбец для записи данных
        /// </summary>
        private int _currentColumn;

        /// <summary>
        /// Данные отчета
        /// </summary>
        private object _data;

        /// <summary>
        /// Параметры отчета
        /// </summary>
        private readonly Dictionary<string, object> _parameters;

        /// <summary>
        /// The cursor starts at 1, matching EPPlus's 1-based row and column addresses; the setters
        /// do no range checks, so zero or negative values are stored as given.
        /// </summary>
        public ExcelReportContext()
        {
            CurrentRow = 1;
            CurrentColumn = 1;
            // Created once and exposed only through a getter, so callers can add or remove entries
            // but cannot replace the dictionary; keys use the default case-sensitive comparer.
            _parameters = new Dictionary<string, object>();
        }

        /// <summary>
        /// Текущая строка для записи данных
        /// </summary>
        public int CurrentRow { get => _currentRow; set => _currentRow = value; }

        /// <summary>
        /// Текущий столбец для записи данных
        /// </summary>
        public int CurrentColumn { get => _currentColumn; set => _currentColumn = value; }

        /// <summary>
        /// Данные отчета
        /// </summary>
        public object Data { get => _data; set => _data = value; }

        /// <summary>
        /// Параметры отчета
        /// </summary>
        public Dictionary<string, object> Parameters { get => _parameters; }
    }
}
