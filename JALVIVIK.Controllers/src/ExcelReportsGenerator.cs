/*
 * Base for multi-sheet Excel reports. GenerateReport opens the template, or an empty package, and
 * records every existing sheet by name in Worksheets. With no template it sets fonts, then lets
 * the subclass build all sheets in CreateContent, finalizes and returns the bytes. Worksheets is
 * the shared map subclasses use to find template sheets and register new ones. It is not
 * synchronized with the workbook automatically, so each add must be mirrored there by hand.
 */
using JALVIVIK.Infrastructure;
using JALVIVIK.Models;
using Newtonsoft.Json.Linq;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace JALVIVIK.Controllers
{
    /// <summary>
    /// Генератор Excel отчетов с несколькими листами
    /// </summary>
    public abstract class ExcelReportsGenerator
    {
        /// <summary>
        /// Пакет Excel для создания файла
        /// </summary>
        protected ExcelPackage Package { get; private set; }

        /// <summary>
        /// Valores de las Hojas de trabajo de la Plantilla
        /// </summary>
        protected Dictionary<string, ExcelWorksheet> Worksheets { get; private set; }

        /// <summary>
        /// Шаблон документа
        /// </summary>
        private readonly string _templatePath;

        public ExcelReportsGenerator(string templatePath = null)
        {
            if (templatePath != null)
                _templatePath = Path.Combine(Paths.TemplatesPath, templatePath);
            Worksheets = new Dictionary<string, ExcelWorksheet>();
        }

        /// <summary>
        /// Точка входа для создания Excel отчета
        /// </summary>
        /// <returns>Массив байтов Excel файла</returns>
        public byte[] GenerateReport()
        {
            if (Package != null) Package.Dispose();
            // A missing template file falls back to an empty package while _templatePath stays
            // non-null, so styling and autofit are skipped.
            if (_templatePath != null && File.Exists(_templatePath)) Package = new ExcelPackage(new FileInfo(_templatePath));
            else Package = new ExcelPackage();

            Worksheets.Clear();
            InitializeWorksheets();
            ApplyDefaultStyles();
            CreateContent();
            FinalizeFormatting();      // 5. Финальное форматирование

            return Package.GetAsByteArray();
        }


        /// <summary>
        /// Инициализация рабочих листов
        /// </summary>
        protected virtual void InitializeWorksheets()
        {
            // Package.File is set only when the package was opened from a file, so without a
            // template the map starts empty. ApplyDefaultStyles then finds no sheets, and only
            // sheets later registered through CreateWorksheet are autofitted.
            if (Package.File != null)
                foreach (ExcelWorksheet sheet in Package.Workbook.Worksheets)
                    Worksheets.Add(sheet.Name, sheet);
        }

        /// <summary>
        /// Применение стандартных стилей
        /// </summary>
        protected virtual void ApplyDefaultStyles()
        {
            if (_templatePath == null)
                foreach (var sheet in Worksheets.Values)
                {
                    sheet.Cells.Style.Font.Name = Paths.MAIN_FONT_NAME;
                    sheet.Cells.Style.Font.Size = 11;
                }
        }

        /// <summary>
        /// Финальное форматирование
        /// </summary>
        protected virtual void FinalizeFormatting()
        {
            if (_templatePath == null)
                foreach (var sheet in Worksheets.Values)
                {
                    sheet.Cells.AutoFitColumns();
                }

            // Selecting the first sheet makes the saved workbook open on it.
            if (Package.File != null)
                Package.Workbook.Worksheets[1].Select();
        }

        /// <summary>
        /// Создание/Оботра Hojas Bajo el Nombre Dato
        /// </summary>        

        protected ExcelWorksheet CreateWorksheet(string sheetName)
        {
            if (Worksheets.ContainsKey(sheetName))
            {
                Package.Workbook.Worksheets.Delete(sheetName);
                Worksheets.Remove(sheetName);
            }

            // Registering the new sheet lets FinalizeFormatting autofit it when no template is
            // used.
            ExcelWorksheet worksheet = Package.Workbook.Worksheets.Add(sheetName);
            Worksheets.Add(sheetName, worksheet);

            return worksheet;
        }

        /// <summary>
        /// Создание основной части Excel отчета
        /// Переопределяется в наследуемых классах
        /// </summary>
        protected abstract void CreateContent();

        /// <summary>
        /// Сохранение в файл
        /// </summary>
        public void SaveToFile(string filePath)
        {
            // Regenerates the whole report and overwrites the file.
            File.WriteAllBytes(filePath, GenerateReport());
        }
    }
}
