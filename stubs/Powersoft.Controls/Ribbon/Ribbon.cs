// Stand-in for the Powersoft.Controls.Ribbon ribbon: a strip of application menu, quick-access buttons and tabs over the selected tab's groups of tool strips.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Powersoft.Controls.Toolkit;

namespace Powersoft.Controls.Ribbon
{
    /// <summary>A captioned box holding the group's items in one tool strip, with an optional dialog launcher at its end.</summary>
    public class PowersoftRibbonGroup : Component
    {
        private readonly ToolStrip _strip;
        private readonly ToolStripButton _launcher;
        private string _textLine1 = string.Empty;
        private bool _dialogBoxLauncher;

        public PowersoftRibbonGroup()
        {
            Items = new PowersoftRibbonGroupContainerCollection(this);
            _strip = new ToolStrip
            {
                Dock = DockStyle.None,
                AutoSize = true,
                GripStyle = ToolStripGripStyle.Hidden,
                CanOverflow = false,
                Location = new Point(3, 16),
                RenderMode = ToolStripRenderMode.System,
            };
            _launcher = new ToolStripButton("…") { AutoToolTip = false };
            _launcher.Click += (s, e) => DialogBoxLauncherClick?.Invoke(this, EventArgs.Empty);
            View = new GroupBox { Margin = new Padding(2) };
            View.Controls.Add(_strip);
            _strip.SizeChanged += (s, e) => FitView();
            FitView();
        }

        public event EventHandler DialogBoxLauncherClick;

        public PowersoftRibbonGroupContainerCollection Items { get; }

        public string TextLine1
        {
            get => _textLine1;
            set
            {
                _textLine1 = value ?? string.Empty;
                View.Text = _textLine1;
                _launcher.ToolTipText = _textLine1;
                FitView();
            }
        }

        public bool DialogBoxLauncher
        {
            get => _dialogBoxLauncher;
            set
            {
                _dialogBoxLauncher = value;
                Rebuild();
            }
        }

        public bool Visible { get => View.Visible; set => View.Visible = value; }

        internal GroupBox View { get; }

        internal void Rebuild()
        {
            _strip.SuspendLayout();
            _strip.Items.Clear();
            foreach (var item in Items)
                item.AddTo(_strip.Items);
            if (_dialogBoxLauncher)
                _strip.Items.Add(_launcher);
            _strip.ResumeLayout();
            FitView();
        }

        private void FitView()
        {
            var strip = _strip.GetPreferredSize(Size.Empty);
            int caption = TextRenderer.MeasureText(_textLine1, View.Font).Width + 16;
            View.Size = new Size(Math.Max(strip.Width + 8, caption), strip.Height + 22);
        }
    }

    public class PowersoftRibbonGroupCollection : TypedCollection<PowersoftRibbonGroup>
    {
        private readonly PowersoftRibbonTab _tab;

        internal PowersoftRibbonGroupCollection(PowersoftRibbonTab tab) => _tab = tab;

        protected override void OnChanged()
        {
            _tab.RebuildGroups();
            base.OnChanged();
        }
    }

    public class PowersoftRibbonTab : Component
    {
        private bool _visible = true;

        public PowersoftRibbonTab()
        {
            Groups = new PowersoftRibbonGroupCollection(this);
            View = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true, Visible = false };
            TabButton = new ToolStripButton { AutoToolTip = false };
            TabButton.Click += (s, e) =>
            {
                if (Ribbon != null)
                    Ribbon.SelectedTab = this;
            };
        }

        public PowersoftRibbonGroupCollection Groups { get; }

        public string Text { get => TabButton.Text; set => TabButton.Text = value; }

        public bool Visible
        {
            get => _visible;
            set
            {
                _visible = value;
                TabButton.SetShown(value);
                Ribbon?.TabVisibleChanged(this);
            }
        }

        internal PowersoftRibbon Ribbon { get; set; }

        /// <summary>The panel of the tab's groups.</summary>
        internal FlowLayoutPanel View { get; }

        /// <summary>The button that selects the tab.</summary>
        internal ToolStripButton TabButton { get; }

