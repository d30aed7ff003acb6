using System;

namespace EvnoTec.Windows
{
    /// <summary>
    /// HostEventArgs is the argument of the HostEvent handlers, by which ribbon components notify their host.
    /// </summary>
    [InternalUseOnly]
    public class HostEventArgs : EventArgs
    {
    }
}
