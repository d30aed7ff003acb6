namespace EvnoTec.Windows
{
    #region Usings

    using System;

    #endregion

    #region RibbonPropertyChangingEventArgs
    /// <summary>
    /// This class is the event args for RibbonPanel's Source Changing event
    /// </summary>
    [PublicApi()]
    public class RibbonPropertyChangingEventArgs : EventArgs
    {
        internal RibbonPropertyChangingEventArgs(object newValue)
        {
            this.Init(newValue);
        }

        #region NewValue
        /// <summary>
        /// This is the new value for the property being changing.
        /// </summary>
        [InternalUseOnly()]
        public object NewValue 
        { 
            get 
            {
                return this.mNewObj;
            }

            // Unlike the changed args, this value is writable, so any handler can overwrite it.
            set
            {
                this.mNewObj = value;
            } 
        }
        #endregion

        #region Methods
        #region Init
        /// <summary>
        /// Plain assignment with no comparison; null is stored as given.
        /// </summary>
        internal void Init(object newValue)
        {
            this.mNewObj = newValue;
        }
        #endregion
        #endregion

        #region Fields
        private object mNewObj;
        #endregion
    }
    #endregion
}
