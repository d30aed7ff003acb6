/*
 * Defines the enumerations the ribbon uses for locking, drag-drop options, panel animation,
 * docking, auto-hide, host event targets, context menus, item grouping, tab bar docking and list
 * button styles. Three of them are bit flags meant to be combined with bitwise OR, and the rest
 * are single-choice values.
 */
using System;
using EvnoTec.Windows;

namespace EvnoTec.Internal.Windows
{
    #region Enums
    [InternalUseOnly]
    [Flags]
    public enum RibbonLockModes
    {
        None = 0x0000,
        LockDockedPanels = 0x0001,
        LockFloatingPanels = 0x0002,
        LockTabs = 0x0004,
        /// <summary>
        /// Equals LockDockedPanels | LockFloatingPanels | LockTabs (1 | 2 | 4 = 7), so it sets all
        /// three lock bits at once.
        /// </summary>
        LockAll = 0x0007
    }
    [InternalUseOnly]
    [Flags]
    public enum RibbonDragDropOptions
    {
        None = 0,
        DisallowPanelDropInTab = 1
    }
    [InternalUseOnly]
    public enum RibbonPanelAnimationMode
    {
        None,
        RedFade,
        GreenFade,
        Default
    }
    [InternalUseOnly]
    public enum RibbonDock
    {
        Top = 0,
        Left = 1,
        Right = 2,
        Bottom = 3,
        Floating = 4,
    }
    [InternalUseOnly]
    public enum RibbonAutoHideMode
    {
        None = 0,
        HidePanelBar = 1,
        HidePanel = 2,
        CollapsePanels = 3
    }
    [InternalUseOnly]
    public enum RibbonAutoHideRule
    {
        CycleThroughAll,
        HideToTabs,
        HideToPanelTitles,
        HideToPanelButtons
    }
    [InternalUseOnly]
    [Flags]
    public enum RibbonHostEventTargets
    {
        /// <summary>
        /// This flags enum has no zero member, so an empty combination has no name; combined values
        /// are sums of bits, for example Visited | Visible = 5.
        /// </summary>
        Visited = 0x0001,
        Active = 0x0002,
        Visible = 0x0004
    }
    [InternalUseOnly]
    public enum RibbonContextMenuTarget
    {
        None = 0,
        Tab = 1,
        Panel = 2,
        PanelFrame = 3,
        Item = 4
    }
    #endregion
}
namespace EvnoTec.Private.Windows
{
    /// <summary>
    /// Unlike the other enums here, this one carries no usage attribute and leaves its values
    /// implicit, so Middle is 0 and Single is 3.
    /// </summary>
    public enum RibbonItemGroupLocation
    {
        Middle,
        First,
        Last,
        Single
    }

    [PrivateUseOnly]
    public enum RibbonTabBarDock
    {
        /// <summary>
        /// Top, Left and Right have the same numbers as in RibbonDock (0, 1, 2), but there is no
        /// Bottom or Floating.
        /// </summary>
        Top = 0,
        Left = 1,
        Right = 2,
    }
    [PrivateUseOnly]
    public enum RibbonListButtonStyle
    {
        SplitButton,
        ChecklistButton,
        MenuButton,
        RadioButtonGroup
    }
}
