using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

namespace JALVIVIK.Models
{
    /// <summary>
    /// The program's folders. AppDataPath is the program's own folder (the catalogs and Excel
    /// templates ship there, and callers append file names to it); the others are writable
    /// folders that are created on first use. An instance carries the recent-files list.
    /// </summary>
    public class Paths
    {
        /// <summary>
        /// Font of the sheets a report builds without a template.
        /// </summary>
        public const string MAIN_FONT_NAME = "Arial";

        /// <summary>
        /// Workbook name that a draft template defines for the sheet's number in its footer.
        /// </summary>
        public const string TAG_NAME_SHEET = "name_sheet_tag";

        private const string FolderName = "JALVIVIK";

        public static string AppDataPath
        {
            get
            {
                string folder = AppDomain.CurrentDomain.BaseDirectory;
                return folder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? folder : folder + Path.DirectorySeparatorChar;
            }
        }

        public static string TemplatesPath
        {
            get { return Path.Combine(AppDataPath, "Templates"); }
        }

        public static string DocumentsPath
        {
            get { return Folder(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), FolderName); }
        }

        public static string WebDriversPath
        {
            get { return Folder(UserDataPath, "WebDrivers"); }
        }

        /// <summary>
        /// The user's writable data folder of the program (log, recent files).
        /// </summary>
        internal static string UserDataPath
        {
            get { return Folder(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), FolderName); }
        }

        private static string Folder(string parent, string name)
        {
            return Directory.CreateDirectory(Path.Combine(parent, name)).FullName;
        }

        private readonly RecentFileList _recentFiles = new RecentFileList(Path.Combine(UserDataPath, "recentfiles.txt"));

        /// <summary>
        /// Most recent first. Every change is written to the user's data folder at once, so the
        /// list survives the session.
        /// </summary>
        public IList<string> RecentFiles
        {
            get { return _recentFiles; }
        }

        private class RecentFileList : Collection<string>
        {
            private readonly string _file;

            public RecentFileList(string file)
            {
                _file = file;
                if (File.Exists(file))
                {
                    foreach (string line in File.ReadAllLines(file))
                    {
                        if (line.Length > 0)
                        {
                            Items.Add(line);
                        }
                    }
                }
            }

            protected override void InsertItem(int index, string item)
            {
                base.InsertItem(index, item);
                Save();
            }

            protected override void SetItem(int index, string item)
            {
                base.SetItem(index, item);
                Save();
            }

            protected override void RemoveItem(int index)
            {
                base.RemoveItem(index);
                Save();
            }

            protected override void ClearItems()
            {
                base.ClearItems();
                Save();
            }

            private void Save()
            {
                File.WriteAllLines(_file, Items);
            }
        }
    }
}
