/*
 * Fills the grid and produces the PDF for a course's annual summary of grades. The constructor
 * links the view, gets a storage repository for the logos, and loads the table that AppBook keeps
 * under a name built from Curso. DataComplete then styles each grid column from the matching
 * DataColumn's ExtendedProperties and rebuilds a two-level set of column group headers.
 * GeneratePdf sorts a copy of the table by Orden and renders it with one of two generators. It
 * returns the file path, or an empty string when it stops or fails.
 */
namespace JALVIVIK.Presentation.Presenters
{
    using JALVIVIK.Controllers;
    using JALVIVIK.Controllers.Models;
    using JALVIVIK.Models;
    using JALVIVIK.Models.Interfaces;
    using JALVIVIK.Presentation.Views.ViewContracts;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.DotNetBar.SuperGrid.Style;
    using QuestPDF.Fluent;
    using System;
    using System.Data;
    using System.Drawing;
    using System.IO;

    public class CentralizerAnualPresenter
    {
        private readonly ICentralizerAnualControl _control;
        private readonly IStorageRepository _storageRepo;
        /// <summary>
        /// One bold font instance is shared by every styled column and by both levels of group
        /// headers.
        /// </summary>
        private readonly Font fontBold = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        /// <summary>
        /// Set only when AppBook has the course's table; DataComplete and GeneratePdf both read it.
        /// </summary>
        private DataTable _data;

        public CentralizerAnualPresenter(ICentralizerAnualControl view)
        {
            _control = view;
            this._control.SetController(this);
            _storageRepo = RepositoryFactory.GetStorageRepository();
            LoadDatos2();
        }

        public void DataComplete()
        {
            GridColumn column;
            ColumnGroupHeader group1 = null;
            ColumnGroupHeader group2 = null;

             // Group headers are rebuilt from scratch on every call, while column styling below
             // runs only once per column.
             _control.GroupHeaders.Clear();

            foreach (DataColumn dataColumn in _data.Columns)
            {
                // A grid column with the same name must exist for every DataColumn.
                column = _control.Columns[dataColumn.ColumnName];

                // A null Tag marks a column not yet configured; the Tag set below prevents
                // restyling on later calls.
                if (column.Tag == null)
                {
                    // Missing properties fall back to defaults: FilterAutoScan false,
                    // VerticalHeader false, Visible true, Width 30 and IsReadOnly false. Values
                    // that are present are parsed from their string form, so a non-boolean or
                    // non-integer text throws.
                    column.FilterAutoScan = dataColumn.ExtendedProperties["FilterAutoScan"] == null ? false : bool.Parse(dataColumn.ExtendedProperties["FilterAutoScan"].ToString());
                    column.DirectionVertical = dataColumn.ExtendedProperties["VerticalHeader"] == null ? false : bool.Parse(dataColumn.ExtendedProperties["VerticalHeader"].ToString());
                    column.Visible = dataColumn.ExtendedProperties["Visible"] == null ? true : bool.Parse(dataColumn.ExtendedProperties["Visible"].ToString());
                    column.HeaderText = dataColumn.Caption;
                    column.Width = dataColumn.ExtendedProperties["Width"] == null ? 30 : int.Parse(dataColumn.ExtendedProperties["Width"].ToString());
                    column.DataType = dataColumn.DataType;
                    column.ReadOnly = dataColumn.ExtendedProperties["IsReadOnly"] == null ? false : bool.Parse(dataColumn.ExtendedProperties["IsReadOnly"].ToString());

                    // The Tag carries the column's Periodo number, or 0 when the column has none.
                    if (dataColumn.ExtendedProperties.Contains("Periodo"))
                        column.Tag = int.Parse(dataColumn.ExtendedProperties["Periodo"].ToString());
                    else
                        column.Tag = 0;

                    // "Right" is drawn right-aligned and any other value, or none, left.
                    switch (dataColumn.ExtendedProperties["Alignment"]?.ToString())
                    {
                        case "Left":
                            column.CellStyles.Default.Alignment = Alignment.MiddleLeft;
                            break;
                        case "Right":
                            column.CellStyles.Default.Alignment = Alignment.MiddleRight;
                            break;
                        default:
                            column.CellStyles.Default.Alignment = Alignment.MiddleLeft;
                            break;
                    }

                    // Columns not marked FilterAutoScan can be neither sorted nor filtered.
                    if (!column.FilterAutoScan)
                    {
                        column.ColumnSortMode = ColumnSortMode.None;
                        column.EnableFiltering = DevComponents.DotNetBar.SuperGrid.Style.Tbool.False;
                    }

                    if (dataColumn.ExtendedProperties["ApplyStyles"] != null && bool.Parse(dataColumn.ExtendedProperties["ApplyStyles"].ToString()))
                    {
                        column.HeaderStyles.Default.Font = fontBold;
                        column.CellStyles.Default.Font = fontBold;
                    }
                }

                // Group1 headers are found by name, so every column naming the same group extends
                // one shared header.
                if (dataColumn.ExtendedProperties["Group1"] != null)
                {
                    group1 = _control.GroupHeaders[dataColumn.ExtendedProperties["Group1"].ToString()];
                    if (group1 == null)
                    {
                        // The new header starts with End one below Start, so the increment below
                        // makes a one-column span.
                        group1 = new ColumnGroupHeader()
                        {
                            HeaderText = dataColumn.ExtendedProperties["Group1"].ToString(),
                            Name = dataColumn.ExtendedProperties["Group1"].ToString(),
                            StartDisplayIndex = dataColumn.Ordinal,
                            EndDisplayIndex = dataColumn.Ordinal - 1,
                            RowHeight = 26,
                            ToolTip = dataColumn.ExtendedProperties["Group1"].ToString()
                        };
                        group1.HeaderStyles.Default.Font = fontBold;
                        group1.HeaderStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.NotSet;
                        _control.GroupHeaders.Add(group1);
                    }
                    // With columns at ordinals 3, 4 and 5 naming the same group, Start is 3 and
                    // End goes 3, 4, 5. The span counts the columns, so it matches them exactly
                    // when they are adjacent.
                    group1.EndDisplayIndex++;
                }

                if (dataColumn.ExtendedProperties["Group2"] != null)
                {
                    // Second-level groups nest under group1 as last assigned, which may come from
                    // an earlier column. A column with Group2 therefore needs a Group1 column at
                    // or before it.
                    group2 = group1.GroupHeaders[dataColumn.ExtendedProperties["Group2"].ToString()];
                    if (group2 == null) {
                        group2 = new ColumnGroupHeader()
                        {
                            HeaderText = dataColumn.ExtendedProperties["Group2"].ToString(),
                            Name = dataColumn.ExtendedProperties["Group2"].ToString(),
                            StartDisplayIndex = dataColumn.Ordinal,
                            EndDisplayIndex = dataColumn.Ordinal - 1,
                            RowHeight = 26,
                            ToolTip = dataColumn.ExtendedProperties["Group2"].ToString()
                        };
                        group2.HeaderStyles.Default.Font = fontBold;
                        group2.HeaderStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.NotSet;
                        group1.GroupHeaders.Add(group2);
                    }
                    // Grows the inner span one column at a time, the same way as the outer one.
                    group2.EndDisplayIndex++;
                }
                
            }
            // Sorting is added after all columns and groups are set.
            _control.AddSort();
        }
        
