/*
 * Caption of the criterion dialogs' message boxes.
 */
namespace JALVIVIK.Presentation
{
    internal static class App
    {
        public const string CaptionMessage = "Criterios";
    }
}
