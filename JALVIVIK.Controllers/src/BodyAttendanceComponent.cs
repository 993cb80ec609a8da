/*
 * Lays out a PDF body as one vertical column with 5 units between items: the table, a statistics
 * table built from the CuadroAsistencia, the place-and-date text and the signature for the
 * profesor string, in that order.
 */
using JALVIVIK.Controllers.Tables;
using JALVIVIK.Models.DataModels;
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;

namespace JALVIVIK.Controllers;

public class BodyAttendanceComponent(
    SharpTable table,
    string lugarFecha,
    string profesor,
    CuadroAsistencia cuadro) :
    IComponent
{
    private SharpTable Table => table;
    private string LugarFecha => lugarFecha;
    private string Profesor => profesor;
    private CuadroAsistencia Cuadro => cuadro;

    public void Compose(IContainer container)
    {
        container.Column(cb =>
        {
            cb.Spacing(5);
            cb.Item().Component(new TableComponent(Table));
            // The statistics table gets the same Scale value as the table above it, so both are
            // built from one setting.
            cb.Item().Component(new StatisticalTableComponent(Cuadro, Table.Scale));
            cb.Item().Component(new PlaceDateComponent(LugarFecha));
            cb.Item().Component(new SignComponent(Profesor));
        });
    }
}
