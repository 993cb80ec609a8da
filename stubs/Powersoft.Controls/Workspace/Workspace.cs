// Stand-in for the Powersoft.Controls.Workspace workspace: a container of tab-panel cells laid side by side, with the active page and its change event.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Powersoft.Controls.Navigator;
using Powersoft.Controls.Toolkit;

namespace Powersoft.Controls.Workspace
{
    [Flags]
    public enum CompactFlags
    {
        RemoveEmptyCells = 1,
        RemoveEmptySequences = 2,
        PromoteLeafs = 4,
    }

    public class ActivePageChangedEventArgs : EventArgs
    {
        public ActivePageChangedEventArgs(PowersoftPage oldPage, PowersoftPage newPage)
        {
            OldPage = oldPage;
            NewPage = newPage;
        }

        public PowersoftPage OldPage { get; }

        public PowersoftPage NewPage { get; }
    }

    /// <summary>A tab panel of a workspace.</summary>
    public class PowersoftWorkspaceCell : PowersoftNavigator
    {
        public string UniqueName { get; set; } = string.Empty;
    }

    /// <summary>Cells and sequences of a sequence, in order.</summary>
    public class PowersoftWorkspaceCollection : TypedCollection<Component>
    {
        private readonly PowersoftWorkspaceSequence _owner;

        internal PowersoftWorkspaceCollection(PowersoftWorkspaceSequence owner) => _owner = owner;

        protected override void OnChanged()
        {
            _owner.WorkspaceControl?.CellsChanged();
            base.OnChanged();
        }
    }

    public class PowersoftWorkspaceSequence : Component
    {
        public PowersoftWorkspaceSequence() => Children = new PowersoftWorkspaceCollection(this);

        public PowersoftWorkspaceCollection Children { get; }

        public string UniqueName { get; set; } = string.Empty;

        private PowersoftWorkspace _workspace;

        public PowersoftWorkspace WorkspaceControl
        {
            get => _workspace;
            set
            {
                _workspace = value;
                foreach (var child in Children.OfType<PowersoftWorkspaceSequence>())
                    child.WorkspaceControl = value;
                value?.CellsChanged();
            }
        }

        /// <summary>The cells of this sequence and of the sequences in it, in order.</summary>
        internal IEnumerable<PowersoftWorkspaceCell> Cells()
        {
            foreach (var child in Children)
            {
                if (child is PowersoftWorkspaceCell cell)
                    yield return cell;
                else if (child is PowersoftWorkspaceSequence sequence)
                    foreach (var inner in sequence.Cells())
                        yield return inner;
            }
        }
    }

    /// <summary>
    /// Holds the cells of Root side by side. The active cell is the one last focused or whose page was last
    /// selected (the first cell until then); its selected page is the active page.
    /// </summary>
    public class PowersoftWorkspace : VisualContainerControl
    {
        private readonly List<PowersoftWorkspaceCell> _cells = new List<PowersoftWorkspaceCell>();
        private PowersoftWorkspaceCell _activeCell;
        private PowersoftPage _activePage;

        public PowersoftWorkspace()
        {
            Root = new PowersoftWorkspaceSequence();
            Root.WorkspaceControl = this;
        }

        public event EventHandler<ActivePageChangedEventArgs> ActivePageChanged;

        public PowersoftWorkspaceSequence Root { get; }

        public CompactFlags CompactFlags { get; set; }

        public bool ShowMaximizeButton { get; set; }

        public PowersoftWorkspaceCell ActiveCell
        {
            get => _activeCell != null && _cells.Contains(_activeCell) ? _activeCell : _cells.FirstOrDefault();
            set
            {
                _activeCell = value;
                CheckActivePage();
            }
        }

        public PowersoftPage ActivePage => ActiveCell?.SelectedPage;

        public PowersoftPage[] AllPages() => _cells.SelectMany(c => c.Pages).ToArray();

        public PowersoftWorkspaceCell CellForPage(PowersoftPage page) => _cells.FirstOrDefault(c => c.Pages.Contains(page));

        public PowersoftWorkspaceCell FirstCell() => _cells.FirstOrDefault();

        /// <summary>The cell after the given one; null after the last cell or for a cell not in the workspace.</summary>
        public PowersoftWorkspaceCell NextCell(PowersoftWorkspaceCell cell)
        {
            int index = _cells.IndexOf(cell);
            return index >= 0 && index + 1 < _cells.Count ? _cells[index + 1] : null;
        }

        protected virtual void OnActivePageChanged(ActivePageChangedEventArgs e) => ActivePageChanged?.Invoke(this, e);

        /// <summary>Takes in the cells now in Root and drops those that left it.</summary>
        internal void CellsChanged()
        {
            var cells = Root.Cells().ToList();
            foreach (var gone in _cells.Except(cells).ToList())
            {
                gone.SelectedPageChanged -= OnCellPageChanged;
                gone.Enter -= OnCellEnter;
                Controls.Remove(gone);
            }
            foreach (var added in cells.Except(_cells))
            {
                added.SelectedPageChanged += OnCellPageChanged;
                added.Enter += OnCellEnter;
                Controls.Add(added);
            }
            _cells.Clear();
            _cells.AddRange(cells);
            PerformLayout();
            CheckActivePage();
        }

        private void OnCellPageChanged(object sender, EventArgs e)
        {
            var cell = (PowersoftWorkspaceCell)sender;
            if (cell.SelectedPage != null)
                _activeCell = cell;
            CheckActivePage();
        }

        private void OnCellEnter(object sender, EventArgs e)
        {
            _activeCell = (PowersoftWorkspaceCell)sender;
            CheckActivePage();
        }

        private void CheckActivePage()
        {
            var page = ActivePage;
            if (page == _activePage)
                return;
            var old = _activePage;
            _activePage = page;
            OnActivePageChanged(new ActivePageChangedEventArgs(old, page));
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            var area = DisplayRectangle;
            if (_cells.Count == 0)
                return;
            int width = area.Width / _cells.Count;
            for (int i = 0; i < _cells.Count; i++)
            {
                int w = i == _cells.Count - 1 ? area.Width - width * i : width;
                _cells[i].Dock = DockStyle.None;
                _cells[i].Bounds = new Rectangle(area.Left + width * i, area.Top, w, area.Height);
            }
        }
    }
}
