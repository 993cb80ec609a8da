/*
 * QuestPDF component that renders the given place-and-date text right-aligned in 8-point Arial
 * inside whatever container it is given.
 */
using QuestPDF.Infrastructure;
using QuestPDF.Fluent;

namespace JALVIVIK.Controllers
{
	public class PlaceDateComponent : IComponent
	{
		private readonly string _lugarFecha;

		public PlaceDateComponent(string lugarFecha)
		{
			_lugarFecha = lugarFecha;
		}

		string LugarFecha => _lugarFecha;

		public void Compose(IContainer container)
		{
			container
				.AlignRight()
				.Text(LugarFecha)
				.FontFamily("Arial")
				.FontSize(8);
		}
	}
}
