// Stand-in for the Powersoft.Controls.Navigator navigator: a tab panel whose pages are chosen from a strip of page buttons.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Powersoft.Controls.Toolkit;

namespace Powersoft.Controls.Navigator
{
    /// <summary>
    /// Shows one page of Pages at a time. Bar modes put a strip of page buttons along one edge, Outlook modes a
    /// header with the page title over a stack of page buttons (the mini Outlook modes show only the strip), and
    /// Panel mode the page alone. The button specs of the navigator and of the selected page sit at the end of
    /// the header, or of the bar when there is no header.
    /// </summary>
    public class PowersoftNavigator : Panel, ISupportInitialize
    {
        private readonly Panel _client;
        private readonly ToolStrip _header;
        private readonly ToolStrip _bar;
        private readonly ToolStripLabel _title;
        private readonly Dictionary<PowersoftPage, ToolStripButton> _tabs = new Dictionary<PowersoftPage, ToolStripButton>();
        private NavigatorMode _mode = NavigatorMode.BarTabGroup;
        private PowersoftPage _selected;
        private int _lastIndex = -1;

        public PowersoftNavigator()
        {
            Pages = new PowersoftPageCollection(this);
            Bar = new NavigatorBar();
            Bar.Changed += (s, e) => UpdateBars();
            Button = new NavigatorButton();
            Button.Changed += (s, e) => UpdateBars();
            Header = new NavigatorHeader();
            StateCommon = new PaletteNavigatorRedirect();
            _client = new Panel { Dock = DockStyle.Fill };
            _title = new ToolStripLabel { Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
            _header = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, CanOverflow = false, Visible = false };
            _bar = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
            // The last control added is docked first, so the strips take their edges before the pages fill the rest.
            Controls.Add(_client);
            Controls.Add(_bar);
            Controls.Add(_header);
            UpdateBars();
        }

        public event EventHandler SelectedPageChanged;

        public PowersoftPageCollection Pages { get; }

        public NavigatorBar Bar { get; }

        public NavigatorButton Button { get; }

        public NavigatorHeader Header { get; }

        public PaletteNavigatorRedirect StateCommon { get; }

        public bool AllowPageDrag { get; set; }

        public bool AllowPageReorder { get; set; }

        public bool AllowTabFocus { get; set; }

        public NavigatorMode NavigatorMode
        {
            get => _mode;
            set
            {
                _mode = value;
                UpdateBars();
            }
        }

        public PowersoftPage SelectedPage
        {
            get => _selected;
            set
            {
                if (value != null && !Pages.Contains(value))
                    return;
                Select(value);
            }
        }

        public int SelectedIndex
        {
            get => _selected == null ? -1 : Pages.IndexOf(_selected);
            set => SelectedPage = value >= 0 && value < Pages.Count ? Pages[value] : null;
        }

        public void BeginInit() { }

        public void EndInit() { }

        private bool IsOutlook => _mode == NavigatorMode.OutlookFull || IsMini;

        private bool IsMini => _mode == NavigatorMode.OutlookMini || _mode == NavigatorMode.OutlookMode;

        protected virtual void OnSelectedPageChanged(EventArgs e) => SelectedPageChanged?.Invoke(this, e);

        /// <summary>In the mini Outlook modes the navigator needs only the width of its button strip.</summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            if (!IsMini)
                return base.GetPreferredSize(proposedSize);
            int width = Math.Max(_bar.GetPreferredSize(Size.Empty).Width, _header.GetPreferredSize(Size.Empty).Width);
            return new Size(width + Padding.Horizontal, Height);
        }

        /// <summary>True once the navigator has begun to dispose of itself and its pages.</summary>
        internal bool InDispose { get; private set; }

        protected override void Dispose(bool disposing)
        {
            InDispose = true;
            base.Dispose(disposing);
        }

