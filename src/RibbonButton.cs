using System.ComponentModel;

namespace EvnoTec.Windows
{
    /// <summary>
    /// Represents a button
    /// </summary>
    [PublicApi]
    public class RibbonButton : RibbonCommandItem
    {
        #region Private Fields
        private bool mIsCheck;
        private bool mIsCheckable;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets a value indicating whether the button is checked.
        /// </summary>
        [InternalUseOnly]
        [DefaultValue(false)]
        public virtual bool IsChecked
        {
            get => mIsCheck;
            set
            {
                // Setting the value it already holds returns early and raises no PropertyChanged.
                if (mIsCheck == value) return;
                mIsCheck = value;
                NotifyPropertyChanged(IsCheckedPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the button can be checked.
        /// </summary>
        [InternalUseOnly]
        [DefaultValue(false)]
        public bool IsCheckable
        {
            get => mIsCheckable;
            set
            {
                if (mIsCheckable == value) return;
                mIsCheckable = value;
                NotifyPropertyChanged(IsCheckablePropertyName);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Copies the properties of given source ribbon button
        /// </summary>
        /// <param name="source">Source ribbon button</param>
        [PublicApi]
        public override void CopyFrom(RibbonItem source)
        {
            // The base copy runs first. A source that is not a RibbonButton only gets the command
            // and base properties copied, and the check state is left as it is.
            base.CopyFrom(source);
            if (source is not RibbonButton button)
                return;
            // IsCheckable is copied before IsChecked. Each property raises its own
            // PropertyChanged, and only when its value differs.
            IsCheckable = button.IsCheckable;
            IsChecked = button.IsChecked;
        }

        /// <summary>
        /// These strings are what PropertyChanged reports, so they must match the property names
        /// exactly.
        /// </summary>
        [InternalUseOnly]
        public static readonly string IsCheckablePropertyName = "IsCheckable";
        [InternalUseOnly]
        public static readonly string IsCheckedPropertyName = "IsChecked";
        #endregion
    }
}
