using System;
using EvnoTec.Private.Windows;

namespace EvnoTec.Windows
{
    /// <summary>
    /// A collection class hosts all RibbonItem.
    /// </summary>
    public class RibbonItemCollection : RibbonObservableCollection<RibbonItem>, ICloneable
    {
        /// <summary>
        /// Creates a deep copy of a RibbonItemCollection or of a class inheriting RibbonItemCollection.
        /// </summary>
        /// <remarks>This method is particularly useful for creating a copy of a RibbonItemCollection or of a class in which its
        /// CopyFrom method is overridden.</remarks>
        /// <returns>A deep copy of a RibbonItemCollection.</returns>
        [PublicApi]
        public RibbonItemCollection Clone()
        {
            // Routes through the explicit ICloneable.Clone, which creates the runtime type, so a
            // subclass clones as that subclass rather than as a plain RibbonItemCollection.
            return ((ICloneable)this).Clone() as RibbonItemCollection;
        }

        internal RibbonItem Find(string id)
        {
            return RibbonUtil.FindItem(id, this);
        }

        /// <summary>
        /// Inserts an item and initializes it once it is in the collection.
        /// </summary>
        protected override void InsertItem(int index, RibbonItem item)
        {
            // Initialize runs only after the base insert, so the item is already in the collection
            // when it initializes. A null item is stored but not initialized.
            base.InsertItem(index, item);
            item?.Initialize();
        }

        /// <summary>
        /// Replaces an item and initializes the new one once it is in the collection.
        /// </summary>
        protected override void SetItem(int index, RibbonItem item)
        {
            base.SetItem(index, item);
            item?.Initialize();
        }

        object ICloneable.Clone()
        {
            // CreateInstance needs a public parameterless constructor on the runtime type, so
            // every subclass must provide one or Clone throws.
            RibbonItemCollection newCollection = Activator.CreateInstance(this.GetType()) as RibbonItemCollection;
            newCollection.CopyFrom(this);
            return newCollection;
        }

        /// <summary>
        /// A deep copy of a source RibbonItemCollection.
        /// </summary>
        [PublicApi]
        public void CopyFrom(RibbonItemCollection source)
        {
            // Source must be a different collection: Clear runs before the loop, so copying a
            // collection onto itself leaves it empty.
            this.Clear();
            foreach (RibbonItem item in source.Items)
            {
                ICloneable cloneableItem = item as ICloneable;
                // Items that do not implement ICloneable are skipped, so the copy can hold fewer
                // items than the source.
                if (cloneableItem != null)
                {
                    // Add goes through InsertItem, so each clone is initialized as it is added.
                    this.Add((RibbonItem)cloneableItem.Clone());
                }
            }
        }
    }

    /// <summary>
    /// A collection class hosts RibbonCommandItem.
    /// </summary>
    [PublicApi]
    public class RibbonCommandItemCollection : System.Collections.ObjectModel.ObservableCollection<RibbonCommandItem>
    {
    }
}
