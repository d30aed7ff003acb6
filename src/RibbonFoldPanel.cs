using System;
using System.Collections;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Markup;

namespace EvnoTec.Windows
{
    /// <summary>
    /// RibbonFoldPanel class is used as a sub-panel in a ribbon panel.
    /// Sub-panel can be expanded or collapsed based on available panel size.
    /// </summary>
    [PublicApi]
    [ContentProperty("Items")]
    public class RibbonFoldPanel : RibbonRowPanel
    {
        #region Data Members
        private RibbonFoldPanelSize mMaxPanelSize = RibbonFoldPanelSize.Large;
        private RibbonFoldPanelSize mMinPanelSize;
        private RibbonFoldPanelSize mDefPanelSize = RibbonFoldPanelSize.Medium;
        private RibbonFoldPanelResizeStyle mPanelResizeStyle;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public RibbonFoldPanel()
        {
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Each added item must carry the RibbonFoldPanel flag in its SupportedSubPanel. The base
        /// checks run first, and a null list is allowed. The first item without the flag aborts the
        /// whole add with an exception.
        /// </summary>
        protected override void CheckNewItems(IList newItems)
        {
            base.CheckNewItems(newItems);

            if (newItems != null)
            {
                foreach (RibbonItem newItem in newItems)
                {
                    if ((newItem.SupportedSubPanel & RibbonSupportedSubPanelStyle.RibbonFoldPanel)
                                    != RibbonSupportedSubPanelStyle.RibbonFoldPanel)
                    {
                        throw new InvalidOperationException(
                            "Only RibbonButton, RibbonToggleButton and RibbonSplitButton are supported in RibbonFolderPanel");
                    }
                }
            }
        }

        /// <summary>
        /// A removal is refused whenever the panel holds fewer than two items at the time of this
        /// check. A null or empty list of removed items is never refused.
        /// </summary>
        protected override void CheckOldItems(IList oldItems)
        {
            base.CheckOldItems(oldItems);

            if (oldItems != null && oldItems.Count > 0
                && this.Items.Count < 2)
            {
                throw new InvalidOperationException("RibbonFoldPanel should contain at least two buttons.");
            }
        }

        /// <summary>
        /// Sizes are compared by their underlying enum values, so the declaration order of
        /// RibbonFoldPanelSize decides what counts as smaller or larger. RaiseItemsChanged runs
        /// even before initialization, when no check is made.
        /// </summary>
        private void CoerceFoldPanelSize()
        {
            // The sizes may be set in any order, as in markup: they are checked once the panel is initialized.
            if (IsInitialized && mMinPanelSize > mMaxPanelSize)
            {
                throw new InvalidOperationException("MaxSize can't be smaller than MinSize.");
            }
            if (IsInitialized && (mDefPanelSize > mMaxPanelSize || mDefPanelSize < mMinPanelSize))
            {
                throw new InvalidOperationException("DefaultSize can't be smaller than MinSize nor larger than MaxSize.");
            }

            // force panel re-collapse
            RaiseItemsChanged();
        }

        /// <summary>
        /// Checks the sizes that were set before the panel was initialized.
        /// </summary>
        [PrivateUseOnly]
        protected override void OnInitialized(object sender, EventArgs e)
        {
            base.OnInitialized(sender, e);
            // The flag must be set before CoerceFoldPanelSize runs, or its checks would be skipped
            // and sizes set from markup would never be validated.
            IsInitialized = true;
            CoerceFoldPanelSize();
        }
        #endregion

        #region Public Member
        /// <summary>
        /// Gets and sets the default folder size, default is medium.
        /// </summary>      
        [PublicApi]
        [DefaultValue(RibbonFoldPanelSize.Medium)]
        public RibbonFoldPanelSize DefaultSize
        {
            get { return this.mDefPanelSize; }
            set
            {
                if (mDefPanelSize != value)
                {
                    // The new value is stored before the check, so if the check throws, the value
                    // stays set. Assigning the current value does nothing, not even a re-collapse.
                    mDefPanelSize = value;
                    CoerceFoldPanelSize();
                }
            }
        }

        /// <summary>
        /// Gets or sets the maxsize of the sub panel, default is large
        /// </summary>
        [PublicApi]
        [DefaultValue(RibbonFoldPanelSize.Large)]
        public RibbonFoldPanelSize MaxSize
        {
            get { return this.mMaxPanelSize; }
            set
            {
                if (mMaxPanelSize != value)
                {
                    mMaxPanelSize = value;
                    CoerceFoldPanelSize();
                }
            }
        }

        /// <summary>
        /// Gets or sets the minsize of the sub panel, default is none
        /// </summary>
        [PublicApi]
        [DefaultValue(RibbonFoldPanelSize.None)]
        public RibbonFoldPanelSize MinSize
        {
            get { return this.mMinPanelSize; }
            set
            {
                if (mMinPanelSize != value)
                {
                    mMinPanelSize = value;
                    CoerceFoldPanelSize();
                }
            }
        }

        /// <summary>
        /// Gets and sets the resize style, default is collapse
        /// </summary>
        [PublicApi]
        [DefaultValue(RibbonFoldPanelResizeStyle.Collapse)]
        public RibbonFoldPanelResizeStyle SubPanelResizeStyle
        {
            get { return this.mPanelResizeStyle; }
            set
            {
                if (mPanelResizeStyle != value)
                {
                    // Changing only the resize style also revalidates the sizes. After
                    // initialization it throws if the sizes are inconsistent.
                    mPanelResizeStyle = value;
                    CoerceFoldPanelSize();
                }
            }
        }

        /// <summary>
        /// RibbonFoldPanel can not be hosted in any sub-panel
        /// </summary>
        [PublicApi]
        public override RibbonSupportedSubPanelStyle SupportedSubPanel
        {
            get { return RibbonSupportedSubPanelStyle.None; }
        }

        #endregion
    }
}
