/*
 * Builds the same signature block as an iText table: a rule line, the teacher's name in bold and a
 * caption on the left, and one empty cell on the right. The constructor makes both fonts, and
 * Compose builds a new table each time it is called, so one instance can produce several tables.
 */
using iText.Kernel.Font;
using iText.Kernel.Pdf;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;

namespace JALVIVIK.Controllers
{
    public class SignPart
    {
        /// <summary>
        /// Both fonts are looked up by the registered name "OpenSans"; style 0 is the regular face
        /// and style 1 is the bold face used for the name.
        /// </summary>
        private readonly PdfFont fontRegular;
        private readonly PdfFont fontBold;
        private readonly string profesor;

        public SignPart(string profesor)
        {
            this.profesor = profesor;

            this.fontRegular = PdfFontFactory.CreateRegisteredFont(
                "OpenSans", "", PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, 0);
            this.fontBold = PdfFontFactory.CreateRegisteredFont(
                "OpenSans", "", PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, 1);
        }

        public string Profesor => profesor;

        public Table Compose()
        {
            // The two 50% columns stretch across the full width, and the table has no border so
            // only the text shows.
            var table = new Table(UnitValue.CreatePercentArray(new float[] { 50f, 50f }))
                .UseAllAvailableWidth()
                .SetBorder(Border.NO_BORDER)
                .SetMarginTop(5);

            // Cells fill the table row by row: this rule line takes row 1, column 1.
            table.AddCell(
                new Cell()
                    .Add(
                        new Paragraph("————————————————————")
                            .SetTextAlignment(TextAlignment.CENTER)
                            .SetFixedLeading(10f))
                    .SetFont(this.fontRegular)
                    .SetFontSize(8)
                    .SetPadding(0)
                    .SetBorder(Border.NO_BORDER));

            // This cell spans three rows in column 2, so the next two cells fall into column 1 of
            // rows 2 and 3, below the line.
            table.AddCell(
                new Cell(3, 1)
                    .Add(
                        new Paragraph(string.Empty)
                            .SetTextAlignment(TextAlignment.CENTER)
                            .SetFixedLeading(10f))
                    .SetFont(this.fontRegular)
                    .SetFontSize(8)
                    .SetPadding(0)
                    .SetBorder(Border.NO_BORDER));

            // A fixed leading of 8 matches the 8-point bold name, which keeps the lines close
            // together.
            table.AddCell(
                new Cell()
                    .Add(
                        new Paragraph(Profesor)
                            .SetTextAlignment(TextAlignment.CENTER)
                            .SetFixedLeading(8f))
                    .SetFont(this.fontBold)
                    .SetFontSize(8)
                    .SetPadding(0)
                    .SetBorder(Border.NO_BORDER));

            // "Curso" is a constant, so the caption always reads "Profesor de Curso", set in 7
            // point with a matching leading of 7.
            table.AddCell(
                new Cell()
                    .Add(
                        new Paragraph("Profesor" +
                            $" de {"Curso"}")
                        .SetTextAlignment(TextAlignment.CENTER)
                        .SetFixedLeading(7f))
                    .SetFont(this.fontRegular)
                    .SetFontSize(7)
                    .SetPadding(0)
                    .SetBorder(Border.NO_BORDER));

            return table;
        }
    }
}
