using OpenQA.Selenium;
using System;

namespace JALVIVIK.Models.RPAFramework.Common
{
    /// <summary>
    /// Stateless wait predicates for WebDriverWait.Until, which keeps polling while a delegate
    /// returns null or false and stops at the first non-null or true result.
    /// </summary>
    public sealed class ExpectedConditions
    {
        /// <summary>
        /// All members are static, so instances are never needed.
        /// </summary>
        private ExpectedConditions()
        {
        }
   
        //
        // Summary:
        //     A private method to handle the checking of whether a webelement is displayed
        //
        // Parameters:
        //   element:
        //     The webelement to inspect
        //
        // Returns:
        //     The current webelement if it is displayed for use in subsequent lambda expressions
        private static IWebElement WebElementIfDisplayed(IWebElement element)
        {
            // Returning null rather than throwing tells the wait to poll again.
            if (!element.Displayed)
            {
                return null;
            }

            return element;
        }

        //
        // Summary:
        //     An expectation for checking an element is visible and enabled such that you can
        //     click it.
        //
        // Parameters:
        //   locator:
        //     The Locator of the element to check for.
        //
        // Returns:
        //     The OpenQA.Selenium.IWebElement once it is located and visible.
        public static Func<IWebDriver, IWebElement> ElementToBeClickable(By locator)
        {
            // FindElement throws when nothing matches. With the 60-second implicit wait from
            // WebDriverFactory, each poll may block that long before throwing.
            return delegate (IWebDriver driver)
            {
                IWebElement webElement = ExpectedConditions.WebElementIfDisplayed(driver.FindElement(locator));
                // Displayed is checked first, so Enabled is only read on a shown element.
                if (webElement != null && webElement.Enabled)
                {
                    return webElement;
                }

                return null;
            };
        }

        //
        // Summary:
        //     An expectation for checking an element is visible and enabled such that you can
        //     click it.
        //
        // Parameters:
        //   element:
        //     The element to check for clickability.
        //
        // Returns:
        //     The OpenQA.Selenium.IWebElement once it is located and visible.
        public static Func<IWebDriver, IWebElement> ElementToBeClickable(IWebElement element)
        {
            // The element is captured once. If the page replaces it, Displayed throws instead of
            // this returning null.
            return delegate
            {
                IWebElement webElement = ExpectedConditions.WebElementIfDisplayed(element);
                if (webElement != null && webElement.Enabled)
                {
                    return webElement;
                }

                return null;
            };
        }

        //
        // Summary:
        //     An expectation for checking that an element is present on the DOM of a page and
        //     visible. Visibility means that the element is not only displayed but also has
        //     a height and width that is greater than 0.
        //
        // Parameters:
        //   locator:
        //     Locator used to find the element.
        //
        // Returns:
        //     The OpenQA.Selenium.IWebElement once it is located and visible.
        public static Func<IWebDriver, IWebElement> ElementIsVisible(By locator)
        {
            return delegate (IWebDriver driver)
            {
                IWebElement webElement = ExpectedConditions.WebElementIfDisplayed(driver.FindElement(locator));
                // Sizes are never negative, so the product is positive only when both sides are. A
                // 0x20 element counts as not visible.
                if (webElement != null && webElement.Size.Height * webElement.Size.Width > 0)
                {
                    return webElement;
                }

                return null;
            };
        }

        //
        // Summary:
        //     An expectation checking that a located element is not displayed.
        //
        // Parameters:
        //   locator:
        //     Locator used to find the element
        //
        // Returns:
        //     True if element is not displayed, otherwise false.
        public static Func<IWebDriver, bool> InvisibilityOfElementLocated(By locator)
        {
            // An element that is absent from the page, or removed while being read, counts as
            // not displayed and yields true, as does a present but hidden element.
            return delegate (IWebDriver driver)
            {
                try
                {
                    return !driver.FindElement(locator).Displayed;
                }
                catch (NoSuchElementException)
                {
                    return true;
                }
                catch (StaleElementReferenceException)
                {
                    return true;
                }
            };
        }


    }
}
