/*
 * Observable collection typed to RibbonTab, adding nothing beyond the base class's change
 * notifications.
 */
namespace EvnoTec.Windows
{
    #region Usings

    using System.Windows;

    using EvnoTec.Private.Windows;
    using EvnoTec.Internal.Windows;

    #endregion

    public class RibbonTabCollection : RibbonObservableCollection<RibbonTab>
    {
        public RibbonTabCollection() : base() { }
    }
}
