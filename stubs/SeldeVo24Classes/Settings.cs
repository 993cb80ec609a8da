/*
 * Stand-in for SeldeVo24Classes.Settings: the font family the initial-level centralizer grids
 * build their fonts from, the same family the other centralizer grids use.
 */
namespace SeldeVo24Classes
{
    public static class Settings
    {
        public static string FONT_NAME { get; set; } = "Microsoft Sans Serif";
    }
}
