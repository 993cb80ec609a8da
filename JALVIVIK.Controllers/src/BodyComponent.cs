/*
 * Lays out a PDF body as a vertical column with 5 units between items: the table, then the
 * place-and-date text, then the signature block, in that order. Unlike BodyAttendanceComponent, it
 * adds no statistics table.
 */
using JALVIVIK.Controllers.Tables;
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;

namespace JALVIVIK.Controllers;

public class BodyComponent(SharpTable table, string lugarFecha, string profesor) : IComponent
{
    private SharpTable Table => table;
    private string LugarFecha => lugarFecha;
    private string Profesor => profesor;

    public void Compose(IContainer container)
    {
        container.Column(cb =>
        {
            cb.Spacing(5);
            cb.Item().Component(new TableComponent(Table));
            cb.Item().Component(new PlaceDateComponent(LugarFecha));
            cb.Item().Component(new SignComponent(Profesor));
        });
    }
}
