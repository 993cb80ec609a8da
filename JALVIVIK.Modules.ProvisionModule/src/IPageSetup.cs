/*
 * Settable contract for a page layout: four margins typed as strings, four paddings typed as
 * floats, a boolean orientation, a page scale, a paper size, header and body fonts, an alternate
 * color, and two integer settings, ClampLines and WidthColumnName.
 */
using JALVIVIK.Models.Models;

namespace JALVIVIK.Modules.ProvisionModule
{
    public interface IPageSetup
    {
        string MarginLeft { get; set;}
        string MarginRight { get; set; }
        string MarginTop { get; set; }
        string MarginBottom { get; set; }
        bool Orientation { get; set; }
        float ScalePage { get; set; }
        PaperSize PaperSize { get; set; }
        CFont Header { get; set; }
        CFont Body { get; set; }
        CColor AlternateColor { get; set; }
        float PaddingLeft { get; set; }
        float PaddingRight { get; set; }
        float PaddingTop { get; set; }
        float PaddingBottom { get; set; }
        int ClampLines { get; set; }
        int WidthColumnName { get; set; }
    }
}
