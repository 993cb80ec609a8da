using System;
using System.IO;

namespace JALVIVIK.Infrastructure
{
    /// <summary>
    /// The folder exports are written to, and the files in it. The folder is created when it is
    /// set, so it can be opened even if nothing was written to it.
    /// </summary>
    public static class UtilsFileInfo
    {
        private static DirectoryInfo outputDir = new DirectoryInfo(Path.GetTempPath());

        public static DirectoryInfo OutputDir
        {
            get { return outputDir; }
            set
            {
                outputDir = value;
                if (!outputDir.Exists)
                {
                    outputDir.Create();
                }
            }
        }

        /// <summary>
        /// The file of that name in OutputDir; with overwrite, a file already there is deleted so
        /// that the export writes a new one.
        /// </summary>
        public static FileInfo GetFileInfo(string file, bool overwrite = true)
        {
            var fileInfo = new FileInfo(Path.Combine(OutputDir.FullName, file));
            if (overwrite && fileInfo.Exists)
            {
                fileInfo.Delete();
                fileInfo.Refresh();
            }
            return fileInfo;
        }

        /// <summary>
        /// Deletes the files of OutputDir, not its subfolders.
        /// </summary>
        public static void DeleteFiles()
        {
            foreach (FileInfo file in OutputDir.GetFiles())
            {
                file.Delete();
            }
        }

        /// <summary>
        /// A new file name with the given extension (".docx") in the temporary folder.
        /// </summary>
        public static string GetTempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
        }
    }
}
