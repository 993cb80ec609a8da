using System.Collections.Generic;

namespace JALVIVIK.Controllers
{
    /// <summary>
    /// Maintains context information across component renders
    /// </summary>
    public class ExcelReportContext
    {
        public ExcelReportContext()
        {
            // EPPlus row and column indexes start at 1, so a fresh context points at the top-left
            // cell A1.
            CurrentRow = 1;
            CurrentColumn = 1;
        }

        // Shared state between components
        public int CurrentRow { get; set; }
        public int CurrentColumn { get; set; }
        public object Data { get; set; }
        /// <summary>
        /// Read-only reference, but entries can still be added or changed by any component.
        /// </summary>
        public Dictionary<string, object> Parameters { get; } = new Dictionary<string, object>();
    }


}
