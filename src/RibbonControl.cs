namespace EvnoTec.Windows
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Automation.Peers;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Input;
	using System.Windows.Markup;
	using System.Windows.Threading;

	using EvnoTec.Internal.Windows;
	using EvnoTec.Private.Windows;

	/// <summary>
	/// Public Ribbon API. 
	/// Holds all the data connected to different RibbonItemControls that people can interact with. 
	/// </summary>
	[ContentProperty("Tabs")]
	[PublicApi]
	public class RibbonControl : Control, INotifyPropertyChanged, ICommandTarget
	{
        /// <summary>
        /// Handles Auto Hide Mode.
        /// </summary>
        public static readonly DependencyProperty AutoHideModeProperty = 
            DependencyProperty.Register("AutoHideMode",
                                        typeof(RibbonAutoHideMode),
                                        typeof(RibbonControl),
                                        new FrameworkPropertyMetadata(RibbonAutoHideMode.None,
                                                                      FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsArrange |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentArrange));

        /// <summary>
        /// Handles CommandHandler
        /// </summary>
        [InternalUseOnly]
        public static readonly string CommandHandlerPropertyName = "CommandHandler";

        /// <summary>
        /// Handles Position of Ribbon Control.
        /// </summary>
        public static readonly DependencyProperty DockProperty = 
            DependencyProperty.Register("Dock",
                                        typeof(RibbonDock),
                                        typeof(RibbonControl),
                                        new FrameworkPropertyMetadata(RibbonDock.Top,
                                                                      FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsArrange |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentArrange));

        /// <summary>
        /// Handles Drag Drop.
        /// </summary>
        public static readonly DependencyProperty DragDropOptionProperty = 
            DependencyProperty.Register("DragDropOption",
                                        typeof(RibbonDragDropOptions),
                                        typeof(RibbonControl),
                                        new FrameworkPropertyMetadata(RibbonDragDropOptions.DisallowPanelDropInTab,
                                                                      FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsArrange |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentArrange));

        /// <summary>
        /// The banner shown when the ribbon is empty.
        /// </summary>
        public static readonly DependencyProperty EmptyRibbonBannerProperty =
            DependencyProperty.Register("EmptyRibbonBanner",
                                        typeof(object),
                                        typeof(RibbonControl),
                                        new FrameworkPropertyMetadata(null, 
                                                                      FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsArrange |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentArrange));
 
        /// <summary>
        /// Routed event raised to the host.
        /// </summary>
        public static readonly RoutedEvent HostEventEvent = 
            EventManager.RegisterRoutedEvent("HostEvent",
                                             RoutingStrategy.Bubble,
                                             typeof(EventHandler<HostEventArgs>),
                                             typeof(RibbonControl));

        /// <summary>
        /// Empty state
        /// </summary>
        internal static readonly DependencyProperty IsEmptyProperty = 
            DependencyProperty.Register("IsEmpty", 
                                        typeof(bool),
                                        typeof(RibbonControl),
                                        new FrameworkPropertyMetadata(false,
                                                                      FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsArrange |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentArrange));

        /// <summary>
        /// Indicates the IsMainRibbon property.
        /// </summary>
        [InternalUseOnly]
        public static readonly string IsMainRibbonPropertyName = "IsMainRibbon";

        /// <summary>
        /// Indicates the IsPanelEnabled property.
        /// </summary>
        [InternalUseOnly]
        public static readonly string IsPanelEnabledPropertyName = "IsPanelEnabled";

        /// <summary>
        /// Like the other layout properties, a change re-measures and re-arranges both the ribbon
        /// and its parent.
        /// </summary>
        public static DependencyProperty IsPopupPanelBarOpenInHidePanelBarModeProperty = 
			DependencyProperty.Register("IsPopupPanelBarOpenInHidePanelBarMode", 
										typeof(bool),
                                        typeof(RibbonControl),
                                        new FrameworkPropertyMetadata(false,
                                                                      FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsArrange |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentArrange));

        /// <summary>
        /// Indicates the IsTabSwitchingEnabled property.
        /// </summary>
        [InternalUseOnly]
        public static readonly string IsTabSwitchingEnabledPropertyName = "IsTabSwitchingEnabled";

        /// <summary>
        /// Main tabs shown in the panel bar.
        /// </summary>
        internal static readonly DependencyProperty MainTabsInPanelBarProperty =
            DependencyProperty.Register("MainTabsInPanelBar",
                                        typeof(ICollectionView),
                                        typeof(RibbonControl),
                                        new FrameworkPropertyMetadata(null,
                                                                      FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsArrange |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentArrange));

        /// <summary>
        /// Main tabs shown in the popup panel bar.
        /// </summary>
        internal static readonly DependencyProperty MainTabsInPopupPanelBarProperty =
            DependencyProperty.Register("MainTabsInPopupPanelBar",
                                        typeof(ICollectionView),
                                        typeof(RibbonControl),
                                        new FrameworkPropertyMetadata(null,
                                                                      FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsArrange |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentArrange));

        /// <summary>
        /// Property Name.
        /// </summary>
        public static readonly string ItemSizePropertyName = "ItemSize";

        /// <summary>
        /// Property Name.
        /// </summary>
        public static readonly string ItemOrientationPropertyName = "ItemOrientation";

        /// <summary>
        /// Collection of Main Tabs.
        /// </summary>
        internal static readonly DependencyProperty MainTabsProperty =
            DependencyProperty.Register("MainTabs",
                                        typeof(ICollectionView),
                                        typeof(RibbonControl),
                                        new FrameworkPropertyMetadata(null,
                                                                      FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsArrange |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentArrange));

        /// <summary>
        /// Indicates the IsTruncated property.
        /// </summary>
        [InternalUseOnly]
        public static readonly string IsTruncatedPropertyName = "IsTruncated";

        /// <summary>
        /// Declares LockMode.
        /// </summary>
        public static readonly DependencyProperty LockModeProperty = 
			DependencyProperty.Register("LockMode",
                                        typeof(RibbonLockModes),
                                        typeof(RibbonControl),
                                        new FrameworkPropertyMetadata(RibbonLockModes.None,
                                                                      FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsArrange |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentArrange));

        /// <summary>
        /// Merged contextual tabs.
        /// </summary>
        public static readonly DependencyProperty MergedContextualTabsProperty =
            DependencyProperty.Register("MergedContextualTabs",
                                        typeof(ICollectionView),
                                        typeof(RibbonControl),
                                        new FrameworkPropertyMetadata(null,
                                                                      FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsArrange |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentArrange));

        /// <summary>
        /// Indicates the MinimizeFlyoutKeyTip property.
        /// </summary>
        [InternalUseOnly]
        public static readonly string MinimizeFlyoutKeyTipPropertyName = "MinimizeFlyoutKeyTip";

        /// <summary>
        /// Indicates the MinimizeToggleKeyTip property.
        /// </summary>
        [InternalUseOnly]
        public static readonly string MinimizeToggleKeyTipPropertyName = "MinimizeToggleKeyTip";

        /// <summary>
        /// Whether tabs are offset.
        /// </summary>
        public static readonly DependencyProperty OffsetTabsProperty =
            DependencyProperty.Register("OffsetTabs",
                                        typeof(bool),
                                        typeof(RibbonControl),
                                        new FrameworkPropertyMetadata(false,
                                                                      FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsArrange |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentArrange));

        /// <summary>
        /// Indicates the OverflowButtonKeyTip property.
        /// </summary>
        [InternalUseOnly]
        public static readonly string OverflowButtonKeyTipPropertyName = "OverflowButtonKeyTip";

        /// <summary>
        /// Panel Height.
        /// </summary>
        internal static readonly DependencyProperty PanelBarMinHeightProperty =
            DependencyProperty.Register("PanelBarMinHeight", 
                                        typeof(double), 
                                        typeof(RibbonControl),
                                        new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Offset of the panel bar.
        /// </summary>
        internal static readonly DependencyProperty PanelBarOffsetProperty =
            DependencyProperty.Register("PanelBarOffset",
                                        typeof(double),
                                        typeof(RibbonControl),
                                        new FrameworkPropertyMetadata(0.0,
                                                                      FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsArrange |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentArrange));

        /// <summary>
        /// Holds the parent RibbonControl in RibbonControl Hierarchy.
        /// </summary>
        internal static readonly DependencyProperty ParentRibbonControlProperty =
            DependencyProperty.Register("ParentRibbonControl",
                                        typeof(RibbonControl),
                                        typeof(FrameworkElement),
                                        new FrameworkPropertyMetadata(null,
                                                                      FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Default Orientation: Horizontal.
        /// </summary>
		public static readonly DependencyProperty RibbonOrientationProperty = 
			DependencyProperty.Register("RibbonOrientation",
                                        typeof(Orientation),
                                        typeof(RibbonControl),
                                        new FrameworkPropertyMetadata(Orientation.Horizontal,
                                                                      FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsArrange |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentArrange));

        /// <summary>
        /// Handles Scroll Viewer Height.
        /// </summary>
        internal static readonly DependencyProperty ScrollViewerHeightProperty =
            DependencyProperty.Register("ScrollViewerHeight",
                                        typeof(double),
                                        typeof(RibbonControl),
                                        new FrameworkPropertyMetadata(double.PositiveInfinity,
                                                                      FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsArrange |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentArrange));
/// <summary>
        /// Whether panel titles are shown in a horizontal ribbon.
        /// </summary>
        public static readonly DependencyProperty ShowPanelTitleInHorizontalRibbonProperty =
            DependencyProperty.Register("ShowPanelTitleInHorizontalRibbon",
                                        typeof(bool),
                                        typeof(RibbonControl),
                                        new FrameworkPropertyMetadata(true,
                                                                      FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsArrange |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentArrange));

        /// <summary>
        /// Whether panel titles are shown in a vertical ribbon.
        /// </summary>
        public static readonly DependencyProperty ShowPanelTitleInVerticalRibbonProperty =
            DependencyProperty.Register("ShowPanelTitleInVerticalRibbon",
                                        typeof(bool),
                                        typeof(RibbonControl),
                                        new FrameworkPropertyMetadata(true,
                                                                      FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsArrange |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentArrange));

        /// <summary>
        /// Control the dock position of tab bar in vertical mode
        /// </summary>
        public static readonly DependencyProperty TabBarDockInVerticalOrientationProperty =
            DependencyProperty.Register("TabBarDockInVerticalOrientation",
                                        typeof(RibbonTabBarDock),
                                        typeof(RibbonControl),
                                        new FrameworkPropertyMetadata(RibbonTabBarDock.Top,
                                                                      FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsArrange |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsParentArrange));

        /// <summary>
        /// Holds Active Tab.
        /// </summary>
		private RibbonTab mActiveRibbonTab;

		/// <summary>
		/// Holds Tab Collection.
		/// </summary>
		private RibbonTabCollection mTabCollection;

        /// <summary>
        /// Raised when background rendering has finished.
        /// </summary>
        [InternalUseOnly]
        public event EventHandler BackgroundRenderFinished;
        /// <summary>
        /// Raised when background rendering is starting.
        /// </summary>
        [InternalUseOnly]
        public event EventHandler BackgroundRenderStarting;
        /// <summary>
        /// Raised when a context menu has closed.
        /// </summary>
        [InternalUseOnly]
        public event EventHandler<RibbonContextMenuEventArgs> ContextMenuClosed;
        /// <summary>
        /// Raised when a context menu has opened.
        /// </summary>
        [InternalUseOnly]
        public event EventHandler<RibbonContextMenuEventArgs> ContextMenuOpened;
        /// <summary>
        /// Raised for the host.
        /// </summary>
        [PrivateUseOnly]
        public event EventHandler<HostEventArgs> HostEvent;
        /// <summary>
        /// Raised when a property value changes.
        /// </summary>
        [PrivateUseOnly]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Determines if floating panels are visible.
        /// </summary>
        bool mIsFloatingPanelsVisible = true;

        /// <summary>
        /// Discards Cache.
        /// </summary>
        bool mIsDiscardCacheWhenModeChange = true;

        /// <summary>
        /// If panels are enabled.
        /// </summary>
        private bool mIsPanelEnable = true;

        /// <summary>
        /// Auto hide state in vertical orientation.
        /// </summary>
        private bool mIsAutoHideEnableInVerOrientation;

        /// <summary>
        /// If tabs will switching.
        /// </summary>
		private bool mIsTabSwitchEnable = true;

        /// <summary>
        /// Item size.
        /// </summary>
        private RibbonItemSize? mItemSize = RibbonItemSize.Standard;

        /// <summary>
        /// Item orientation.
        /// </summary>
        private Orientation? mItemOrientation = Orientation.Horizontal;

        /// <summary>
        /// Determines if the host is WPF.
        /// </summary>
        private bool? mIsHostInWPF;

        /// <summary>
        /// If truncated.
        /// </summary>
        private bool mIsTruncated;

        /// <summary>
        /// bool for locking height.
        /// </summary>
        private bool mIsLockHeight;

        /// <summary>
        /// For context menus.
        /// </summary>
		private bool mIsNeedRaiseCtxMenuClosedEvent;

        /// <summary>
        /// Signifies resetting height.
        /// </summary>
        private bool mIsNeedResetHeight;

        /// <summary>
        /// Determines the RibbonTab for Menus.
        /// </summary>
        private RibbonTab mMenuRibbonTab;

        /// <summary>
        /// Command handler.
        /// </summary>
        private ICommand mCommandHandler;

        /// <summary>
        /// Holds a reference to data when an event arises.
        /// </summary>
		private RibbonContextMenuEventArgs mCtxMenuEventArgs;

        /// <summary>
        /// Holds a reference of the CM Object.
        /// </summary>
		private object mCtxMenuEventSenderObj;

        /// <summary>
        /// Plain storage behind MinimizeButtonSource. Setting it raises no notification.
        /// </summary>
        private RibbonMenuButton mMenuButtonSource;

        /// <summary>
        /// KeyTips.
        /// </summary>
        private string mFlyoutKeyTip;
        /// <summary>
        /// Starts null. The setter ignores null and empty values, so once a key tip is set it can
        /// be replaced but never cleared.
        /// </summary>
        private string mToggleKeyTip;

        /// <summary>
        /// Suspends Panel Updates.
        /// </summary>
		private int mSuspendPanelUpdate;
        /// <summary>
        /// Same rule as the other key tips: it starts null and cannot be reset to null or empty
        /// through the setter.
        /// </summary>
        private string mOverflowKeyTip;

        /// <summary>
        /// Keeps Auto Hide Rules.
        /// </summary>
        private RibbonAutoHideRule mRibbonAutoHideRule;

        /// <summary>
        /// Initializes RibbonControl.
        /// </summary>
		public RibbonControl()
		{
			// The collection must exist before CollectionChanged is hooked below. No listener can
			// be attached yet, so the PropertyChanged raised by the Tabs setter reaches nobody
			// here.
			this.Tabs = new RibbonTabCollection();

			mIsPanelEnable = true;
			mIsTabSwitchEnable = true;
			mIsFloatingPanelsVisible = true;
			mIsDiscardCacheWhenModeChange = true;

			// The ribbon is its own ParentRibbonControl. Since the property inherits, elements
			// below it in the tree resolve to this ribbon.
			SetParentRibbonControl(this, this);

			// Hooked after the collection is created, so every later add or remove updates tab
			// ownership. Until the first change, IsEmpty keeps its default of false even though
			// there are no tabs.
			this.Tabs.CollectionChanged += Tabs_CollectionChanged;

			this.AllowDrop = true;

            // The first RibbonControl constructed becomes ComponentManager.Ribbon. Later instances
            // leave it unchanged.
            if (ComponentManager.Ribbon == null)
            {
                ComponentManager.Ribbon = this;
            }
		}

        /// <summary>
        /// Apply Ribbon.
        /// </summary>
        internal void ApplyState(RibbonTab tab)
        {
        }

        void ICommandTarget.OnPreviewExecute(object param)
        {
        }

        /// <summary>
        /// Searches ribbon tabs for the item with the specified id
        /// </summary>
        /// <param name="id">The value of ribbon item's id property</param>
        /// <param name="searchActiveTabOnly">if true, only search the active tab, otherwise search all tabs</param>
        /// <returns>The ribbon item if found, otherwise null</returns>
        /// <remarks>Searching the ribbon tab may be expensive operation, only perform a search when necessary, such as lazy load ribbon tab.</remarks>
        [InternalUseOnly]
        public RibbonItem FindItem(String id, Boolean searchActiveTabOnly)
        {
            return FindItem(id, searchActiveTabOnly, false);
        }

        /// <summary>
        /// Searches ribbon tabs for the item with the specified id
        /// </summary>
        /// <param name="id">The value of ribbon item's id property</param>
        /// <param name="searchActiveTabOnly">if true, only search the active tab, otherwise search all tabs</param>
        /// <param name="searchSubItems">if true, search the subitems of each item</param>
        /// <returns>The ribbon item if found, otherwise null</returns>
        /// <remarks>Searching the ribbon tab may be expensive operation, only perform a search when necessary, such as lazy load ribbon tab.</remarks>
        [InternalUseOnly]
        public RibbonItem FindItem(String id, Boolean searchActiveTabOnly, Boolean searchSubItems)
        {
            RibbonPanel parentPanel;
            RibbonTab parentTab;
            // The parent panel and tab found by the full overload are discarded.
            return this.FindItem(id, searchActiveTabOnly, out parentPanel, out parentTab, searchSubItems);
        }

        /// <summary>
        /// Searches ribbon tabs for the item with the specified id
        /// </summary>
        /// <param name="id">The value of ribbon item's id property</param>
        /// <param name="searchActiveTabOnly">if true, only search the active tab, otherwise search all tabs</param>
        /// <param name="parentPanel">returns the parent panel of the found item</param>
        /// <param name="parentTab">returns the parent tab of the found item</param>
        /// <param name="searchSubItems">if true, search the subitems of each item</param>
        /// <returns>The ribbon item if found, otherwise null</returns>
        /// <remarks>Searching the ribbon tab may be expensive operation, only perform a search when necessary, such as lazy load ribbon tab.</remarks>
        [InternalUseOnly]
        public RibbonItem FindItem(String id, Boolean searchActiveTabOnly, out RibbonPanel parentPanel, out RibbonTab parentTab, Boolean searchSubItems)
        {
            // Both outs are cleared first, so the null id return and the no-active-tab path leave
            // them null.
            parentPanel = null;
            parentTab = null;

            // A null id returns null here, unlike FindPanel, FindTab and FindParent, which throw.
            if (id == null)
            {
                return null;
            }

            if (searchActiveTabOnly)
            {
                // With no active tab the result is null and parentPanel stays null.
                RibbonItem item = (ActiveTab != null) ? ActiveTab.FindItem(id, out parentPanel, searchSubItems) : null;
                if (item != null)
                {
                    // parentTab is set only on a match. On a miss, parentPanel holds whatever
                    // ActiveTab.FindItem left in it.
                    parentTab = ActiveTab;
                }
                return item;
            }

            // Tabs are searched in collection order with no visibility check, so hidden and
            // contextual tabs are included and the first tab holding a match wins.
            foreach (RibbonTab tab in Tabs)
            {
                RibbonItem item = tab.FindItem(id, out parentPanel, searchSubItems);
                if (item != null)
                {
                    parentTab = tab;

                    // parentPanel was filled by tab.FindItem for this same tab, so both outs
                    // describe one location.
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Searches ribbon tabs for the panel with the specified id
        /// </summary>
        /// <param name="id">The value of ribbon panel's id property.</param>
        /// <param name="searchActiveTabOnly">if true, only search the active tab, otherwise search all tabs</param>
        /// <returns>The ribbon item if found, otherwise null</returns>
        /// <remarks>Searching the ribbon tab may be expensive operation, only perform a search when necessary, such as lazy load ribbon tab.</remarks>
        [InternalUseOnly]
        public RibbonPanel FindPanel(String id, Boolean searchActiveTabOnly)
        {
            // A null id throws rather than returning null as FindItem does.
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            if (searchActiveTabOnly)
            {
                if (ActiveTab == null)
                {
                    return null;
                }
                return ActiveTab.FindPanel(id);
            }
            foreach (RibbonTab tab in this.Tabs)
            {
                RibbonPanel panel = tab.FindPanel(id);
                if (panel != null)
                {
                    return panel;
                }
            }

            return null;
        }

        /// <summary>
        /// Searches ribbon tabs for the parent panel with the specified item.
        /// </summary>
        /// <param name="item">The ribbon item that you want to find its parent.</param>
        /// <param name="searchActiveTabOnly">if true, only search the active tab, otherwise search all tabs</param>
        /// <param name="parentTab">The parent tab of the found panel.</param>
        /// <returns>The ribbon panel if found, otherwise null</returns>
        /// <remarks>Searching the ribbon tab may be expensive operation, only perform a search when necessary, such as lazy load ribbon tab.</remarks>
        [InternalUseOnly]
        public RibbonPanel FindParent(RibbonItem item, Boolean searchActiveTabOnly, out RibbonTab parentTab)
        {
            // The null check runs before parentTab is assigned. That is allowed because the method
            // leaves by exception.
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            parentTab = null;
            if (searchActiveTabOnly)
            {
                // With no active tab the result is null and parentTab stays null.
                RibbonPanel result = (ActiveTab == null) ? null : ActiveTab.FindParent(item);
                if (result != null)
                {
                    parentTab = ActiveTab;
                }
                return result;
            }
            foreach (RibbonTab tab in this.Tabs)
            {
                RibbonPanel panel = tab.FindParent(item);

                if (panel != null)
                {
                    parentTab = tab;
                    return panel;
                }
            }
            return null;
        }

        /// <summary>
        /// Find Ribbon Tab.
        /// </summary>
        [InternalUseOnly]
        public RibbonTab FindTab(String id)
        {
            if (id == null)
            {
                throw new System.ArgumentNullException("id");
            }

            foreach (RibbonTab item in this.Tabs)
            {
                // Ordinal, case-sensitive compare against top-level tabs only. Panels and items
                // are not searched.
                if (String.CompareOrdinal(item.Id, id) == 0)
                {
                    return item;
                }
            }
            return null;
        }

		/// <summary>
		/// Hides a Contextual Tab.
		/// </summary>
        [PublicApi]
        public void HideContextualTab(RibbonTab tab)
        {
            // Only the visibility flag changes. ActiveTab is not touched here, even when this tab
            // is the active one. A null tab throws NullReferenceException.
            tab.IsVisible = false;
        }

		/// <summary>
		/// Executes Prop Changed.
		/// </summary>
		/// <param name="info"></param>
		private void NotifyPropertyChanged(String info)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}

        /// <summary>
        /// Resets Height
        /// </summary>
        [InternalUseOnly]
        public void ResetHeight()
        {
            // ClearValue drops the local Height, so the height comes from style or default value
            // again rather than from an explicit value.
            ClearValue(HeightProperty);
        }

        /// <summary>
        /// Sets Parent.
        /// </summary>
		internal static void SetParentRibbonControl(DependencyObject obj, RibbonControl value)
		{
			// Sets a local value of the inherited property, which then flows down to the children
			// of obj.
			obj.SetValue(ParentRibbonControlProperty, value);
		}

        /// <summary>
        /// Displays Contextual Tab.
        /// </summary>
        [PublicApi]
        public void ShowContextualTab(RibbonTab tab, Boolean mergedTab, Boolean activate)
        {
            // The merge choice is set before IsVisible, so the tab already carries it when it
            // becomes visible.
            tab.IsMergedContextualTab = mergedTab;
            tab.IsVisible = true;
            if (activate)
            {
                // Sets the tab's IsActive directly rather than going through ActiveTab. The
                // ActiveTab field and its PropertyChanged are not updated by this call. With
                // activate false, IsActive keeps its current value.
                tab.IsActive = true;
            }
        }

        /// <summary>
        /// Executes when collection changes.
        /// </summary>
        void Tabs_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Remove, Replace and Move carry OldItems, but a Reset carries none. For a Clear, the
            // removed tabs come from ResetItems when the collection sends a
            // RibbonNotifyCollectionChangedEventArgs.
            IList oldItems = e.OldItems;
            RibbonNotifyCollectionChangedEventArgs resetEventArgs = e as RibbonNotifyCollectionChangedEventArgs;
            if ((oldItems == null) && (resetEventArgs != null))
            {
                oldItems = resetEventArgs.ResetItems;
            }
            if (oldItems != null)
            {
                // The loop casts each entry to RibbonTab, so an entry of any other type throws
                // InvalidCastException.
                foreach (RibbonTab oldTab in oldItems)
                {
                    // Detaching runs before attaching, so a Move or Replace that lists the same
                    // tab in both lists ends with the tab still attached to this ribbon.
                    oldTab.RibbonControl = null;
                }
            }
            if (e.NewItems != null)
            {
                foreach (RibbonTab newTab in e.NewItems)
                {
                    newTab.RibbonControl = this;
                }
            }

            // Recomputed after every change, including a Move that cannot change the result.
            this.UpdateIsEmpty();
        }

        /// <summary>
        /// The ribbon counts as empty when it has no tabs or only contextual tabs, whether or not
        /// they are visible. For example, one contextual tab gives true, and adding one ordinary
        /// tab gives false.
        /// </summary>
        private void UpdateIsEmpty()
        {
            Boolean isEmpty = true;
            foreach (RibbonTab tab in Tabs)
			{
				if (!tab.IsContextualTab)
				{
					isEmpty = false;
					break;
				}
			}
			// Assigned on every call. The dependency property raises its change only when the
			// value actually differs.
			IsEmpty = isEmpty;
        }

        /// <summary>
        /// The currently active tab.
        /// </summary>
        [PublicApi, DefaultValue(null)]
        public RibbonTab ActiveTab
        {
            get { return mActiveRibbonTab; }
            set
            {
                // Assigning the tab that is already active does nothing and raises no
                // PropertyChanged.
                if (ActiveTab != value)
                {
                    if (ActiveTab != null)
                    {
                        // The old tab is deactivated before the field changes, so at that moment
                        // ActiveTab still returns the old tab.
                        ActiveTab.IsActive = false;
                    }

                    // Null is allowed: it deactivates the current tab without activating another.
                    mActiveRibbonTab = value;

                    if (ActiveTab != null)
                    {
                        ActiveTab.IsActive = true;
                    }
                    
                    // Raised once, after both the old and the new tab have been updated.
                    NotifyPropertyChanged("ActiveTab");
                }
            }
        }

        /// <summary>
        /// Declare if flyouts should be visiable or not.
        /// </summary>
        [PublicApi, DefaultValue(true)]
        public bool AreFloatingPanelsVisible
        {
            get { return mIsFloatingPanelsVisible; }
            // Plain storage with no change notification. The same holds for the other field-backed
            // flags that skip NotifyPropertyChanged.
            set { mIsFloatingPanelsVisible = value; }
        }

        ICommand ICommandTarget.CommandHandlerInternal
        {
            // Through ICommandTarget this always returns null, independent of the public
            // CommandHandler property.
            get { return null; }
        }

        /// <summary>
        /// Defines Auto Hide Rules.
        /// </summary>
        [InternalUseOnly]
        public EvnoTec.Internal.Windows.RibbonAutoHideRule AutoHideRule
        {
            get { return mRibbonAutoHideRule; }
            set { mRibbonAutoHideRule = value; }
        }

        /// <summary>
        /// Gets and sets CommandHandler.
        /// </summary>
        [InternalUseOnly, DefaultValue(null)]
        public ICommand CommandHandler
        {
            get { return mCommandHandler; }
            set
            {
                // Reference comparison: assigning the same command raises no notification.
                if (mCommandHandler != value)
                {
                    mCommandHandler = value;
                    NotifyPropertyChanged(CommandHandlerPropertyName);
                }
            }
        }

        /// <summary>
        /// Defines cache discard rule. 
        /// </summary>
        [DefaultValue(true), InternalUseOnly]
        public Boolean DiscardCacheOnAutoHideModeChange
        {
            get { return mIsDiscardCacheWhenModeChange; }
            set { mIsDiscardCacheWhenModeChange = value; }
        }

        /// <summary>
        /// The dock position of Ribbon Control.
        /// </summary>
        [InternalUseOnly, DefaultValue(0)]
        public RibbonDock Dock
        {
            get { return (RibbonDock)GetValue(DockProperty); }
            set { SetValue(DockProperty, value); }
        }

        /// <summary>
        /// Gets and sets DragDropOption.
        /// </summary>
        [PrivateUseOnly]
        public RibbonDragDropOptions DragDropOption
        {
            get { return (RibbonDragDropOptions)GetValue(DragDropOptionProperty); }
            set { SetValue(DragDropOptionProperty, value); }
        }

        /// <summary>
        /// Gets and sets EmptyRibbonBanner.
        /// </summary>
        [PrivateUseOnly]
        public object EmptyRibbonBanner
        {
            get { return GetValue(EmptyRibbonBannerProperty); }
            set { SetValue(EmptyRibbonBannerProperty, value); }
        }
        
        /// <summary>
        /// Gets and sets IsAutoHideEnabledInVerticalOrientation.
        /// </summary>
        [DefaultValue(false), PublicApi]
        public Boolean IsAutoHideEnabledInVerticalOrientation
        {
            get { return mIsAutoHideEnableInVerOrientation; }
            set { mIsAutoHideEnableInVerOrientation = value; }
        }

        internal Boolean IsEmpty
        {
            // The setter is private; inside this class UpdateIsEmpty is what assigns it.
            get { return (Boolean)GetValue(IsEmptyProperty); }
            private set { SetValue(IsEmptyProperty, value); }
        }

        /// <summary>
        /// Gets and sets IsItemTextVisible.
        /// </summary>
        [InternalUseOnly, DefaultValue(true)]
        public Boolean IsItemTextVisible { get; set; }

        /// <summary>
        /// Indicates whether the ribbon is the main ribbon, only main ribbon accepts drag and drop item from panel.
        /// </summary>
        [InternalUseOnly, DefaultValue(false)]
        public Boolean IsMainRibbon { get; set; }

        /// <summary>
        /// Gets and sets IsPanelEnabled.
        /// </summary>
        [DefaultValue(true), InternalUseOnly]
        public Boolean IsPanelEnabled
        {
            get { return mIsPanelEnable; }
            set
            {
                // Notifies only on an actual change, under the name in IsPanelEnabledPropertyName.
                if (mIsPanelEnable != value)
                {
                    mIsPanelEnable = value;
                    NotifyPropertyChanged(IsPanelEnabledPropertyName);
                }
            }
        }

        /// <summary>
        /// Gets IsPopupPanelBarActive.
        /// </summary>
        [PrivateUseOnly]
        public Boolean IsPopupPanelBarActive { get { return false; } }

        /// <summary>
        /// Gets and sets IsPopupPanelBarOpenInHidePanelBarMode.
        /// </summary>
        [PrivateUseOnly]
        public Boolean IsPopupPanelBarOpenInHidePanelBarMode
        {
            get { return (Boolean)GetValue(IsPopupPanelBarOpenInHidePanelBarModeProperty); }
            set { SetValue(IsPopupPanelBarOpenInHidePanelBarModeProperty, value); }
        }

        /// <summary>
        /// Gets and sets IsTabSwitchingEnabled.
        /// </summary>
        [DefaultValue(true), InternalUseOnly]
        public Boolean IsTabSwitchingEnabled
        {
            get { return mIsTabSwitchEnable; }
            set
            {
                if (mIsTabSwitchEnable != value)
                {
                    mIsTabSwitchEnable = value;
                    NotifyPropertyChanged(IsTabSwitchingEnabledPropertyName);
                }
            }
        }

        /// <summary>
        /// Gets and sets ItemOrientation.
        /// </summary>
        [DefaultValue(null), InternalUseOnly]
        public Orientation? ItemOrientation
        {
            get { return mItemOrientation; }
            set
            {
                // Nullable comparison: null and any value count as different, so setting null over
                // Horizontal raises a change.
                if (mItemOrientation != value)
                {
                    mItemOrientation = value;
                    NotifyPropertyChanged(ItemOrientationPropertyName);
                }
            }
        }

        /// <summary>
        /// Gets and sets ItemSize.
        /// </summary>
        [DefaultValue(null), InternalUseOnly]
        public RibbonItemSize? ItemSize
        {
            get { return mItemSize; }
            set
            {
                // Nullable comparison: moving between null and a size counts as a change and
                // notifies.
                if (mItemSize != value)
                {
                    mItemSize = value;
                    NotifyPropertyChanged(ItemSizePropertyName);
                }
            }
        }

        /// <summary>
        /// Gets and sets LockMode.
        /// </summary>
        [DefaultValue(0), InternalUseOnly]
        public RibbonLockModes LockMode
        {
            get { return (RibbonLockModes)GetValue(LockModeProperty); }
            set { SetValue(LockModeProperty, value); }
        }

        /// <summary>
        /// Gets and sets LockRibbonHeight.
        /// </summary>
        [DefaultValue(false), InternalUseOnly]
        public Boolean LockRibbonHeight
        {
            get { return mIsLockHeight; }
            set { mIsLockHeight = value; }
        }

        internal ICollectionView MergedContextualTabs
        {
            get { return (ICollectionView)this.GetValue(MergedContextualTabsProperty); }
            private set { this.SetValue(MergedContextualTabsProperty, value); }
        }

        /// <summary>
        /// Gets and sets MinimizeButtonSource.
        /// </summary>
        [PrivateUseOnly]
        public RibbonMenuButton MinimizeButtonSource
        {
            get { return mMenuButtonSource; }
            set { mMenuButtonSource = value; }
        }

        /// <summary>
        /// Gets and sets MinimizeFlyoutKeyTip.
        /// </summary>
        [DefaultValue("X3"), PublicApi]
        public String MinimizeFlyoutKeyTip
        {
            get { return mFlyoutKeyTip; }
            set
            {
                // Null, empty, or equal values are ignored. Longer values keep their first three
                // characters: "ABCD" is stored as "ABC". The equality check uses the untruncated
                // value, so setting "ABCD" while "ABC" is stored still raises PropertyChanged.
                if (!String.Equals(value, mFlyoutKeyTip) && !String.IsNullOrEmpty(value))
                {
                    mFlyoutKeyTip = (value.Length <= 3) ? value : value.Substring(0, 3);
                    this.NotifyPropertyChanged(MinimizeFlyoutKeyTipPropertyName);
                }
            }
        }

        /// <summary>
        /// Gets and sets MinimizeToggleKeyTip.
        /// </summary>
        [DefaultValue("X2"), PublicApi]
        public String MinimizeToggleKeyTip
        {
            get { return mToggleKeyTip; }
            set
            {
                if (!String.Equals(value, mToggleKeyTip) && !String.IsNullOrEmpty(value))
                {
                    // Same rules as MinimizeFlyoutKeyTip: null and empty are ignored, and values
                    // are cut to three characters.
                    mToggleKeyTip = (value.Length <= 3) ? value : value.Substring(0, 3);
                    this.NotifyPropertyChanged(MinimizeToggleKeyTipPropertyName);
                }
            }
        }

        /// <summary>
        /// Gets and sets NullableIsItemTextVisible.
        /// </summary>
        [InternalUseOnly, DefaultValue(null)]
        public bool? NullableIsItemTextVisible { get; set; }

        /// <summary>
        /// Gets and sets OffsetTabs.
        /// </summary>
        [InternalUseOnly, DefaultValue(false)]
        public Boolean OffsetTabs
        {
            get { return (Boolean)GetValue(OffsetTabsProperty); }
            set { SetValue(OffsetTabsProperty, value); }
        }

        /// <summary>
        /// Gets and sets OverflowButtonKeyTip.
        /// </summary>
        [DefaultValue("X1"), PublicApi]
        public String OverflowButtonKeyTip
        {
            get { return mOverflowKeyTip; }
            set
            {
                if (!String.Equals(value, mOverflowKeyTip) && !String.IsNullOrEmpty(value))
                {
                    // Same rules as the other key tips: null and empty are ignored, and values are
                    // cut to three characters.
                    mOverflowKeyTip = (value.Length <= 3) ? value : value.Substring(0, 3);
                    this.NotifyPropertyChanged(OverflowButtonKeyTipPropertyName);
                }
            }
        }

        /// <summary>
        /// Accesses the PanelBarMinHeight field.
        /// </summary>
        [InternalUseOnly, DefaultValue(0.0d)]
        public Double PanelBarMinHeight
        {
            get { return (Double)GetValue(PanelBarMinHeightProperty); }
            set { SetValue(PanelBarMinHeightProperty, value); }
        }

        /// <summary>
        /// Gets RibbonOrientation.
        /// </summary>
        [PrivateUseOnly, DefaultValue(0)]
        public Orientation RibbonOrientation { get { return (Orientation)GetValue(RibbonOrientationProperty); } }

        /// <summary>
        /// Gets and sets ShowPanelTitleInHorizontalRibbon.
        /// </summary>
        [DefaultValue(true), InternalUseOnly]
        public Boolean ShowPanelTitleInHorizontalRibbon
        {
            get { return (Boolean)GetValue(ShowPanelTitleInHorizontalRibbonProperty); }
            set { SetValue(ShowPanelTitleInHorizontalRibbonProperty, value); }
        }

        /// <summary>
        /// Gets and sets ShowPanelTitleInVerticalRibbon.
        /// </summary>
        [InternalUseOnly, DefaultValue(false)]
        public Boolean ShowPanelTitleInVerticalRibbon
        {
            get { return (Boolean)GetValue(ShowPanelTitleInVerticalRibbonProperty); }
            set { SetValue(ShowPanelTitleInVerticalRibbonProperty, value); }
        }

        /// <summary>
        /// The Tabs in Ribbon.
        /// </summary>
        [PublicApi]
        public RibbonTabCollection Tabs
        {
            get { return mTabCollection; }
            private set
            {
                // Raises PropertyChanged directly, with no equality check, so every assignment
                // notifies.
                mTabCollection = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Tabs"));
                }
            }
        }

        private delegate void AutoHideRuleDelegate(RibbonMenuItem item);

        private delegate void CloseFloatingPanel();
    }
}
