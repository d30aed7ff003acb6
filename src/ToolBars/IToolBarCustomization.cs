/*
 * Defines the read-only contract a toolbar exposes for user customization. It covers the caption,
 * the command collections, a single customize command with a flag for its presence, the visibility
 * items, and whether the customize menu opens below or above.
 */
using EvnoTec.Windows;

namespace EvnoTec.Internal.Windows.ToolBars
{
	[PublicApi]
    public interface IToolBarCustomization
    {
        [PublicApi]
        bool AreCustomizeVisibilityItemPositionsFixed { get; }
        [PublicApi]
        bool CanUserControlContent { get; }
        [PublicApi]
        string CustomizeCaption { get; }
        [PublicApi]
        RibbonItemCollection CustomizeCommands { get; }
        [PublicApi]
        RibbonCommandItem CustomizeCommand { get; }
        [PublicApi]
        ToolBarPopupPlacementMode CustomizeMenuPlacement { get; }     
        [PublicApi]
        RibbonItemCollection CustomizeVisibilityItems { get; }
        [PublicApi]
        bool HasCustomizeCommand { get; }
    }

    [PublicApi]
    public enum ToolBarPopupPlacementMode
    {
        /// <summary>
        /// Bottom is 0, so it is the default value of an uninitialized field of this type.
        /// </summary>
        Bottom = 0,
        Top = 1
    } 
}
