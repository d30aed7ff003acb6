using System;
using System.ComponentModel;

namespace EvnoTec.Windows
{
    /// <summary>
    /// Represents a toggle button
    /// </summary>
    [PublicApi]
    public class RibbonToggleButton : RibbonButton
    {
        public RibbonToggleButton()
        {
            IsCheckable = true;
        }

        #region Private Fields
        /// <summary>
        /// Starts unchecked, matching the DefaultValue of false.
        /// </summary>
        private bool? mIsCheck = false;
        private bool mIsThreeState;
        private string mButtonMenuMacroId;
        #endregion

        #region Events
        /// <summary>
        /// Occurs when the VALUE of CheckState property has been changed.
        /// </summary>
        [PublicApi]
        public event EventHandler CheckStateChanged;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets whether a toggle button is checked, unchecked, or intermediate state. 
        /// </summary>
        [PublicApi]
        [DefaultValue(false)]
        public bool? CheckState
        {
            get => mIsCheck;
            set
            {
                if (CheckState == value) return;
                // The intermediate (null) state is accepted only when IsThreeState is true;
                // otherwise an ArgumentException is thrown.
                if (!value.HasValue && !IsThreeState)
                    throw new ArgumentException("CheckState can't be set to null when IsThreeState is false or IsCheckedBinding has been set.");
                mIsCheck = value;
                // IsChecked is true only for true; both false and null make it false.
                IsChecked = value == true;
                NotifyPropertyChanged(CheckStatePropertyName);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control is checked.
        /// </summary>
        [InternalUseOnly]
        public override bool IsChecked
        {
            get => base.IsChecked;
            set
            {
                if (IsChecked == value)
                    return;
                base.IsChecked = value;
                // IsChecked and CheckState set each other, and the equality checks at the top of
                // both setters end the recursion.
                if ((CheckState == true) != value)
                    CheckState = value;
            }
        }

        /// <summary>
        /// Gets or sets whether a toggle button uses three states: checked, unchecked, and intermediate state.
        /// </summary>
        [PublicApi]
        [DefaultValue(false)]
        public bool IsThreeState
        {
            get => mIsThreeState;
            set
            {
                if (mIsThreeState == value) return;
                mIsThreeState = value;
                NotifyPropertyChanged(IsThreeStatePropertyName);
            }
        }

        /// <summary>
        /// Gets or sets a unique command string that identifies the command
        /// represented by the ribbon button.
        /// </summary>
        [InternalUseOnly]
        [DefaultValue(null)]
        public string MacroId
        {
            get => mButtonMenuMacroId;
            internal set => mButtonMenuMacroId = value;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Copies the property values in given source ribbon item to this ribbon item.
        /// </summary>
        /// <param name="source">A paste request source item.</param>
        [PublicApi]
        public override void CopyFrom(RibbonItem source)
        {
            base.CopyFrom(source);
            if (source is not RibbonToggleButton ribbonToggleButton)
                return;
            // IsThreeState is copied first so that a null source state is accepted.
            IsThreeState = ribbonToggleButton.IsThreeState;
            CheckState = ribbonToggleButton.CheckState;
        }

        /// <summary>
        /// Called when the CheckState property value has changed.
        /// </summary>
        protected virtual void OnCheckStateChanged()
        {
        }

        [PublicApi]
        public static readonly string CheckStatePropertyName = "CheckState";
        [PublicApi]
        public static readonly string IsThreeStatePropertyName = "IsThreeState";

        /// <summary>
        /// Raises CheckStateChanged when the CheckState property has changed.
        /// </summary>
        [PrivateUseOnly]
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // CheckStateChanged fires after the base handling for every CheckState change,
            // including changes made through IsChecked.
            if (propertyName != CheckStatePropertyName)
                return;

            OnCheckStateChanged();
            CheckStateChanged?.Invoke(this, new EventArgs());
        }
        #endregion
    }
}
