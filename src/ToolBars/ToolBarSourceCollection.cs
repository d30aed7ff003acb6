using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace EvnoTec.Windows.ToolBars
{
    /// <summary>
    /// An observable collection for ToolBarSource.
    /// </summary>
    [InternalUseOnly]
    public class ToolBarSourceCollection : ObservableCollection<ToolBarSource>, System.ICloneable
    {
        /// <summary>
        /// Occurs when there is a request to perform a modified clear operation.
        /// </summary>
        [InternalUseOnly]
        public event EventHandler<ValidateItemEventArgs> CanClearItemsEvent;

        /// <summary>
        /// Occurs when there is a request to perform a modified insert operation.
        /// </summary>
        [InternalUseOnly]
        public event EventHandler<ValidateItemEventArgs> CanInsertItemEvent;

        /// <summary>
        /// Occurs when there is a request to perform a modified move operation.
        /// </summary>
        [InternalUseOnly]
        public event EventHandler<ValidateItemEventArgs> CanMoveItemEvent;

        /// <summary>
        /// Occurs when there is a request to perform a modified remove operation.
        /// </summary>
        [InternalUseOnly]
        public event EventHandler<ValidateItemEventArgs> CanRemoveItemEvent;

        /// <summary>
        /// Occurs when there is a modified set operation.
        /// </summary>
        [InternalUseOnly]
        public event EventHandler<ValidateItemEventArgs> CanSetItemEvent;

        /// <summary>
        /// Inserts an item into the collection. Validation checks are performed before the item is added.
        /// </summary>
        /// <param name="index">The index to insert the item at.</param>
        /// <param name="item">The item to insert.</param>
        [InternalUseOnly]
        protected override void InsertItem(int index, ToolBarSource item)
        {
            // No subscribers means no check; the item is inserted as is.
            if (null != this.CanInsertItemEvent)
            {
                ValidateItemEventArgs e = new ValidateItemEventArgs(item, NotifyCollectionChangedAction.Add, index);
                this.CanInsertItemEvent(this, e);
                // A handler rejects by clearing IsValid; its own Exception is thrown if set, else
                // a generic one. Checking before base.InsertItem leaves the list unchanged and
                // raises no CollectionChanged on rejection.
                if (!e.IsValid)
                {
                    if (e.Exception != null)
                        throw e.Exception;
                    else
                        throw new InvalidOperationException("Cannot insert the specified item at the specified index.");
                }
            }
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Removes all items from the collection. Validation checks are performed before the items are removed.
        /// </summary>
        [InternalUseOnly]
        protected override void ClearItems()
        {
            // Handlers receive the live Items list with index -1, so they see every item still
            // present before it is removed.
            new ValidateItemEventArgs(this.Items, NotifyCollectionChangedAction.Reset)
                .Validate(this, this.CanClearItemsEvent, "Cannot clear the collection");
            base.ClearItems();
        }

        /// <summary>
        /// Moves an item to another index. Validation checks are performed before the item is moved.
        /// </summary>
        /// <param name="oldIndex">The index of the item to move.</param>
        /// <param name="newIndex">The index to move the item to.</param>
        [InternalUseOnly]
        protected override void MoveItem(int oldIndex, int newIndex)
        {
            // Handlers get the moved item and its target index only; oldIndex is not passed. An
            // out-of-range oldIndex throws here before any handler runs.
            new ValidateItemEventArgs(this.Items[oldIndex], NotifyCollectionChangedAction.Move, newIndex)
                .Validate(this, this.CanMoveItemEvent, "Cannot move the item to the specified index.");
            base.MoveItem(oldIndex, newIndex);
        }

        /// <summary>
        /// Removes the item at the given index. Validation checks are performed before the item is removed.
        /// </summary>
        /// <param name="index">The index of the item to remove.</param>
        [InternalUseOnly]
        protected override void RemoveItem(int index)
        {
            // The item is read before removal so handlers can inspect what is about to go.
            new ValidateItemEventArgs(this.Items[index], NotifyCollectionChangedAction.Remove, index)
                .Validate(this, this.CanRemoveItemEvent, "Cannot remove the item at the specified index.");
            base.RemoveItem(index);
        }

        /// <summary>
        /// Replaces the item at the given index. Validation checks are performed before the item is set.
        /// </summary>
        /// <param name="index">The index of the item to replace.</param>
        /// <param name="item">The new item.</param>
        [InternalUseOnly]
        protected override void SetItem(int index, ToolBarSource item)
        {
            // Handlers see the incoming item, not the one being replaced.
            new ValidateItemEventArgs(item, NotifyCollectionChangedAction.Replace, index)
                .Validate(this, this.CanSetItemEvent, "Cannot set the specified item at the specified index.");
            base.SetItem(index, item);
        }

        /// <summary>
        /// Creates a clone of this collection.
        /// </summary>
        /// <returns>The cloned collection.</returns>
        [InternalUseOnly]
        public object Clone()
        {
            // The copy gets no event subscribers, so its Add calls skip validation. Each source is
            // cloned rather than shared.
            ToolBarSourceCollection collection = new ToolBarSourceCollection();
            foreach (ToolBarSource source in this.Items)
                collection.Add(source.Clone());
            return collection;
        }

        /// <summary>
        /// Finds the toolbar source with the given Id.
        /// </summary>
        /// <param name="id">The id to search for.</param>
        /// <returns>The ToolBarSource or null if not found.</returns>
        [InternalUseOnly]
        internal ToolBarSource Find(string id)
        {
            // A null or empty id always yields null without scanning.
            if (!String.IsNullOrEmpty(id))
            {
                foreach (ToolBarSource source in this.Items)
                {
                    // Case-sensitive ordinal match; with duplicate ids the first in list order
                    // wins.
                    if (String.CompareOrdinal(source.Id, id) == 0)
                        return source;
                }
            }
            return null;
        }
    }
}
