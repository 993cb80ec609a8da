/*
 * Lays out the attendance body as one QuestPDF column with 5 points between items. From top to
 * bottom it holds the attendance table, statistics built from the CuadroAsistencia, the
 * place-and-date line and the teacher's signature.
 */
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;
using JALVIVIK.Controllers.Tables;
using JALVIVIK.Models.DataModels;

namespace JALVIVIK.Controllers
{
    public class BodyAttendanceComponent : IComponent
    {
        private readonly SharpTable table;
        private readonly string lugarFecha;
        private readonly string profesor;
        private readonly CuadroAsistencia cuadro;

        public BodyAttendanceComponent(SharpTable table, string lugarFecha, string profesor, CuadroAsistencia cuadro)
        {
            this.table = table;
            this.lugarFecha = lugarFecha;
            this.profesor = profesor;
            this.cuadro = cuadro;
        }

        public void Compose(IContainer container)
        {
            container.Column(col =>
            {
                col.Spacing(5);

                col.Item().Component(new TableComponent(table));
                // Gets table.Scale, the same factor carried by the main table shown above it.
                col.Item().Component(new StatisticalTableComponent(cuadro, table.Scale));
                col.Item().Component(new PlaceDateComponent(lugarFecha));
                col.Item().Component(new SignComponent(profesor));
            });
        }
    }
}
