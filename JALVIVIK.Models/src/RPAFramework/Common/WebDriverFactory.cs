/*
 * Builds a ready-to-use Selenium driver for Chrome, headless Chrome, Firefox or Edge. CreateDriver
 * picks the browser and checks the configured driver folder for a binary, downloading one with
 * WebDriverManager when none is there. It then calls that browser's builder, which starts the
 * driver service from customDriverPath or the configured folder and points downloads at
 * downloadsFolder or Documents\Downloads. After the driver exists, the window is optionally
 * maximized and a 60-second implicit wait is set. Every folder lookup reads the XML profile held
 * in the static Profile field, which is loaded once when the class is first used.
 */
using JALVIVIK.Models.Enums;
using JALVIVIK.Packages.Configuration;
using WebDriverManager;
using WebDriverManager.DriverConfigs.Impl;
using WebDriverManager.Helpers;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Edge;
using OpenQA.Selenium.Firefox;
using System;
using System.IO;

namespace JALVIVIK.Models.RPAFramework.Common
{
    public static class WebDriverFactory
    {
        // The driver folders and Firefox's location are read from the program's profile (section
        // "WebDrivers"), so a driver already on the machine (e.g. in /usr/bin) is the one used.
        private static readonly IProfile Profile = new Xml(Path.Combine(Paths.AppDataPath, "configcp.xml"));

        /// <summary>
        /// Default download target, used by every builder whenever the caller passes a null
        /// downloadsFolder.
        /// </summary>
        private static string GetDownloadFolder()
        {
            return Path.Combine(Paths.DocumentsPath, "Downloads");
        }

        /// <summary>
        /// Shared by Chrome and ChromeHeadless, so both look for and download chromedriver in the
        /// same folder; the third argument is the value given when the profile has no "Chrome" key.
        /// </summary>
        private static string GetDriverPath()
        {
            return Profile.GetValue("WebDrivers", "Chrome", Path.Combine(Paths.WebDriversPath, "Chrome"));
        }

        private static string GetFirefoxDriverPath()
        {
            return Profile.GetValue("WebDrivers", "Firefox", Path.Combine(Paths.WebDriversPath, "Firefox"));
        }

        private static string GetEdgeDriverPath()
        {
            return Profile.GetValue("WebDrivers", "Edge", Path.Combine(Paths.WebDriversPath, "Edge"));
        }

        /// <summary>
        /// A driver already in the folder (with or without .exe) is used as it is.
        /// </summary>
        private static bool HasDriver(string folder, string name)
        {
            // Example: folder "/usr/bin" and name "geckodriver" match either /usr/bin/geckodriver
            // or /usr/bin/geckodriver.exe; if neither exists the caller downloads a driver.
            return File.Exists(Path.Combine(folder, name)) || File.Exists(Path.Combine(folder, name + ".exe"));
        }

        /// <summary>
        /// The presence check and the download always use the profile folder, even when
        /// customDriverPath is given; customDriverPath only changes where the service looks for the
        /// binary.
        /// </summary>
        public static IWebDriver CreateDriver(BrowserType browserType, bool maximizeWindow = true, string downloadsFolder = null, string customDriverPath = null)
        {
            IWebDriver driver;

            switch (browserType)
            {
                case BrowserType.Chrome:
                    // SetUpDriver runs first, against the same folder the service uses when
                    // customDriverPath is null, and only when that folder has no driver yet.
                    var driverManager = new DriverManager(GetDriverPath());
                    if (!HasDriver(GetDriverPath(), "chromedriver"))
                        driverManager.SetUpDriver(new ChromeConfig(), VersionResolveStrategy.MatchingBrowser, Architecture.X32);
                    driver = CreateChromeDriver(customDriverPath, downloadsFolder);
                    break;
                case BrowserType.Firefox:
                    var firefoxDriverManager = new DriverManager(GetFirefoxDriverPath());
                    if (!HasDriver(GetFirefoxDriverPath(), "geckodriver"))
                        firefoxDriverManager.SetUpDriver(new FirefoxConfig(), VersionResolveStrategy.MatchingBrowser, Architecture.X32);
                    driver = CreateFirefoxDriver(customDriverPath, downloadsFolder);
                    break;
                case BrowserType.Edge:
    
                    var edgeDriverManager = new DriverManager(GetEdgeDriverPath());
                    if (!HasDriver(GetEdgeDriverPath(), "msedgedriver"))
                        edgeDriverManager.SetUpDriver(new EdgeConfig(), VersionResolveStrategy.MatchingBrowser, Architecture.X32);
                    driver = CreateEdgeDriver(customDriverPath, downloadsFolder);
                    break;
                case BrowserType.ChromeHeadless:
                    var chromeHeadlessDriverManager = new DriverManager(GetDriverPath());
                    if (!HasDriver(GetDriverPath(), "chromedriver"))
                        chromeHeadlessDriverManager.SetUpDriver(new ChromeConfig(), VersionResolveStrategy.MatchingBrowser, Architecture.X32);
                    driver = CreateChromeHeadlessDriver(customDriverPath, downloadsFolder);
                    break;
                default:
                    // Any BrowserType value without a case here is rejected before a browser is
                    // started.
                    throw new ArgumentOutOfRangeException(nameof(browserType), browserType, null);
            }

            if (maximizeWindow)
                driver.Manage().Window.Maximize();

            // From here on, every FindElement on this driver polls for up to 60 seconds before
            // throwing NoSuchElementException. For example, an absent element makes each
            // ExpectedConditions.InvisibilityOfElementLocated check wait that long before it
            // returns true.
            driver.Manage().Timeouts().ImplicitWait = TimeSpan.FromSeconds(60);

            return driver;
        }

