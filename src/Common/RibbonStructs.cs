using EvnoTec.Internal.Windows;
using System.Windows;
using System;

namespace EvnoTec.Windows
{
    #region Enumerations
    [InternalUseOnly]
    [Flags]
    public enum RibbonItemHostControls
    {
        None = 0x0000,
        Ribbon = 0x0001,
        ToolBar = 0x0002,
        StatusBar = 0x0004,
        All = 0x0007,
    }
   
    /// <summary>
    /// gallery display mode.
    /// </summary>
    [PublicApi]
    public enum GalleryDisplayMode
    {
        /// <summary>
        /// gallery display mode as a window.
        /// </summary>
        Window,
        /// <summary>
        /// gallery display mode as a combo box.
        /// </summary>
        ComboBox,
        /// <summary>
        /// gallery display mode as a large button.
        /// </summary>
        LargeButton,
        /// <summary>
        /// gallery display mode as a small button.
        /// </summary>
        StandardButton,
        /// <summary>
        /// gallery display mode as a list only.
        /// </summary>
        ListOnly,
        /// <summary>
        /// default gallery display mode.
        /// </summary>
        Default
    }

    /// <summary>
    /// Ribbon panel size.
    /// </summary>
    [PublicApi]
    public enum RibbonFoldPanelSize
    {
        /// <summary>
        /// no panel size
        /// </summary>
        None,
        /// <summary>
        /// small panel size
        /// </summary>
        Small,
        /// <summary>
        /// medium panel size
        /// </summary>
        Medium,
        /// <summary>
        /// large panel size
        /// </summary>
        Large
    }

    [PublicApi]
    public enum RibbonFoldPanelResizeStyle
    {
        None,
        NoResize,
        Collapse,
    }

    public enum RibbonRowPanelResizeStyle
    {
        None,
        NeverHideText,
        NeverWrap,
        NeverShrink,
        NoResize,
        Default
    }
    /// <summary>
    /// ribbon panel resize style.
    /// </summary>
    [PublicApi]
    [Flags]
    public enum RibbonItemResizeStyles 
    {
        /// <summary>
        /// Allow an item to change display size.
        /// </summary>
        ChangeSize = 0x1,
        /// <summary>
        /// Allow an item to hide text.
        /// </summary>
        HideText = 0x2,
        /// <summary>
        /// Nerver resize an item.
        /// </summary>
        NoResize = 0x0,
        /// <summary>
        /// Allow an item to resize width.
        /// </summary>
        ResizeWidth = 0x4,
        /// <summary>
        /// Allow an item to resize height.(Internal use)
        /// </summary>
        [InternalUseOnly]
        ResizeHeight = 0x8,
        /// <summary>
        /// Allow an item to be collapsed.
        /// </summary>
        Collapse = 0x10,
    }
    public enum RibbonSupportedSubPanelStyle
    {
        None = 0x0,
        RibbonFoldPanel = 0x2,
        RibbonRowPanel = 0x1,
        RibbonFlowPanel = 0x4,
        RibbonMenu = 0x8,
        RibbonPanel = RibbonRowPanel | RibbonFoldPanel,
        All = 0xF
    }
    [Flags]
    [InternalUseOnly]
    public enum RibbonResizeStyles
    {
        None = 0,
        NeverResizeItemWidth = 2,
        NeverHideText = 4,
        NeverChangeImageSize = 8,
        NeverCollapsePanel = 0x10,
        NeverTrimTitle = 0x20,
        NeverCollapseItem = 0x40
    }

    /// <summary>
    /// Ribbon image size.
    /// </summary>
    [PublicApi]
    public enum RibbonImageSize
    {
        /// <summary>
        /// standard size, 16x16
        /// </summary>
        Standard,
        /// <summary>
        /// large size, 32x32
        /// </summary>
        Large
    }

    /// <summary>
    /// Ribbon item size
    /// </summary>
    [PublicApi]
    public enum RibbonItemSize
    {
        /// <summary>
        /// standard item size
        /// </summary>
        Standard,
        /// <summary>
        /// large item size
        /// </summary>
        Large,
        /// <summary>
        /// item size by the UI scale
        /// </summary>
        ByUIScale
    }

    [Flags]
    [PublicApi]
    public enum TaskDialogCommonButtons
    {
        None = 0,
        Ok = 0x1,
        Yes = 0x2,
        No = 0x4,
        Cancel = 0x8,
        Retry = 0x10,
        Close = 0x20
    }

    [PublicApi]
    public enum RibbonSeparatorStyle
    {
        Line = 0,
        [Obsolete("Use Line")]
        None = 0,
        Spacer = 1,
        /// <summary>
        /// don't use - internal only.
        /// </summary>
        [InternalUseOnly]
        Invisible = 2,
    }

	[PublicApi]
    public enum RibbonSplitButtonListStyle
    {
        Icon = 0,
        List = 1,
        Descriptive = 2
    }
    #endregion

}
namespace EvnoTec.Windows.ToolBars
{
    [Flags]
    [PublicApi]
    public enum QuickAccessStandardCommands : uint
    {
        None = 0x0000,
        New = 0x0001,
        Open = 0x0002,
        Save = 0x0004,
        Undo = 0x0008,
        Redo = 0x0010,
        All  = 0x001f,
    }
    
    [InternalUseOnly]
    public enum ResizeStyle
    {
        ResizeEqually,
        ResizeByPriority
    }
}
