/*
 * Local enumerations for style settings. ApplyStyle casts BorderStyle, HorizontalAlignment and
 * VerticalAlignment to ClosedXML enums by numeric value, so the member order here must not change.
 * TextRotation values are angles in degrees.
 */
namespace Reporting.Spreadsheet
{
    public enum BorderStyle
    {
        DashDot,
        DashDotDot,
        Dashed,
        Dotted,
        Double,
        Hair,
        Medium,
        MediumDashDot,
        MediumDashDotDot,
        MediumDashed,
        None,
        SlantDashDot,
        Thick,
        Thin
    }

    /// <summary>
    /// ApplyStyle turns only Bold into a bold font.
    /// </summary>
    public enum FontWeight
    {
        Normal,
        Bold
    }

    public enum HorizontalAlignment
    {
        Center,
        CenterContinuous,
        Distributed,
        Fill,
        General,
        Justify,
        Left,
        Right
    }

    public enum TextRotation
    {
        None = 0,
        Angle15 = 15,
        Angle30 = 30,
        Angle45 = 45,
        Angle60 = 60,
        Angle75 = 75,
        Angle90 = 90
    }

    public enum VerticalAlignment
    {
        Bottom,
        Center,
        Distributed,
        Justify,
        Top
    }
}
