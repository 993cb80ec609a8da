// Stands in for QuestPDF's global Settings (the licence the documents set before generating).
using QuestPDF.Infrastructure;

namespace QuestPDF
{
    public static class Settings
    {
        public static LicenseType? License { get; set; }
    }
}
