// Stand-in for iText namespaces the callers import without using anything from them (iText.IO.Util, iText.Kernel.Pdf.Action,
// iText.Kernel.Pdf.Canvas.Draw, iText.Kernel.Pdf.Extgstate, iText.Layout.Font); each holds one internal marker so the imports resolve.
namespace iText.IO.Util
{
    internal static class NamespaceMarker
    {
    }
}

namespace iText.Kernel.Pdf.Action
{
    internal static class NamespaceMarker
    {
    }
}

namespace iText.Kernel.Pdf.Canvas.Draw
{
    internal static class NamespaceMarker
    {
    }
}

namespace iText.Kernel.Pdf.Extgstate
{
    internal static class NamespaceMarker
    {
    }
}

namespace iText.Layout.Font
{
    internal static class NamespaceMarker
    {
    }
}
