/*
 * Passes one item, with an optional index and collection change action, to handlers that decide
 * whether a collection change may go ahead. IsValid starts as true, and a handler rejects the
 * change by setting IsValid to false and, optionally, Exception. ThrowException and Validate then
 * turn that rejection into a thrown exception.
 */
namespace EvnoTec.Windows.ToolBars
{
    using System;
    using System.ComponentModel;
    using System.Collections.Specialized;

    [InternalUseOnly]
    public class ValidateItemEventArgs : EventArgs
    {
        #region Properties
        [DefaultValue(null)]
        [InternalUseOnly]
        public Exception Exception
        {
            set{mException = value;}
            get{return mException;}
        }
        
        [DefaultValue(true)]
        [InternalUseOnly]
        public bool IsValid
        {
            set{mIsValid = value;}
            get{return mIsValid;}
        }

        [DefaultValue(null)]
        [InternalUseOnly]
        public object Item
        {
            get{return mItem;}
        }
        #endregion

        #region Constructors
        [InternalUseOnly]
        public ValidateItemEventArgs(object item, NotifyCollectionChangedAction action)
        {
            // -1 marks that no index was given; the three-argument constructor overwrites it.
            mIndex = -1;
            mIsValid = true;
            mItem = item;
            mCollectionChangeAction = action;
        }

        [InternalUseOnly]
        public ValidateItemEventArgs(object item, NotifyCollectionChangedAction action, int index) 
            : this(item, action)
        {
            mIndex = index;
        }
        #endregion

        #region Methods
        [InternalUseOnly]
        public void ThrowException()
        {
            // Nothing is thrown if the args are invalid but no Exception was set.
            if ((!IsValid) && (Exception != null)) throw Exception;
        }

        /// <summary>
        /// Raises the given validation event with these args; throws when a handler made them invalid.
        /// </summary>
        internal void Validate(object sender, EventHandler<ValidateItemEventArgs> handler, string message)
        {
            // With no subscribers the change counts as valid and nothing is thrown.
            if (handler == null) return;
            handler(sender, this);
            // If a handler rejected the change without setting Exception, an
            // InvalidOperationException carrying the given message is thrown instead.
            if (!IsValid) throw Exception ?? new InvalidOperationException(message);
        }
        #endregion

        #region private data members
        private bool mIsValid;
        private Exception mException;
        private object mItem;
        private int mIndex;
        private NotifyCollectionChangedAction mCollectionChangeAction;
        #endregion
    }
}