        public void LoadDatos2()
        {
            var nameTable = AppBook.GetNameTableAnual(_control.Curso);
            if (AppBook.Contains(nameTable))
            {
                _data = AppBook.Get(nameTable);
                _control.Data = _data;
            }
        }

        public string GeneratePdf()
        {
            //Generador de Centralizador Anual Pdf
            if (string.IsNullOrEmpty(AppData.Parametros.profesor.nombre))
            {
                _control.MessageService.ShowError("Seleccione el profesor en propiedades del programa");
                return string.Empty;
            }
            string date = string.Format("Centralizador Anual {0}.pdf", DateTime.Now.ToString("yyyy-MM-dd"));
            string filePath = Path.Combine(Path.GetTempPath(), date);

            // This runs outside the try, so a failure here reaches the caller instead of being
            // shown as a message.
            _data.DefaultView.Sort = "Orden ASC";
            var tablaOrdenada = _data.DefaultView.ToTable("Notas");

            try
            {
                PdfReportData data = new PdfReportData()
                {
                    Page = AppData.PageSettingsCentralizadorAnual,
                    Logo1 = _storageRepo.DownloadImage(AppData.Parametros.unidad.logo1),
                    Logo2 = _storageRepo.DownloadImage(AppData.Logo2),
                    Distrito = AppData.Parametros.unidad.distrito,
                    UnidadEducativa = AppData.Parametros.unidad.nombre,
                    CodigoSie = AppData.Parametros.unidad.sie,
                    Titulo = "CENTRALIZADOR ANUAL DE CALIFICACIONES",
                    Nivel = _control.Curso.nivel.descripcion,
                    Campo = null,
                    Area = null,
                    Grado = _control.Curso.grado + " de " + _control.Curso.paralelo,
                    Profesor = AppData.Parametros.profesor.nombre,
                    Idc = AppData.Parametros.profesor.ci,
                    LugarFecha = AppData.Parametros.unidad.Lugar,
                    TableDatos = tablaOrdenada.GetSharpTableCentralizadorAnual()
                };
                // UseNewReportPdf picks between the two generators; both branches return the same
                // path.
                if(AppData.Parametros.UseNewReportPdf) {
                    var pdf = new CentralizadorAnualDocument(data);
                    pdf.GeneratePdf(filePath);
                    return filePath;
                }
                else
                {
                    var pdf = new CentralizadorAnualPdf(data, filePath);
                    pdf.Compose();
                    return filePath;
                }
                
            }
            catch (Exception ex)
            {
                // Failures while gathering logos or rendering are shown and turned into an empty
                // path.
                _control.MessageError(ex.Message, "Error al Generar Pdf");
                return string.Empty;
            }
        }
    }
}
