/*
 * Holds two iText fonts, one bold and one normal, created from the names "Arial-Bold" and "Arial"
 * in field initializers that run before the empty constructor body; each new instance creates its
 * own pair of font objects.
 */
using iText.IO.Font;
using iText.Kernel.Events;
using System.Net.Http;
using iText.IO.Image;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Layout.Element;
using iText.Layout.Properties;
using iText.Kernel.Pdf.Canvas.Draw;
using JALVIVIK.Controllers.Models;
using ImageData = iText.IO.Image.ImageData;

namespace JALVIVIK.Controllers
{
    public class PdfExtensions
    {
        public readonly PdfFont arialBold = PdfFontFactory.CreateFont("Arial-Bold");
        public readonly PdfFont arialNormal = PdfFontFactory.CreateFont("Arial");

        public PdfExtensions()
        {

        }
    }
}
