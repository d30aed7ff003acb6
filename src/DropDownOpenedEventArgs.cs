using System;

namespace EvnoTec.Windows
{
    /// <summary>
    /// DropDownOpenedEventArgs is the argument of the RibbonList.DropDownOpened handlers.
    /// </summary>
    [InternalUseOnly]
    public class DropDownOpenedEventArgs : EventArgs
    {
    }
}
