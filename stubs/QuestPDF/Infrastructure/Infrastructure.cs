// Stands in for QuestPDF.Infrastructure: the document and component contracts, units, licence type and metadata.
using System;
using QuestPDF.Drawing;

namespace QuestPDF.Infrastructure
{
    public enum LicenseType
    {
        Community
    }

    public enum Unit
    {
        Point,
        Centimetre,
        Inch
    }

    /// <summary>
    /// A slot in the layout tree that holds exactly one child: a decoration, a layout or content.
    /// </summary>
    public interface IContainer
    {
    }

    public interface IDocumentContainer
    {
    }

    public interface IComponent
    {
        void Compose(IContainer container);
    }

    public interface IDocument
    {
        void Compose(IDocumentContainer container);

        DocumentMetadata GetMetadata();

        DocumentSettings GetSettings();
    }

    public class DocumentMetadata
    {
        public string Title { get; set; }
        public string Author { get; set; }
        public string Subject { get; set; }
        public string Keywords { get; set; }
        public string Creator { get; set; }
        public string Producer { get; set; }
        public DateTimeOffset CreationDate { get; set; } = DateTimeOffset.Now;
        public DateTimeOffset ModifiedDate { get; set; } = DateTimeOffset.Now;
    }

    public class DocumentSettings
    {
        public static DocumentSettings Default => new DocumentSettings();
    }

    internal static class UnitConversion
    {
        internal static float ToPoints(float value, Unit unit)
        {
            switch (unit)
            {
                case Unit.Centimetre:
                    return value * 72f / 2.54f;
                case Unit.Inch:
                    return value * 72f;
                default:
                    return value;
            }
        }
    }
}
