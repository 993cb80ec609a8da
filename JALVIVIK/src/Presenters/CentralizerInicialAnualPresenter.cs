/*
 * Loads the course's annual grade table from AppBook into the view, sets up the grid's columns and
 * two-level group headers from each DataColumn's extended properties, saves the table as XML
 * through the note table repository, and writes a PDF report to the temp folder. The constructor
 * registers the presenter with the view and loads the data at once. The table in dtmarks2 and its
 * key in _name are shared state set by LoadDatos2. DataComplete, SaveData2 and GeneratePdf need
 * that table to have been found, and DataComplete also needs a grid column named like every
 * DataColumn.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using JALVIVIK.Models;
using JALVIVIK.Controllers;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Presenters
{
    public class CentralizerInicialAnualPresenter
    {
        #region Propiedades privadas.

        private readonly ICentralizerInicialAnualControl view2;
        private readonly IStorageRepository _storageRepository;
        private readonly INoteTableRepository _noteTableRepository;
        /// <summary>
        /// Table shared by the grid, the XML save and the PDF; it stays null until LoadDatos2 finds
        /// it in AppBook.
        /// </summary>
        private DataTable dtmarks2;
        /// <summary>
        /// AppBook key of the table, reused as the Id of the saved NoteTable.
        /// </summary>
        private string _name;

        /// <summary>
        /// One bold font shared by every group header and by columns whose Bold property is true.
        /// </summary>
        private readonly Font fonte = new Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

        #endregion

        #region Constructor.

        /// <summary>
        /// Binds to the view first, then creates the repositories and loads the table, so the view
        /// already holds its data when construction ends.
        /// </summary>
        public CentralizerInicialAnualPresenter(ICentralizerInicialAnualControl view)
        {
            view2 = view;
            view2.SetController(this);

            _storageRepository = RepositoryFactory.GetStorageRepository();
            _noteTableRepository = RepositoryFactory.GetNoteTableRepository();

            LoadDatos2();
        }
        #endregion

        public void DataComplete()
        {
            GridColumn gc;
            ColumnGroupHeader grouphead = null;
            ColumnGroupHeader groupsubhead = null;

            // Headers are rebuilt from nothing on every call; otherwise the lookups below would
            // find old headers and keep growing their EndDisplayIndex.
            view2.GroupHeaders.Clear();

            foreach (DataColumn column in dtmarks2.Columns)
            {
                // Grid columns are matched to DataColumns by name.
                gc = view2.Columns[column.ColumnName];

                // A null Tag marks a column not styled yet. Tag is then set from Visible0 (0 when
                // missing), so later calls skip styling but still rebuild the group headers.
                if (gc.Tag == null)
                {
                    // Missing boolean properties mean false, except Visible, which means shown. A
                    // missing Width gives 30.
                    gc.FilterAutoScan = (column.ExtendedProperties["FilterAutoScan"] != null && Boolean.Parse(column.ExtendedProperties["FilterAutoScan"].ToString()));
                    gc.DirectionVertical = (column.ExtendedProperties["DirectionVertical"] != null && Boolean.Parse(column.ExtendedProperties["DirectionVertical"].ToString()));
                    gc.Visible = (column.ExtendedProperties["Visible"] == null || Boolean.Parse(column.ExtendedProperties["Visible"].ToString()));
                    gc.HeaderText = column.Caption;
                    gc.Width = column.ExtendedProperties["Width"] == null ? 30 : Int32.Parse(column.ExtendedProperties["Width"].ToString());
                    gc.DataType = column.DataType;
                    gc.Tag = column.ExtendedProperties["Visible0"] == null ? 0 : Int32.Parse(column.ExtendedProperties["Visible0"].ToString());
                    gc.ReadOnly = column.ExtendedProperties["ReadOnly"] != null && Boolean.Parse(column.ExtendedProperties["ReadOnly"].ToString());

                    if (column.ExtendedProperties.ContainsKey("AllowWrap"))
                    {
                        gc.CellStyles.Default.AllowWrap = Tbool.True;
                    }

                    // The Alignment property must exist on every column. Only "cn" centres; every
                    // other value aligns left.
                    switch (column.ExtendedProperties["Alignment"].ToString())
                    {
                        case "cn":
                            gc.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
                            break;
                        case "iz":
                            gc.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
                            break;
                        default:
                            gc.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
                            break;
                    }

                    // Columns without FilterAutoScan get neither sorting nor filtering.
                    if (!gc.FilterAutoScan)
                    {
                        gc.ColumnSortMode = ColumnSortMode.None;
                        gc.EnableFiltering = Tbool.False;
                    }

                    if (column.ExtendedProperties["Bold"] != null && Boolean.Parse(column.ExtendedProperties["Bold"].ToString()))
                    {
                        gc.HeaderStyles.Default.Font = fonte;
                        gc.CellStyles.Default.Font = fonte;
                    }
                }

                //Añade columnas grupo

                if (column.ExtendedProperties["GroupHeaderP"] != null)
                {
                    // grouphead keeps its value across loop iterations, so a later column's
                    // sub-header attaches to the most recent parent header.
                    grouphead = view2.GroupHeaders[column.ExtendedProperties["GroupHeaderP"].ToString()];

                    // A new header starts with EndDisplayIndex at Ordinal - 1 so that the
                    // increment below makes it span only this column. For example, columns at
                    // ordinals 3, 4 and 5 with the same GroupHeaderP give Start 3 and End 2→3→4→5.
                    // This only spans correctly when such columns are adjacent and ordinals match
                    // display positions.
                    if (grouphead == null)
                    {
                        grouphead = new ColumnGroupHeader();
                        grouphead.HeaderText = column.ExtendedProperties["GroupHeaderP"].ToString();
                        grouphead.Name = column.ExtendedProperties["GroupHeaderP"].ToString();
                        grouphead.StartDisplayIndex = column.Ordinal;
                        grouphead.EndDisplayIndex = column.Ordinal - 1;
                        grouphead.HeaderStyles.Default.Font = fonte;
                        grouphead.RowHeight = 26;
                        grouphead.HeaderStyles.Default.AllowWrap = Tbool.NotSet;
                        grouphead.ToolTip = grouphead.HeaderText;
                        view2.GroupHeaders.Add(grouphead);
                    }
                    grouphead.EndDisplayIndex = grouphead.EndDisplayIndex + 1;
                }

                // Sub-headers nest inside the current parent header and count their span the same
                // way, starting at Ordinal - 1.
                if (column.ExtendedProperties["GroupHeaderH"] != null)
                {
                    groupsubhead = grouphead.GroupHeaders[column.ExtendedProperties["GroupHeaderH"].ToString()];

                    if (groupsubhead == null)
                    {

                        groupsubhead = new ColumnGroupHeader();
                        groupsubhead.HeaderText = column.ExtendedProperties["GroupHeaderH"].ToString();
                        groupsubhead.Name = column.ExtendedProperties["GroupHeaderH"].ToString();
                        groupsubhead.StartDisplayIndex = column.Ordinal;
                        groupsubhead.EndDisplayIndex = column.Ordinal - 1;
                        groupsubhead.HeaderStyles.Default.Font = fonte;
                        groupsubhead.RowHeight = 26;
                        groupsubhead.HeaderStyles.Default.AllowWrap = Tbool.NotSet;
                        groupsubhead.ToolTip = groupsubhead.HeaderText;
                        grouphead.GroupHeaders.Add(groupsubhead);
                    }
                    groupsubhead.EndDisplayIndex = groupsubhead.EndDisplayIndex + 1;
                }
            }

            // Sorting is added only after all columns and headers are in place.
            view2.AddSort();
        }

        #region MÉTODOS PÚBLICOS.
        public void LoadDatos2()
        {
            // The table key depends on the view's course.
            _name = AppBook.GetNameTableAnual(view2.Curso);
            // When the key is absent, neither dtmarks2 nor the view's data changes.
            if (AppBook.Contains(_name))
            {
                dtmarks2 = AppBook.Get(_name);
                view2.Data = dtmarks2;
            }
        }

        public void SaveData2()
        {
            try
            {
                // WriteXml with a TextWriter writes the rows without the schema, so the extended
                // column settings are not part of the saved string.
                var xml = new StringWriter();
                dtmarks2.WriteXml(xml);

                var xmlstr = xml.ToString();
                // The record keyed by the table name carries fixed Level 5 and Type "Cursos".
                var entity = new NoteTable { Id = _name, Level = 5, Type = "Cursos", Data = xmlstr };
                _noteTableRepository.Insert(entity);

                view2.MessageService.ShowMessage("Los datos han sido guardado correctamente.");
            }
            catch (Exception e)
            {
                // Any failure, including serialization, is shown to the user instead of thrown.
                view2.MessageService.ShowMessage(e.Message);
            }
        }

        public void RemoveData2()
        {

        }

        public string GeneratePdf()
        {
            // The timestamp down to the second gives each export its own file name.
            String tempPath = Path.Combine(Path.GetTempPath(), String.Format("Centralizador Anual Inicial de Calificacionesv2 {0}.pdf", DateTime.Now.ToString("yyMMdd_HHmmss")));

            // Setting the sort on DefaultView also leaves dtmarks2's own view sorted by list number.
            // ToTable copies the rows in that order into a separate table named "Datos".
            dtmarks2.DefaultView.Sort = "Orden ASC";
            DataTable dt = dtmarks2.DefaultView.ToTable("Datos");

            // The report header comes from the global school and teacher parameters, and two logos
            // are downloaded from storage on every export.
            var pdfReportData = new PdfReportData
            {
                Logo1 = _storageRepository.DownloadImage("logo.png"),
                Logo2 = _storageRepository.DownloadImage("BACHV1.png"),
                Distrito = AppData.Parametros.unidad.distrito,
                UnidadEducativa = AppData.Parametros.unidad.nombre,
                CodigoSie = AppData.Parametros.unidad.sie,
                Titulo = "ÁREAS",
                Nivel = view2.Curso.nivel.descripcion,
                Campo = null,
                Area = null,
                Grado = view2.Curso.ToString(),
                Profesor = AppData.Parametros.profesor.nombre,
                Idc = AppData.Parametros.profesor.ci,
                LugarFecha = AppData.Parametros.unidad.Lugar,
                TableDatos = dt.GetSharpTableCentralizerAnualInicial()
            };

            try
            {
                // The report object is disposed as soon as the file is written.
                using (var pdf = new AnnualCentralizerInitialReport(tempPath, AppData.PageSettingsCentralizadorAnualInicial, pdfReportData))
                {
                    pdf.GeneratePdf();
                }
                // Callers get the file path on success and an empty string after an error has been
                // shown.
                return tempPath;
            }
            catch (Exception ex)
            {
                view2.MessageError(ex.Message, "GeneratePdf");
                return string.Empty;
            }
        }
    }
        #endregion
}
