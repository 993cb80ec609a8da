// Stand-in for the Powersoft.Controls.Toolkit context menus: a ContextMenuStrip filled from menu items, groups, headings and separators.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Powersoft.Controls.Toolkit
{
    public abstract class PowersoftContextMenuItemBase : Component
    {
        private bool _visible = true;

        public object Tag { get; set; }

        public bool Visible
        {
            get => _visible;
            set
            {
                _visible = value;
                OnVisibleChanged();
            }
        }

        protected virtual void OnVisibleChanged() { }

        /// <summary>Puts the tool-strip items that show this entry into a menu.</summary>
        internal abstract void AddTo(ToolStripItemCollection items);

        internal static void Fill(ToolStripItemCollection items, TypedCollection<PowersoftContextMenuItemBase> entries)
        {
            items.Clear();
            foreach (var entry in entries)
                entry.AddTo(items);
        }
    }

    public class PowersoftContextMenuCollection : TypedCollection<PowersoftContextMenuItemBase> { }

    public class PowersoftContextMenuItemCollection : TypedCollection<PowersoftContextMenuItemBase> { }

    public class PowersoftContextMenuItem : PowersoftContextMenuItemBase
    {
        private readonly ToolStripMenuItem _item = new ToolStripMenuItem();

        public PowersoftContextMenuItem()
        {
            _item.Click += (s, e) => PerformClick();
            Items = new PowersoftContextMenuCollection();
        }

        public event EventHandler Click;

        public string Text { get => _item.Text; set => _item.Text = value; }

        /// <summary>Second text, shown at the right of the entry.</summary>
        public string ExtraText { get => _item.ShortcutKeyDisplayString; set => _item.ShortcutKeyDisplayString = value; }

        public Image Image { get => _item.Image; set => _item.Image = value; }

        public bool Enabled { get => _item.Enabled; set => _item.Enabled = value; }

        /// <summary>Sub-menu entries.</summary>
        public PowersoftContextMenuCollection Items { get; }

        /// <summary>
        /// SplitSubMenu is only stored in this stub; AddTo builds the same plain drop-down whatever
        /// it holds.
        /// </summary>
        public bool SplitSubMenu { get; set; }

        /// <summary>Raises Click with the item itself as sender.</summary>
        public void PerformClick() => Click?.Invoke(this, EventArgs.Empty);

        protected override void OnVisibleChanged() => _item.SetShown(Visible);

        /// <summary>The sub-menu is refilled too, so it shows the entries added since.</summary>
        internal override void AddTo(ToolStripItemCollection items)
        {
            Fill(_item.DropDownItems, Items);
            items.Add(_item);
        }
    }

    public class PowersoftContextMenuHeading : PowersoftContextMenuItemBase
    {
        private readonly ToolStripLabel _label = new ToolStripLabel { Font = new Font(SystemFonts.MenuFont, FontStyle.Bold) };
        private string _text = string.Empty;
        private string _extraText = string.Empty;

        public string Text { get => _text; set { _text = value ?? string.Empty; Update(); } }

        public string ExtraText { get => _extraText; set { _extraText = value ?? string.Empty; Update(); } }

        private void Update() => _label.Text = _extraText.Length > 0 ? _text + "  " + _extraText : _text;

        protected override void OnVisibleChanged() => _label.SetShown(Visible);

        internal override void AddTo(ToolStripItemCollection items) => items.Add(_label);
    }

    public class PowersoftContextMenuSeparator : PowersoftContextMenuItemBase
    {
        private readonly ToolStripSeparator _separator = new ToolStripSeparator();

        protected override void OnVisibleChanged() => _separator.SetShown(Visible);

        internal override void AddTo(ToolStripItemCollection items) => items.Add(_separator);
    }

    /// <summary>A group of entries; they are shown in line in the menu that holds the group.</summary>
    public class PowersoftContextMenuItems : PowersoftContextMenuItemBase
    {
        public PowersoftContextMenuItems() => Items = new PowersoftContextMenuItemCollection();

        public PowersoftContextMenuItemCollection Items { get; }

        /// <summary>
        /// StandardStyle is only stored in this stub; the group's entries look the same either way.
        /// </summary>
        public bool StandardStyle { get; set; } = true;

        internal override void AddTo(ToolStripItemCollection items)
        {
            if (!Visible)
                return;
            foreach (var entry in Items)
                entry.AddTo(items);
        }
    }

    public class PowersoftContextMenu : Component
    {
        private ContextMenuStrip _strip;

        public PowersoftContextMenu() => Items = new PowersoftContextMenuCollection();

        public PowersoftContextMenuCollection Items { get; }

        /// <summary>The strip that shows the menu; it is refilled from Items each time it opens.</summary>
        internal ContextMenuStrip Strip
        {
            get
            {
                if (_strip == null)
                {
                    _strip = new ContextMenuStrip();
                    _strip.Opening += (s, e) => Refill();
                    Refill();
                }
                return _strip;
            }
        }

        internal void Refill() => PowersoftContextMenuItemBase.Fill(_strip.Items, Items);

        /// <summary>Shows the menu beside a screen rectangle, placed by the horizontal and vertical positions.</summary>
        public bool Show(Rectangle screenRect, PowersoftContextMenuPositionH horz, PowersoftContextMenuPositionV vert)
        {
            // This stub always returns true, and every vertical position but BottomInside puts the
            // menu's top at the rectangle's bottom edge.
            var strip = Strip;
            Refill();
            var size = strip.GetPreferredSize(Size.Empty);
            int x = horz == PowersoftContextMenuPositionH.Left ? screenRect.Left
                : horz == PowersoftContextMenuPositionH.Right ? screenRect.Right
                : screenRect.Right - size.Width;
            int y = vert == PowersoftContextMenuPositionV.BottomInside ? screenRect.Bottom - size.Height : screenRect.Bottom;
            strip.Show(new Point(x, y));
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _strip?.Dispose();
            base.Dispose(disposing);
        }
    }
}
