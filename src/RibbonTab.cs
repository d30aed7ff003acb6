using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Markup;
using System.Linq;
using EvnoTec.Internal.Windows;
using EvnoTec.Private.Windows;

namespace EvnoTec.Windows
{
    /// <summary> 
    /// Container for RibbonPanels collection.
    /// </summary>
    [PublicApi]
    [ContentProperty("Panels")]
    /// <PublicAPI access="public"/>
    public class RibbonTab : ICloneable, IRibbonContentUid, INotifyPropertyChanged
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public RibbonTab()
        {
            mPanelsCollection.CollectionChanged += Panels_CollectionChanged;
        }

        #region Private Fields
        private bool mIsEnable = true;
        private string mTabDescription;
        private string mTabId;

        private bool mIsIgnoreActiveChanged;
        private bool mIsCtxTab;

        private bool mIsMergeCtxTab;
        private string mTabKeyTip;
        private string mTabName;
        private bool mIsPanelEnable = true;
        private RibbonPanelCollection mPanelsCollection = new RibbonPanelCollection();
        private bool mIsVisible = true;

        private RibbonTab mLastActiveTab;
        private RibbonControl mRibbonControl;
        private string mTabTitle;
        private string mTabUid;
        private object mTabTag;
        #endregion

        #region Events

        /// <summary>
        /// Property changed event raised when one of this tab's properties change.
        /// </summary>
        [PrivateUseOnly]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        ///     Raised when RibbonControl notifies child components of message.
        /// </summary>
        [PrivateUseOnly]
        public event EventHandler<HostEventArgs> HostEvent;

        /// <summary>
        /// Raised during initialization of the ribbon
        /// </summary>
        [InternalUseOnly]
        public event EventHandler Initializing;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets whether contextual panels of this tab can be torn off.
        /// </summary>
        [PublicApi]
        [DefaultValue(false)]
        public bool AllowTearOffContextualPanels { get; set; } = false;

        /// <summary>
        /// Gets the name used for UI automation: the Id or the Title of the tab.
        /// </summary>
        [PrivateUseOnly]
        [System.ComponentModel.DefaultValue(null)]
        public string AutomationName
        {
            // ComponentManager decides globally which property backs the automation name, so the
            // Id and Title setters report AutomationName only for the one in use.
            get => ComponentManager.ForceAutomationIdAsAutomationName ? mTabId : Title;
        }

        /// <summary>
        /// Whether the tab can be activated or not
        /// </summary>
        internal bool CanActivate => IsVisible && (!IsContextualTab || !IsMergedContextualTab);

