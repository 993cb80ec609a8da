/*
 * Writes an attendance report PDF with iText in a single pass. The constructor creates the output
 * file, fills the document info, builds the layout document and registers a HeaderFooterPdf
 * handler for page starts. It then widens the top and bottom margins by the header and footer
 * heights, so flowing content stays clear of them. Compose adds the data table, the statistical
 * summary, the place-and-date line and the signature in that order, then closes the document even
 * if adding fails. Each instance therefore produces one file and cannot be composed again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Infrastructure;
using iText.Kernel.Pdf;
using iText.Kernel.Colors;
using iText.Kernel.Events;
using iText.IO.Font.Constants;
using iText.IO.Util;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf.Canvas;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;
using Image = System.Drawing.Image;

namespace JALVIVIK.Controllers
{
	public class RegistroAsistenciaPdf
	{
		private readonly PdfReportData       _model;
		private readonly PdfDocument         _pdfDocument;
		private readonly iText.Layout.Document       _generatorDocument;
		private readonly PageSize            _pageSize;
		private readonly iText.Kernel.Colors.Color LightGray;
		private readonly HeaderFooterPdf     _headerFooterPdf;
		private readonly PdfFont               _arialNormal;
		private readonly PdfFont               _arialBold;
		private readonly PdfFont               pdfFont;
		private readonly PdfFont pdfFontBold;
		private          iText.Kernel.Colors.Color Gray;
		
		const int PADDING_LEFT = 4;
		const int PADDING_TOP = 4;
		const int PADDING_RIGHT = 4;
		const int PADDING_BOTTOM = 4;

		public RegistroAsistenciaPdf(PdfReportData model, string filePath)
		{
			_model      = model;
			// The two normal fonts and the two bold fonts are each created with identical
			// settings, and the summary table uses both pairs.
			pdfFont      = PdfFontFactory.CreateRegisteredFont("Arial", string.Empty, PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, FontStyles.NORMAL);
			pdfFontBold  = PdfFontFactory.CreateRegisteredFont("Arial", string.Empty, PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, FontStyles.BOLD);
			_arialNormal = PdfFontFactory.CreateRegisteredFont("Arial", string.Empty, PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, FontStyles.NORMAL);
			_arialBold   = PdfFontFactory.CreateRegisteredFont("Arial", string.Empty, PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, FontStyles.BOLD);
			// FileMode.Create replaces any existing file at filePath, and the stream stays open
			// until the documents are closed.
			_pdfDocument = new PdfDocument(new PdfWriter(new FileStream(filePath, FileMode.Create)));
			// Width and height are used as given with no unit conversion, unlike the margins
			// below. Rotate swaps them for landscape.
			_pageSize = new PageSize(model.Page.PaperSize.Width, model.Page.PaperSize.Height);
			if (model.Page.Landscape) _pageSize = _pageSize.Rotate();
			
			// Document info is filled in before any page is written.
			RegisterHeaderless(_pdfDocument);
			_generatorDocument = new iText.Layout.Document(_pdfDocument, _pageSize);
			_headerFooterPdf = new HeaderFooterPdf
			(
				_generatorDocument, 
				_model.Page.Margins, 
				model.Logo1.ToArray(),
				model.Logo2.ToArray(),
				model.Distrito, 
				model.UnidadEducativa, 
				model.Titulo, 
				model.PiePagina, 
				model.Profesor,
				model.Idc,
				model.Nivel,
				model.Grado,
				model.Area
			);

			// The handler has to be registered before the first page starts, otherwise that page
			// gets no header or footer.
			_pdfDocument.AddEventHandler(PdfDocumentEvent.START_PAGE,_headerFooterPdf);
			// The argument order is top, right, bottom, left. Each model margin goes through
			// Util.ToPoints, and the header and footer heights are added to the top and bottom
			// margins.
			_generatorDocument.SetMargins(
					Util.ToPoints(_model.Page.Margins.Top) + _headerFooterPdf.GetHeaderHeight(),
					Util.ToPoints(_model.Page.Margins.Right),
					Util.ToPoints(_model.Page.Margins.Bottom) + _headerFooterPdf.GetFooterHeight(),
					Util.ToPoints(_model.Page.Margins.Left)
				);

			/* Set Background Colors */
			LightGray = new DeviceRgb(238, 238, 238);
			Gray      = new DeviceRgb(238, 238, 238);
		}

		public void Compose()
		{
			try
			{
				// The layout document places each element after the previous one, so this order is
				// the order on the page.
				_generatorDocument.Add(new TablePart(_model.TableDatos, _pdfDocument, _generatorDocument).Compose());
				_generatorDocument.Add(StatisticalTable());
				_generatorDocument.Add(new PlaceDatePart(_model.LugarFecha).Compose());
				_generatorDocument.Add(new SignPart(_model.Profesor).Compose());
			}
			finally
			{
				// Closing in finally finishes and releases the file even when adding content
				// throws.
				CloseDocument();
			}
		}

		private void RegisterHeaderless(PdfDocument pdfDocument)
		{
			PdfDocumentInfo info = pdfDocument.GetDocumentInfo();
			info.SetTitle("Generacion de reportes en pdf");
			info.SetAuthor(String.Format("{0} (c) ORGEJEMPLO", DateTime.Now.Year));
			info.SetSubject("Este documento es una libreria FLOSS que lee y escribe documentos PDF");
			info.SetKeywords("pdf reports, itext, documentos pdf, generacion de reportes en pdf");
			info.SetCreator("Organización Ejemplo");
		}

		public Table StatisticalTable()
		{
			Console.WriteLine(9.0f / TablePart.TABLE_COLUMNS * 1);
			// The table has five columns, and the cells added below fill it row by row in the
			// order given. The relative position shifts the table from its place in the flow by
			// CuadroAsistencia's Left and Top, and both of those must have values.
			Table table = new Table(new float[] { 9, 8, 8, 8, 8 })
						  .SetHeight(60f)
						  .SetRelativePosition(
							  _model.CuadroAsistencia.Left.Value,
							  _model.CuadroAsistencia.Top.Value,
							  0,
							  0)
						  .SetHorizontalAlignment(HorizontalAlignment.CENTER);

			// Header cells use bold white 10-point text on dark blue with 2-point blue borders on
			// all sides.
			var titleCellStyle = new Style().SetBold()
											.SetBorderTop(new SolidBorder(new DeviceRgb(0, 112, 192), 2f))
											.SetBorderBottom(new SolidBorder(new DeviceRgb(0, 112, 192), 2.0f))
											.SetBorderLeft(new SolidBorder(new DeviceRgb(0, 112, 192), 2f))
											.SetBorderRight(new SolidBorder(new DeviceRgb(0, 112, 192), 2f))
											.SetTextAlignment(TextAlignment.CENTER)
											.SetPaddingTop(PADDING_TOP)
											.SetPaddingBottom(PADDING_BOTTOM)
											.SetPaddingLeft(PADDING_LEFT)
											.SetPaddingRight(PADDING_RIGHT)
											.SetFont(pdfFontBold)
											.SetFontSize(10)
											.SetBackgroundColor(new DeviceRgb(0, 51, 153))
											.SetFontColor(new DeviceRgb(255, 255, 255))
											.SetVerticalAlignment(VerticalAlignment.MIDDLE);

			// Data cells use the same borders with 8-point regular text and 4-point padding.
			var otherCellStyle = new Style().SetBorderTop(new SolidBorder(new DeviceRgb(0, 112, 192), 2f))
											.SetBorderBottom(new SolidBorder(
																 new DeviceRgb(0, 112, 192), 2.0f))
											.SetBorderLeft(new SolidBorder(new DeviceRgb(0, 112, 192), 2f))
											.SetBorderRight(new SolidBorder(new DeviceRgb(0, 112, 192), 2f))
											.SetTextAlignment(TextAlignment.CENTER)
											.SetPaddings(4, 4, 4, 4)
											.SetFont(pdfFont)
											.SetFontSize(8)
											.SetVerticalAlignment(VerticalAlignment.MIDDLE);

			var paraDefinition = new Paragraph("    A = Avanzado    B = BÃƒÂ¡sico    P = En proceso    I = Insuficiente ")
				.SetBold()
				.SetFont(_arialBold).SetFontSize(8);

			// The direct SetBorder call takes precedence over the borders that come from
			// otherCellStyle, so the legend cell has no border.
			table.AddCell(new Cell().Add(paraDefinition).AddStyle(otherCellStyle).SetBorder(Border.NO_BORDER));

			foreach (iText.Layout.Element.Cell Item in Headers())
			{
				// Each header paragraph sets its own font and 7-point size, which replace the cell
				// style's font and 10-point size for that text.
				table.AddCell(Item.AddStyle(titleCellStyle));
			}

			// The nine data cells follow the header order: the total first, then a count and a
			// percentage for each of the four groups. Example: a PromedioA of 45 prints as "45%".
			table.AddCell(
						 new Cell()
							 .Add(new Paragraph(Convert.ToString(_model.CuadroDatos.Cantidad)))
							 .AddStyle(otherCellStyle))
				 .AddCell(
						 new Cell()
							 .Add(new Paragraph(Convert.ToString(_model.CuadroDatos.NroA)))
							 .AddStyle(otherCellStyle))
				 .AddCell(
						 new Cell()
							 .Add(new Paragraph(_model.CuadroDatos.PromedioA + "%"))
							 .AddStyle(otherCellStyle))
				 .AddCell(
						 new Cell()
							 .Add(new Paragraph(Convert.ToString(_model.CuadroDatos.NroB)))
							 .AddStyle(otherCellStyle))
				 .AddCell(
						 new Cell()
							 .Add(new Paragraph(_model.CuadroDatos.PromedioB + "%"))
							 .AddStyle(otherCellStyle))
				 .AddCell(
						 new Cell()
							 .Add(new Paragraph(Convert.ToString(_model.CuadroDatos.NroP)))
							 .AddStyle(otherCellStyle))
				 .AddCell(
						 new Cell()
							 .Add(new Paragraph(_model.CuadroDatos.PromedioP + "%"))
							 .AddStyle(otherCellStyle))
				 .AddCell(
						 new Cell()
							 .Add(new Paragraph(Convert.ToString(_model.CuadroDatos.NroI)))
							 .AddStyle(otherCellStyle))
				 .AddCell(
						 new Cell()
							 .Add(new Paragraph(_model.CuadroDatos.PromedioI + "%"))
							 .AddStyle(otherCellStyle));

			return table;
		}

		/// <summary>
		/// A fresh set of nine cells is built on each call, so styles added in StatisticalTable
		/// never carry over to another table.
		/// </summary>
		private IEnumerable<iText.Layout.Element.Cell> Headers()
		{
			return new Cell[]
			{
				new Cell().Add(new Paragraph("Total\nEstudiantes").SetFont(_arialNormal).SetFontSize(7)),
				new Cell().Add(
							  new Paragraph("NÃ‚Â° Estudiantes\nANP")
								  .SetFont(_arialNormal)
								  .SetFontSize(7)),
				new Cell().Add(new Paragraph("Promedio\nANP").SetFont(_arialNormal).SetFontSize(7)),
				new Cell().Add(
							  new Paragraph("NÃ‚Â° Estudiantes\nAEP")
								  .SetFont(_arialNormal)
								  .SetFontSize(7)),
				new Cell().Add(new Paragraph("Promedio\nAEP").SetFont(_arialNormal).SetFontSize(7)),
				new Cell().Add(
							  new Paragraph("NÃ‚Â° Estudiantes\nP. PROCESO")
								  .SetFont(_arialNormal)
								  .SetFontSize(7)),
				new Cell().Add(
							  new Paragraph("Promedio\nP. PROCESO")
								  .SetFont(_arialNormal)
								  .SetFontSize(7)),
				new Cell().Add(
							  new Paragraph("NÃ‚Â° Estudiantes\nNO ALCANZÃƒâ€œ LOS OBJETIVOS")
								  .SetFont(_arialNormal)
								  .SetFontSize(7)),
				new Cell().Add(
							  new Paragraph("Promedio\nNO ALCANZÃƒâ€œ LOS\nOBJETIVOS")
								  .SetFont(_arialNormal)
								  .SetFontSize(7))
			};
		}

		/// <summary>
		/// Closes the layout document before the PDF document. Compose already calls this method.
		/// </summary>
		public void CloseDocument()
		{
			_generatorDocument.Close();
			_pdfDocument.Close();
		}
	}
}
