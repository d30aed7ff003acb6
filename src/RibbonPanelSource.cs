namespace EvnoTec.Windows
{
    #region Usings

    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Windows.Markup;
    using EvnoTec.Private.Windows;
    using EvnoTec.Internal.Windows;
    #endregion

    #region RibbonPanelSource

    /// <summary>
    /// Holds a panel's items and header data, and several RibbonPanel objects can point at one
    /// instance. Items is the XAML content property, so child elements are added to it.
    /// </summary>
    [PublicApi()]
    [ContentProperty("Items")]
    public class RibbonPanelSource : ICloneable, IRibbonContentUid, INotifyPropertyChanged
    {
        #region PropertyNames
        /// <summary>
        /// Name of the AutomationName property.
        /// </summary>
        [InternalUseOnly()]
        public static readonly string AutomationNameName = "AutomationName";

        /// <summary>
        /// Name of the Description property.
        /// </summary>
        [PublicApi()]
        public static readonly string DescriptionPropertyName = "Description";

        /// <summary>
        /// Name of the DialogLauncher property.
        /// </summary>
        [PublicApi()]
        public static readonly string DialogLauncherPropertyName = "DialogLauncher";

        /// <summary>
        /// Name of the Id property.
        /// </summary>
        [PublicApi()]
        public static readonly string IdPropertyName = "Id";

        /// <summary>
        /// This property indicates if the overflow panel is currently visible
        /// </summary>
        [InternalUseOnly()]
        public static readonly string IsSlideOutPanelVisiblePropertyName = "IsSlideOutPanelVisible";

        /// <summary>
        /// Name of the KeyTip property.
        /// </summary>
        [PublicApi()]
        public static readonly string KeyTipPropertyName = "KeyTip";

        /// <summary>
        /// Name of the Name property.
        /// </summary>
        [PublicApi()]
        public static readonly string NamePropertyName = "Name";

        /// <summary>
        /// Name of the Tag property.
        /// </summary>
        [PublicApi()]
        public static readonly string TagPropertyName = "Tag";

        /// <summary>
        /// Name of the Title property.
        /// </summary>
        [PublicApi()]
        public static readonly string TitlePropertyName = "Title";
        #endregion

        #region Events
        /// <summary>
        /// Raised when the an underlying object needs to handle an event.
        /// </summary>
        [InternalUseOnly()]
        public event EventHandler<HostEventArgs> HostEvent;

        /// <summary>
        /// Property change notification
        /// </summary>
        [PrivateUseOnly()]
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonPanelSource"/> class.
        /// </summary>
        [PublicApi()]
        public RibbonPanelSource()
        {
            // The field initializer has already created mItemsCollection, so it can be subscribed
            // here. The handler only tracks RibbonRowPanel children.
            this.mItemsCollection.CollectionChanged += new NotifyCollectionChangedEventHandler(Items_CollectionChanged);
            this.mAllItemsCollection = new RibbonItemCollection();
            this.mMainPanelItems = new RibbonItemCollection();
        }

        /// <summary>
        /// Gets the collection of ribbon items within this panel.
        /// </summary>
        /// <value>The items.</value>
        private RibbonItemCollection AllItems
        {
            get { return this.mAllItemsCollection; }
        }

        #region Properties
        /// <summary>
        /// Gets or sets the name of the ribbon panel that will be read by the Automation framework.
        /// </summary>
        /// <value>The name.</value>
        [DefaultValue(null)]
        [PrivateUseOnly()]
        public string AutomationName
        {
            get
            {
                // The global ComponentManager switch picks Id or Title. The Id and Title setters
                // raise an AutomationName change only for the one currently selected.
                if (ComponentManager.ForceAutomationIdAsAutomationName == true)
                    return this.mSourceId;
                else
                    return this.Title;
            }
        }

        /// <summary>
        /// Gets or sets the description for this <see cref="RibbonPanelSource"/>.
        /// </summary>
        [PublicApi()]
        [DefaultValue(null)]
        public string Description
        {
            get { return this.mSourceDescription; }
            set
            {
                if (this.mSourceDescription != value)
                {
                    this.mSourceDescription = value;
                    this.NotifyPropertyChanged(DescriptionPropertyName);
                }
            }
        }

        /// <summary>
        /// Gets or sets the dialog launcher for this panel.
        /// </summary>
        [PublicApi()]
        [DefaultValue(null)]
        public RibbonCommandItem DialogLauncher
        {
            get
            {
                return this.mDlgLauncher;
            }
            set
            {
                if (this.mDlgLauncher != value)
                {
                    this.mDlgLauncher = value;
                    this.NotifyPropertyChanged(DialogLauncherPropertyName);
                }
            }
        }

        /// <summary>
        /// Gets or sets the id for this <see cref="RibbonPanelSource"/>.
        /// </summary>
        [PublicApi()]
        [DefaultValue(null)]
        public string Id
        {
            get { return this.mSourceId; }
            set
            {
                if (this.mSourceId != value)
                {
                    this.mSourceId = value;
                    this.NotifyPropertyChanged(IdPropertyName);

                    // This is raised only while AutomationName follows Id.
                    if (ComponentManager.ForceAutomationIdAsAutomationName == true)
                        this.NotifyPropertyChanged(AutomationNameName);
                }
            }
        }

        /// <summary>
        /// Gets the collection of ribbon items within this panel.
        /// </summary>
        [PublicApi()]
        public RibbonItemCollection Items
        {
            get { return this.mItemsCollection; }
        }

        /// <summary>
        /// Gets the collection of ribbon items within this panel.
        /// </summary>
        /// <value>The items.</value>
        internal RibbonItemEnumerator ItemsRecursive
        {
            // Every read builds a new enumerator over Items.
            get { return this.GetItemEnumerator(); }
        }

        /// <summary>
        ///  Gets or sets the KeyTip for this <see cref="RibbonPanelSource"/>.
        /// </summary>
        [PublicApi()]
        [DefaultValue(null)]
        public string KeyTip
        {
            get { return this.mSourceKeyTip; }
            set
            {
                if (this.mSourceKeyTip != value)
                {
                    // KeyTips are cut to at most three characters, for example "ABCD" becomes
                    // "ABC". Null and shorter values are stored as given.
                    this.mSourceKeyTip = 
                        value == null || value.Length <= 3
                        ? value
                        : value.Substring(0, 3);

                    this.NotifyPropertyChanged(KeyTipPropertyName);
                }
            }
        }

        /// <summary>
        /// Gets the collection of ribbon items within this panel.
        /// </summary>
        /// <value>The items.</value>
        private RibbonItemCollection MainPanelItems
        {
            get { return this.mMainPanelItems; }
        }

        /// <summary>
        /// Gets or sets the name of this <see cref="RibbonPanelSource"/>.
        /// </summary>
        [PublicApi()]
        [DefaultValue(null)]
        public string Name
        {
            get { return this.mSourceName; }
            set
            {
                if (this.mSourceName != value)
                {
                    this.mSourceName = value;
                    this.NotifyPropertyChanged(NamePropertyName);
                }
            }
        }

        /// <summary>
        /// Gets or sets any extra data associated with this <see cref="RibbonPanelSource"/>.
        /// </summary>
        [PublicApi()]
        [DefaultValue(null)]
        public object Tag
        {
            get { return this.mSourceTag; }
            set
            {
                if (this.mSourceTag != value)
                {
                    this.mSourceTag = value;
                    this.NotifyPropertyChanged(TagPropertyName);
                }
            }
        }

        /// <summary>
        /// Gets or sets the title for this <see cref="RibbonPanelSource"/>.
        /// </summary>
        [PublicApi()]
        [DefaultValue(null)]
        public string Title
        {
            get { return this.mSourceTitle; }
            set
            {
                if (this.mSourceTitle != value)
                {
                    this.mSourceTitle = value;
                    this.NotifyPropertyChanged(TitlePropertyName);

                    // This is raised only while AutomationName follows Title.
                    if (ComponentManager.ForceAutomationIdAsAutomationName == false)
                        this.NotifyPropertyChanged(AutomationNameName);
                }
            }
        }

        /// <summary>
        /// Unique ID of the RibbonControl
        /// </summary>
        /// <value>The UID.</value>
        [PrivateUseOnly()]
        public string UID
        {
            get { return this.mSourceUid; }
            set
            {
                this.mSourceUid = value;
            }
        }
        #endregion

        #region Fields
        private RibbonItemCollection mAllItemsCollection;
        private RibbonCommandItem mDlgLauncher;
        private RibbonItemCollection mMainPanelItems;
        private string mSourceDescription;
        private string mSourceId;
        private string mSourceKeyTip;
        private string mSourceName;
        private string mSourceTitle;
        private string mSourceUid;
        private object mSourceTag;
        private RibbonItemCollection mItemsCollection = new RibbonItemCollection();
        #endregion

        #region Methods
        /// <summary>
        /// Returns a copy of this <see cref="RibbonPanel"/>.
        /// </summary>
        [PublicApi()]
        public RibbonPanelSource Clone()
        {
            // This goes through the explicit ICloneable implementation, so the copy keeps this
            // object's runtime type.
            return (RibbonPanelSource)((ICloneable)this).Clone();
        }

        /// <summary>
        /// Copies the properties from the source item into this one
        /// <param name="source">Ribbon item from which to copy properties</param>
        /// </summary>
        [PublicApi()]
        public void CopyFrom(RibbonPanelSource source)
        {
            // Id is cleared rather than copied, so a copy never carries the source's Id.
            // DialogLauncher is shared by reference. The source argument must not be null.
            this.Id = null;
            this.Title = source.Title;
            this.Name = source.Name;
            this.DialogLauncher = source.DialogLauncher;
            this.KeyTip = source.KeyTip;
            // Existing items are dropped first, and each source item is then cloned, not shared.
            this.Items.Clear();
            foreach (RibbonItem item in source.Items)
            {
                var cloneableItem = item as ICloneable;
                
                // Items that are not ICloneable are skipped, so the copy can hold fewer items than
                // the source.
                if (cloneableItem != null)
                    this.Items.Add((RibbonItem)cloneableItem.Clone());
            }
        }

        /// <summary>
        /// Determines whether the specified item is part of this panel
        /// </summary>
        /// <param name="item">Item to find</param>
        /// <returns>True - found item, False - can't find item</returns>
        internal bool Exists(RibbonItem item)
        {
            // This compares with == against whatever ItemsRecursive yields.
            if (item == null)
                throw new ArgumentNullException("item");

            foreach (RibbonItem panelItem in this.ItemsRecursive)
            {
                if (item == panelItem)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Find an item inside of the panel
        /// </summary>
        /// <param name="id">Id of the control. This should be unique within the panel</param>
        /// <returns>The ribbon item if found</returns>
        [PublicApi()]
        public RibbonItem FindItem(string id)
        {
            return this.FindItem(id, false);
        }

        /// <summary>
        /// Find an item inside of the panel
        /// </summary>
        /// <param name="id">Id of the control. This should be unique within the panel</param>
        /// <param name="searchSubItems">Indicates whether to search subitems as well</param>
        /// <returns>The ribbon item if found</returns>
        [PublicApi()]
        public RibbonItem FindItem(string id, bool searchSubItems)
        {
            if (id == null)
                throw new ArgumentNullException("id");

            // Matching is ordinal and case-sensitive, and the first hit wins. An item's own Id is
            // tested before its children. Items with a null Id never match, because id cannot be
            // null here.
            foreach (RibbonItem panelItem in this.ItemsRecursive)
            {
                if (String.CompareOrdinal(panelItem.Id, id) == 0)
                    return panelItem;

                if (searchSubItems)
                {
                    // Children are searched only when requested, and a null Children list is
                    // skipped.
                    var children = panelItem.Children;
                    if (children != null)
                    {
                        var foundItem = RibbonUtil.FindItem(id, children, true);
                        if (foundItem != null)
                            return foundItem;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Gets an enumerator over the items of this panel source.
        /// </summary>
        /// <returns>RibbonItemEnumerator instance</returns>
        [InternalUseOnly()]
        public RibbonItemEnumerator GetItemEnumerator()
        {
            return new RibbonItemEnumerator(this.Items);
        }

        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Removed items normally come from OldItems. When that is absent or not an
            // IList<RibbonItem>, a RibbonNotifyCollectionChangedEventArgs can supply them as
            // ResetItems.
            var oldItems = e.OldItems as System.Collections.Generic.IList<RibbonItem>;

            var args = e as RibbonNotifyCollectionChangedEventArgs;

            if (oldItems == null && args != null)
                oldItems = args.ResetItems as System.Collections.Generic.IList<RibbonItem>;

            if (oldItems != null)
            {
                foreach (RibbonItem item in oldItems)
                {
                    RibbonRowPanel rowPanel = item as RibbonRowPanel;
                    if (rowPanel != null)
                    {
                        // A freshly built delegate still unhooks the earlier one, because
                        // delegates compare by target and method. A removed row panel then stops
                        // reporting to this source.
                        rowPanel.ItemsChanged -= new EventHandler(RowPanelItems_CollectionChanged);
                    }
                }
            }

            if (e.NewItems != null)
            {
                foreach (RibbonItem item in e.NewItems)
                {
                    RibbonRowPanel rowPanel = item as RibbonRowPanel;
                    if (rowPanel != null)
                    {
                        // Each added row panel reports its item changes to this source.
                        rowPanel.ItemsChanged += new EventHandler(RowPanelItems_CollectionChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Allows for COM INotifyPropertyChange without the interface being
        /// exposed
        /// </summary>
        [PrivateUseOnly()]
        protected internal void NotifyPropertyChanged(string propertyName)
        {
            // Nothing is raised when no handler is attached.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void RowPanelItems_CollectionChanged(object sender, EventArgs e)
        {
        }

        object ICloneable.Clone()
        {
            // The runtime type is created, but CopyFrom is not virtual, so a subclass's extra
            // state is not copied.
            RibbonPanelSource source = (RibbonPanelSource)Activator.CreateInstance(this.GetType());
            source.CopyFrom(this);
            return source;
        }
        #endregion
    }
    #endregion
}
