/*
 * Clicks a single role link found by CSS selector; SelectRole forwards to ClickRoleTeacher, so
 * both methods click the same element.
 */
using OpenQA.Selenium;

namespace JALVIVIK.Models.RPAFramework.PageRepository
{
    public class RolePage : BasePage
    {
        private readonly By _link_role_teacher = By.CssSelector(n.fk(469342745));

        public RolePage(IWebDriver driver) : base(driver) { }

        public void ClickRoleTeacher()
        {
            Click(_link_role_teacher);
        }

        public void SelectRole(string user)
        {
            ClickRoleTeacher();
        }
    }
}
