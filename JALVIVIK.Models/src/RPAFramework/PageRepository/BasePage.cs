namespace JALVIVIK.Models.RPAFramework.PageRepository
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using JALVIVIK.Models.RPAFramework.Common;
    using JALVIVIK.Packages.Tables;

    using OpenQA.Selenium;
    using OpenQA.Selenium.Support.Extensions;
    using OpenQA.Selenium.Support.UI;

    using ExpectedConditions = JALVIVIK.Models.RPAFramework.Common.ExpectedConditions;

    /// <summary>
    /// Base for page objects: holds the driver and the wait, click, type and script helpers every
    /// page uses.
    /// </summary>
    public class BasePage : IPage
    {
        /// <summary>
        /// Reference to the page
        /// </summary>
        protected readonly IWebDriver _driver;

        /// <summary>
        /// Initializes a new instance of the <see cref="BasePage"/> class.
        /// </summary>
        /// <param name="driver">
        /// The driver.
        /// </param>
        protected BasePage(IWebDriver driver)
        {
            this._driver = driver;
        }

        /// <summary>
        /// The wait until element visible.
        /// </summary>
        /// <param name="by">
        /// The by.
        /// </param>
        protected void WaitUntilElementVisible(By by)
        {
            // Waits up to 60 seconds for the element to be clickable, which is stricter than
            // visible; on timeout WebDriverWait throws and the caller's action never runs.
            WebDriverWait wait = new WebDriverWait(this._driver, TimeSpan.FromSeconds(60));
            wait.Until(ExpectedConditions.ElementToBeClickable(by));
        }

        /// <summary>
        /// The get value of element.
        /// </summary>
        /// <param name="by">
        /// The by.
        /// </param>
        /// <returns>
        /// The <see cref="IEnumerable"/>.
        /// </returns>
        protected IEnumerable<IWebElement> GetElements(By by)
        {
            // Wait until element visible.
            WaitUntilElementVisible(by);

            // The wait only proves the first match is clickable; FindElements returns whatever
            // matches at this moment, including elements that are still hidden.
            return this._driver.FindElements(by);
        }

        /// <summary>
        /// The get value of element.
        /// </summary>
        /// <param name="by">
        /// The by.
        /// </param>
        /// <returns>
        /// The value of element.
        /// </returns>
        protected IWebElement GetElement(By by)
        {
            // Wait until element visible.
            WaitUntilElementVisible(by);

            return this._driver.FindElement(by);
        }

        /// <summary>
        /// The implicit wait the page.
        /// </summary>
        /// <param name="seconds">
        /// The seconds.
        /// </param>
        protected void ImplicitWait(int seconds = 10)
        {
            // The implicit wait is set on the driver, so it stays in force for every later lookup
            // on every page that shares this driver.
            this._driver.Manage().Timeouts().ImplicitWait = TimeSpan.FromSeconds(seconds);
        }

        /// <summary>
        /// Click the element.
        /// </summary>
        /// <param name="by">
        /// The by.
        /// </param>
        protected void Click(By by)
        {
            this.WaitUntilElementVisible(by);
            // The element is looked up again after the wait, so a node re-rendered meanwhile is
            // found fresh.
            this._driver.FindElement(by).Click();
        }

        /// <summary>
        /// Send text the element.
        /// </summary>
        /// <param name="by">
        /// The by.
        /// </param>
        /// <param name="text">
        /// The text.
        /// </param>
        protected void SendKeys(By by, string text)
        {
            this.WaitUntilElementVisible(by);
            this._driver.FindElement(by).SendKeys(text);
        }

        /// <summary>
        /// Wait until loading circle of page is disappeared.
        /// </summary>
        protected void WaitUntilInvisibilityOfElementLocated(By by)
        {
            WebDriverWait wait = new WebDriverWait(this._driver, TimeSpan.FromSeconds(60));
            // Used for loading overlays: returns once the element is hidden or gone, and throws
            // after 60 seconds.
            wait.Until(ExpectedConditions.InvisibilityOfElementLocated(by));
        }

        /// <summary>
        /// The execute js.
        /// </summary>
        /// <param name="element">
        /// The element.
        /// </param>
        /// <returns>
        /// The values of the table.
        /// </returns>
        protected object[,] ExecuteJs(IWebElement element)
        {
            // The script is expected to return "values" as a flat list and "rowIndexs" as the cell
            // count of each row; a missing key throws KeyNotFoundException.
            var objects =
                ((IJavaScriptExecutor)this._driver).ExecuteScript(Scripts.GetData, element) as
                Dictionary<string, object>;
            var values = objects["values"] as System.Collections.ObjectModel.ReadOnlyCollection<object>;
            var valueArray = values.ToArray();
            var rowIndexs = objects["rowIndexs"] as System.Collections.ObjectModel.ReadOnlyCollection<object>;
            var rowIndx = (from cell in rowIndexs select Convert.ToInt32(cell)).ToArray();
            var columnCount = 0;
            foreach (var rowWidth in rowIndx)
            {
                if (rowWidth > columnCount)
                {
                    // The widest row sets the second dimension, so shorter rows leave their
                    // trailing slots null.
                    columnCount = rowWidth;
                }
            }
            // One row for each entry in rowIndexs, so ragged tables keep all their rows.
            var rowCount = rowIndx.Length;
            // One-based array to match Excel-style indexing, laid out as [row, column], e.g.
            // [1..2, 1..4].
            var arr = (object[,])Array.CreateInstance(typeof(object), new[] { rowCount, columnCount }, new[] { 1, 1 });
            var valueIndex = 0;
            for (var i = 1; i <= rowCount; i++)
            {
                var maxCellByRow = rowIndx[i - 1];
                for (var j = 1; j <= maxCellByRow; j++)
                {
                    // Reads values in order, taking exactly as many cells from each row as that
                    // row reports.
                    arr[i, j] = valueArray[valueIndex++];
                }
            }

            return arr;
        }

        /// <summary>
        /// Turns the script output into a Table: the first row-width values are the headers and
        /// everything after them is data.
        /// </summary>
        protected Table ExecuteJs_v2(IWebElement element)
        {
            var objects =
                    ((IJavaScriptExecutor)this._driver).ExecuteScript(Scripts.GetData, element) as
                    Dictionary<string, object>;
            var values = objects["values"] as System.Collections.ObjectModel.ReadOnlyCollection<object>;
            var rowIndexs = objects["rowIndexs"] as System.Collections.ObjectModel.ReadOnlyCollection<object>;
            var rowIndx = rowIndexs.ToArray().Select(cell => Convert.ToInt32(cell)).ToArray();
            var columnCount = rowIndx.Max();
            var rowCount = values.Count() / columnCount;
            // Cast<string> throws if any header cell comes back as something other than a string.
            var headers = (from si in values.ToArray() select si).Take(columnCount).Cast<string>();
            var dataValues = (from si in values.ToArray() select si).Skip(columnCount);
            return new Table(headers.ToArray(),dataValues.ToArray());
        }

        protected object ExecuteJs(string script)
        {
            return ((IJavaScriptExecutor)this._driver).ExecuteScript(script);
        }

        protected object ExecuteJs2(string script)
        {
            var jScript = (IJavaScriptExecutor)this._driver;
            var timeout = TimeSpan.FromSeconds(120);
            var wait = new WebDriverWait(this._driver, timeout);
            // Re-runs the script for up to 120 seconds until it returns true; a null result throws
            // inside the condition, and a timeout throws rather than returning false.
            wait.Until(d => jScript.ExecuteScript(script).Equals(true));

            return true;
        }

        protected bool ExistChildren(IWebElement element)
        {
            return (bool)((IJavaScriptExecutor)this._driver).ExecuteScript(Scripts.ExistChildren, element);
        }
    }
}
