namespace EvnoTec.Private.Windows
{
    #region Usings

    using System.Collections;
    using System.Collections.Specialized;
    using EvnoTec.Windows;

    #endregion

    #region RibbonNotifyCollectionChangedEventArgs
    /// <summary>
    /// The event args of the Reset that a RibbonObservableCollection raises when it is cleared.
    /// </summary>
    [PrivateUseOnly()]
    public class RibbonNotifyCollectionChangedEventArgs : NotifyCollectionChangedEventArgs
    {
        /// <summary>
        /// The action is always Reset. A Reset built by the base class carries no OldItems, so the
        /// items removed by a Clear travel in ResetItems instead.
        /// </summary>
        internal RibbonNotifyCollectionChangedEventArgs(IList resetItems)
            : base(NotifyCollectionChangedAction.Reset)
        {
            this.mResetItems = resetItems;
        }

        /// <summary>
        /// The items that the collection held before it was cleared.
        /// </summary>
        [PrivateUseOnly()]
        public IList ResetItems
        {
            get { return this.mResetItems; }
        }

        #region Fields
        private IList mResetItems;
        #endregion
    }
    #endregion
}
