using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;

namespace EvnoTec.Windows
{
    // !!! WARNING - DESIGN INPROGRESS AND NOT AN API YET !!!
    /// <summary>
    /// A panel containing other RibbonItems in rows
    /// </summary>
    public class RibbonRowPanel : RibbonItem
    {
        #region Fields
        /// <summary>
        /// Items live either here or in Source, never both. The Source setter refuses while this
        /// collection has items, and Items falls back to Source only while this collection is
        /// empty.
        /// </summary>
        private RibbonItemCollection mItemsCollection = new RibbonItemCollection();        
        /// <summary>
        /// This default of 100 must match the DefaultValue attribute on ResizePriority.
        /// </summary>
        private int mPanelResizePriority = 100;
        private bool mIsNeedTopJustified;
        /// <summary>
        /// Counts the sub row panels hooked by CheckNewItems and unhooked by CheckOldItems.
        /// </summary>
        private int mRowPanelNumber;
        private RibbonRowPanelResizeStyle mPanelResizeStyle;
        private RibbonSubPanelSource mSubPanelSource;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        [PublicApi]
        public RibbonRowPanel()
        {
            // Own items are validated on every change through Items_CollectionChanged.
            mItemsCollection.CollectionChanged += Items_CollectionChanged;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets whether the panel items should be top justified when a RowPanel is specified
        /// </summary>
        [DefaultValue(false)]
        [PublicApi]
        public bool IsTopJustified
        {
            get => mIsNeedTopJustified;
            set => mIsNeedTopJustified = value;
        }

        /// <summary>
        /// Gets the items collection of this panel.
        /// </summary>
        [PublicApi]
        public RibbonItemCollection Items
        {
            get
            {
                // While Source is set and this collection is empty, adding through Items goes into
                // the source's collection, which is also watched.
                if (mSubPanelSource != null && mItemsCollection.Count == 0) return mSubPanelSource.Items;               
                return mItemsCollection;
            }
        }

        /// <summary>
        /// Indcates the width of this panel in relation to other panels in the tab.
        /// </summary>
        [DefaultValue(100)]
        [PublicApi]
        public int ResizePriority
        {
            get => mPanelResizePriority;
            set => mPanelResizePriority = value;
        }

        /// <summary>
        /// Gets or sets the RibbonPanelSource object that contains the collection of items to display in this panel.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public RibbonSubPanelSource Source
        {
            get => mSubPanelSource;
            set
            {
                if (mSubPanelSource != value)
                {
                    if (mItemsCollection.Count != 0)
                    {
                        throw new InvalidOperationException("Source can't be set when Items is not empty.");
                    }

                    // The old source's sub row panels are unhooked before listeners hear of the
                    // change. ItemsChanged goes last so an outer row panel re-checks the new
                    // items.
                    var oldSource = mSubPanelSource;
                    mSubPanelSource = value;
                    OnSourceChanged(oldSource, mSubPanelSource);
                    NotifyPropertyChanged(SourcePropertyName);
                    RaiseItemsChanged();
                }
            }
        }
        
        /// <summary>
        /// Gets or sets sub panel resize style.
        /// </summary>
        [PublicApi]
        [DefaultValue(RibbonRowPanelResizeStyle.Default)]
        public RibbonRowPanelResizeStyle SubPanelResizeStyle
        {
            get => mPanelResizeStyle;
            set => mPanelResizeStyle = value;
        }
        #endregion

        #region Methods

        [PublicApi]
        public static readonly string SourcePropertyName = "Source";
          
        internal event EventHandler ItemsChanged;

        /// <summary>
        /// Checks the new items for nulls and continues to check sub row panels for nulls on their new items.
        /// </summary>
        /// <param name="newItems">List of new items to check for nulls.</param>
        protected virtual void CheckNewItems(IList newItems)
        {
            // Every item must be non-null and carry the RibbonRowPanel flag in SupportedSubPanel,
            // or this throws. Nested row panels are checked to any depth.
            if (newItems != null && newItems.Count > 0)
            {
                foreach (RibbonItem item in newItems)
                {
                    if (item == null)
                        throw new InvalidOperationException("Null is not supported in RibbonRowPanel.Items collection.");
                    if ((item.SupportedSubPanel & RibbonSupportedSubPanelStyle.RibbonRowPanel) != RibbonSupportedSubPanelStyle.RibbonRowPanel)
                        throw new InvalidOperationException(item.GetType() + " is not supported in RibbonRowPanel.Items collection.");
                    if (item is not RibbonRowPanel innerPanel)
                        continue;
                    var handlers = innerPanel.ItemsChanged;
                    innerPanel.ItemsChanged -= SubRowPanel_ItemsChanged; // a sub row panel is checked again on each change: hook it once
                    // If removal left the handler list unchanged, the handler was not attached
                    // before. A sub row panel is therefore counted once however often it is
                    // checked.
                    if (innerPanel.ItemsChanged == handlers)
                        ++mRowPanelNumber;
                    innerPanel.ItemsChanged += SubRowPanel_ItemsChanged;
                    CheckNewItems(innerPanel.Items);
                }
            }
        }

        /// <summary>
        /// Unhooks sub row panels that were removed from the items.
        /// </summary>
        /// <param name="oldItems">List of old items to check.</param>
        protected virtual void CheckOldItems(IList oldItems)
        {
            if (oldItems == null || oldItems.Count <= 0)
                return;
            foreach (RibbonItem oldItem in oldItems)
            {
                if (oldItem is not RibbonRowPanel innerPanel)
                    continue;
                // Each removed sub row panel is unhooked and uncounted.
                innerPanel.ItemsChanged -= SubRowPanel_ItemsChanged;
                --mRowPanelNumber;
                CheckOldItems(innerPanel.Items); // the sub row panels that CheckNewItems hooked inside it
            }
        }

        /// <summary>
        /// Copies the properties of given source ribbon row panel
        /// </summary>
        /// <param name="source">Source ribbon row panel</param>
        [PublicApi]
        public override void CopyFrom(RibbonItem source)
        {
            base.CopyFrom(source);

            // The base copy runs first. The source's Items may be its Source's items, but the
            // clones always go into this panel's own collection.
            if (source is not RibbonRowPanel sourceRowPanel)
                return;
            mItemsCollection.Clear();
            foreach (RibbonItem sourceItem in sourceRowPanel.Items)
            {
                // Every RibbonItem converts to ICloneable here, so this check only skips null
                // entries.
                ICloneable cloneableItem = sourceItem;
                if (cloneableItem != null)
                {
                    // Each Add runs CheckNewItems, so an unsupported clone throws partway through
                    // the copy.
                    mItemsCollection.Add((RibbonItem)cloneableItem.Clone());
                }
            }
        }

        /// <summary>
        /// Gets items enumerator of this panel.
        /// </summary>
        [InternalUseOnly]
        public RibbonItemEnumerator GetItemEnumerator()
        {
            return new RibbonItemEnumerator(Items);
        }
        #endregion

        #region Event Handlers
        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Old items are unhooked before new ones are hooked, so an item removed and re-added
            // in one change ends up hooked.
            CheckOldItems(e.OldItems);
            CheckNewItems(e.NewItems);
            RaiseItemsChanged();
        }

        private void OnSourceChanged(RibbonSubPanelSource oldSource, RibbonSubPanelSource newSource)
        {
            if (oldSource is { Items: not null })
            {
                oldSource.Items.CollectionChanged -= Items_CollectionChanged;
                CheckOldItems(oldSource.Items);
            }

            if (newSource is not { Items: not null })
                return;
            
            // Items are checked before the collection is subscribed, so an invalid item throws
            // before this panel listens to it.
            CheckNewItems(newSource.Items);
            newSource.Items.CollectionChanged += Items_CollectionChanged;
        }

        protected void RaiseItemsChanged()
        {
            ItemsChanged?.Invoke(this, EventArgs.Empty);
        }

        private void SubRowPanel_ItemsChanged(object sender, EventArgs e)
        {
            // A change inside a sub row panel re-validates its items and hooks any new nested row
            // panels. It then bubbles up so each outer level does the same.
            if (sender is RibbonRowPanel panel)
                CheckNewItems(panel.Items);
            
            RaiseItemsChanged();
        }
        #endregion
    }
}
