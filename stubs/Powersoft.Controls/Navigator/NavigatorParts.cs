// Stand-in for the Powersoft.Controls.Navigator settings objects (bar, button, header, palettes) and navigator button specs.
using System;
using Powersoft.Controls.Toolkit;

namespace Powersoft.Controls.Navigator
{
    public class NavigatorBar : Storage
    {
        private VisualOrientation _barOrientation;
        public VisualOrientation BarOrientation { get => _barOrientation; set => Set(ref _barOrientation, value); }
        public ButtonOrientation ItemOrientation { get; set; }
        public BarItemSizing ItemSizing { get; set; }
        public TabBorderStyle TabBorderStyle { get; set; }
    }

    public class NavigatorButtonSpecCollection : TypedCollection<ButtonSpecNavigator> { }

    public class PageButtonSpecCollection : TypedCollection<ButtonSpecAny> { }

    public class NavigatorButton : Storage
    {
        public NavigatorButton()
        {
            ButtonSpecs = new NavigatorButtonSpecCollection();
            ButtonSpecs.Changed += (s, e) => Notify();
        }

        public NavigatorButtonSpecCollection ButtonSpecs { get; }
        public ButtonDisplayLogic ButtonDisplayLogic { get; set; }
        public CloseButtonAction CloseButtonAction { get; set; }
        public ButtonDisplay CloseButtonDisplay { get; set; }
    }

    public class HeaderGroupMappingPrimary : Storage
    {
        public MapPowersoftPageImage MapImage { get; set; }
    }

    public class NavigatorHeader : Storage
    {
        public NavigatorHeader() => HeaderValuesPrimary = Child(new HeaderGroupMappingPrimary());

        public HeaderGroupMappingPrimary HeaderValuesPrimary { get; }
        public bool HeaderVisibleSecondary { get; set; } = true;
    }

    public class PaletteNavigatorOther : Storage
    {
        public PaletteNavigatorOther() => Tab = Child(new PaletteTabTriple());

        public PaletteTabTriple Tab { get; }
    }

    public class PaletteNavigatorHeaderGroupRedirect : PaletteHeaderGroupRedirect { }

    public class PaletteNavigatorRedirect : PaletteDoubleRedirect
    {
        public PaletteNavigatorRedirect() => HeaderGroup = Child(new PaletteNavigatorHeaderGroupRedirect());

        public PaletteNavigatorHeaderGroupRedirect HeaderGroup { get; }
    }

    /// <summary>A button spec of the navigator's header.</summary>
    public class ButtonSpecNavigator : ButtonSpecAny
    {
        private PaletteNavButtonSpecStyle _typeRestricted;

        public PaletteNavButtonSpecStyle TypeRestricted
        {
            get => _typeRestricted;
            set
            {
                _typeRestricted = value;
                UpdateItem();
            }
        }

        protected override string Glyph
        {
            get
            {
                switch (_typeRestricted)
                {
                    case PaletteNavButtonSpecStyle.ArrowLeft: return "◄";
                    case PaletteNavButtonSpecStyle.ArrowRight: return "►";
                    case PaletteNavButtonSpecStyle.OutlookMinimize: return "«";
                    default: return "≡";
                }
            }
        }
    }
}
