/*
 * Renders footer text with QuestPDF as a single centered line of bold 7-point Arial.
 */
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;

namespace JALVIVIK.Controllers
{
    /// <summary>
    /// Компонент формирования PDF-движком QuestPDF, pie de pagina
    /// </summary>
    public class FooterComponent : IComponent
    {

        /// <summary>
        /// Текст PiePagina который нужно разместить
        /// </summary>
        private readonly string _piePagina;

        /// <param name="piePagina">Текст PiePagina который нужно разместить</param>
        public FooterComponent(string piePagina)
        {
            // This text is the component's only state, so one instance can compose the same footer
            // on every page.
            _piePagina = piePagina;
        }

        /// <summary>
        /// Получение значения текста PiePagina
        /// </summary>
        /// <returns>Текст PiePagina</returns>
        private string GetPiePagina()
        {

            return _piePagina;
        }

        /// <summary>
        /// Компоновка PiePagina как строчки PDF документе
        /// </summary>
        /// <param name="container">Контейнер QuestPDF в который нужно разместить компонент</param>
        public void Compose(IContainer container)
        {
            // The text goes in as given; there is no wrapping or truncation, so QuestPDF lays out
            // long footer text at this size.
            container.Text(GetPiePagina()).FontFamily("Arial").FontSize(7).Bold().AlignCenter();
        }
    }
}
