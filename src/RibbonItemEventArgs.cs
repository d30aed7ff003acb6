using System;

namespace EvnoTec.Windows
{
    /// <summary>
    /// RibbonItemEventArgs uses as the RoutedEvent handlers argument. The handlers are ItemAdd, ItemDelete and ItemInvoke.
    /// </summary>
    [PublicApi]
    public class RibbonItemEventArgs : EventArgs
    {
        RibbonItem mRibbonItem;

        /// <summary>
        /// Internal, so only this assembly creates these arguments; the item is stored as given,
        /// null included.
        /// </summary>
        internal RibbonItemEventArgs(RibbonItem item)
        {
            mRibbonItem = item;
        }

        /// <summary>
        /// RibbonItem the event is fired upon.
        /// </summary>
        [PublicApi]
        public RibbonItem Item
        {
            get { return mRibbonItem; }
            // The public setter lets a handler replace the item.
            set { mRibbonItem = value; }
        }
    }
}
