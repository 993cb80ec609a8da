namespace JALVIVIK.Models.RPAFramework.PageRepository
{
    using OpenQA.Selenium;

    /// <summary>
    /// Page object for the school information screen; it adds nothing to BasePage.
    /// </summary>
    public class InfoEducativa : BasePage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InfoEducativa"/> class.
        /// </summary>
        /// <param name="driver">
        /// The driver.
        /// </param>
        public InfoEducativa(IWebDriver driver) : base(driver)
        {
        }
    }
}
