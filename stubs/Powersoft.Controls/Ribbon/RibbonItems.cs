// Stand-in for the Powersoft.Controls.Ribbon group items: buttons, labels and number boxes, each shown as a tool-strip item of its group.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Powersoft.Controls.Toolkit;

namespace Powersoft.Controls.Ribbon
{
    public enum GroupButtonType { Push, DropDown }

    public abstract class PowersoftRibbonGroupItem : Component
    {
        /// <summary>The container or group that holds this item.</summary>
        internal object Owner { get; set; }

        internal PowersoftRibbonGroup Group =>
            Owner as PowersoftRibbonGroup ?? (Owner as PowersoftRibbonGroupItem)?.Group;

        /// <summary>Puts the tool-strip items that show this item into its group's strip.</summary>
        internal abstract void AddTo(ToolStripItemCollection items);
    }

    public abstract class PowersoftRibbonGroupContainer : PowersoftRibbonGroupItem
    {
        internal TypedCollection<PowersoftRibbonGroupItem> Children { get; set; }

        internal override void AddTo(ToolStripItemCollection items)
        {
            foreach (var item in Children)
                item.AddTo(items);
        }
    }

    /// <summary>Items of a group or container; adding or removing one redraws the group.</summary>
    public class PowersoftRibbonGroupItemCollection : TypedCollection<PowersoftRibbonGroupItem>
    {
        private readonly object _owner;

        internal PowersoftRibbonGroupItemCollection(object owner) => _owner = owner;

        protected override void OnInserted(PowersoftRibbonGroupItem item) => item.Owner = _owner;

        protected override void OnRemoved(PowersoftRibbonGroupItem item) => item.Owner = null;

        protected override void OnChanged()
        {
            (_owner as PowersoftRibbonGroup ?? (_owner as PowersoftRibbonGroupItem)?.Group)?.Rebuild();
            base.OnChanged();
        }
    }

    /// <summary>The containers of a group.</summary>
    public class PowersoftRibbonGroupContainerCollection : PowersoftRibbonGroupItemCollection
    {
        internal PowersoftRibbonGroupContainerCollection(PowersoftRibbonGroup owner) : base(owner) { }
    }

    public class PowersoftRibbonGroupTripleCollection : PowersoftRibbonGroupItemCollection
    {
        internal PowersoftRibbonGroupTripleCollection(PowersoftRibbonGroupItem owner) : base(owner) { }
    }

    public class PowersoftRibbonGroupLinesCollection : PowersoftRibbonGroupItemCollection
    {
        internal PowersoftRibbonGroupLinesCollection(PowersoftRibbonGroupItem owner) : base(owner) { }
    }

    /// <summary>Up to three items stacked in a column; here they follow each other in the group's strip.</summary>
    public class PowersoftRibbonGroupTriple : PowersoftRibbonGroupContainer
    {
        public PowersoftRibbonGroupTriple() => Children = Items = new PowersoftRibbonGroupTripleCollection(this);

        public PowersoftRibbonGroupTripleCollection Items { get; }
    }

    /// <summary>Items laid out in lines; here they follow each other in the group's strip.</summary>
    public class PowersoftRibbonGroupLines : PowersoftRibbonGroupContainer
    {
        public PowersoftRibbonGroupLines() => Children = Items = new PowersoftRibbonGroupLinesCollection(this);

        public PowersoftRibbonGroupLinesCollection Items { get; }
    }

    public class PowersoftRibbonGroupButton : PowersoftRibbonGroupItem
    {
        private ToolStripItem _item;
        private GroupButtonType _buttonType;
        private PowersoftContextMenu _contextMenu;
        private string _textLine1 = string.Empty;
        private string _textLine2 = string.Empty;
        private Image _imageLarge;
        private Image _imageSmall;
        private bool _enabled = true;
        private bool _visible = true;

        public PowersoftRibbonGroupButton() => CreateItem();

        public event EventHandler Click;

        public string TextLine1 { get => _textLine1; set { _textLine1 = value ?? string.Empty; UpdateItem(); } }

        public string TextLine2 { get => _textLine2; set { _textLine2 = value ?? string.Empty; UpdateItem(); } }

        public Image ImageLarge { get => _imageLarge; set { _imageLarge = value; UpdateItem(); } }

        public Image ImageSmall { get => _imageSmall; set { _imageSmall = value; UpdateItem(); } }

        public string KeyTip { get; set; }

