/*
 * Base for single-sheet Excel reports. GenerateReport opens the template, or an empty package, and
 * picks or adds the working sheet. With no template it sets the base font, then lets the subclass
 * declare a component tree, which is rendered once onto Worksheet with the shared Context. The
 * abstract column, header, body and footer steps follow, then final formatting, and the package is
 * returned as bytes. Each step uses Package and Worksheet as set by the earlier ones, so the order
 * in GenerateReport must hold.
 */
using JALVIVIK.Infrastructure;
using JALVIVIK.Models;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.IO;

namespace JALVIVIK.Controllers
{
    /// <summary>
    /// Генератор Excel отчетов
    /// </summary>
    public abstract class ExcelReportGenerator
    {
        /// <summary>
        /// Пакет Excel для создания файла
        /// </summary>
        protected ExcelPackage Package { get; private set; }

        /// <summary>
        /// Текущий лист Excel
        /// </summary>
        protected ExcelWorksheet Worksheet { get; private set; }

        /// <summary>
        /// Контекст выполнения отчета
        /// </summary>
        protected ExcelReportContext Context { get; private set; }

        /// <summary>
        /// Шаблон документа
        /// </summary>
        private readonly string _templatePath;

        /// <summary>
        /// Корневой компонент страницы
        /// </summary>
        private CompositeComponent _rootComponent;

        public ExcelReportGenerator(string templatePath = null)
        {
            if (templatePath != null)
            {
                // Template names are resolved against Paths.TemplatesPath; leaving the argument
                // null means no template and triggers the default styling and autofit below.
                _templatePath = Path.Combine(Paths.TemplatesPath, templatePath);
            }
            _rootComponent = new CompositeComponent();
            Context = new ExcelReportContext();
        }

        /// <summary>
        /// Точка входа для создания Excel отчета
        /// </summary>
        /// <returns>Массив байтов Excel файла</returns>
        public byte[] GenerateReport()
        {
            if (Package != null) Package.Dispose();
            _rootComponent = new CompositeComponent();
            Context = new ExcelReportContext();

            // A template path that does not exist falls back to an empty package, which then gets
            // the default fonts and autofit like a report without a template.
            if (_templatePath != null && File.Exists(_templatePath)) Package = new ExcelPackage(new FileInfo(_templatePath));
            else Package = new ExcelPackage();

            InitializeWorksheet();
            ApplyDefaultStyles();
            ConfigureComponents(); // Построение дерева компонентов в методе
            // The component tree is rendered before the Create* steps, so anything those steps
            // write to the same cells replaces what the components wrote.
            _rootComponent.Render(Worksheet, Context); // Единственная рекурсивная отрисовка всего дерева
            CreateColumns();
            CreateHeader();
            CreateBody();
            CreateFooter();
            FinalizeFormatting();      // 5. Финальное форматирование

            // _rootComponent and Context are created anew on each call, so every call runs
            // ConfigureComponents on an empty root.
            return Package.GetAsByteArray();
        }

        /// <summary>
        /// Добавление компонента в корневой контейнер
        /// </summary>
        protected void AddComponent(IReportComponent component)
        {
            // Only components added before rendering, in practice inside ConfigureComponents,
            // appear in the current report.
            _rootComponent.Add(component);
        }

        /// <summary>
        /// Инициализация рабочего листа
        /// </summary>
        protected virtual void InitializeWorksheet()
        {
            // Index 1 is the first sheet in this EPPlus worksheet collection, so a template's
            // first sheet becomes the working sheet.
            if (Package.Workbook.Worksheets.Count > 0) Worksheet = Package.Workbook.Worksheets[1]; // 🔑 Первая страница для шаблона
            else Worksheet = Package.Workbook.Worksheets.Add("Draft De Calificaciones");
        }

        /// <summary>
        /// Применение стандартных стилей
        /// </summary>
        protected virtual void ApplyDefaultStyles()
        {
            // Skipped whenever a template file is used, so a template's own fonts are left
            // untouched.
            if (_templatePath == null || !File.Exists(_templatePath))
            {
                Worksheet.Cells.Style.Font.Name = "Arial";
                Worksheet.Cells.Style.Font.Size = 11;
            }
        }

        /// <summary>
        /// Финальное форматирование
        /// </summary>
        protected virtual void FinalizeFormatting()
        {
            if (_templatePath == null || !File.Exists(_templatePath))
            {
                // AutoFit sizes columns to the written content; templates keep their fixed widths.
                Worksheet.Cells.AutoFitColumns();
            }
        }

        /// <summary>
        /// Создание столбцов Excel отчета
        /// Переопределяется в наследуемых классах
        /// </summary>
        protected abstract void CreateColumns();

        /// <summary>
        /// Создание заголовка Excel отчета
        /// Переопределяется в наследуемых классах
        /// </summary>
        protected abstract void CreateHeader();

        /// <summary>
        /// Создание основной части Excel отчета
        /// Переопределяется в наследуемых классах
        /// </summary>
        protected abstract void CreateBody();

        /// <summary>
        /// Создание подвала Excel отчета
        /// Переопределяется в наследуемых классах
        /// </summary>
        protected abstract void CreateFooter();

        /// <summary>
        /// Построение иерархии компонентов в декларативном стиле
        /// </summary>
        protected abstract void ConfigureComponents();

        /// <summary>
        /// Сохранение в файл
        /// </summary>
        public void SaveToFile(string filePath)
        {
            // Builds a fresh report on each call and overwrites any existing file at filePath.
            File.WriteAllBytes(filePath, GenerateReport());
        }
    }
}
