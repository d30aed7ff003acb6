namespace EvnoTec.Windows
{
    #region Usings

    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using EvnoTec.Private.Windows;
    using EvnoTec.Internal.Windows;
    #endregion

    #region RibbonListButton
    /// <summary>
    /// Lets XAML child elements go straight into Items.
    /// </summary>
    [ContentProperty("Items")]
    [PublicApi()]
    public abstract class RibbonListButton : RibbonButton
    {
        #region Enums
        [PublicApi()]
        public enum RibbonListButtonSynchronizeOption
        {
            Image = 1,
            Text = 2,
            /// <summary>
            /// All equals Image | Text (1 | 2 = 3), so the values can be tested as bits.
            /// </summary>
            All = 3,
        }
        #endregion

        #region Events
        /// <summary>
        /// Fires when current item is changed.
        /// </summary>
        [PublicApi()]
        public event EventHandler<RibbonPropertyChangedEventArgs> CurrentChanged;

        /// <summary>
        /// This event is fired when the RibbonListMenuButton is closed
        /// </summary>
        [InternalUseOnly()]
        public event EventHandler<EventArgs> DropDownClosed;

        /// <summary>
        /// This event is fired when the RibbonListMenuButton is opened
        /// </summary>
        [InternalUseOnly()]
        public event EventHandler<EventArgs> DropDownOpened;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets whether the orientation can be changed when the <see cref="RibbonListButton"/> is on a vertical <see cref="RibbonPanel"/> or <see cref="RibbonQuickAccessToolBar"/>.
        /// </summary>
        [DefaultValue(false)]
        [PublicApi()]
        public bool AllowOrientation
        {
            get
            {
                return this.mIsAllowChangeOrientation;
            }
            set
            {
                if (this.mIsAllowChangeOrientation != value)
                {
                    this.mIsAllowChangeOrientation = value;
                    this.NotifyPropertyChanged("AllowOrientation");
                }
            }
        }

        /// <summary>
        /// Exposes the same collection as Items, so walking Children visits exactly these items.
        /// </summary>
        protected internal override IEnumerable Children
        {
            get { return this.Items; }
        }

        /// <summary>
        /// Gets or sets the current selection in the <see cref="RibbonListButton"/>.
        /// The returned selected item will be able to locate an item tree (if any).
        /// </summary>
        [PublicApi()]
        [DefaultValue(null)]
        public RibbonItem Current
        {
            get
            {
                return this.mCurrentItem;
            }
            set
            {
                // The assignment is silently ignored when the button is not synchronized with the
                // current item, or when the value is a RibbonSeparator.
                if (this.mCurrentItem != value && this.IsSynchronizedWithCurrentItem && !(value is RibbonSeparator))
                {
                    this.SetCurrentInternal(this.mCurrentItem, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the items of this <see cref="RibbonListButton"/> are grouped.
        /// </summary>
        [PublicApi()]
        [DefaultValue(false)]
        public bool IsGrouping
        {
            get { return this.mIsInGrouping; }
            set
            {
                if (this.mIsInGrouping != value)
                {
                    this.mIsInGrouping = value;
                    this.NotifyPropertyChanged(IsGroupingPropertyName);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether this <see cref="RibbonListButton"/> can be split when encounter size limitations.
        /// </summary>
        [PublicApi()]
        [DefaultValue(true)]
        public bool IsSplit
        {
            get { return this.mIsSplit; }
            set
            {
                if (this.mIsSplit != value)
                {
                    this.mIsSplit = value;
                    this.NotifyPropertyChanged(IsSplitPropertyName);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="RibbonListButton"/> is synchronized with the selection in the drop-down.
        /// </summary>
        [PublicApi()]
        [DefaultValue(false)]
        public bool IsSynchronizedWithCurrentItem
        {
            get
            {
                return this.mIsSynWithCurrentItem;
            }
            set
            {
                if (this.mIsSynWithCurrentItem != value)
                {
                    this.mIsSynWithCurrentItem = value;
                    this.NotifyPropertyChanged(IsSynchronizedWithCurrentItemPropertyName);
                }
            }
        }

        /// <summary>
        /// Gets the collection of items within this <see cref="RibbonListButton"/>
        /// </summary>
        [PublicApi()]
        public RibbonItemCollection Items
        {
            get { return this.mItemsCollection; }
        }

        /// <summary>
        /// Gets or sets the type of <see cref="RibbonListButton"/>
        /// </summary>
        [PrivateUseOnly()]
        public RibbonListButtonStyle ListButtonStyle
        {
            get
            {
                return this.mListButtonStyle;
            }
            set
            {
                if (this.mListButtonStyle != value)
                {
                    this.mListButtonStyle = value;
                    this.NotifyPropertyChanged("ListButtonStyle");
                }
            }
        }

        [PublicApi()]
        public override RibbonSupportedSubPanelStyle SupportedSubPanel
        {
            get
            {
                var supported = RibbonSupportedSubPanelStyle.RibbonMenu | RibbonSupportedSubPanelStyle.RibbonPanel;
                // Only the standard size adds flow panel support on top of menu and panel.
                if (Size == RibbonItemSize.Standard)
                    supported = supported | RibbonSupportedSubPanelStyle.RibbonFlowPanel;

                return supported;
            }
        }

        /// <summary>
        /// Occurs when automatically synchronising the <see cref="RibbonListButton"/> with the current item, different comparison mode can be applied bu this option.
        /// </summary>
        [PublicApi()]
        [DefaultValue(RibbonListButtonSynchronizeOption.All)]
        public RibbonListButtonSynchronizeOption SynchronizeOption
        {
            get { return this.mSynOption; }
            set
            {
                if (this.mSynOption != value)
                {
                    this.mSynOption = value;
                    this.NotifyPropertyChanged(SynchronizeOptionPropertyName);
                }
            }
        }

        #endregion

        #region Fields
        private bool mIsAllowChangeOrientation;
        private bool mIsInGrouping;
        private bool mIsSynWithCurrentItem;
        private RibbonItem mCurrentItem;
        private RibbonListButtonStyle mListButtonStyle;
        /// <summary>
        /// Starts as true to match the declared default.
        /// </summary>
        private bool mIsSplit = true;
        private RibbonItemCollection mItemsCollection = new RibbonItemCollection();
        private RibbonListButtonSynchronizeOption mSynOption = RibbonListButtonSynchronizeOption.All;
        #endregion

        protected RibbonListButton()
            : base()
        {
        }

        #region Methods
        #region Copy
        /// <summary>
        /// Copies the properties from the source item into this one
        /// <param name="source">Ribbon item from which to copy properties</param>
        /// </summary>
        [PublicApi()]
        public override void CopyFrom(RibbonItem source)
        {
            base.CopyFrom(source);

            var src = source as RibbonListButton;
            if (src != null)
            {
                // Children are shared by reference. Each Add goes through InsertItem, so every
                // shared item is initialized again here.
                this.Items.Clear();
                foreach (var child in src.Items)
                {
                    this.Items.Add(child);
                }

                // This must be copied before Current, because the Current setter ignores values
                // while the button is unsynchronized. Current then resolves against the items just
                // copied.
                this.IsSynchronizedWithCurrentItem = src.IsSynchronizedWithCurrentItem;
                this.Current = src.Current;
                this.IsSplit = src.IsSplit;
                this.IsGrouping = src.IsGrouping;
                this.ListButtonStyle = src.ListButtonStyle;
                this.SynchronizeOption = src.SynchronizeOption;
            }
        }
        #endregion

        /// <summary>
        /// Items are matched with Equals and the first match wins. Nested menu items are searched
        /// only when this is a RibbonMenuButton. If nothing matches, the result is null.
        /// </summary>
        private RibbonItem FindItem(object value)
        {
            RibbonItem target = null;

            foreach (RibbonItem item in this.Items)
            {
                if (item.Equals(value))
                {
                    target = item;
                    break;
                }
                else if (this is RibbonMenuButton)
                {
                    target = FindItemFromMenuItem(item, value);
                    if (target != null)
                        break;
                }
            }

            return target;
        }

        /// <summary>
        /// Searches depth-first, so a match deep in an earlier submenu wins over a later sibling.
        /// </summary>
        private RibbonItem FindItemFromMenuItem(RibbonItem item, object value)
        {
            var menuItem = item as RibbonMenuItem;
            if (menuItem != null)
            {
                if (menuItem.Items != null)
                {
                    foreach (RibbonItem subItem in menuItem.Items)
                    {
                        if (subItem.Equals(value))
                        {
                            return subItem;
                        }

                        var result = FindItemFromMenuItem(subItem, value);
                        if (result != null)
                            return result;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Raises the DropDownClosed event.
        /// </summary>
        internal void FireDropDownClosed()
        {
            if (this.DropDownClosed != null)
                this.DropDownClosed(this, new EventArgs());

        }

        internal void SetDropDownClosed(EventHandler<EventArgs> dropDownClosed)
        {
            this.DropDownClosed += dropDownClosed;
        }

        /// <summary>
        /// Raises the DropDownOpened event
        /// </summary>
        internal void FireDropDownOpened()
        {
            OnDropDownOpened();
        }

        /// <summary>
        /// Picks the first visible, enabled, non-separator item. Current is re-read because the
        /// setter can refuse the value. When the button is unsynchronized every assignment is
        /// ignored and Current stays null.
        /// </summary>
        private void InitializeCurrentIfNull()
        {
            if (this.Current == null)
            {
                foreach (object item in this.Items)
                {
                    RibbonItem ribbonItem = item as RibbonItem;
                    if (ribbonItem != null
                        && ribbonItem.IsVisible
                        && ribbonItem.IsEnabled
                        && !(item is RibbonSeparator))
                    {
                        this.Current = ribbonItem;
                        if (this.Current != null)
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Virtual method to trigger the CurrentChanged event
        /// </summary>
        [InternalUseOnly()]
        protected virtual void OnCurrentChanged(RibbonPropertyChangedEventArgs args)
        {
            if (this.CurrentChanged != null)
                this.CurrentChanged(this, args);

        }

        /// <summary>
        /// Called before the current item changes.
        /// </summary>
        [InternalUseOnly()]
        protected virtual void OnCurrentChanging(RibbonPropertyChangingEventArgs args)
        {
        }

        /// <summary>
        /// Raises the DropDownOpened event
        /// </summary>
        internal virtual void OnDropDownOpened()
        {
            if (this.DropDownOpened != null)
                this.DropDownOpened(this, new EventArgs());
        }

        [PrivateUseOnly()]
        protected override void OnInitialized(object sender, EventArgs e)
        {
            base.OnInitialized(sender, e);
            // Runs after the base initialization so a default current item is chosen once the
            // button is set up.
            this.InitializeCurrentIfNull();
        }

        /// <summary>
        /// Before initialization no hook or change notification runs. Afterwards OnCurrentChanging
        /// may replace the value, but only with a RibbonItem or null.
        /// </summary>
        internal void SetCurrentInternal(RibbonItem oldValue, object newValue)
        {
            var newRibbonItemValue = newValue as RibbonItem;

            if (this.IsInitialized)
            {
                var args = new RibbonPropertyChangingEventArgs(newValue);

                this.OnCurrentChanging(args);

                newRibbonItemValue = args.NewValue as RibbonItem;
                if (newRibbonItemValue == null && args.NewValue != null)
                    throw new InvalidOperationException("RibbonPropertyChangingEventArgs.NewValue set in CurrentChanging event must be of type RibbonItem");
            }

            // Stores the matching item from Items rather than the value passed in. A value not
            // found in Items makes Current null.
            this.mCurrentItem = FindItem(newRibbonItemValue);
            this.NotifyPropertyChanged(CurrentPropertyName);

            if (this.IsInitialized)
            {
                // The event arguments carry the resolved item, which can differ from the requested
                // value.
                this.OnCurrentChanged(new RibbonPropertyChangedEventArgs(oldValue, this.mCurrentItem));
            }
        }
        #endregion

        #region PropertyNames
        /// <summary>
        /// These strings are passed to NotifyPropertyChanged and must match the property names
        /// exactly.
        /// </summary>
        [PublicApi()]
        public static readonly string CurrentPropertyName = "Current";
        [PublicApi()]
        public static readonly string IsGroupingPropertyName = "IsGrouping";
        [PublicApi()]
        public static readonly string IsSplitPropertyName = "IsSplit";
        [PublicApi()]
        public static readonly string IsSynchronizedWithCurrentItemPropertyName = "IsSynchronizedWithCurrentItem";
        [PublicApi()]
        public static readonly string SynchronizeOptionPropertyName = "SynchronizeOption";
        #endregion
    }
    #endregion
}
