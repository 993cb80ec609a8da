/*
 * Saves a screenshot of the driver's current page into a folder, creating the folder if it is
 * missing. The file is named from the current time, and the method returns the saved path.
 */
using System;
using OpenQA.Selenium;
using System.IO;

namespace JALVIVIK.Models.RPAFramework.Workflow
{
    public static class ScreenshotTaker
    {
        public static string Capture(IWebDriver driver, string screenshotFolder)
        {
            try
            {
                Directory.CreateDirectory(screenshotFolder);
                var screenshot = ((ITakesScreenshot)driver).GetScreenshot();
                string fileName = string.Format(n.fk(469343576), DateTime.Now);
                string fullPath = Path.Combine(screenshotFolder, fileName);
                screenshot.SaveAsFile(fullPath);
                return fullPath;
            }
            catch
            {
                // Any failure, including a driver that is not ITakesScreenshot, returns this fixed
                // string instead of a path, so Capture never throws.
                return n.fk(469343612);
            }
        }
    }
}
