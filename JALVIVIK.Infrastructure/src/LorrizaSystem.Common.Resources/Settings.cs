namespace LorrizaSystem.Common.Resources
{
    public static class Settings
    {
        public static class Resources
        {
            /// <summary>
            /// Font family of the printed and exported pages.
            /// </summary>
            public const string FONT = "Arial";
        }
    }
}
