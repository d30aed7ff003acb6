/*
 * A ribbon item with no content of its own; its one behavior is reporting that no sub-panel style
 * supports it.
 */
namespace EvnoTec.Windows
{
    #region Usings

    using EvnoTec.Internal.Windows;

    #endregion

    #region RibbonPanelBreak

    [PublicApi()]
    public class RibbonPanelBreak : RibbonItem
    {
        public RibbonPanelBreak() : base() { }

        [PublicApi()]
        public override RibbonSupportedSubPanelStyle SupportedSubPanel 
        { 
            get { return RibbonSupportedSubPanelStyle.None; } 
        }
    }
    #endregion
}