        internal void PageInserted(PowersoftPage page)
        {
            page.Navigator?.Pages.Remove(page);
            page.Navigator = this;
            ((Control)page).Visible = false;
            page.Dock = DockStyle.Fill;
            _client.Controls.Add(page);
            var tab = new ToolStripButton { TextImageRelation = TextImageRelation.ImageBeforeText, AutoToolTip = false };
            tab.Click += (s, e) => SelectedPage = page;
            _tabs[page] = tab;
        }

        internal void PageRemoved(PowersoftPage page)
        {
            if (page.Navigator == this)
                page.Navigator = null;
            _client.Controls.Remove(page);
            ((Control)page).Visible = true;
            if (_tabs.TryGetValue(page, out var tab))
            {
                _tabs.Remove(page);
                tab.Dispose();
            }
        }

        /// <summary>After Pages change, a selected page that left is replaced by the page now at its place.</summary>
        internal void PagesChanged()
        {
            if (_selected != null && Pages.Contains(_selected))
            {
                _lastIndex = Pages.IndexOf(_selected);
                UpdateBars();
            }
            else if (Pages.Count > 0)
            {
                Select(Pages[Math.Min(Math.Max(_lastIndex, 0), Pages.Count - 1)]);
            }
            else if (_selected != null)
            {
                Select(null);
            }
            else
            {
                UpdateBars();
            }
        }

        internal void PageChanged(PowersoftPage page) => UpdateBars();

        private void Select(PowersoftPage page)
        {
            if (page == _selected)
                return;
            var old = _selected;
            _selected = page;
            if (old != null && old.Navigator == this)
                ((Control)old).Visible = false;
            if (page != null)
            {
                ((Control)page).Visible = true;
                _lastIndex = Pages.IndexOf(page);
            }
            UpdateBars();
            OnSelectedPageChanged(EventArgs.Empty);
        }

        private void UpdateBars()
        {
            if (_bar == null)
                return;
            _bar.SuspendLayout();
            _header.SuspendLayout();
            _bar.Items.Clear();
            _header.Items.Clear();
            bool vertical = IsOutlook || _mode == NavigatorMode.StackCheckButtonGroup || Bar.BarOrientation == VisualOrientation.Left;
            if (_mode != NavigatorMode.Panel)
            {
                foreach (var page in Pages)
                {
                    var tab = _tabs[page];
                    tab.Text = page.Text;
                    tab.Image = page.ImageSmall;
                    tab.DisplayStyle = IsMini && page.ImageSmall != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
                    tab.ToolTipText = page.ToolTipTitle.Length > 0 ? page.ToolTipTitle : page.Text;
                    tab.Checked = page == _selected;
                    tab.BackColor = page == _selected && !page.StateSelected.Tab.Back.Color1.IsEmpty ? page.StateSelected.Tab.Back.Color1 : Color.Empty;
                    tab.Available = page.Visible;
                    tab.TextAlign = vertical ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter;
                    _bar.Items.Add(tab);
                }
            }
            var specs = IsOutlook ? _header : _bar;
            if (IsOutlook)
            {
                _title.Text = _selected == null ? Text : _selected.TextTitle.Length > 0 ? _selected.TextTitle : _selected.Text;
                if (!IsMini)
                    _header.Items.Add(_title);
            }
            foreach (var spec in Button.ButtonSpecs)
                specs.Items.Add(spec.Item);
            if (_selected != null)
                foreach (var spec in _selected.ButtonSpecs)
                    specs.Items.Add(spec.Item);
            _bar.LayoutStyle = vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
            _bar.Dock = IsMini ? DockStyle.Top
                : IsOutlook || Bar.BarOrientation == VisualOrientation.Bottom ? DockStyle.Bottom
                : Bar.BarOrientation == VisualOrientation.Left ? DockStyle.Left : DockStyle.Top;
            _bar.Visible = _bar.Items.Count > 0;
            _header.Visible = IsOutlook;
            _client.Visible = !IsMini;
            _header.ResumeLayout();
            _bar.ResumeLayout();
        }
    }
}
