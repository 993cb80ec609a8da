/*
 * Checks whether the browser is on the expected page by testing its current URL for a substring,
 * and navigates to a fixed page URL.
 */
using OpenQA.Selenium;

namespace JALVIVIK.Models.RPAFramework.PageRepository
{
    /// <summary>
    /// Pagina inicial del sie.
    /// </summary>
    public class PrincipalPage : BasePage
    {
        private readonly string _pageUrl = n.fk(469342504);

        public PrincipalPage(IWebDriver driver) : base(driver) { }

        public bool IsCorrectPage()
        {
            return _driver.Url.Contains(n.fk(469342934));
        }
        public void GoToInboxPage()
        {
            _driver.Navigate().GoToUrl(_pageUrl);
        }
    }
}