        private static IWebDriver CreateChromeDriver(string customDriverPath, string downloadsFolder)
        {
            // CreateDefaultService takes the folder that holds the chromedriver binary, not the
            // binary's own path.
            var driverService = ChromeDriverService.CreateDefaultService(customDriverPath ?? GetDriverPath());
            // Keeps the driver's console window from opening when the service starts.
            driverService.HideCommandPromptWindow = true;
            
            var options = new ChromeOptions();
            // This leaves the browserVersion capability unset, so any installed Chrome matches.
            options.BrowserVersion = null;

            // These preferences save files straight into the folder without a save dialog, which
            // DownloadHelper relies on when it polls that folder.
            options.AddUserProfilePreference("download.default_directory", downloadsFolder ?? GetDownloadFolder());
            options.AddUserProfilePreference("download.prompt_for_download", false);
            options.AddUserProfilePreference("download.directory_upgrade", false);
            options.AddUserProfilePreference("safebrowsing.enabled", false);
            // Dropping the enable-automation switch and the automation extension removes Chrome's
            // automation infobar.
            options.AddExcludedArgument("enable-automation");
            options.AddAdditionalChromeOption("useAutomationExtension", false);

            // In Chrome content settings, 1 means allow, so sites may show notifications without
            // asking.
            options.AddUserProfilePreference("profile.default_content_setting_values.notifications", 1);
            return new ChromeDriver(driverService, options);
        }

        private static IWebDriver CreateChromeHeadlessDriver(string customDriverPath, string downloadsFolder)
        {
            ChromeDriverService driverService = ChromeDriverService.CreateDefaultService(customDriverPath ?? GetDriverPath());

              var options = new ChromeOptions();
              // Each of the three switches is passed to Chrome on the command line; only the
              // download directory is set as a preference.
              options.AddArgument("--no-sandbox");
              options.AddArgument("--headless");
              options.AddArgument("--disable-gpu");
              options.AddUserProfilePreference("download.default_directory", downloadsFolder ?? GetDownloadFolder());

            return new ChromeDriver(driverService, options);
        }

        private static IWebDriver CreateFirefoxDriver(string customDriverPath, string downloadsFolder)
        {
            var driverService = FirefoxDriverService.CreateDefaultService(customDriverPath ?? GetFirefoxDriverPath());
            driverService.HideCommandPromptWindow = true;
            var options = new FirefoxOptions();
            // Firefox must be installed at this location, whatever customDriverPath is.
            options.BrowserExecutableLocation = Profile.GetValue("WebDrivers", "FirefoxBinary", @"C:\Program Files\Mozilla Firefox\firefox.exe");
            var profile = new FirefoxProfile();
            // A value of 2 tells Firefox to save into browser.download.dir instead of the desktop
            // or the default downloads folder.
            profile.SetPreference("browser.download.folderList", 2);
            profile.SetPreference("browser.download.dir", downloadsFolder ?? GetDownloadFolder());
            // Files of these MIME types are saved without a dialog; any other type would still
            // show Firefox's prompt.
            profile.SetPreference("browser.helperApps.neverAsk.saveToDisk", "application/octet-stream,application/pdf,application/zip,application/x-zip-compressed,application/xml,text/xml,text/plain,text/csv,application/csv,application/json,application/msword,application/vnd.ms-excel,application/vnd.openxmlformats-officedocument.spreadsheetml.sheet,application/vnd.openxmlformats-officedocument.wordprocessingml.document,image/png,image/jpeg");
            options.Profile = profile;
            return new FirefoxDriver(driverService, options);
        }

        // EdgeDriver
        private static IWebDriver CreateEdgeDriver(string customDriverPath, string downloadsFolder)
        {
            var driverService = EdgeDriverService.CreateDefaultService(customDriverPath ?? GetEdgeDriverPath());
            driverService.HideCommandPromptWindow = true;
            var options = new EdgeOptions();
            options.AddUserProfilePreference("download.default_directory", downloadsFolder ?? GetDownloadFolder());
            // Edge always starts headless here, whatever the caller asked for.
            options.AddArgument("--headless");
            return new EdgeDriver(driverService, options);
        }
    }
}
