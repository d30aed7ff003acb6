namespace EvnoTec.Windows
{
    #region Usings

    using System;

    #endregion

    #region RibbonPropertyChangedEventArgs
    /// <summary>
    /// This class is the event args for RibbonPanel's Source Changed event
    /// </summary>
    [PublicApi()]
    public class RibbonPropertyChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Created only inside the library; outside code reads both values but cannot set them.
        /// </summary>
        internal RibbonPropertyChangedEventArgs(object oldValue, object newValue)
        {
            this.Init(oldValue, newValue);
        }

        #region NewValue
        /// <summary>
        /// This is the new value for the property being changed.
        /// </summary>
        [InternalUseOnly()]
        public object NewValue
        {
            get
            {
                return this.mNewObj;
            }
        }
        #endregion

        #region OldValue
        /// <summary>
        /// This is the old value for the property being changed.
        /// </summary>
        [InternalUseOnly()]
        public object OldValue
        {
            get
            {
                return mOldObj;
            }
        }
        #endregion

        #region Methods
        #region Init
        /// <summary>
        /// Also callable on an existing instance, so the same args object can be refilled with a
        /// new pair of values.
        /// </summary>
        internal void Init(object oldValue, object newValue)
        {
            // On object this is a reference comparison: equal boxed values still count as
            // different and get assigned.
            if (this.OldValue != oldValue)
                this.mOldObj = oldValue;

            if (this.NewValue != newValue)
                this.mNewObj = newValue;
        }
        #endregion
        #endregion

        #region Fields
        private object mOldObj;
        private object mNewObj;
        #endregion
    }
    #endregion
}
