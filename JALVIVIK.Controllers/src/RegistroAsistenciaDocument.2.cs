// REPORTES
using System;
using JALVIVIK.Controllers.Models;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace JALVIVIK.Controllers
{
	/// <summary>
	/// QuestPDF document with a single page description that QuestPDF repeats as content flows: a
	/// header component, the attendance body and a footer, all filled from the report model.
	/// </summary>
	public class RegistroAsistenciaDocument : IDocument
	{
		private readonly PdfReportData _model;
		private readonly PageSize      _pageSize;

		public RegistroAsistenciaDocument(PdfReportData model)
		{
			// Sets QuestPDF's process-wide license value every time a document is constructed.
			Settings.License = LicenseType.Community;

			_model    = model;
			// Paper size is taken in points, while ComposePage applies the margins in centimetres.
			// Landscape swaps width and height.
			_pageSize = new PageSize(model.Page.PaperSize.Width, model.Page.PaperSize.Height, Unit.Point);
			if (model.Page.Landscape) _pageSize = _pageSize.Landscape();
		}

		public PdfReportData Model => _model;

		public void Compose(IDocumentContainer container)
		{
			container.Page(ComposePage);
		}

		public DocumentMetadata GetMetadata()
		{
			// Both the creation and modification dates are taken at the moment the metadata is
			// requested.
			return new DocumentMetadata
			{
				Title    = "REGISTRO MENSUAL DE CONDUCTA",
				Author   = Model.Profesor,
				Subject  = "",
				Keywords = "pdf reports, itext, documentos pdf, generacion de reportes en pdf",
				Creator  = "ITEXT",
				Producer = "ORGEJEMPLO",

				CreationDate = DateTime.Now,
				ModifiedDate = DateTime.Now
			};
		}

		public DocumentSettings GetSettings()
		{
			return DocumentSettings.Default;
		}

		private void ComposePage(PageDescriptor page)
		{
			page.Size(_pageSize);
			page.MarginTop(Model.Page.Margins.Top, Unit.Centimetre);
			page.MarginBottom(Model.Page.Margins.Bottom, Unit.Centimetre);
			page.MarginLeft(Model.Page.Margins.Left, Unit.Centimetre);
			page.MarginRight(Model.Page.Margins.Right, Unit.Centimetre);

			page.Header()
				.Component(new HeaderComponent(Model.Logo1, Model.Logo2, Model.Distrito, Model.UnidadEducativa,
											   Model.Titulo, Model.Nivel, Model.Area, Model.Grado, Model.Profesor,
											   Model.Idc));

			// CONTENT -- CONTENIDO
			page.Content()
				.Component(new BodyAttendanceComponent(Model.TableDatos, Model.LugarFecha, Model.Profesor,
													   Model.CuadroAsistencia));

			// FOOTER - PIE DE PAGINA
			page.Footer()
				.Component(new FooterComponent(Model.PiePagina));
		}
	}
}
