using System;
using System.Collections.Specialized;
using System.ComponentModel;
using EvnoTec.Private.Windows;

namespace EvnoTec.Windows
{
    /// <summary>
    /// Represents a split button
    /// </summary>
    [PublicApi]
    public class RibbonSplitButton : RibbonListButton
    {
        #region Private Fields
        private RibbonImageSize mRibbonImageSize = RibbonImageSize.Large;
        private RibbonSplitButtonListStyle mButtonListStyle = RibbonSplitButtonListStyle.List;
        [PublicApi]
        public static readonly string ListImageSizePropertyName = "ListImageSize";
        [PublicApi]
        public static readonly string ListStylePropertyName = "ListStyle";
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public RibbonSplitButton()
        {
            // Split Button is always synchronized with current item.
            this.ListButtonStyle = RibbonListButtonStyle.SplitButton;
            this.IsSynchronizedWithCurrentItem = true;
            this.IsSplit = true;
            // Hooked up in the constructor, so every later addition to Items goes through the type
            // check below.
            this.Items.CollectionChanged += Items_CollectionChanged;
        }
        #endregion


        #region Properties
        /// <summary>
        /// Gets or Sets the size of this RibbonSplitButton
        /// </summary>
        [PublicApi]
        [DefaultValue(RibbonImageSize.Large)]
        public RibbonImageSize ListImageSize
        {
            get => mRibbonImageSize;
            set
            {
                // Assigning the current size again raises no change notification.
                if (mRibbonImageSize == value) return;
                mRibbonImageSize = value;
                NotifyPropertyChanged(ListImageSizePropertyName);
            }
        }

        /// <summary>
        /// Gets or Sets the style of this RibbonSplitButton
        /// </summary>
        [DefaultValue(RibbonSplitButtonListStyle.List)]
        [PublicApi]        
        public RibbonSplitButtonListStyle ListStyle
        {
            get => mButtonListStyle;
            set
            {
                if (mButtonListStyle == value) return;
                mButtonListStyle = value;
                NotifyPropertyChanged(ListStylePropertyName);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Copies the properties of given source ribbon split button
        /// </summary>
        /// <param name="source">Source ribbon button</param>
        [PublicApi]
        public override void CopyFrom(RibbonItem source)
        {
            base.CopyFrom(source);
            // The base properties are always copied; list style and image size are copied only
            // from another split button.
            if (source is not RibbonSplitButton button)
                return;
            this.ListStyle = button.ListStyle;
            this.ListImageSize = button.ListImageSize;
        }

        /// <summary>
        /// Handles Items Collection Changed Events
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Removals and resets carry no new items, so there is nothing to check.
            if (e.NewItems == null)
                return;
            // The loop variable is typed RibbonItem, so an added object that is not a RibbonItem
            // fails the cast before the type check runs.
            foreach (RibbonItem newItem in e.NewItems)
            {
                // Only command items and separators are accepted. One invalid item in a multi-item
                // add makes the whole notification throw.
                if (newItem is not RibbonCommandItem && newItem is not RibbonSeparator)
                    throw new InvalidOperationException(
                        "Attempting to add invalid object in RibbonSplitButton.Items collection. Valid objects are RibbonCommandItem and RibbonSeparator.");
            }
        }
        #endregion
    }
}
