/*
 * Handles one tab that holds a course's yearly consolidated grade table. The constructor loads the
 * table from the shared AppBook store under a name derived from the view's Curso and hands it to
 * the view. DataComplete configures the grid and must run after the view has columns for that
 * data. It reads each DataColumn's ExtendedProperties to set the matching grid column's look and
 * behaviour, and it builds nested group headers. SaveData2 stores the table as XML with level 5
 * and type "CA". GeneratePdf writes a sorted copy of the table to a timestamped temp file.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using JALVIVIK.Controllers;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Presentation.Views.ViewContracts;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using QuestPDF.Fluent;

namespace JALVIVIK.Presentation.Presenters
{
    public class CentralizerAnualPresenter
    {
        private readonly ICentralizerAnualControl view;
        private readonly IStorageRepository storageRepository;
        private readonly INoteTableRepository noteTableRepository;
        /// <summary>
        /// This 8.25-point bold font is created once and shared by every styled header, cell and
        /// group header this presenter configures.
        /// </summary>
        private readonly Font font7Bold = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        private System.Data.DataTable registroDataTable;
        private string nameDataTable;

        public CentralizerAnualPresenter(ICentralizerAnualControl view)
        {
            this.view = view;
            this.view.SetController(this);
            this.storageRepository = RepositoryFactory.GetStorageRepository();
            this.noteTableRepository = RepositoryFactory.GetNoteTableRepository();
            this.LoadDatos2();
        }

        /// <summary>
        /// Walks the data columns in ordinal order. Each grid column is configured once, and the
        /// group-header tree is rebuilt on every call.
        /// </summary>
        public void DataComplete()
        {
            GridColumn e;
            ColumnGroupHeader hg = null;
            ColumnGroupHeader sg = null;
            // Clearing first makes repeated calls rebuild the headers instead of adding a second
            // set.
            this.view.GroupHeaders.Clear();
            foreach (DataColumn c in this.registroDataTable.Columns)
            {
                // The grid column is looked up by the data column's name, so the view must already
                // hold a column of that name.
                e = this.view.Columns[c.ColumnName];
                // A null Tag marks a column not yet configured. Once configured, Tag holds the
                // ItemSorting value (0 when absent), so later calls skip the styling and only
                // rebuild headers.
                if (e.Tag == null)
                {
                    // A missing property falls back to a default: FilterAutoScan false,
                    // DirectionVertical false, Visible true, Width 30 and ReadOnly false. When a
                    // property is present, its text must parse as bool or int.
                    if (c.ExtendedProperties["FilterAutoScan"] != null)
                        e.FilterAutoScan = bool.Parse(c.ExtendedProperties["FilterAutoScan"].ToString());
                    else
                        e.FilterAutoScan = false;

                    if (c.ExtendedProperties["DirectionVertical"] != null)
                        e.DirectionVertical = bool.Parse(c.ExtendedProperties["DirectionVertical"].ToString());
                    else
                        e.DirectionVertical = false;

                    if (c.ExtendedProperties["Visible"] != null)
                        e.Visible = bool.Parse(c.ExtendedProperties["Visible"].ToString());
                    else
                        e.Visible = true;

                    e.HeaderText = c.Caption;

                    if (c.ExtendedProperties["Width"] != null)
                        e.Width = int.Parse(c.ExtendedProperties["Width"].ToString());
                    else
                        e.Width = 30;

                    e.DataType = c.DataType;
                    if (c.ExtendedProperties["ReadOnly"] != null)
                        e.ReadOnly = bool.Parse(c.ExtendedProperties["ReadOnly"].ToString());
                    else
                        e.ReadOnly = false;

                    if (c.ExtendedProperties.Contains("ItemSorting"))
                        e.Tag = int.Parse(c.ExtendedProperties["ItemSorting"].ToString());
                    else
                        e.Tag = 0;

                    // "Center" centres the cell text. "Left", any other value or none align it middle-left.
                    switch (c.ExtendedProperties["Alignment"]?.ToString())
                    {
                        case "Left":
                            e.CellStyles.Default.Alignment = Alignment.MiddleLeft;
                            break;
                        case "Center":
                            e.CellStyles.Default.Alignment = Alignment.MiddleCenter;
                            break;
                        default:
                            e.CellStyles.Default.Alignment = Alignment.MiddleLeft;
                            break;
                    }

                    // A column without auto-scan filtering also loses sorting, so only columns
                    // flagged FilterAutoScan can be sorted or filtered.
                    if (!e.FilterAutoScan)
                    {
                        e.ColumnSortMode = ColumnSortMode.None;
                        e.EnableFiltering = Tbool.False;
                    }

                    if (c.ExtendedProperties["ApplyStyle"] != null &&
                        bool.Parse(c.ExtendedProperties["ApplyStyle"].ToString()))
                    {
                        e.HeaderStyles.Default.Font = this.font7Bold;
                        e.CellStyles.Default.Font = this.font7Bold;
                    }
                }

                // A group header spans the run of columns that share its name. It is created at
                // the first such column with End one less than Start, and each column then widens
                // it by one. Example: ordinals 3, 4 and 5 give Start 3, and End moves from 2 to 3
                // to 4 to 5. The columns are expected to be adjacent.
                if (c.ExtendedProperties["GroupHeader"] != null)
                {
                    hg = this.view.GroupHeaders[c.ExtendedProperties["GroupHeader"].ToString()];
                    if (hg == null)
                    {
                        hg = new ColumnGroupHeader
                        {
                            HeaderText = c.ExtendedProperties["GroupHeader"].ToString(),
                            Name = c.ExtendedProperties["GroupHeader"].ToString(),
                            StartDisplayIndex = c.Ordinal,
                            EndDisplayIndex = c.Ordinal - 1,
                            RowHeight = 26,
                            ToolTip = c.ExtendedProperties["GroupHeader"].ToString()
                        };

                        hg.HeaderStyles.Default.Font = this.font7Bold;
                        hg.HeaderStyles.Default.AllowWrap = Tbool.NotSet;
                        this.view.GroupHeaders.Add(hg);
                    }

                    hg.EndDisplayIndex = hg.EndDisplayIndex + 1;
                }

                // A sub-header is looked up inside hg, the group header from this column or the
                // nearest earlier one that had a GroupHeader. It is widened one column at a time,
                // just like its parent.
                if (c.ExtendedProperties["SubGroupHeader"] != null)
                {
                    sg = hg.GroupHeaders[c.ExtendedProperties["SubGroupHeader"].ToString()];
                    if (sg == null)
                    {
                        sg = new ColumnGroupHeader
                        {
                            HeaderText = c.ExtendedProperties["SubGroupHeader"].ToString(),
                            Name = c.ExtendedProperties["SubGroupHeader"].ToString(),
                            StartDisplayIndex = c.Ordinal,
                            EndDisplayIndex = c.Ordinal - 1,
                            RowHeight = 26,
                            ToolTip = c.ExtendedProperties["SubGroupHeader"].ToString()
                        };

                        sg.HeaderStyles.Default.Font = this.font7Bold;
                        sg.HeaderStyles.Default.AllowWrap = Tbool.NotSet;
                        hg.GroupHeaders.Add(sg);
                    }

                    sg.EndDisplayIndex = sg.EndDisplayIndex + 1;
                }
            }

            // Sorting is set up only after every column has its Tag and its sort mode.
            this.view.AddSort();
        }

        public void LoadDatos2()
        {
            this.nameDataTable = AppBook.GetNameTableAnual(this.view.Curso);
            if (AppBook.Contains(this.nameDataTable))
            {
                this.registroDataTable = AppBook.Get(this.nameDataTable);
                this.view.Data = this.registroDataTable;
            }
        }

        /// <summary>
        /// Saves the whole table as one XML note record keyed by the table name. Any error is shown
        /// as a message and not rethrown.
        /// </summary>
        public void SaveData2()
        {
            try
            {
                StringWriter writer = new StringWriter();
                this.registroDataTable.WriteXml(writer);
                string xmlTable = writer.ToString();
                NoteTable noteTable = new NoteTable
                {
                    Id = nameDataTable,
                    Level = 5,
                    Type = "CA",
                    Data = xmlTable
                };

                this.noteTableRepository.Insert(noteTable);
                this.view.MessageService.ShowMessage(Properties.Localization.DataSaved);
            }
            catch (Exception exception)
            {
                this.view.MessageService.ShowMessage(exception.Message);
            }
        }

        public void RemoveData2()
        {
        }

        /// <summary>
        /// Works like the term report export, except that it covers a whole course. It returns the
        /// temp file path, or an empty string when the teacher name is missing or rendering fails.
        /// </summary>
        public string GeneratePdf()
        {
            if (string.IsNullOrEmpty(AppData.Parametros.profesor.nombre))
            {
                this.view.MessageService.ShowError(Properties.Localization.TeacherNameRequired);
                return string.Empty;
            }
            
            string outputTmpFile;
            string fileName;
            fileName = string.Format("Centralizador_Anual_{0}.pdf",
                DateTime.Now.ToString("dd-MM-yyyy_HH_mm"));
            outputTmpFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), fileName);

            // ToTable copies the rows ordered by "orden". The sort stays set on the stored table's
            // default view.
            this.registroDataTable.DefaultView.Sort = "orden asc";
            System.Data.DataTable sortedTable = this.registroDataTable.DefaultView.ToTable("Sorted_Data");

            try
            {
                // Campo and Area are null because the report covers the whole course rather than
                // one subject.
                var pdfData = new PdfReportData
                {
                    Page = AppData.PageSettingsCentralizadorAnual,
                    Logo1 = this.storageRepository.DownloadImage("logo1"),
                    Logo2 = this.storageRepository.DownloadImage("institucion"),
                    Distrito = AppData.Parametros.unidad.distrito,
                    UnidadEducativa = AppData.Parametros.unidad.nombre,
                    CodigoSie = AppData.Parametros.unidad.sie,
                    Titulo = "CONSOLIDADO DE RENDIMIENTO ACADEMICO TOTAL ACUMULADO TRIMESTRALMENTE GESTIÓN 2024",
                    Nivel = this.view.Curso.nivel.descripcion,
                    Campo = null,
                    Area = null,
                    Grado = this.view.Curso.grado + " \"" + this.view.Curso.paralelo + "\"",
                    Profesor = AppData.Parametros.profesor.nombre,
                    Idc = AppData.Parametros.profesor.ci,
                    LugarFecha = AppData.Parametros.unidad.Lugar,
                    TableDatos = sortedTable.GetSharpTableCentralizadorAnual()
                };

                // The flag chooses the QuestPDF document. Otherwise, the other report class is
                // used and disposed when its block ends, through the using declaration.
                if (AppData.Parametros.UseNewReportPdf)
                {
                    CentralizadorAnualDocument document = new CentralizadorAnualDocument(pdfData);
                    document.GeneratePdf(outputTmpFile);
                }
                else
                {
                    using AnnualCentralizerReport pdfReport = new AnnualCentralizerReport(outputTmpFile, AppData.PageSettingsCentralizadorAnual, pdfData);
                    pdfReport.GeneratePdf();
                }

                return outputTmpFile;
            }
            catch (Exception ex)
            {
                // Shows the error under the annual preview caption and returns an empty path, so
                // that no file is opened.
                this.view.MessageError(ex.Message, "Preview Centralizador Anual");
                return string.Empty;
            }
        }
    }
}