        /// <summary>
        /// Gets or sets the description of the tab.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public string Description
        {
            get => mTabDescription;
            set
            {
                if (mTabDescription == value)
                    return;
                mTabDescription = value;
                NotifyPropertyChanged(DescriptionPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the Id of this tab; may be null if not defined.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public string Id
        {
            get => mTabId;
            set
            {
                if (mTabId != value)
                {
                    mTabId = value;
                    NotifyPropertyChanged(IdPropertyName);
                    if (ComponentManager.ForceAutomationIdAsAutomationName)
                        NotifyPropertyChanged(AutomationNameName);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the tab is selected or not.
        /// </summary>
        [PublicApi]
        [DefaultValue(false)]
        public bool IsActive
        {
            get => mIsActive;
            // Assigning the current value again still marks an active, attached tab as visited.
            set
            {
                if (mIsActive == value)
                {
                    if (mIsActive && !IsVisited && RibbonControl != null)
                        IsVisited = true;
                    return;
                }

                // Activation is refused silently for hidden tabs and merged contextual tabs, while
                // deactivation always goes through.
                if (value && !CanActivate)
                    return;
                // The flag is stored before RibbonControl is touched, so an IsActive call back
                // into this tab from the ActiveTab setter stops at the equal-value check.
                mIsActive = value;
                // While mIsIgnoreActiveChanged is set, only the local flag changes and
                // RibbonControl.ActiveTab is left alone.
                if (RibbonControl != null && !mIsIgnoreActiveChanged)
                {
                    if (value)
                    {
                        if (RibbonControl.ActiveTab == null)
                        {
                            RibbonControl.ActiveTab = this;
                        }
                        else if (RibbonControl.ActiveTab != null &&
                                 RibbonControl.ActiveTab != this)
                        {
                            // The previous tab is deactivated first; its setter sees itself as
                            // ActiveTab, clears the slot and raises its own change, and then this
                            // tab takes the slot.
                            RibbonControl.ActiveTab.IsActive = false;
                            RibbonControl.ActiveTab = this;
                        }

                        IsVisited = true;
                    }
                    else if (RibbonControl.ActiveTab == this)
                        RibbonControl.ActiveTab = null;
                }

                NotifyPropertyChanged(IsActivePropertyName);
            }
        }

        /// <summary>
        /// Gets or sets whether a ribbon tab is anonymous.
        /// </summary>
        [InternalUseOnly]
        [DefaultValue(false)]
        public bool IsAnonymous { get; set; }

        /// <summary>
        /// Gets or sets whether this is a contextual ribbon tab.
        /// </summary>
        [InternalUseOnly]
        [DefaultValue(false)]
        public bool IsContextualTab
        {
            get => mIsCtxTab;
            set
            {
                if (mIsCtxTab == value)
                    return;
                mIsCtxTab = value;
                // Only a visible tab records its last active tab now; a hidden one does it when it
                // becomes visible.
                if (IsVisible)
                    PrepareTabAsMainOrContextualTab();
                
                NotifyPropertyChanged(IsContextualTabPropertyName);
            }
        }

        /// <summary>
        /// Whether this tab is enabled or not.
        /// </summary>
        [InternalUseOnly]
        [DefaultValue(true)]
        public bool IsEnabled
        {
            get => mIsEnable;
            set
            {
                if (mIsEnable == value)
                    return;
                mIsEnable = value;
                NotifyPropertyChanged(IsEnabledPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets whether this tab is highlighted for drop by a drag operation.
        /// </summary>
        [PrivateUseOnly]
        public bool IsHighlightedForDrop { get; set; } = false;

        /// <summary>
        /// Gets or sets whether this tab is a merged contextual tab.
        /// </summary>
        [InternalUseOnly]
        [DefaultValue(false)]
        public bool IsMergedContextualTab
        {
            get => mIsMergeCtxTab;
            set
            {
                if (mIsMergeCtxTab == value)
                    return;
                mIsMergeCtxTab = value;
                // Same rule as for IsContextualTab: preparation waits until the tab is visible.
                if (IsVisible)
                    PrepareTabAsMainOrContextualTab();
                NotifyPropertyChanged(IsMergedContextualTabPropertyName);
            }
        }

        /// <summary>
        /// Sets whether this tab's panels are enabled or not.
        /// </summary>
        /// <PublicAPI access="internal"/>
        [InternalUseOnly]
        [DefaultValue(true)]
        public bool IsPanelEnabled
        {
            get => mIsPanelEnable;
            set
            {
                if (mIsPanelEnable == value)
                    return;
                mIsPanelEnable = value;
                NotifyPropertyChanged(IsPanelEnabledPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets whether the tab is visible or not.
        /// </summary>
        [PublicApi]
        [DefaultValue(true)]
        public bool IsVisible
        {
            get => mIsVisible;
            set
            {
                if (mIsVisible == value)
                    return;
                mIsVisible = value;
                // Hiding the active tab passes activation on. A contextual tab gives it back to
                // the tab that was active when it was prepared, if that tab is still visible, and
                // that tab's setter deactivates this one; otherwise this tab just deactivates.
                if (IsActive &&
                    !mIsVisible)
                {
                    if (IsContextualTab && mLastActiveTab != null && mLastActiveTab.IsVisible)
                    {
                        mLastActiveTab.IsActive = true;
                    }
                    else
                        IsActive = false;

                    // The recorded tab is used once, so a later hide never restores an outdated
                    // choice.
                    mLastActiveTab = null;
                }
                else if (mIsVisible)
                {
                    // The last active tab is recorded before this tab can take activation itself;
                    // the other way round, a contextual tab would record itself and have nothing
                    // to restore when hidden.
                    PrepareTabAsMainOrContextualTab();
                    if (RibbonControl is { ActiveTab: null })
                        IsActive = true;
                }

                NotifyPropertyChanged(IsVisiblePropertyName);
            }
        }

        public bool IsVisited { get; private set; }

        /// <summary>
        /// Gets or sets the Key tip displayed for the related RibbonTabItem.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public string KeyTip
        {
            get => mTabKeyTip;
            set
            {
                if (mTabKeyTip == value)
                    return;

                // Key tips keep at most three characters, so "ABCDE" is stored as "ABC"; null and
                // shorter values are kept as given.
                mTabKeyTip = value == null || value.Length <= 3 ? value : value.Substring(0, 3);
                NotifyPropertyChanged(KeyTipPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the value that identifies the group within the ribbon. 
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public string Name
        {
            get => mTabName;
            set
            {
                if (mTabName == value)
                    return;
                mTabName = value;
                NotifyPropertyChanged(NamePropertyName);
            }
        }

        /// <summary>
        /// Gets the collection of panels for this tab.
        /// </summary>
        [PublicApi]
        public RibbonPanelCollection Panels
        {
            get => mPanelsCollection;
        }

        /// <summary>
        /// Gets or sets the ribbon that is related to this ribbon tab.
        /// </summary>
        [PrivateUseOnly]
        public RibbonControl RibbonControl
        {
            get => mRibbonControl;
            
            // The ribbon is pushed to every current panel; panels added later get it from
            // Panels_CollectionChanged.
            internal set
            {
                if (mRibbonControl == value)
                    return;
                
                mRibbonControl = value;
                foreach (var panel in Panels)
                {
                    panel.RibbonControl = mRibbonControl;
                }
            }
        }

        /// <summary>
        /// Gets or sets the tag value.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public object Tag
        {
            get => mTabTag;
            set
            {
                if (mTabTag == value)
                    return;
                mTabTag = value;
                NotifyPropertyChanged(TagPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the shorthand text for the tab header.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public string Title
        {
            get => mTabTitle;
            set
            {
                if (mTabTitle == value)
                    return;
                mTabTitle = value;
                NotifyPropertyChanged(TitlePropertyName);
                if (!ComponentManager.ForceAutomationIdAsAutomationName)
                    NotifyPropertyChanged(AutomationNameName);
            }
        }

        /// <summary>
        /// Gets or Sets a unique identifier of the ribbon tab content.
        /// </summary>
        [PrivateUseOnly]
        [DefaultValue(null)]
        public string UID
        {
            get => mTabUid;
            set => mTabUid = value;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Creates a copy of this ribbon tab
        /// </summary>
        [PublicApi]
        public RibbonTab Clone()
        {
            return (RibbonTab)((ICloneable)this).Clone();
        }

        /// <summary>
        /// Copy from another ribbon tab, via using ICloneable interface
        /// </summary>
        /// <param name="source">reference to copy from</param>
        [PublicApi]
        public void CopyFrom(RibbonTab source)
        {
            Id = source.Id;
            Title = source.Title;
            Name = source.Name;
            Description = source.Description;
            KeyTip = source.KeyTip;
            // IsVisible is copied before IsActive because a hidden tab refuses activation.
            IsVisible = source.IsVisible;
            IsActive = source.IsActive;

            // Clearing raises CollectionChanged, which detaches the old panels; source panels are
            // cloned rather than shared, and panels that are not ICloneable are skipped.
            Panels.Clear();
            foreach (RibbonPanel sourcePanel in source.Panels)
            {
                if (sourcePanel is ICloneable cloneablePanel)
                {
                    Panels.Add((RibbonPanel)cloneablePanel.Clone());
                }
            }
        }
        
        /// <summary>
        /// Gets the Ribbon item with the specified id
        /// </summary>
        /// <param name="id">reference to the Id property value of the target item</param>
        /// <returns>the ribbon item found, or null if no item was found.</returns>
        [PublicApi]
        public RibbonItem FindItem(string id)
        {
            return FindItem(id, false);
        }

        /// <summary>
        /// Gets the Ribbon item with the specified id
        /// </summary>
        /// <param name="id">reference to the id property value of the target item</param>
        /// <param name="searchSubItems">reference to whether searching for sub items or not</param>
        /// <returns>the ribbon item found, or null if no item was found.</returns>
        [PublicApi]
        public RibbonItem FindItem(string id, bool searchSubItems)
        {
            return FindItem(id, out RibbonPanel unused, searchSubItems);
        }

        /// <summary>
        /// Gets the Ribbon item with the specified id
        /// </summary>
        /// <param name="id">reference to the Id property value of the target item</param>
        /// <param name="parentPanel">Parent RibbonPanel of the target item or null if not found</param>
        /// <returns>the ribbon item found, or null if no item was found.</returns>
        [PublicApi]
        public RibbonItem FindItem(string id, out RibbonPanel parentPanel)
        {
            return FindItem(id, out parentPanel, false);
        }

        /// <summary>
        /// Gets the Ribbon item with the specified id
        /// </summary>
        /// <param name="id">reference to the id property value of the target item</param>
        /// <param name="parentPanel">Parent RibbonPanel of the target item or null if not found</param>
        /// <param name="searchSubItems">reference to whether searching for sub items or not</param>
        /// <returns>the ribbon item found, or null if no item was found.</returns>
        [PublicApi]
        public RibbonItem FindItem(string id, out RibbonPanel parentPanel, bool searchSubItems)
        {
            parentPanel = null;
            if (id == null)
                throw new ArgumentNullException(nameof(id));

            // Panels are searched in order and the first match wins; parentPanel stays null when
            // nothing is found.
            foreach (RibbonPanel searchPanel in Panels)
            {
                RibbonItem item = searchPanel.FindItem(id, searchSubItems);
                if (item != null)
                {
                    parentPanel = searchPanel;
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Locates a panel in the current tab by its Source.Id property.
        /// </summary>
        /// <param name="id">The Id to search</param>
        /// <returns>The found panel</returns>
        [PublicApi]
        public RibbonPanel FindPanel(string id)
        {
            if (id == null)
                throw new ArgumentNullException("id");

            foreach (RibbonPanel panel in Panels)
            {
                // Panels without a Source are skipped, and the ordinal comparison is
                // case-sensitive.
                if (panel.Source != null && String.CompareOrdinal(panel.Source.Id, id) == 0)
                {
                    return panel;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the parent RibbonPanel of the target ribbon item.
        /// </summary>
        /// <param name="item">RibbonItem to search</param>
        /// <returns>parent RibbonPanel of the target item</returns>
        internal RibbonPanel FindParent(RibbonItem item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            // Returns null when no panel contains the item.
            return Panels.FirstOrDefault(panel => panel.Exists(item));
        }

        protected internal void NotifyPropertyChanged(string propertyName)
        {
            // The handler is read once into a local, so an unsubscribe after the check cannot
            // leave a null delegate to invoke.
            var handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        
        /// <summary>
        /// Panels are reattached here on every change. When OldItems is null, as for a reset, the
        /// ribbon-specific event args supply the removed panels through ResetItems so they can
        /// still be detached.
        /// </summary>
        private void Panels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            System.Collections.IList oldItems = e.OldItems;
            if (oldItems == null &&
                e is RibbonNotifyCollectionChangedEventArgs ribbonNotifyCollectionChangedEventArgs)
                oldItems = ribbonNotifyCollectionChangedEventArgs.ResetItems;

            if (oldItems != null)
            {
                foreach (RibbonPanel oldPanel in oldItems)
                {
                    // A removed panel is detached only while it still points at this tab, so a
                    // panel already moved to another tab keeps its new owner.
                    if (oldPanel.Tab != this)
                        continue;
                    oldPanel.Tab = null;
                    oldPanel.RibbonControl = null;
                }
            }

            if (e.NewItems == null)
                return;
            // New panels take this tab's current RibbonControl, which is null until the tab is
            // attached; the RibbonControl setter later pushes the real value down.
            foreach (RibbonPanel newPanel in e.NewItems)
            {
                newPanel.Tab = this;
                newPanel.RibbonControl = this.RibbonControl;
            }
        }

        /// <summary>
        /// Does nothing until the tab belongs to a ribbon. A merged contextual tab drops activation
        /// because CanActivate rejects it. A contextual tab then records the ribbon's active tab
        /// for restoring on hide, and a main tab forgets any recorded tab.
        /// </summary>
        internal void PrepareTabAsMainOrContextualTab()
        {
            if (RibbonControl == null)
                return;

            if (IsContextualTab)
            {
                if (IsMergedContextualTab && IsActive)
                    IsActive = false;
                mLastActiveTab = RibbonControl.ActiveTab;
            }
            else
            {
                mLastActiveTab = null;
            }
        }

        private bool mIsActive;
        [PublicApi]
        public static readonly string AllowTearOffContextualPanelsPropertyName = "AllowTearOffContextualPanels";

        [InternalUseOnly]
        public static readonly string AutomationNameName = "AutomationName";
        [PublicApi]
        public static readonly string DescriptionPropertyName = "Description";
        [PublicApi]
        public static readonly string IdPropertyName = "Id";
        [PublicApi]
        public static readonly string IsActivePropertyName = "IsActive";
        
        /// <PublicAPI access="internal"/>
        [InternalUseOnly]
        public static readonly string IsAnonymousPropertyName = "IsAnonymous";
        
        [InternalUseOnly]
        public static readonly string IsContextualTabPropertyName = "IsContextualTab";
        [InternalUseOnly]
        public static readonly string IsEnabledPropertyName = "IsEnabled";
        [InternalUseOnly]
        public static readonly string IsMergedContextualTabPropertyName = "IsMergedContextualTab";
        [InternalUseOnly]
        public static readonly string IsPanelEnabledPropertyName = "IsPanelEnabled";
        [PublicApi]
        public static readonly string IsVisiblePropertyName = "IsVisible";
        [PublicApi]
        public static readonly string KeyTipPropertyName = "KeyTip";
        [PublicApi]
        public static readonly string NamePropertyName = "Name";
        
        /// <summary>
        /// Name of the Tag property.
        /// </summary>
        [PublicApi]
        public static readonly string TagPropertyName = "Tag";
        
        /// <summary>
        /// Name of the Theme property.
        /// </summary>
        [InternalUseOnly]
        public static readonly string ThemePropertyName = "Theme";
        
        [PublicApi]
        public static readonly string TitlePropertyName = "Title";

        object ICloneable.Clone()
        {
            // Creating the clone from GetType() keeps a subclass's runtime type, which requires a
            // public parameterless constructor.
            RibbonTab clone = (RibbonTab)Activator.CreateInstance(GetType());
            clone.CopyFrom(this);

            return clone;
        }
        #endregion
    }

}
