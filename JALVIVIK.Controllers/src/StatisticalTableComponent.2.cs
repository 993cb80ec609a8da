/*
 * Renders attendance totals from a CuadroAsistencia model as a right-aligned, scaled QuestPDF
 * table. Compose wraps the container and hands table building to ComposeTable. ComposeTable sets
 * up the columns and header, then adds three labelled rows: sums, averages and per-day percentages
 * for the same five measures.
 */
using JALVIVIK.Models.DataModels;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;
using QuestPDF.Previewer;

namespace JALVIVIK.Controllers
{
    public partial class StatisticalTableComponent : IComponent
    {
        private readonly CuadroAsistencia model;
        /// <summary>
        /// Multiplier passed to QuestPDF's Scale and applied to the whole table; 1 keeps the
        /// natural size and 0.5 halves it.
        /// </summary>
        private readonly float scale;

        public StatisticalTableComponent(CuadroAsistencia model, float scale)
        {
            this.model = model;
            this.scale = scale;
        }

        private CuadroAsistencia GetModel() { return model; }

        private float GetScale() { return scale; }

        public void Compose(IContainer container)
        {
            container.AlignRight().Scale(GetScale()).Table(ComposeTable);
        }

        void ComposeTable(TableDescriptor table)
        {
            // QuestPDF places body cells left to right in the order they are added and wraps to a
            // new row when the defined columns are full, so each label and its five values share
            // one row only if six columns are defined.
            table.ColumnsDefinition(DefineColumns);
            table.Header(DefineHeader);
            table.Cell().DefaultCellStyle().Text("Sumatoria de totales").Bold();
            table.Cell().DefaultCellStyle().Text(GetModel().GetSumAsis());
            table.Cell().DefaultCellStyle().Text(GetModel().GetSumLice());
            table.Cell().DefaultCellStyle().Text(GetModel().GetSumFalta());
            table.Cell().DefaultCellStyle().Text(GetModel().GetSumAtra());
            table.Cell().DefaultCellStyle().Text(GetModel().GetSumDT());
            table.Cell().DefaultCellStyle().Text("Promedio de totales").Bold();
            table.Cell().DefaultCellStyle().Text(GetModel().GetPromAsis());
            table.Cell().DefaultCellStyle().Text(GetModel().GetPromLice());
            table.Cell().DefaultCellStyle().Text(GetModel().GetPromFalta());
            table.Cell().DefaultCellStyle().Text(GetModel().GetPromAtra());
            table.Cell().DefaultCellStyle().Text(GetModel().GetPromDT());
            table.Cell().DefaultCellStyle().Text("Porcentaje dia").Bold();
            table.Cell().DefaultCellStyle().Text(GetModel().GetPerAsis());
            table.Cell().DefaultCellStyle().Text(GetModel().GetPerLice());
            table.Cell().DefaultCellStyle().Text(GetModel().GetPerFalta());
            table.Cell().DefaultCellStyle().Text(GetModel().GetPerAtra());
            table.Cell().DefaultCellStyle().Text(GetModel().GetPerDT());
        }
    }
}
