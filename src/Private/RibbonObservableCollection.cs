namespace EvnoTec.Private.Windows
{
    #region Usings

    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using EvnoTec.Windows;

    #endregion

    #region RibbonObservableCollection
    /// <summary>
    /// An observable collection whose Clear raises a Reset that carries the cleared items,
    /// so that the owners can unhook them as they do on a Remove.
    /// </summary>
    [PrivateUseOnly()]
    public class RibbonObservableCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Removes all items, keeping them for the Reset notification.
        /// </summary>
        protected override void ClearItems()
        {
            // The snapshot is taken before base.ClearItems empties the list, because the Reset
            // raised inside that call must still reach the old items.
            this.mResetItems = new List<T>(this);
            base.ClearItems();
            // Cleared after the call, so a Reset raised outside a Clear passes through with its
            // original args.
            this.mResetItems = null;
        }

        /// <summary>
        /// Raises the CollectionChanged event; the Reset of a Clear carries the cleared items.
        /// </summary>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Only the Reset raised while ClearItems runs is swapped. Every other action keeps the
            // args it was raised with.
            if (this.mResetItems != null && e.Action == NotifyCollectionChangedAction.Reset)
                e = new RibbonNotifyCollectionChangedEventArgs(this.mResetItems);

            base.OnCollectionChanged(e);
        }

        #region Fields
        private List<T> mResetItems;
        #endregion
    }
    #endregion
}
