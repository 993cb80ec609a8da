// Stands in for the QuestPDF.Previewer namespace, which the code imports but never calls; it only has to exist.
namespace QuestPDF.Previewer
{
    internal static class PreviewerNamespace
    {
    }
}