        public bool Enabled { get => _enabled; set { _enabled = value; UpdateItem(); } }

        public bool Visible { get => _visible; set { _visible = value; UpdateItem(); } }

        /// <summary>DropDown opens PowersoftContextMenu under the button.</summary>
        public GroupButtonType ButtonType
        {
            get => _buttonType;
            set
            {
                _buttonType = value;
                CreateItem();
            }
        }

        public PowersoftContextMenu PowersoftContextMenu
        {
            get => _contextMenu;
            set
            {
                _contextMenu = value;
                CreateItem();
            }
        }

        /// <summary>Raises Click with the button itself as sender.</summary>
        public void PerformClick() => Click?.Invoke(this, EventArgs.Empty);

        /// <summary>A drop-down button opens the context menu; a push button is a plain tool-strip button.</summary>
        private void CreateItem()
        {
            bool dropDown = _buttonType == GroupButtonType.DropDown;
            if (_item != null && _item is ToolStripDropDownButton == dropDown)
            {
                if (dropDown && _contextMenu != null)
                    ((ToolStripDropDownButton)_item).DropDown = _contextMenu.Strip;
                return;
            }
            var old = _item;
            if (dropDown)
            {
                var button = new ToolStripDropDownButton();
                // Filled before it opens: Mono neither shows nor opens an empty drop-down.
                button.DropDownOpening += (s, e) => _contextMenu?.Refill();
                if (_contextMenu != null)
                    button.DropDown = _contextMenu.Strip;
                _item = button;
            }
            else
            {
                _item = new ToolStripButton();
            }
            _item.Click += (s, e) => PerformClick();
            _item.TextImageRelation = TextImageRelation.ImageBeforeText;
            _item.AutoToolTip = false;
            UpdateItem();
            if (old != null)
            {
                old.Owner?.Items.Remove(old);
                Group?.Rebuild();
            }
        }

        private void UpdateItem()
        {
            _item.Text = _textLine2.Length > 0 ? _textLine1 + " " + _textLine2 : _textLine1;
            _item.Image = _imageLarge ?? _imageSmall;
            _item.Enabled = _enabled;
            _item.SetShown(_visible);
        }

        internal override void AddTo(ToolStripItemCollection items) => items.Add(_item);
    }

    public class PowersoftRibbonGroupLabel : PowersoftRibbonGroupItem
    {
        private readonly ToolStripLabel _label = new ToolStripLabel();
        private string _textLine1 = string.Empty;
        private string _textLine2 = string.Empty;

        public string TextLine1 { get => _textLine1; set { _textLine1 = value ?? string.Empty; Update(); } }

        public string TextLine2 { get => _textLine2; set { _textLine2 = value ?? string.Empty; Update(); } }

        private void Update() => _label.Text = _textLine2.Length > 0 ? _textLine1 + " " + _textLine2 : _textLine1;

        internal override void AddTo(ToolStripItemCollection items) => items.Add(_label);
    }

    public class PowersoftRibbonGroupNumericUpDown : PowersoftRibbonGroupItem
    {
        private readonly NumericUpDown _box = new NumericUpDown { Width = 80 };
        private readonly ToolStripControlHost _host;

        public PowersoftRibbonGroupNumericUpDown()
        {
            _host = new ToolStripControlHost(_box) { AutoSize = false, Width = 80 };
            _box.ValueChanged += (s, e) => ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler ValueChanged;

        public decimal Value { get => _box.Value; set => _box.Value = value; }

        public decimal Maximum { get => _box.Maximum; set => _box.Maximum = value; }

        public decimal Minimum { get => _box.Minimum; set => _box.Minimum = value; }

        public HorizontalAlignment TextAlign { get => _box.TextAlign; set => _box.TextAlign = value; }

        public bool Enabled { get => _host.Enabled; set => _host.Enabled = value; }

        public Size MinimumSize
        {
            get => _box.MinimumSize;
            set
            {
                _box.MinimumSize = value;
                if (value.Width > 0)
                    _host.Width = Math.Max(_host.Width, value.Width);
            }
        }

        public Size MaximumSize
        {
            get => _box.MaximumSize;
            set
            {
                _box.MaximumSize = value;
                if (value.Width > 0)
                    _host.Width = Math.Min(_host.Width, value.Width);
            }
        }

        internal override void AddTo(ToolStripItemCollection items) => items.Add(_host);
    }
}
