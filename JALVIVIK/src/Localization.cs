/*
 * Texts of the course dialogs' messages.
 */
namespace CP.Localization
{
    internal static class Resources
    {
        internal static class DialogMessages
        {
            /// <summary>
            /// Each piece carries its own edge spaces or final period, so text placed between the
            /// pieces needs none of its own.
            /// </summary>
            public const string ExistsCourseSelected = "Ya existe el curso ";
            public const string Parallel = " paralelo ";
            public const string ChooseAnotherCourse = ". Elija otro curso.";
            public const string Error = "Error";
        }
    }
}
