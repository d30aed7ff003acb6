using System;

namespace EvnoTec.Windows
{
    /// <summary>
    /// RibbonContextMenuEventArgs is the argument of the RibbonControl.ContextMenuOpened and ContextMenuClosed handlers.
    /// </summary>
    [InternalUseOnly]
    public class RibbonContextMenuEventArgs : EventArgs
    {
    }
}
