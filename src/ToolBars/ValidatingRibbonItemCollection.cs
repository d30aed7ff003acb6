/*
 * Guards a ribbon item collection so that each insert, remove, replace, move or clear can be
 * vetoed by subscribers before it takes effect. Each override builds a ValidateItemEventArgs
 * describing the pending change with its NotifyCollectionChangedAction and passes it to the
 * matching Can*Event. Only after that check does it call the base implementation. Insert, remove
 * and clear do the check inline: with no subscribers the change goes straight through. A rejection
 * throws the handler's exception if one was set, otherwise an InvalidOperationException. Move and
 * replace hand the event and an error message to the args' Validate method instead.
 */
namespace EvnoTec.Windows.ToolBars
{
    using System;
    using System.Collections.Specialized;

	[InternalUseOnly]
    public class ValidatingRibbonItemCollection : EvnoTec.Windows.RibbonItemCollection
    {
        #region Override
        [InternalUseOnly]
        protected override void MoveItem(int oldIndex, int newIndex)
        {
            // The args carry the item now at oldIndex plus the destination index, and
            // base.MoveItem is reached only if Validate returns without throwing.
            new ValidateItemEventArgs(this.Items[oldIndex], NotifyCollectionChangedAction.Move, newIndex)
                .Validate(this, CanMoveItemEvent, "Cannot move the item to the specified index.");
            base.MoveItem(oldIndex, newIndex);
        }
         #endregion

        #region Event handlers
        [InternalUseOnly]
        public event EventHandler<ValidateItemEventArgs> CanClearItemsEvent;

        [InternalUseOnly]
        protected override void ClearItems()
        {
            if (CanClearItemsEvent != null)
            {
                // For Reset the args wrap the whole inner Items list, so handlers can inspect
                // every item about to be dropped.
                ValidateItemEventArgs args = new ValidateItemEventArgs(this.Items, 
                                                                        NotifyCollectionChangedAction.Reset);
                // All subscribers share this one args instance. After they all run, only its
                // IsValid and Exception decide the outcome.
                CanClearItemsEvent(this, args);
                if (!args.IsValid)
                {
                    // An exception supplied by a handler takes priority over the generic message.
                    if (args.Exception != null) throw args.Exception;
                    throw new InvalidOperationException("Cannot clear the collection");
                }
            }
            base.ClearItems();
        }


        [InternalUseOnly]
        protected override void SetItem(int index, RibbonItem item)
        {
            // Replace args carry the incoming item, not the one being overwritten.
            new ValidateItemEventArgs(item, NotifyCollectionChangedAction.Replace, index)
                .Validate(this, CanSetItemEvent, "Cannot set the specified item at the specified index.");
            base.SetItem(index, item);
        }
    
        [InternalUseOnly]
        public event EventHandler<ValidateItemEventArgs> CanInsertItemEvent;

        [InternalUseOnly] 
        protected override void InsertItem(int index, RibbonItem item)
        {
            if (CanInsertItemEvent != null)
            {
                ValidateItemEventArgs args = new ValidateItemEventArgs(item, 
                                                                        NotifyCollectionChangedAction.Add, index);
                CanInsertItemEvent(this, args);
                if (!args.IsValid)
                {
                    if (args.Exception != null) throw args.Exception;
                    throw new InvalidOperationException("Cannot insert the specified item at the specified index.");
                }
            }
            
            base.InsertItem(index, item);
        }

        [InternalUseOnly]
        public event EventHandler<ValidateItemEventArgs> CanMoveItemEvent;

        [InternalUseOnly]
        public event EventHandler<ValidateItemEventArgs> CanRemoveItemEvent;

        [InternalUseOnly]
        protected override void RemoveItem(int index)
        {
            if (CanRemoveItemEvent != null)
            {
                // The item is read before removal so that handlers see what would be taken out at
                // that index.
                ValidateItemEventArgs args = new ValidateItemEventArgs(this.Items[index], 
                                                                        NotifyCollectionChangedAction.Remove, index);
                CanRemoveItemEvent(this, args);
                if (!args.IsValid)
                {
                    if (args.Exception != null) throw args.Exception;
                    throw new InvalidOperationException("Cannot remove the item at the specified index.");
                }
            }
            base.RemoveItem(index);
        }
        
        
        [InternalUseOnly]
        public event EventHandler<ValidateItemEventArgs> CanSetItemEvent;
        #endregion
    }
}
