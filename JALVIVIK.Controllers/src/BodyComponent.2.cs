using JALVIVIK.Controllers.Tables;
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;

namespace JALVIVIK.Controllers
{
    // Clase que define el cuerpo del PDF: contiene la tabla y la sección de firma
    public class BodyComponent : IComponent
    {
        /// <summary>
        /// The table, place/date text and teacher name are only held here; each Compose call builds
        /// fresh child components from them.
        /// </summary>
        private readonly SharpTable table;
        private readonly string lugarFecha;
        private readonly string profesor;

        // Constructor que recibe los tres elementos del cuerpo del documento
        public BodyComponent(SharpTable table, string lugarFecha, string profesor)
        {
            this.table = table;
            this.lugarFecha = lugarFecha;
            this.profesor = profesor;
        }

        // Método principal para componer el contenido del cuerpo del PDF
        public void Compose(IContainer container)
        {
            // Se define el body utilizando un Column, en el espacio de 5px
            container.Column(column =>
            {
                column.Spacing(5);

                // Dentro de este container se inserta la tabla
                column.Item().Component(new TableComponent(table));

                // Place and date sit between the table and the signature; the column keeps this
                // top-to-bottom order with 5 points between items.
                column.Item().Component(new PlaceDateComponent(lugarFecha));

                // Se inserta el firma
                column.Item().Component(new SignComponent(profesor));
            });
        }
    }
}
