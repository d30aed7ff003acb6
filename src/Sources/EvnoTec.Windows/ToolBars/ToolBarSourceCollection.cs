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
            if (null != this.CanInsertItemEvent)
            {
                ValidateItemEventArgs e = new ValidateItemEventArgs(item, NotifyCollectionChangedAction.Add, index);
                this.CanInsertItemEvent(this, e);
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
        /// Creates a clone of this collection.
        /// </summary>
        /// <returns>The cloned collection.</returns>
        [InternalUseOnly]
        public object Clone()
        {
            return null;
        }

        /// <summary>
        /// Finds the toolbar source with the given Id.
        /// </summary>
        /// <param name="id">The id to search for.</param>
        /// <returns>The ToolBarSource or null if not found.</returns>
        [InternalUseOnly]
        internal ToolBarSource Find(string id)
        {
            if (!String.IsNullOrEmpty(id))
            {
                foreach (ToolBarSource source in this.Items)
                {
                    if (String.CompareOrdinal(source.Id, id) == 0)
                        return source;
                }
            }
            return null;
        }
    }
}
