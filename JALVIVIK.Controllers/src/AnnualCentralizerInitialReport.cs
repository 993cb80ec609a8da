/*
 * Writes a PDF report through the PdfReportGenerator base. The constructor passes the paper size,
 * the orientation and the margins converted to points, then attaches page handlers that draw a
 * header and a footer on each page. AddContent enlarges the body margins by the handlers' heights
 * and adds the grade table, the place-and-date block and the signature, in that order. AddMetadata
 * layers title, subject and creator over the base metadata.
 */
using System.Linq;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Infrastructure;
using JALVIVIK.Models.Models;
using iText.Kernel.Geom;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;
using iText.Layout.Renderer;

namespace JALVIVIK.Controllers;

public class AnnualCentralizerInitialReport : PdfReportGenerator
{
    private readonly PageSettings _pageSettings;
    private readonly PdfReportData _reportData;

    public AnnualCentralizerInitialReport(
        string filePath, PageSettings pageSettings, PdfReportData reportData) :
        base(
            filePath,
            new PageSize(pageSettings.PaperSize.Width, pageSettings.PaperSize.Height),
            pageSettings.Landscape,
            Util.ToPoints(pageSettings.Margins.Left),
            Util.ToPoints(pageSettings.Margins.Top),
            Util.ToPoints(pageSettings.Margins.Right),
            Util.ToPoints(pageSettings.Margins.Bottom))
    {
        _pageSettings = pageSettings;
        _reportData = reportData;
        // Built after base construction, since both handlers take Document, which the base
        // creates. They receive the margins as stored, not passed through Util.ToPoints.
        StartPageHandler = new DefaultStartPageHandler(Document,
            pageSettings.Margins.Left, pageSettings.Margins.Top,
            pageSettings.Margins.Right, pageSettings.Margins.Bottom,
            _reportData.Logo1.ToArray(), _reportData.Logo2.ToArray(),
            _reportData.Distrito, _reportData.UnidadEducativa, _reportData.Nivel,
            _reportData.Grado, _reportData.Area, _reportData.Profesor,
            _reportData.Idc, _reportData.Titulo);
        EndPageHandler = new DefaultEndPageHandler(Document,
            pageSettings.Margins.Left, pageSettings.Margins.Top,
            pageSettings.Margins.Right, pageSettings.Margins.Bottom,
            _reportData.PiePagina);
    }

    protected float GetEffectivePageWidth()
    {
        // Width in points between the converted side margins; if each side margin converts to 36
        // points, a 612-point page gives 540.
        return PdfDocument.GetDefaultPageSize().GetWidth() - Util.ToPoints(_pageSettings.Margins.Left) - Util.ToPoints(_pageSettings.Margins.Right);
    }

    protected float GetEffectivePageHeight()
    {
        return PdfDocument.GetDefaultPageSize().GetHeight() - Util.ToPoints(_pageSettings.Margins.Top) - Util.ToPoints(_pageSettings.Margins.Bottom);
    }

    protected override void AddContent()
    {
        // Must run before the first Add so every body element clears the header and footer; iText
        // takes these margins in the order top, right, bottom, left.
        Document.SetMargins(Util.ToPoints(_pageSettings.Margins.Top) + StartPageHandler.GetHeaderHeight(),
            Util.ToPoints(_pageSettings.Margins.Right),
            Util.ToPoints(_pageSettings.Margins.Bottom) + EndPageHandler.GetFooterHeight(),
            Util.ToPoints(_pageSettings.Margins.Left));

        Document.Add(
            new TablePart(_reportData.TableDatos, PdfDocument, Document).Compose());
        Document.Add(new PlaceDatePart(_reportData.LugarFecha).Compose());
        Document.Add(new SignPart(_reportData.Profesor).Compose());
    }

    protected override void AddMetadata()
    {
        base.AddMetadata();
        PdfDocument.GetDocumentInfo()
            .SetTitle("JALVIVIK Reports")
            .SetSubject("JALVIVIK Reports")
            .SetCreator("JALVIVIK Software");
    }
}
