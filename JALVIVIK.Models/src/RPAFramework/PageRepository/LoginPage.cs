/*
 * Drives a login form through Selenium. It navigates to a fixed URL, types a user name and
 * password into fields found by their name attribute, optionally clicks a validate-data link, then
 * clicks sign-in. Both Login overloads fill the fields before any click.
 */
using JALVIVIK.Models.RPAFramework.Models;
using OpenQA.Selenium;

namespace JALVIVIK.Models.RPAFramework.PageRepository
{
    public class LoginPage : BasePage
    {
        /// <summary>
        /// Target of GoToLoginPage. The locators below are built once per page object and are only
        /// looked up against the current page when a method uses them.
        /// </summary>
        private readonly string _pageUrl = n.fk(469342716);

        private readonly By _txtUserName = By.Name(n.fk(469342624));
        private readonly By _txtPassword = By.Name(n.fk(469342640));
        private readonly By _btnLoginSignIn = By.CssSelector(n.fk(469342528));
        private readonly By _linkValidateData = By.CssSelector(n.fk(469342474));

        public LoginPage(IWebDriver driver) : base(driver) { }

        public void GoToLoginPage()
        {
            _driver.Navigate().GoToUrl(_pageUrl);
        }

        public void SetUser(string user)
        {
            SendKeys(_txtUserName, user);
        }

        public void SetPassword(string password)
        {
            SendKeys(_txtPassword, password);
        }

        public void ClickValidate()
        {
            Click(_linkValidateData);
        }

        public void ClickSignInButton()
        {
            Click(_btnLoginSignIn);
        }

        public void Login(string user, string password)
        {
            SetUser(user);
            SetPassword(password);
            // This overload always clicks the validate link, while the credential overload makes
            // that click depend on ValidateData.
            ClickValidate();
            ClickSignInButton();
        }

        /// <summary>
        /// Login en la pagina con validacion de datos.
        /// </summary>
        /// <param name="credential"></param>
        public void Login(LoginCredentials credential)
        {
            SetUser(credential.Username);
            SetPassword(credential.Password);
            // When ValidateData is false, sign-in follows the password entry directly.
            if (credential.ValidateData)
            {
                ClickValidate();
            }
            ClickSignInButton();
        }

    }
}
