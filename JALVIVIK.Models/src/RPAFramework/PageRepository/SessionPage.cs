/*
 * Picks a session row from a table. Each row matched by the XPath locator is split into td cells,
 * the fourth cell's text is compared with a code, and on the first match the button inside the
 * seventh cell is clicked. Both SelectRol overloads do this, one taking the code directly and one
 * reading RolSession.Sie.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JALVIVIK.Models.RPAFramework.Models;
using OpenQA.Selenium;

namespace JALVIVIK.Models.RPAFramework.PageRepository
{
    public class SessionPage : BasePage, IPostLoginPage
    {
        private readonly By _linkListRows = By.XPath(n.fk(469336433));
        private readonly By _linkTagTd = By.TagName(n.fk(469339792));
        private readonly By _linkBtnSelect = By.TagName(n.fk(469368506));
        public SessionPage(IWebDriver driver) : base(driver) { }
        
        public bool IsCorrectPage()
        {
            return _driver.Url.Contains(n.fk(469343170));
        }
        /// <summary>
        /// Seleccionar rol.
        /// </summary>
        /// <param name="codSie"></param>
        public void SelectRol(string codSie)
        {
            foreach (IWebElement row in GetElements(_linkListRows))
            {
                IEnumerable<IWebElement> items = row.FindElements(_linkTagTd);
                //posicion seleccionar, codigo sie.
                if (items.ElementAt(3).Text.Equals(codSie))
                {
                    items.ElementAt(6).FindElement(_linkBtnSelect).Click();
                    // Only the first matching row is clicked. If no row matches, the method
                    // returns without clicking and without signalling.
                    return;
                }
            }
        }

        /// <summary>
        /// Seleccionar rol.
        /// </summary>
        /// <param name="session"></param>
        public void SelectRol(RolSession session)
        {
            foreach (IWebElement row in GetElements(_linkListRows))
            {
                IEnumerable<IWebElement> items = row.FindElements(_linkTagTd);
                //posicion seleccionar, codigo sie.
                if (items.ElementAt(3).Text.Equals(session.Sie))
                {
                    items.ElementAt(6).FindElement(_linkBtnSelect).Click();
                    return;
                }
            }
        }
    }
}
