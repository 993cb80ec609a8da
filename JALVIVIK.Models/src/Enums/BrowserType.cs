namespace JALVIVIK.Models.Enums
{
    /// <summary>
    /// Los tipos de navegador soportados por el framework de automatización
    /// </summary>
    public enum BrowserType
    {
        /// <summary>
        /// Internet Explorer
        /// </summary>
        IE,
        /// <summary>
        /// Google Chrome
        /// </summary>
        Chrome,
        /// <summary>
        /// Mozilla Firefox
        /// </summary>
        Firefox,
        /// <summary>
        /// Microsoft Edge
        /// </summary>
        Edge,
        /// <summary>
        /// Opera
        /// </summary>
        Opera,
        /// <summary>
        /// Brave
        /// </summary>
        Brave,
        /// <summary>
        /// Modo Headless de Chrome
        /// </summary>
        ChromeHeadless,
        /// <summary>
        /// Driver que simula un navegador sin interfaz gráfica
        /// </summary>
        PhantomJS
    }
}
