namespace EvnoTec.Windows
{
    // RibbonRowBreak breaks current RibbonPanel row, only accept in RibbonRowPanel.
    public class RibbonRowBreak : RibbonItem
    {
        public RibbonRowBreak()
        {
        }

        /// <summary>
        /// Declares RibbonRowPanel as the only supported sub-panel, limiting where this break may
        /// be placed.
        /// </summary>
        public override RibbonSupportedSubPanelStyle SupportedSubPanel
        {
            get
            {
                return RibbonSupportedSubPanelStyle.RibbonRowPanel;
            }
        }
    }
}
