using System;
using JALVIVIK.Models.Enums;
using OpenQA.Selenium;

namespace JALVIVIK.Models.RPAFramework.Common
{
    /// <summary>
    /// Holds the one browser session the presenters drive: the browser id (Browser.Id) and the
    /// download folder are set before LaunchBrowser, and Teardown closes the session.
    /// </summary>
    public class DriverUtilities
    {
        public static IWebDriver driver;

        public static string browser;

        public static string folderDownload;

        public static void LaunchBrowser()
        {
            var browserType = browser == "MicrosoftEdge"
                ? BrowserType.Edge
                : (BrowserType)Enum.Parse(typeof(BrowserType), browser, true);
            driver = WebDriverFactory.CreateDriver(browserType, true, folderDownload);
        }

        public static void NavigateToURL(string url)
        {
            driver.Navigate().GoToUrl(url);
        }

        public static string GetURL()
        {
            return driver.Url;
        }

        /// <summary>
        /// Callers may run it twice for one session; the second call finds no driver.
        /// </summary>
        public static void Teardown()
        {
            if (driver != null)
            {
                driver.Quit();
                driver = null;
            }
        }
    }
}
