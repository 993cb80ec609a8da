namespace JALVIVIK.Presentation
{
    /// <summary>
    /// The levels the main window tells apart; ToString gives the level's abbreviation as the
    /// levels catalog writes it in Nivel.abreviatura.
    /// </summary>
    public sealed class NivelEnum
    {
        public static readonly NivelEnum INI = new NivelEnum("I");
        public static readonly NivelEnum SEC = new NivelEnum("S");

        private readonly string _abreviatura;

        private NivelEnum(string abreviatura)
        {
            _abreviatura = abreviatura;
        }

        public override string ToString()
        {
            return _abreviatura;
        }
    }

    /// <summary>
    /// Keys of Parametro.NotasMinimas: no dimension, then the three grading dimensions in order.
    /// </summary>
    public enum Notas
    {
        Ninguna = 0,
        Dimension1 = 1,
        Dimension2 = 2,
        Dimension3 = 3
    }

    /// <summary>
    /// The program's name, which names the yearly folder of grade books in the user's documents,
    /// and the address of its update feed.
    /// </summary>
    public static class ProductInfo
    {
        public static string Description
        {
            get { return "JALVIVIK"; }
        }

        // The update feed, read from the program's profile (section "Hosts", entry "Update"), so a
        // run can point it elsewhere; the code's address is the default.
        public static string Uri
        {
            get { return new JALVIVIK.Packages.Configuration.Xml(System.IO.Path.Combine(JALVIVIK.Models.Paths.AppDataPath, "configcp.xml")).GetValue("Hosts", "Update", "https://updates.example/update/update2.xml"); }
        }
    }
}
