// Stand-in for the Powersoft.Controls.Toolkit enumerations: only the values the screens set.
namespace Powersoft.Controls.Toolkit
{
    public enum ButtonCheckState { Unchecked, Checked }

    public enum ButtonOrientation { FixedTop }

    public enum ButtonStyle { LowProfile }

    public enum DataGridViewStyle { Sheet, Office2007Blue }

    public enum GridStyle { Sheet, Standard }

    public enum LabelStyle { NormalControl, BoldControl, TitleControl }

    public enum PaletteBackStyle { ControlClient, ControlCustom3, GridBackgroundSheet, PanelAlternate }

    public enum PaletteBorderStyle { ControlAlternate }

    public enum PaletteButtonSpecStyle { Generic, ArrowLeft, Close, Substract }

    public enum PaletteButtonStyle { Gallery }

    public enum PaletteImageEffect { Normal, Light, LightLight }

    public enum PaletteRelativeAlign { Near, Center, Far }

    public enum SeparatorStyle { HPlus }

    public enum TabBorderStyle { DockEqual, OneNote }

    public enum VisualOrientation { Top, Bottom, Left }

    public enum PowersoftContextMenuPositionH { Left, Right, RightInside }

    public enum PowersoftContextMenuPositionV { Below, Bottom, BottomInside }
}
