/*
 * Observable collection typed to RibbonPanel, adding nothing beyond the base class's change
 * notifications.
 */
namespace EvnoTec.Windows
{
    #region Usings

    using System.Windows;

    using EvnoTec.Internal.Windows;
    using EvnoTec.Private.Windows;

    #endregion

    public class RibbonPanelCollection : RibbonObservableCollection<RibbonPanel>
    {
        public RibbonPanelCollection() : base() {}
    }
}
