/*
 * Turns text on the clipboard into a DataTable shown in the view, and on Import hands that table
 * to SaveData subscribers. The table is built once, in the constructor. Import goes ahead only
 * when some column carries the Constants.Header extended property, which this presenter never sets
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Presenters
{
    public class ImportClipboardPresenter
    {
        private readonly IImportClipboard view;
        private DataTable table;

        public ImportClipboardPresenter(IImportClipboard view)
        {
            this.view = view;
            this.view.SetController(this);
            // The clipboard is read during construction. If it holds no text, the table stays null
            // and Import shows a warning.
            ClipboardTable();
        }

        public event Action<DataTable> SaveData;

        public void ClipboardTable()
        {

            if (!Clipboard.ContainsText())
            {
                this.view.MessageError("El 'Portapapeles', no contiene textos.", "Advertencia");
                return;
            }

            this.table = new DataTable("Table1");
            // One tab anywhere in the text makes tab the separator; otherwise the culture's list
            // separator is used. Every character of the separator splits cells.
            string separator = Clipboard.GetText().Contains("\t") ? "\t" : CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            // Lines are split on '\n' and '\r' is stripped afterwards, so "a\tb\r\nc" gives rows
            // [a, b] and [c] with its second cell left null. The empty check runs before
            // stripping, so a line holding only '\r' still adds a row of one empty cell.
            List<string> list = new List<string>(Clipboard.GetText().Split(new char[] { '\n' }));
            foreach (string text in list)
            {
                if (!string.IsNullOrEmpty(text))
                {
                    string[] array = text.Replace("\r", string.Empty).Replace("\n", string.Empty).Split(separator.ToCharArray());
                    if (this.table.Columns.Count < array.Length)
                    {
                        // Columns grow to the widest row seen so far; earlier, shorter rows keep
                        // null cells in the new columns.
                        for (int k = this.table.Columns.Count; k < array.Length; k++)
                        {
                            this.table.Columns.Add();
                        }
                    }
                    DataRow dataRow = this.table.NewRow();
                    if (array.Length > dataRow.ItemArray.Length)
                    {
                        this.view.MessageError("El número de columnas es mayor al que se esperaba:\n" +
                            "Columnas Iniciales: " + array.Length + "\n" +
                            string.Join("," + Environment.NewLine, array) + "\n" +
                            "Columnas Esperadas: " + dataRow.ItemArray.Length + ".", "Advertencia");
                        return;
                    }
                    for (int l = 0; l < array.Length; l++)
                    {
                        dataRow[l] = array[l].Trim();
                    }
                    this.table.Rows.Add(dataRow);
                }
            }
            view.Data = this.table;
        }

        public void Import()
        {
            bool flag = true;
            // A null table, left when the clipboard had no text, counts as having no header column
            // and gets the warning.
            if (this.table != null)
            foreach (DataColumn dataColumn in this.table.Columns)
            {
                if (dataColumn.ExtendedProperties.Contains(Constants.Header))
                {
                    flag = false;
                    break;
                }
            }
            if (flag)
            {
                this.view.MessageError("No existen columnas(Campo/Area) para exportar", "Advertencia");
                return;
            }
            // The view is closed before SaveData is raised; with no subscriber the table is simply
            // dropped.
            this.view.CloseView();
            if (this.SaveData != null)
            {
                this.SaveData(this.table);
            }
        }

        public void Edit()
        {
            view.OpenView();
        }
    }
}
