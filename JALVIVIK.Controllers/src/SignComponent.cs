/*
 * Lays out a QuestPDF signature block in the OpenSans font. The left half holds a rule line, the
 * teacher's name in bold and a caption, each centered; the right half stays empty.
 */
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;

namespace JALVIVIK.Controllers
{
    public class SignComponent : IComponent
    {
        private readonly string profesor;

        public SignComponent(
            string profesor)
        {
            this.profesor = profesor;
        }

        private string Profesor =>
            profesor;

        public void Compose(
            IContainer container)
        {
            container
                .DefaultTextStyle(
                    TextStyle.Default
                        .FontFamily("OpenSans"))
                .Row(
                    Row);
        }

        /// <summary>
        /// The two equal relative weights (50 and 50) split the row in half; the empty right-hand
        /// text keeps that space blank.
        /// </summary>
        private void Row(RowDescriptor row)
        {
            row.RelativeItem(50).Column(Column);

            row.RelativeItem(50)
                .AlignRight()
                .Text(string.Empty)
                .FontSize(8);
        }

        private void Column(ColumnDescriptor column)
        {
            column.Item()
                  .AlignCenter()
                  .Text("——————————————————")
                  .FontSize(8)
                  .LetterSpacing(-0.1f);

            column.Item()
                .AlignCenter()
                .Text(
                    Profesor)
                .Bold()
                .FontSize(8);

            // "Curso" is a constant inside the interpolation, so the caption always reads
            // "Profesor de Curso".
            column.Item()
                .AlignCenter()
                .Text(
                    "Profesor" +
                    $" de {"Curso"}")
                .FontSize(7);
        }
    }
}
