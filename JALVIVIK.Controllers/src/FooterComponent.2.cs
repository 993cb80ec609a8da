/*
 * QuestPDF component that prints the footer text given to its constructor, centered, in bold Arial
 * at size 7.
 */
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;
using System.Net.Http.Headers;

namespace JALVIVIK.Controllers
{
    public class FooterComponent : IComponent
    {
        private readonly string _PiePagina = "";

        public FooterComponent(string piePagina)
        {
            _PiePagina = piePagina;
        }

        private string GetPiePagina() => _PiePagina;

        public void Compose(IContainer container)
        {
            // A single text element; long footer text is left to QuestPDF's own wrapping.
            container.Text(GetPiePagina()).FontFamily("Arial").FontSize(7).Bold().AlignCenter();

        }
    }
}