        internal void RebuildGroups()
        {
            View.SuspendLayout();
            View.Controls.Clear();
            foreach (var group in Groups)
                View.Controls.Add(group.View);
            View.ResumeLayout();
        }
    }

    public class PowersoftRibbonTabCollection : TypedCollection<PowersoftRibbonTab>
    {
        private readonly PowersoftRibbon _ribbon;

        internal PowersoftRibbonTabCollection(PowersoftRibbon ribbon) => _ribbon = ribbon;

        /// <summary>The tab with this text (or site name); null when there is none.</summary>
        public PowersoftRibbonTab this[string name] =>
            this.FirstOrDefault(t => t.Text == name) ?? this.FirstOrDefault(t => t.Site?.Name == name);

        protected override void OnInserted(PowersoftRibbonTab item) => item.Ribbon = _ribbon;

        protected override void OnRemoved(PowersoftRibbonTab item) => item.Ribbon = null;

        protected override void OnChanged()
        {
            _ribbon.TabsChanged();
            base.OnChanged();
        }
    }

    public class PowersoftRibbonQATButton : Component
    {
        private string _text = string.Empty;
        private string _toolTipTitle = string.Empty;

        public PowersoftRibbonQATButton()
        {
            Item = new ToolStripButton { AutoToolTip = false };
            Item.Click += (s, e) => Click?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler Click;

        public Image Image
        {
            get => Item.Image;
            set
            {
                Item.Image = value;
                Update();
            }
        }

        public string Text { get => _text; set { _text = value ?? string.Empty; Update(); } }

        public string ToolTipTitle { get => _toolTipTitle; set { _toolTipTitle = value ?? string.Empty; Update(); } }

        public bool Enabled { get => Item.Enabled; set => Item.Enabled = value; }

        public void PerformClick() => Item.PerformClick();

        public bool Visible { get => Item.Available; set => Item.SetShown(value); }

        internal ToolStripButton Item { get; }

        private void Update()
        {
            Item.Text = _text;
            Item.DisplayStyle = Item.Image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
            Item.ToolTipText = _toolTipTitle.Length > 0 ? _toolTipTitle : _text;
        }
    }

    public class PowersoftRibbonQATButtonCollection : TypedCollection<Component>
    {
        private readonly PowersoftRibbon _ribbon;

        internal PowersoftRibbonQATButtonCollection(PowersoftRibbon ribbon) => _ribbon = ribbon;

        protected override void OnChanged()
        {
            _ribbon.RebuildBar();
            base.OnChanged();
        }
    }

    public class RibbonButtonSpecAnyCollection : TypedCollection<ButtonSpecAny>
    {
        private readonly PowersoftRibbon _ribbon;

        internal RibbonButtonSpecAnyCollection(PowersoftRibbon ribbon) => _ribbon = ribbon;

        protected override void OnChanged()
        {
            _ribbon.RebuildBar();
            base.OnChanged();
        }
    }

    /// <summary>A recent document listed in the application menu.</summary>
    public class PowersoftRibbonRecentDoc : Component
    {
        public PowersoftRibbonRecentDoc()
        {
            Item = new ToolStripMenuItem();
            Item.Click += (s, e) => Click?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler Click;

        public string Text { get => Item.Text; set => Item.Text = value; }

        internal ToolStripMenuItem Item { get; }
    }

    public class PowersoftRibbonRecentDocCollection : TypedCollection<PowersoftRibbonRecentDoc> { }

    public class RibbonAppButton : Storage
    {
        private Color _baseColorDark;
        private Color _baseColorLight;
        private string _text = string.Empty;

        public RibbonAppButton()
        {
            AppButtonMenuItems = new PowersoftContextMenuItemCollection();
            AppButtonRecentDocs = new PowersoftRibbonRecentDocCollection();
        }

        public Color AppButtonBaseColorDark { get => _baseColorDark; set => Set(ref _baseColorDark, value); }

        public Color AppButtonBaseColorLight { get => _baseColorLight; set => Set(ref _baseColorLight, value); }

        public string AppButtonText { get => _text; set => Set(ref _text, value ?? string.Empty); }

        public Size AppButtonMinRecentSize { get; set; }

        public PowersoftContextMenuItemCollection AppButtonMenuItems { get; }

        public PowersoftRibbonRecentDocCollection AppButtonRecentDocs { get; }
    }

    public class RibbonStrings : Storage
    {
        public string CustomizeQuickAccessToolbar { get; set; }
        public string Minimize { get; set; }
        public string MoreColors { get; set; }
        public string RecentColors { get; set; }
        public string RecentDocuments { get; set; }
        public string ShowAboveRibbon { get; set; }
        public string ShowBelowRibbon { get; set; }
        public string ShowQATAboveRibbon { get; set; }
        public string ShowQATBelowRibbon { get; set; }
        public string StandardColors { get; set; }
        public string ThemeColors { get; set; }
    }

    /// <summary>
    /// Docked at the top of its form. Its upper strip holds the application button (whose menu lists the
    /// application menu items and the recent documents), the quick-access buttons, one button per visible tab
    /// and the button specs; below it the selected tab shows its groups.
    /// </summary>
    public class PowersoftRibbon : Panel, ISupportInitialize
    {
        private readonly ToolStrip _bar;
        private readonly ToolStripDropDownButton _appButton;
        private readonly ContextMenuStrip _appMenu;
        private readonly ToolStripSeparator _qatSeparator = new ToolStripSeparator();
        private readonly ToolStripSeparator _recentSeparator = new ToolStripSeparator();
        private readonly ToolStripLabel _recentHeading = new ToolStripLabel { Font = new Font(SystemFonts.MenuFont, FontStyle.Bold) };
        private readonly Panel _body;
        private PowersoftRibbonTab _selectedTab;

        public PowersoftRibbon()
        {
            Dock = DockStyle.Top;
            Height = 115;
            RibbonTabs = new PowersoftRibbonTabCollection(this);
            QATButtons = new PowersoftRibbonQATButtonCollection(this);
            ButtonSpecs = new RibbonButtonSpecAnyCollection(this);
            RibbonStrings = new RibbonStrings();
            RibbonAppButton = new RibbonAppButton();
            RibbonAppButton.Changed += (s, e) => ApplyAppButton();
            _appMenu = new ContextMenuStrip();
            _appButton = new ToolStripDropDownButton { DropDown = _appMenu, ShowDropDownArrow = false, Font = new Font(SystemFonts.MenuFont, FontStyle.Bold) };
            // Filled before it opens: Mono neither shows nor opens an empty drop-down.
            _appButton.DropDownOpening += (s, e) => FillAppMenu();
            _bar = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
            _body = new Panel { Dock = DockStyle.Fill };
            Controls.Add(_body);
            Controls.Add(_bar);
            ApplyAppButton();
            RebuildBar();
        }

        public PowersoftRibbonTabCollection RibbonTabs { get; }

        public PowersoftRibbonQATButtonCollection QATButtons { get; }

        public RibbonButtonSpecAnyCollection ButtonSpecs { get; }

        public RibbonAppButton RibbonAppButton { get; }

        public RibbonStrings RibbonStrings { get; }

        public bool AllowFormIntegrate { get; set; }

        public bool InDesignHelperMode { get; set; }

        public string SelectedContext { get; set; }

        public PowersoftRibbonTab SelectedTab
        {
            get => _selectedTab;
            set
            {
                if (value != null && !RibbonTabs.Contains(value))
                    return;
                _selectedTab = value;
                foreach (var tab in RibbonTabs)
                {
                    tab.View.Visible = tab == value;
                    tab.TabButton.Checked = tab == value;
                }
            }
        }

        public void BeginInit() { }

        public void EndInit() { }

        internal void TabsChanged()
        {
            foreach (var view in _body.Controls.OfType<FlowLayoutPanel>().ToList())
                if (!RibbonTabs.Any(t => t.View == view))
                    _body.Controls.Remove(view);
            foreach (var tab in RibbonTabs)
                if (tab.View.Parent != _body)
                    _body.Controls.Add(tab.View);
            RebuildBar();
            if (_selectedTab == null || !RibbonTabs.Contains(_selectedTab))
                SelectedTab = RibbonTabs.FirstOrDefault(t => t.Visible);
            else
                SelectedTab = _selectedTab;
        }

        /// <summary>A selected tab that is hidden gives way to the first visible tab.</summary>
        internal void TabVisibleChanged(PowersoftRibbonTab tab)
        {
            if (!tab.Visible && tab == _selectedTab)
                SelectedTab = RibbonTabs.FirstOrDefault(t => t.Visible);
            else if (tab.Visible && _selectedTab == null)
                SelectedTab = tab;
        }

        internal void RebuildBar()
        {
            _bar.SuspendLayout();
            _bar.Items.Clear();
            _bar.Items.Add(_appButton);
            var qat = QATButtons.OfType<PowersoftRibbonQATButton>().ToList();
            foreach (var button in qat)
                _bar.Items.Add(button.Item);
            if (qat.Count > 0)
                _bar.Items.Add(_qatSeparator);
            foreach (var tab in RibbonTabs)
                _bar.Items.Add(tab.TabButton);
            foreach (var spec in ButtonSpecs)
                _bar.Items.Add(spec.Item);
            _bar.ResumeLayout();
        }

        private void ApplyAppButton()
        {
            _appButton.Text = RibbonAppButton.AppButtonText;
            if (!RibbonAppButton.AppButtonBaseColorLight.IsEmpty)
                _appButton.BackColor = RibbonAppButton.AppButtonBaseColorLight;
        }

        private void FillAppMenu()
        {
            PowersoftContextMenuItemBase.Fill(_appMenu.Items, RibbonAppButton.AppButtonMenuItems);
            if (RibbonAppButton.AppButtonRecentDocs.Count == 0)
                return;
            _recentHeading.Text = RibbonStrings.RecentDocuments;
            _appMenu.Items.Add(_recentSeparator);
            _appMenu.Items.Add(_recentHeading);
            foreach (var doc in RibbonAppButton.AppButtonRecentDocs)
                _appMenu.Items.Add(doc.Item);
        }
    }
}
