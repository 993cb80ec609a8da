/*
 * Waits for a file to appear and finish writing in a download folder, then renames it while
 * keeping its extension. FileService decides when a matching file is complete.
 */
using System;
using System.IO;
using System.Linq;
using OpenQA.Selenium;
using OpenQA.Selenium.Support.UI;

namespace JALVIVIK.Models.RPAFramework
{
    public class DownloadHelper
    {
        private readonly IWebDriver _driver;
        private readonly string _downloadFolder;

        public DownloadHelper(IWebDriver driver, string downloadFolder)
        {
            _driver = driver;
            _downloadFolder = downloadFolder;
        }

        /// <summary>
        /// fileName goes to Directory.GetFiles as a search pattern, so wildcards like "*.pdf" work.
        /// If nothing matches within timeoutSeconds, WebDriverWait throws a timeout exception.
        /// </summary>
        public void WaitForDownload(string fileName, string newName, int timeoutSeconds = 30)
        {
            // Wait for the file to be downloaded
            var wait = new WebDriverWait(_driver, TimeSpan.FromSeconds(timeoutSeconds));
            var fileService = new FileService();

            string filePath = Path.Combine(_downloadFolder, fileName);
            
            // Until repeats the lambda while it returns null. FirstOrDefault returns null until a
            // match opens exclusively and is non-empty, and each check can block for up to about
            // ten seconds.
            filePath = wait.Until(d => Directory.GetFiles(_downloadFolder, fileName).FirstOrDefault(file => fileService.WaitForFileAvailable(file)));

            // Rename the file
            string newFilePath = Path.Combine(_downloadFolder, newName + Path.GetExtension(filePath));

            // Example: file "a.pdf" with newName "report" becomes "report.pdf" in the same folder;
            // File.Move throws if that name already exists.
            File.Move(filePath, newFilePath);
        }
    }
}
