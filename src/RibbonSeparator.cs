using System.ComponentModel;

namespace EvnoTec.Windows
{
    /// <summary>
    /// Represents separator between two RibbonItems
    /// </summary>
    [PublicApi]
    public class RibbonSeparator : RibbonItem
    {
        #region Fields
        private RibbonSeparatorStyle mRibbonSeparatorStyle;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public RibbonSeparator()
        {
            // A separator never resizes and has no minimum width; Width is left as NaN rather than
            // a fixed number.
            ResizeStyle = RibbonItemResizeStyles.NoResize;
            MinWidth = 0.0;
            Width = double.NaN;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the view of the Separator
        /// </summary>
        [DefaultValue(RibbonSeparatorStyle.Line)]
        [PublicApi]
        public RibbonSeparatorStyle SeparatorStyle
        {
            get => mRibbonSeparatorStyle;
            set
            {
                // Raises the change notification only on a real change, so assigning the current
                // style again is silent.
                if (mRibbonSeparatorStyle != value)
                {
                    mRibbonSeparatorStyle = value;
                    NotifyPropertyChanged(SeparatorStylePropertyName);
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Copies the properties of given source ribbon separator
        /// </summary>
        /// <param name="source">Source ribbon separator</param>
        [PublicApi]
        public override void CopyFrom(RibbonItem source)
        {
            base.CopyFrom(source);

            // For a source that is not a separator, only the base properties are copied and this
            // separator keeps its own style.
            if (source is RibbonSeparator)
                SeparatorStyle = ((RibbonSeparator)source).SeparatorStyle;
        }

        [PublicApi]
        public static readonly string SeparatorStylePropertyName = "SeparatorStyle";
        #endregion
    }
}
