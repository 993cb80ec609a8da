// Stand-in for the ExplorerTree shell folder tree (ExplorerTree, CShItem), on a TreeView of the file system.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace JALVIVIK.Controls
{
    /// <summary>A shell item (file or folder) handed to ExpTreeNodeSelected.</summary>
    public class CShItem
    {
        /// <summary>
        /// Here an item is only a file-system path. The shell tree's CShItem wraps a shell
        /// namespace item, which can also be a virtual folder with no path on disk.
        /// </summary>
        internal CShItem(string path)
        {
            Path = path;
        }

        internal string Path { get; }
    }

    /// <summary>A tree of the file system's folders, loaded as nodes are expanded.</summary>
    public class ExplorerTree : UserControl
    {
        private const string Placeholder = "\0";
        private readonly TreeView tree;
        private StartDir startUpDirectory;

        public ExplorerTree()
        {
            tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false, PathSeparator = System.IO.Path.DirectorySeparatorChar.ToString() };
            tree.BeforeExpand += OnBeforeExpand;
            tree.AfterSelect += OnAfterSelect;
            tree.AfterLabelEdit += OnAfterLabelEdit;
            Controls.Add(tree);
            LoadRoots();
        }

        /// <summary>The folder the tree opens on.</summary>
        public enum StartDir
        {
            /// <summary>
            /// Desktop is the only value here, and LoadRoots opens the desktop folder whatever this
            /// is set to (the home folder when there is no desktop). The shell tree's StartDir also
            /// names other special folders, such as My Computer or Favorites.
            /// </summary>
            Desktop
        }

        public delegate void ExpTreeNodeSelectedEventHandler(string SelPath, CShItem Item);

        /// <summary>Raised when a folder is selected, with its full path.</summary>
        public event ExpTreeNodeSelectedEventHandler ExpTreeNodeSelected;

        /// <summary>Folders may be renamed in place (the folder is renamed on disk).</summary>
        public bool AllowFolderRename
        {
            get { return tree.LabelEdit; }
            set { tree.LabelEdit = value; }
        }

        public bool ShowRootLines
        {
            get { return tree.ShowRootLines; }
            set { tree.ShowRootLines = value; }
        }

        public StartDir StartUpDirectory
        {
            get { return startUpDirectory; }
            set
            {
                startUpDirectory = value;
                LoadRoots();
            }
        }

        /// <summary>The start folder (expanded), then the home folder and the drives.</summary>
        private void LoadRoots()
        {
            tree.BeginUpdate();
            tree.Nodes.Clear();
            string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            if (string.IsNullOrEmpty(desktop) || !Directory.Exists(desktop))
                desktop = home;
            TreeNode start = AddFolder(tree.Nodes, desktop, System.IO.Path.GetFileName(desktop.TrimEnd(System.IO.Path.DirectorySeparatorChar)));
            if (!string.IsNullOrEmpty(home) && Directory.Exists(home) && home != desktop)
                AddFolder(tree.Nodes, home, System.IO.Path.GetFileName(home));
            foreach (DriveInfo drive in DriveInfo.GetDrives().Where(d => d.IsReady && (d.DriveType == DriveType.Fixed || d.DriveType == DriveType.Removable)))
                AddFolder(tree.Nodes, drive.RootDirectory.FullName, drive.Name);
            start?.Expand();
            tree.EndUpdate();
        }

        private static TreeNode AddFolder(TreeNodeCollection nodes, string path, string text)
        {
            if (string.IsNullOrEmpty(path))
                return null;
            var node = new TreeNode(string.IsNullOrEmpty(text) ? path : text) { Tag = path };
            node.Nodes.Add(Placeholder);
            nodes.Add(node);
            return node;
        }

        private void OnBeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode node = e.Node;
            if (node.Nodes.Count != 1 || node.Nodes[0].Text != Placeholder)
                return;
            node.Nodes.Clear();
            try
            {
                foreach (DirectoryInfo folder in new DirectoryInfo((string)node.Tag).GetDirectories()
                    .Where(d => (d.Attributes & (FileAttributes.Hidden | FileAttributes.System)) == 0)
                    .OrderBy(d => d.Name, StringComparer.CurrentCultureIgnoreCase))
                {
                    AddFolder(node.Nodes, folder.FullName, folder.Name);
                }
            }
            catch (Exception ex) when (ex is UnauthorizedAccessException || ex is IOException)
            {
                // A folder that cannot be read shows no subfolders.
            }
        }

        private void OnAfterSelect(object sender, TreeViewEventArgs e)
        {
            string path = e.Node?.Tag as string;
            if (path != null)
                ExpTreeNodeSelected?.Invoke(path, new CShItem(path));
        }

        private void OnAfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            string path = e.Node.Tag as string;
            if (string.IsNullOrWhiteSpace(e.Label) || path == null || e.Node.Parent == null)
            {
                e.CancelEdit = true;
                return;
            }
            string target = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(path) ?? string.Empty, e.Label);
            try
            {
                Directory.Move(path, target);
                e.Node.Tag = target;
                e.Node.Collapse();
                e.Node.Nodes.Clear();
                e.Node.Nodes.Add(Placeholder);
            }
            catch (Exception ex) when (ex is UnauthorizedAccessException || ex is IOException || ex is ArgumentException)
            {
                e.CancelEdit = true;
            }
        }
    }
}
