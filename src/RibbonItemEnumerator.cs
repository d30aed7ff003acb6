/*
 * Walks a RibbonItemCollection in order and flattens row panels. When it meets a RibbonRowPanel it
 * does not yield the panel; it yields the panel's items through a nested enumerator from
 * GetItemEnumerator, so panels inside panels are flattened recursively. Position is kept in an
 * index and in the current nested enumerator. MoveNext must be called before Current, and Reset
 * clears both parts of the state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace EvnoTec.Windows
{
    /// <summary>
    /// RibbonItemEnumerator is an enumerator used for enumerating items hosting in the RibbonPanel, implements IEnumerator of RibbonItem.
    /// </summary>
    public class RibbonItemEnumerator : IEnumerator<RibbonItem>, IDisposable
    {
        /// <summary>
        /// -1 means before the first item, so the first MoveToNextItem goes to index 0.
        /// </summary>
        int mItemIndex = -1;     // used by mItemsCollection
        Nullable<int> mBreakIndex = null;
        /// <summary>
        /// Not null while a row panel's items are being yielded; Current then reads from it instead
        /// of the index.
        /// </summary>
        RibbonItemEnumerator mSubPanelEnum;
        RibbonItemCollection mItemsCollection;
        RibbonItemEnumeratorOption mItemEnumOpt;

        [InternalUseOnly]
        public RibbonItemEnumerator(RibbonItemCollection items)
        {
            if (items == null)
            {
                throw new System.ArgumentNullException("items");
            }
            // The collection is held by reference, so changes made to it during enumeration affect
            // the walk.
            mItemsCollection = items;
        }

        [PrivateUseOnly]
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        [PrivateUseOnly]
        protected virtual void Dispose(bool disposing)
        {
        }

        [PrivateUseOnly]
        public IEnumerator<RibbonItem> GetEnumerator()
        {
            // Returns this instance, so a foreach shares and advances this enumerator's state.
            return this;
        }

        /// <summary>
        /// Move to next item in the collection, return false if there is no item after.
        /// </summary>
        [PublicApi]
        public bool MoveNext()
        {
            // Any items left in the current row panel are yielded before moving on in the outer
            // collection.
            if (mSubPanelEnum != null)
            {
                if (mSubPanelEnum.MoveNext())
                {
                    return true;
                }
                else
                {
                    mSubPanelEnum = null;
                }
            }
            while (true)
            {
                if (!MoveToNextItem())
                {
                    return false;
                }

                // A null entry in the collection ends the enumeration at that point.
                RibbonItem currentItem = Current;
                if (currentItem == null)
                {
                    return false;
                }

                // A row panel is replaced by its items. An empty row panel produces nothing, and
                // the loop moves on to the next item.
                if (currentItem is RibbonRowPanel)
                {
                    mSubPanelEnum = (currentItem as RibbonRowPanel).GetItemEnumerator();
                    if (mSubPanelEnum.MoveNext())
                    {
                        break;
                    }
                    else
                    {
                        mSubPanelEnum = null;
                    }
                }
                else
                {
                    break;
                }
            }
            return true;
        }

        private bool MoveToNextItem()
        {
            // An empty collection returns false straight away, without changing the index.
            if (mItemsCollection.Count < 1)
            {
                return false;
            }
            if (mItemIndex < 0)
            {
                mItemIndex = 0;
            }
            else
            {
                // Once past the end, the index keeps rising on further calls, so MoveNext keeps
                // returning false.
                mItemIndex++;
            }
            if (mItemIndex >= mItemsCollection.Count)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reset the enumerator, so it points to the beginning of the collection.
        /// </summary>
        [PublicApi]
        public void Reset()
        {
            mItemIndex = -1;
            mSubPanelEnum = null;
        }

        object System.Collections.IEnumerator.Current
        {
            get { return Current; }
        }

        /// <summary>
        /// Get the item currently pointed by the Enumerator.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public RibbonItem Current
        {
            get
            {
                if (mSubPanelEnum != null)
                {
                    // Inside a row panel, the nested enumerator's current item is returned, which
                    // may itself come from a deeper panel.
                    return mSubPanelEnum.Current;
                }
                else if (mItemsCollection.Count == 0)
                {
                    return null;
                }
                else if (mItemIndex >= mItemsCollection.Count)
                {
                    // Reached when Current is read after MoveNext has returned false past the end,
                    // or when the collection has shrunk since the last move.
                    throw new InvalidOperationException("MoveNext was not called" + " or panel source may have been modified in the middle of enumeration");
                }
                return mItemsCollection[mItemIndex];
            }
        }

        int PanelBreakIndex { get { return -1; } }
    }
}
