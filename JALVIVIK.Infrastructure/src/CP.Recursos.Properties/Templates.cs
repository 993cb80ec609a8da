using System.IO;

namespace CP.Recursos.Properties
{
    /// <summary>
    /// Document templates shipped inside the assembly.
    /// </summary>
    public static class Templates
    {
        /// <summary>
        /// The Word (.docx) form of the indicators of the initial level.
        /// </summary>
        public static byte[] INDICADORES_NIVEL_INICIAL
        {
            get
            {
                using (Stream stream = typeof(Templates).Assembly.GetManifestResourceStream("CP.Recursos.Properties.INDICADORES_NIVEL_INICIAL.docx"))
                using (var memory = new MemoryStream())
                {
                    stream.CopyTo(memory);
                    return memory.ToArray();
                }
            }
        }
    }
}
