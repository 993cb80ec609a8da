// Stand-in for the Powersoft.Controls.Navigator enumerations: only the values the screens use.
using System;

namespace Powersoft.Controls.Navigator
{
    public enum BarItemSizing { SameWidthAndHeight }

    public enum ButtonDisplay { Hide, Logic }

    public enum ButtonDisplayLogic { None }

    public enum CloseButtonAction { None }

    public enum MapPowersoftPageImage { None, Small }

    /// <summary>How the navigator shows its pages: a tab bar, an Outlook-style stack of page buttons, or the page alone.</summary>
    public enum NavigatorMode { BarTabGroup, BarRibbonTabGroup, BarMode, OutlookFull, OutlookMini, OutlookMode, Panel, StackCheckButtonGroup }

    public enum PaletteNavButtonSpecStyle { ArrowLeft, ArrowRight, GroupText, ListText, OutlookMinimize }

    [Flags]
    public enum PowersoftPageFlags
    {
        ModifiedTextBeforeText = 1,
        DisableCloseMenuCommand = 2,
        HasCloseButton = 4,
        HasDropDownButton = 8,
    }
}
