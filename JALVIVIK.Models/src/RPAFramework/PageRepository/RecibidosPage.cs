/*
 * Wraps five clickable elements, four found by XPath and one by id, each with its own click
 * method. The workflows call SelectUnidad and then SelectEstudiantes on the same instance.
 */
using OpenQA.Selenium;

namespace JALVIVIK.Models.RPAFramework.PageRepository
{
    public class RecibidosPage : BasePage
    {
        private readonly By _linkEstudiantes = By.XPath(n.fk(469342958));
        private readonly By _linkPersonalDocente = By.XPath(n.fk(469342862));
        private readonly By _linkPersonalAdministrativo = By.XPath(n.fk(469342901));
        private readonly By _linkUnidadEducativa = By.XPath(n.fk(469342817));
        private readonly By _menuStudiantes = By.Id(n.fk(469342724));

        public RecibidosPage(IWebDriver driver) : base(driver) { }

        /// <summary>
        /// Clicks the element found by id through _menuStudiantes; in both workflows this click
        /// comes before SelectEstudiantes.
        /// </summary>
        public void SelectUnidad()
        {
            Click(_menuStudiantes);
        }

        public void SelectEstudiantes()
        {
            Click(_linkEstudiantes);
        }

        public void SelectedUnidadEducativa()
        {
            Click(_linkUnidadEducativa);
        }

        public void SelectedPersonalAdministrativo()
        {
            Click(_linkPersonalAdministrativo);
        }

        public void SelectedPersonalDocente()
        {
            Click(_linkPersonalDocente);
        }


    }
}
