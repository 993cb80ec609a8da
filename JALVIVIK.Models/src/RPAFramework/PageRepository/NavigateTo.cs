/*
 * Keeps one lazily built page object per page type for the driver held in DriverUtilities.driver,
 * so callers share a single instance through a property instead of constructing pages themselves.
 * A property reads the driver only when its field is null, so each page stays bound to whichever
 * driver was current when it was first requested. Clear empties every cached field, and the next
 * property access builds a new page against the driver current at that moment.
 */
using JALVIVIK.Models.RPAFramework.Common;

namespace JALVIVIK.Models.RPAFramework.PageRepository
{
    /// <summary>
    /// Caches one page object per type, all bound to DriverUtilities.driver at first access.
    /// </summary>
    public static class NavigateTo
    {
        /// <summary>
        /// Backing fields, one per page type; null means the page has not been built yet or was
        /// reset by Clear.
        /// </summary>
        private static LoginPage _pageLogin;
        private static InfoEstudiante _pageInfoEstudiante;
        private static InfoMaestro _infoMaestro;
        private static InfoEducativa _infoEducativa;
        private static InfoPersonalAdm _infPersonalAdm;
        private static SessionPage _pageSession;
        private static RolePage _pageRole;
        private static RecibidosPage _pageMenu;
        /// <summary>
        /// Call this after the driver is replaced, or cached pages keep pointing at the old driver.
        /// </summary>
        public static void Clear()
        {
            // Only the cached references are dropped; the driver itself and the old page objects
            // are not touched here.
            _pageLogin = null;
            _pageRole = null;
            _pageMenu = null;
            _pageInfoEstudiante = null;
            _pageSession = null;
            _infoEducativa = null;
            _infoMaestro = null;
            _infPersonalAdm = null;
        }
        /// <summary>
        /// Lazily created; the instance is reused until Clear resets the cache.
        /// </summary>
        public static LoginPage AppLoginPage
        {
            get
            {
                // The null check is the only guard, so a page is constructed at most once between
                // Clear calls, and DriverUtilities.driver is read only at that moment.
                if (_pageLogin == null)
                {
                    _pageLogin = new LoginPage(DriverUtilities.driver);
                }

                return _pageLogin;
            }
        }

        public static RolePage AppRolePage
        {
            get
            {
                if (_pageRole == null)
                {
                    _pageRole = new RolePage(DriverUtilities.driver);
                }
                return _pageRole;
            }
        }

        /// <summary>
        /// The property and field say menu, but the page type is RecibidosPage; callers get the
        /// same RecibidosPage instance on every access.
        /// </summary>
        public static RecibidosPage AppMenuPage
        {
            get
            {
                if (_pageMenu == null)
                {
                    _pageMenu = new RecibidosPage(DriverUtilities.driver);
                }
                return _pageMenu;
            }
        }

        public static InfoEstudiante AppInfoEstudiantePage
        {
            get
            {
                if (_pageInfoEstudiante == null)
                {
                    _pageInfoEstudiante = new InfoEstudiante(DriverUtilities.driver);
                }
                return _pageInfoEstudiante;
            }
        }
        public static SessionPage AppSessionPage
        {
            get
            {
                if (_pageSession == null)
                {
                    _pageSession = new SessionPage(DriverUtilities.driver);
                }
                return _pageSession;
            }
        }
        public static InfoEducativa AppInfoEducativaPage
        {
            get
            {
                if (_infoEducativa == null)
                {
                    _infoEducativa = new InfoEducativa(DriverUtilities.driver);
                }
                return _infoEducativa;
            }
        }
        public static InfoMaestro AppInfoMaestroPage
        {
            get
            {
                if (_infoMaestro == null)
                {
                    _infoMaestro = new InfoMaestro(DriverUtilities.driver);
                }
                return _infoMaestro;
            }
        }

        /// <summary>
        /// Backed by _infPersonalAdm, which Clear resets along with the other seven fields.
        /// </summary>
        public static InfoPersonalAdm AppInfoPersonalPage
        {
            get
            {
                if (_infPersonalAdm == null)
                {
                    _infPersonalAdm = new InfoPersonalAdm(DriverUtilities.driver);
                }
                return _infPersonalAdm;
            }
        }
    }
}
