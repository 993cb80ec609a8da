// Stand-in for the Powersoft.Controls.Navigator page: a panel shown by a navigator, with titles, images, flags and header button specs.
using System;
using System.Drawing;
using Powersoft.Controls.Toolkit;

namespace Powersoft.Controls.Navigator
{
    public class PowersoftPage : VisualPanel
    {
        private bool _visible = true;
        private Image _imageSmall;

        public PowersoftPage()
        {
            ButtonSpecs = new PageButtonSpecCollection();
            ButtonSpecs.Changed += (s, e) => Navigator?.PageChanged(this);
            StateSelected = new PaletteNavigatorOther();
            StateSelected.Changed += (s, e) => Navigator?.PageChanged(this);
        }

        /// <summary>The navigator whose Pages hold this page.</summary>
        internal PowersoftNavigator Navigator { get; set; }

        public string TextTitle { get; set; } = string.Empty;

        public string TextDescription { get; set; } = string.Empty;

        public string ToolTipTitle { get; set; } = string.Empty;

        public string UniqueName { get; set; } = string.Empty;

        public Image ImageSmall
        {
            get => _imageSmall;
            set
            {
                _imageSmall = value;
                Navigator?.PageChanged(this);
            }
        }

        public Image ImageMedium { get; set; }

        public Size AutoHiddenSlideSize { get; set; }

        public int Flags { get; set; }

        public bool LastVisibleSet { get; set; }

        /// <summary>Buttons shown in the navigator's header while this page is selected.</summary>
        public PageButtonSpecCollection ButtonSpecs { get; }

        public PaletteNavigatorOther StateSelected { get; }

        /// <summary>Whether the navigator offers this page; a hidden page keeps its place in Pages.</summary>
        public new bool Visible
        {
            get => _visible;
            set
            {
                _visible = value;
                Navigator?.PageChanged(this);
            }
        }

        public void ClearFlags(PowersoftPageFlags flags) => Flags &= ~(int)flags;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Navigator?.PageChanged(this);
        }

        protected override void Dispose(bool disposing)
        {
            // A page disposed on its own leaves its navigator; one disposed with its navigator stays put.
            if (disposing && Navigator != null && !Navigator.InDispose)
                Navigator.Pages.Remove(this);
            base.Dispose(disposing);
        }
    }

    public class PowersoftPageCollection : TypedCollection<PowersoftPage>
    {
        private readonly PowersoftNavigator _owner;

        internal PowersoftPageCollection(PowersoftNavigator owner) => _owner = owner;

        /// <summary>The page with this Name, or else with this UniqueName; null when there is none.</summary>
        public PowersoftPage this[string name]
        {
            get
            {
                foreach (var page in this)
                    if (page.Name == name)
                        return page;
                foreach (var page in this)
                    if (page.UniqueName == name)
                        return page;
                return null;
            }
        }

        protected override void OnInserted(PowersoftPage item) => _owner.PageInserted(item);

        protected override void OnRemoved(PowersoftPage item) => _owner.PageRemoved(item);

        protected override void OnChanged()
        {
            _owner.PagesChanged();
            base.OnChanged();
        }
    }
}
