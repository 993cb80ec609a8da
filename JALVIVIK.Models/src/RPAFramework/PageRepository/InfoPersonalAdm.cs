namespace JALVIVIK.Models.RPAFramework.PageRepository
{
    using OpenQA.Selenium;

    /// <summary>
    /// Page object for the administrative staff screen; it adds nothing to BasePage.
    /// </summary>
    public class InfoPersonalAdm : BasePage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InfoPersonalAdm"/> class.
        /// </summary>
        /// <param name="driver">
        /// The driver.
        /// </param>
        public InfoPersonalAdm(IWebDriver driver) : base(driver)
        {
        }
    }
}
