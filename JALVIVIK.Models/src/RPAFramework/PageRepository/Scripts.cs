namespace JALVIVIK.Models.RPAFramework.PageRepository
{
    /// <summary>
    /// Scripts the page objects run in the browser.
    /// </summary>
    public static class Scripts
    {
        /// <summary>
        /// Reads a table element (arguments[0]) row by row: "values" holds the text of every
        /// cell in order and "rowIndexs" the cell count of each row, header row first.
        /// </summary>
        public const string GetData =
            "var rows = arguments[0].rows, values = [], rowIndexs = [];" +
            "for (var i = 0; i < rows.length; i++) {" +
            " var cells = rows[i].cells;" +
            " for (var j = 0; j < cells.length; j++) { values.push(cells[j].innerText.trim()); }" +
            " rowIndexs.push(cells.length); }" +
            "return { values: values, rowIndexs: rowIndexs };";

        /// <summary>
        /// True when the element (arguments[0]) holds child elements.
        /// </summary>
        public const string ExistChildren = "return arguments[0].children.length > 0;";

        /// <summary>
        /// Text of the shift/level/grade/parallel picker, which shows the chosen course.
        /// </summary>
        public const string SelectedCourseHeader =
            "var t = document.querySelector('turnos'); return t ? t.innerText.trim() : null;";
    }
}
