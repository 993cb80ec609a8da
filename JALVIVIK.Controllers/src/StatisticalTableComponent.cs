/*
 * Renders a CuadroAsistencia's attendance statistics as a QuestPDF component. Compose right-aligns
 * the container, scales it by the given factor and hands the table to ComposeTable. ComposeTable
 * writes three labelled rows, each followed by five values read from the model's sum,
 * accumulated-average and percentage getters in one fixed order.
 */
using JALVIVIK.Models.DataModels;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace JALVIVIK.Controllers
{
    public class StatisticalTableComponent : IComponent
    {
        private readonly CuadroAsistencia model;
        private readonly float scale;

        public StatisticalTableComponent(CuadroAsistencia model, float scale)
        {
            this.model = model;
            this.scale = scale;
        }

        public void Compose(IContainer container)
        {
            container.AlignRight().Scale(scale).Table(ComposeTable);
        }

        private void ComposeTable(TableDescriptor table)
        {
            table.ColumnsDefinition(columns =>
            {
                columns.RelativeColumn(2);
                for (int i = 0; i < 5; i++) columns.RelativeColumn();
            });
            table.Header(cells =>
            {
                foreach (var title in new[] { string.Empty, "Asistencia", "Licencia", "Falta", "Atraso", "Días trab." })
                    cells.Cell().DefaultHeaderCellStyle().Text(title).Bold();
            });
            // Each row is a bold label followed by five model values in the order Asis, Lice,
            // Falta, Atra, DT; all three rows keep this order so values line up by position.
            table.Cell()
                .DefaultCellStyle()
                .Text("Sumatoria")
                .Bold();
            // Each value is written through string interpolation with no format specifier.
            table.Cell().DefaultCellStyle().Text($"{model.GetSumAsis()}");
            table.Cell().DefaultCellStyle().Text($"{model.GetSumLice()}");
            table.Cell().DefaultCellStyle().Text($"{model.GetSumFalta()}");
            table.Cell().DefaultCellStyle().Text($"{model.GetSumAtra()}");
            table.Cell().DefaultCellStyle().Text($"{model.GetSumDT()}");

            table.Cell()
                .DefaultCellStyle()
                .Text("Promedio Acumulado")
                .Bold();
            table.Cell().DefaultCellStyle().Text($"{model.GetPromAsis()}");
            table.Cell().DefaultCellStyle().Text($"{model.GetPromLice()}");
            table.Cell().DefaultCellStyle().Text($"{model.GetPromFalta()}");
            table.Cell().DefaultCellStyle().Text($"{model.GetPromAtra()}");
            table.Cell().DefaultCellStyle().Text($"{model.GetPromDT()}");


            table.Cell()
                .DefaultCellStyle()
                .Text("% Acumulado")
                .Bold();
            table.Cell().DefaultCellStyle().Text($"{model.GetPerAsis()}");
            table.Cell().DefaultCellStyle().Text($"{model.GetPerLice()}");
            table.Cell().DefaultCellStyle().Text($"{model.GetPerFalta()}");
            table.Cell().DefaultCellStyle().Text($"{model.GetPerAtra()}");
            table.Cell().DefaultCellStyle().Text($"{model.GetPerDT()}");
        }
    }
}
