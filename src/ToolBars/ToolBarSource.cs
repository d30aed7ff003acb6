using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using System.Xml.Linq;

using EvnoTec.Internal.Windows.ToolBars;
using EvnoTec.Private.Windows;

namespace EvnoTec.Windows.ToolBars
{
    #region ToolBarSource Class
    /// <summary>
    /// Describes a toolbar.
    /// </summary>
    [PublicApi]
    [ContentProperty("Items")]
    public partial class ToolBarSource : System.ICloneable, IToolBarCustomization, INotifyPropertyChanged
    {
        private RibbonItem mMenuTargetRibbonItem;
        private int mBarResizePriority = 0;
        private string mBarCustomizeCaption = null;
        private bool mIsKeyTipsSupport = false;
        private RibbonItemCollection mCommandsCollection = new RibbonItemCollection();
        private bool mIsFixItemPosition = false;
        private bool mIsCustomizeCommand = false;
        private RibbonCommandItem mCustomizeItem = null;
        /// <summary>
        /// NaN means no current width has been set.
        /// </summary>
        private double mCurWidth = Double.NaN;
        /// <summary>
        /// This is taken from the system menu bar height when the instance is created.
        /// </summary>
        private double mHeight = SystemParameters.MenuBarHeight;
        private double mMinWidth = 0;
        /// <summary>
        /// PositiveInfinity means no upper bound on the width.
        /// </summary>
        private double mMaxWidth = Double.PositiveInfinity;
        private HorizontalAlignment mHorAlign = HorizontalAlignment.Left;
        private ValidatingRibbonItemCollection mItemsCollection = new ValidatingRibbonItemCollection();
        private Thickness mBarMarginThickness = new Thickness(0, 1, 0, 1);
        /// <summary>
        /// There is one overflow button per instance, created here and never replaced.
        /// </summary>
        private RibbonToggleButton mOverflowToggleButton = new RibbonToggleButton();
        private string mSourceId = string.Empty;
        private bool mIsUserCustomizeContent = true;
        private bool mIsToolBarEnabled = true;
        private bool mIsToolBarVisible = true;
        private Thickness mBorderSize = new Thickness(0, 0, 0, 0);
        /// <summary>
        /// This is read once when the instance is created; a primary screen 1920 pixels wide gives
        /// 1870. Later screen changes are not picked up.
        /// </summary>
        private double mOverflowPanelWidth = SystemParameters.FullPrimaryScreenWidth - 50;

        /// <summary>
        /// Occurs whenever one of the properties on the object changes.
        /// </summary>
        [PublicApi]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Constructor
        /// </summary>
        [InternalUseOnly]
        public ToolBarSource()
        {
            // The validation hooks and the change handler are wired to the initial collections
            // here. The Items and CustomizeCommands setters move them when a collection is
            // replaced.
            this.Items.CanClearItemsEvent += new EventHandler<ValidateItemEventArgs>(this.OnCanClearItems);
            this.Items.CanInsertItemEvent += new EventHandler<ValidateItemEventArgs>(this.OnCanInsertItem);
            this.Items.CanMoveItemEvent += new EventHandler<ValidateItemEventArgs>(this.OnCanMoveItem);
            this.Items.CanRemoveItemEvent += new EventHandler<ValidateItemEventArgs>(this.OnCanRemoveItem);
            this.Items.CanSetItemEvent += new EventHandler<ValidateItemEventArgs>(this.OnCanSetItem);
            this.mItemsCollection.CollectionChanged += this.Items_CollectionChanged;
            this.mCommandsCollection.CollectionChanged += this.Commands_CollectionChanged;
        }

        /// <summary>
        /// Inserts a separator before the specified item.
        /// </summary>
        /// <param name="item">The ribbon item.</param>
        [InternalUseOnly]
        public void AddSeparatorBeforeItem(RibbonItem item)
        {
            if(null == item)
                throw new System.ArgumentNullException("item", "item can not be null");
            // This check runs before IndexOf so that a missing item is reported by its Id, rather
            // than a -1 index being silently ignored by AddSeparatorByItemIndex.
            if (!this.Items.Contains(item))
                throw new System.ArgumentException(string.Format("Cannot find an item with Id {0} in the collection!", item.Id));
            // The separator takes the item's index, so the item moves one place to the right.
            int index = this.Items.IndexOf(item);
            this.AddSeparatorByItemIndex(index);
        }

        /// <summary>
        /// Inserts a separator before the specified item.
        /// </summary>
        /// 
        /// <param name="id">The ribbon item's Id.</param>
        [InternalUseOnly]
        public void AddSeparatorBeforeItem(string id)
        {
            // A null result from Find is reported as an ArgumentNullException by the overload
            // above.
            this.AddSeparatorBeforeItem(this.Items.Find(id));
        }

        /// <summary>
        /// Inserts a line separator at the given index; items from that index onward shift right by
        /// one.
        /// </summary>
        protected void AddSeparatorByItemIndex(int index)
        {
            RibbonSeparator separator = new RibbonSeparator();
            separator.SeparatorStyle = RibbonSeparatorStyle.Line;
            // An index equal to Count appends at the end. Any other out-of-range index is ignored
            // without an exception.
            if (index >= 0 && index <= this.Items.Count)
                this.Items.Insert(index, separator);
        }

        /// <summary>
        /// Clears the current menu target item.
        /// </summary>
        [PrivateUseOnly]
        public virtual void ClearMenuTargetItem()
        {
            // This raises no change notification for MenuTargetRibbonItem.
            this.mMenuTargetRibbonItem = null;
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>The cloned object.</returns>
        [InternalUseOnly]
        public ToolBarSource Clone()
        {
            // The explicit ICloneable.Clone creates an instance of this object's own type, which
            // is ToolBarSource or derived from it, so this cast does not yield null.
            return ((System.ICloneable)this).Clone() as ToolBarSource;
        }


        #region Event Handlers

        private void Commands_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // This applies the same empty/non-empty rule to CustomizeCommands, which also feeds
            // IsCustomizeButtonVisible.
            if (((e.Action == NotifyCollectionChangedAction.Add) && (null != this.mCommandsCollection) && (this.mCommandsCollection.Count == 1))
              || ((e.Action == NotifyCollectionChangedAction.Remove) && (null != this.mCommandsCollection) && (this.mCommandsCollection.Count == 0))
              || (e.Action == NotifyCollectionChangedAction.Reset))
            {
                this.NotifyPropertyChanged("IsCustomizeButtonVisible");
            }
        }
        #endregion Event Handlers

        /// <summary>
        /// Replaces the contents of target with the items of source.
        /// </summary>
        [InternalUseOnly]
        protected void CopyCollection(RibbonItemCollection target, RibbonItemCollection source)
        {
            // The target is emptied first, so it ends up with exactly the source's items in the
            // source's order. If both arguments are the same collection, Clear empties it and
            // nothing is added back.
            target.Clear();
            foreach (var item in source)
            {
                target.Add(item);
            }
        }

        /// <summary>
        /// Copies the properties from the given ToolBarSource.
        /// </summary>
        /// <param name="toolBarSource">The toolbar source to copy from.</param>
        [InternalUseOnly]
        public virtual void CopyFrom(ToolBarSource toolBarSource)
        {
            // A null source leaves this instance unchanged and does not throw.
            if (null != toolBarSource)
            {
                // The overflow button, the overflow panel width and the menu target are not
                // copied; each instance keeps its own.
                this.Id = toolBarSource.Id;
                this.IsEnabled = toolBarSource.IsEnabled;
                this.IsVisible = toolBarSource.IsVisible;
                this.Height = toolBarSource.Height;
                // No maximum is in force while the minimum is copied.
                this.MaximumWidth = Double.PositiveInfinity;
                // The minimum is copied before the maximum. Otherwise a source minimum of 200
                // would be rejected against an old maximum of 100. Taken in this order, a source
                // maximum of 300 is then checked against the minimum of 200 that is already in
                // place.
                this.MinimumWidth = toolBarSource.MinimumWidth;
                this.MaximumWidth = toolBarSource.MaximumWidth;
                // CurrentWidth is validated against MinimumWidth and MaximumWidth, so it must be
                // copied after both. Suppose this bar allows 0..100 and the source allows 200..300
                // with a width of 250. Copying the width first would throw, because 250 exceeds
                // 100.
                this.CurrentWidth = toolBarSource.CurrentWidth;
                this.ResizePriority = toolBarSource.ResizePriority;
                this.HorizontalAlignment = toolBarSource.HorizontalAlignment;
                this.CustomizeCaption = toolBarSource.CustomizeCaption;
                this.HasCustomizeCommand = toolBarSource.HasCustomizeCommand;
                this.CanUserControlContent = toolBarSource.CanUserControlContent;
                this.CustomizeCommand = toolBarSource.CustomizeCommand;
                this.AreKeyTipsSupported = toolBarSource.AreKeyTipsSupported;
                this.AreCustomizeVisibilityItemPositionsFixed = toolBarSource.AreCustomizeVisibilityItemPositionsFixed;
                this.MarginThickness = toolBarSource.MarginThickness;
                this.BorderThickness = toolBarSource.BorderThickness;
                this.CopyCollection(this.Items, toolBarSource.Items);
                this.CopyCollection(this.CustomizeCommands, toolBarSource.CustomizeCommands);
            }
        }

        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only transitions between empty and non-empty are reported, since that is all
            // IsCustomizeButtonVisible reads from Items. An Add that leaves Count at 1 means the
            // list was empty before. A Remove that leaves 0 means it is now empty. Adding a second
            // item (Count 2), or a Replace or Move that keeps the count, raises nothing. Reset
            // always notifies, because the count may have changed either way.
            if (((e.Action == NotifyCollectionChangedAction.Add) && (null != this.mItemsCollection) && (this.mItemsCollection.Count == 1))
              || ((e.Action == NotifyCollectionChangedAction.Remove) && (null != this.mItemsCollection) && (this.mItemsCollection.Count == 0))
              || (e.Action == NotifyCollectionChangedAction.Reset))
            {
                this.NotifyPropertyChanged("IsCustomizeButtonVisible");
            }
        }

        /// <summary>
        /// Loads the toolbar's state from xml.
        /// </summary>
        /// <param name="xml">The xml state to set to the toolbar.</param>
        [InternalUseOnly]
        public void LoadState(String xml)
        {
            // XElement.Parse throws on malformed xml. The explicit bool casts throw when the
            // attribute is missing, so IsVisible must be present on the root and on every Item.
            // Values are applied as they are read, so an error part way leaves the toolbar and
            // earlier items already changed. The root Id written by SaveState is not applied here.
            XElement state = XElement.Parse(xml);
            this.IsVisible = (bool)state.Attribute(IsVisiblePropertyName);
            foreach (XElement itemState in state.Elements(ItemStateElementName))
            {
                // Entries are matched by Id against CustomizeVisibilityItems. Entries whose Id is
                // not found are skipped, so state saved for a different set of items loads only in
                // part.
                RibbonItem item = this.CustomizeVisibilityItems.Find((string)itemState.Attribute(RibbonItem.IdPropertyName));
                if (null != item)
                    item.IsVisible = (bool)itemState.Attribute(RibbonItem.IsVisiblePropertyName);
            }
        }

        /// <summary>
        /// Invokes PropertyChanged event, effectively notifying any listeners of the toolbar's state modifications.
        /// </summary>
        /// <param name="propertyName">The name of the property that has changed.</param>
        [InternalUseOnly]
        protected void NotifyPropertyChanged(String propertyName)
        {
            // Raising does nothing when no handler is attached.
            if (null != this.PropertyChanged)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #region Event Handlers
        /// <summary>
        /// These validation hooks for the Items collection are empty in this class. Derived classes
        /// override them to react to changes the collection is about to make.
        /// </summary>
        protected virtual void OnCanClearItems(object sender, ValidateItemEventArgs e)
        {
            RibbonUtil.UnreferencedParameter(sender);
            RibbonUtil.UnreferencedParameter(e);
        }

        protected virtual void OnCanInsertItem(object sender, ValidateItemEventArgs e)
        {
        }

        protected virtual void OnCanMoveItem(object sender, ValidateItemEventArgs e)
        {
        }

        protected virtual void OnCanRemoveItem(object sender, ValidateItemEventArgs e)
        {
        }

        protected virtual void OnCanSetItem(object sender, ValidateItemEventArgs e)
        {
        }
        #endregion Event Handlers

        /// <summary>
        /// Gets the toolbar's state.
        /// </summary>
        /// <returns>The xml state of the toolbar.</returns>
        [InternalUseOnly]
        public string SaveState()
        {
            // This produces a ToolBar element carrying Id and IsVisible, with one Item child per
            // item that has an Id, e.g. <ToolBar Id="Main" IsVisible="true"> followed by the Item
            // elements. SetAttributeValue leaves out the Id attribute when Id is null.
            XElement state = new XElement(ToolBarStateElementName);
            state.SetAttributeValue(IdPropertyName, this.Id);
            state.SetAttributeValue(IsVisiblePropertyName, this.IsVisible);
            foreach (RibbonItem item in this.CustomizeVisibilityItems)
            {
                // Items without an Id are left out, because LoadState can only match entries by
                // Id.
                if (!String.IsNullOrEmpty(item.Id))
                    state.Add(new XElement(ItemStateElementName,
                                           new XAttribute(RibbonItem.IdPropertyName, item.Id),
                                           new XAttribute(RibbonItem.IsVisiblePropertyName, item.IsVisible)));
            }
            return state.ToString();
        }

        // The element names of the toolbar's xml state.
        private const string ToolBarStateElementName = "ToolBar";
        private const string ItemStateElementName = "Item";

        [InternalUseOnly]
        object System.ICloneable.Clone()
        {
            // CreateInstance on the runtime type makes the clone of a derived class an instance of
            // that derived class. Every derived class therefore needs a public parameterless
            // constructor. The virtual CopyFrom then lets each class copy its own state into the
            // clone.
            ToolBarSource copyObject = (ToolBarSource)System.Activator.CreateInstance(this.GetType());
            copyObject.CopyFrom(this);
            return copyObject;
        } 
    }
    #endregion ToolBarSource Class

    #region ToolBarSource Properties

    public partial class ToolBarSource
    {
        #region Items

        /// <summary>
        /// Gets or sets the collection of selectable items.
        /// </summary>
        [InternalUseOnly]
        public ValidatingRibbonItemCollection Items
        {
            get { return this.mItemsCollection; }
            set
            {
                if (this.mItemsCollection != value)
                {
                    // Handlers are removed from the old collection before the new one is attached,
                    // so a replaced collection no longer calls into this instance. Removing with
                    // new delegate instances works because delegates compare equal by target and
                    // method.
                    if (null != this.mItemsCollection)
                    {
                        this.mItemsCollection.CanClearItemsEvent -= new EventHandler<ValidateItemEventArgs>(this.OnCanClearItems);
                        this.mItemsCollection.CanInsertItemEvent -= new EventHandler<ValidateItemEventArgs>(this.OnCanInsertItem);
                        this.mItemsCollection.CanMoveItemEvent -= new EventHandler<ValidateItemEventArgs>(this.OnCanMoveItem);
                        this.mItemsCollection.CanRemoveItemEvent -= new EventHandler<ValidateItemEventArgs>(this.OnCanRemoveItem);
                        this.mItemsCollection.CanSetItemEvent -= new EventHandler<ValidateItemEventArgs>(this.OnCanSetItem);
                        this.mItemsCollection.CollectionChanged -= this.Items_CollectionChanged;
                    }
                    this.mItemsCollection = value;
                    // A null value is stored as is; handlers are attached only to a non-null
                    // collection.
                    if (null != value)
                    {
                        value.CanClearItemsEvent += new EventHandler<ValidateItemEventArgs>(this.OnCanClearItems);
                        value.CanInsertItemEvent += new EventHandler<ValidateItemEventArgs>(this.OnCanInsertItem);
                        value.CanMoveItemEvent += new EventHandler<ValidateItemEventArgs>(this.OnCanMoveItem);
                        value.CanRemoveItemEvent += new EventHandler<ValidateItemEventArgs>(this.OnCanRemoveItem);
                        value.CanSetItemEvent += new EventHandler<ValidateItemEventArgs>(this.OnCanSetItem);
                        value.CollectionChanged += this.Items_CollectionChanged;
                    }
                    this.NotifyPropertyChanged(ItemsPropertyName);
                }
            }
        }

        /// <summary>
        /// Name of the Items property.
        /// </summary>
        [InternalUseOnly]
        public static readonly String ItemsPropertyName = "Items";
        #endregion Items

        #region MarginThickness

        /// <summary>
        /// Gets or sets the margin thickness for the toolbar.
        /// </summary>
        [InternalUseOnly]
        public Thickness MarginThickness
        {
            get { return this.mBarMarginThickness; }
            set
            {
                if (this.mBarMarginThickness != value)
                {
                    this.mBarMarginThickness = value;
                    this.NotifyPropertyChanged(MarginThicknessPropertyName);
                }
            }
        }

        /// <summary>
        /// Name of the MarginThickness property.
        /// </summary>
        [InternalUseOnly]
        public static readonly String MarginThicknessPropertyName = "MarginThickness";
        #endregion MarginThickness

        #region OverflowButton

        /// <summary>
        /// Gets the overflow button for this ToolBarSource
        /// </summary>
        [PrivateUseOnly]
        public RibbonToggleButton OverflowButton
        {
            get { return this.mOverflowToggleButton; }
        }

        #endregion OverflowButton

        #region OverflowPanelWrapWidth

        /// <summary>
        /// Gets the wrap width of the overflow panel.
        /// </summary>
        [PrivateUseOnly]
        public double OverflowPanelWrapWidth
        {
            get { return this.mOverflowPanelWidth; }
        }

        #endregion OverflowPanelWrapWidth

        #region Id

        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        [InternalUseOnly]
        [DefaultValue(null)]
        public String Id
        {
            get { return this.mSourceId; }
            set
            {
                // The comparison is ordinal. Null and an empty string count as different, so
                // switching between them notifies.
                if (String.CompareOrdinal(this.mSourceId, value) != 0)
                {
                    this.mSourceId = value;
                    this.NotifyPropertyChanged(IdPropertyName);
                }
            }
        }

        /// <summary>
        /// Name of the Id property.
        /// </summary>
        [InternalUseOnly]
        public static readonly String IdPropertyName = "Id";
        #endregion Id

        #region CanUserControlContent

        /// <summary>
        /// Gets or sets whether the user can customize the contents of this source. This is an advanced
        /// property. Setting this property to false will disable the adding/moving/removing of buttons 
        /// on the tool bar. This property defaults to true. 
        /// </summary>
        [InternalUseOnly]
        [DefaultValue(true)]
        public virtual bool CanUserControlContent
        {
            get { return this.mIsUserCustomizeContent; }
            set
            {
                if (this.mIsUserCustomizeContent != value)
                {
                    this.mIsUserCustomizeContent = value;
                    this.NotifyPropertyChanged(CanUserControlContentPropertyName);
                    // IsCustomizeButtonVisible depends on this flag, so its change is raised as
                    // well.
                    this.NotifyPropertyChanged("IsCustomizeButtonVisible");
                }
            }
        }

        /// <summary>
        /// Name of the CanUserControlContent property.
        /// </summary>
        [InternalUseOnly]
        public static readonly String CanUserControlContentPropertyName = "CanUserControlContent";
        #endregion CanUserControlContent

        #region IsEnabled

        /// <summary>
        /// Gets or sets whether the toolbar is enabled.
        /// </summary>
        [InternalUseOnly]
        [DefaultValue(true)]
        public bool IsEnabled
        {
            get { return this.mIsToolBarEnabled; }
            set
            {
                if (this.mIsToolBarEnabled != value)
                {
                    this.mIsToolBarEnabled = value;
                    this.NotifyPropertyChanged(IsEnabledPropertyName);
                }
            }
        }

        /// <summary>
        /// Name of the IsEnabled property.
        /// </summary>
        [InternalUseOnly]
        public static readonly String IsEnabledPropertyName = "IsEnabled";
        #endregion IsEnabled

        #region IsVisible

        /// <summary>
        /// Gets or sets whether the toolbar is visible.
        /// </summary>
        [InternalUseOnly]
        [DefaultValue(true)]
        public bool IsVisible
        {
            get { return this.mIsToolBarVisible; }
            set
            {
                if (this.mIsToolBarVisible != value)
                {
                    this.mIsToolBarVisible = value;
                    this.NotifyPropertyChanged(IsVisiblePropertyName);
                }
            }
        }

        /// <summary>
        /// Name of the IsVisible property.
        /// </summary>
        [InternalUseOnly]
        public static readonly String IsVisiblePropertyName = "IsVisible";
        #endregion IsVisible

        #region Height

        /// <summary>
        /// Gets or sets the height to use for this bar. The height does not include the height of any popup that the bar contains.
        /// </summary>
        [InternalUseOnly]
        [TypeConverter(typeof(LengthConverter))]
        public double Height
        {
            get { return this.mHeight; }
            set
            {
                if (this.mHeight != value)
                {
                    // Negative heights throw. NaN passes this check, since NaN < 0 is false.
                    if (value < 0)
                        throw new ArgumentOutOfRangeException("The height cannot be less than zero");
                    this.mHeight = value;
                    this.NotifyPropertyChanged(HeightPropertyName);
                }
            }
        }

        /// <summary>
        /// Name of the Height property.
        /// </summary>
        [InternalUseOnly]
        public static readonly String HeightPropertyName = "Height";
        #endregion Height

        #region BorderThickness

        /// <summary>
        /// Gets or sets the size of the border to draw around this toolbar.
        /// </summary>
        [InternalUseOnly]
        public Thickness BorderThickness
        {
            get { return this.mBorderSize; }
            set
            {
                if (this.mBorderSize != value)
                {
                    this.mBorderSize = value;
                    this.NotifyPropertyChanged(BorderThicknessPropertyName);
                }
            }
        }

        /// <summary>
        /// Name of the BorderThickness property.
        /// </summary>
        [InternalUseOnly]
        public static readonly String BorderThicknessPropertyName = "BorderThickness";
        #endregion BorderThickness

        #region AreKeyTipsSupported

        /// <summary>
        /// Gets or sets whether keytips are supported for this toolbar.
        /// </summary>
        [PrivateUseOnly]
        public bool AreKeyTipsSupported
        {
            get { return this.mIsKeyTipsSupport; }
            set
            {
                if (value != this.mIsKeyTipsSupport)
                {
                    this.mIsKeyTipsSupport = value;
                    this.NotifyPropertyChanged("AreKeyTipsSupported");
                }
            }
        }

        #endregion AreKeyTipsSupported

        #region HasCustomizeCommand

        /// <summary>
        /// Gets or sets whether the toolbar has a custom command for the customize dropdown popup.
        /// </summary>
        [InternalUseOnly]
        [DefaultValue(false)]
        public virtual bool HasCustomizeCommand
        {
            get { return this.mIsCustomizeCommand; }
            set
            {
                if (this.mIsCustomizeCommand != value)
                {
                    this.mIsCustomizeCommand = value;
                    this.NotifyPropertyChanged(HasCustomizeCommandPropertyName);
                    // IsCustomizeButtonVisible depends on this flag, so its change is raised as
                    // well.
                    this.NotifyPropertyChanged("IsCustomizeButtonVisible");
                }
            }
        }

        /// <summary>
        /// Name of the HasCustomizeCommand property.
        /// </summary>
        [InternalUseOnly]
        public static readonly String HasCustomizeCommandPropertyName = "HasCustomizeCommand";
        #endregion HasCustomizeCommand HasCustomizeCommand property

        #region CustomizeCommand

        /// <summary>
        /// Gets or sets the custom command for the customize dropdown popup.
        /// </summary>
        [DefaultValue(null)]
        [InternalUseOnly]
        public virtual RibbonCommandItem CustomizeCommand
        {
            get { return this.mCustomizeItem; }
            set
            {
                if (this.mCustomizeItem != value)
                {
                    this.mCustomizeItem = value;
                    this.NotifyPropertyChanged(CustomizeCommandPropertyName);
                }
            }
        }

        /// <summary>
        /// Name of the CustomizeCommand property.
        /// </summary>
        [InternalUseOnly]
        public static readonly String CustomizeCommandPropertyName = "CustomizeCommand";
        #endregion CustomizeCommand HasCustomizeCommand property

        #region IsCustomizeButtonVisible
        /// <summary>
        /// Gets the value that indicates whether the customize dropdown button is visible.
        /// The button only shows if the toolbar has items and CanUserControlContent is true, if it has
        /// a customize command or if it has customize commands.
        /// </summary>
        [PrivateUseOnly]
        public bool IsCustomizeButtonVisible
        {
            get
            {
                // This value has no backing field. The setters of CanUserControlContent and
                // HasCustomizeCommand, and both collection handlers, raise its change by name.
                // Example: with CanUserControlContent false, no customize command and no customize
                // commands, the result is false even when items exist.
                return (CanUserControlContent && Items.Count > 0) ||
                    HasCustomizeCommand ||
                    CustomizeCommands.Count > 0;
            }
        }
        #endregion

        #region CurrentWidth

        /// <summary>
        /// Gets or sets the current width of the ToolBar.
        /// </summary>
        [InternalUseOnly]
        [TypeConverter(typeof(LengthConverter))]
        [DefaultValue(Double.NaN)]
        public double CurrentWidth
        {
            get { return this.mCurWidth; }
            set
            {
                // NaN compares unequal to everything, itself included. Assigning NaN while the
                // width is already NaN still passes this test and raises the notification again.
                if (this.mCurWidth != value)
                {
                    if (value < 0)
                        throw new ArgumentOutOfRangeException("The current width cannot be less than zero");
                    // NaN means no fixed width. It passes the negative check above, since NaN < 0
                    // is false, and skips the range checks. A NaN minimum or an infinite maximum
                    // disables the matching bound.
                    if (!Double.IsNaN(value))
                    {
                        if (!Double.IsNaN(MinimumWidth) && (value < MinimumWidth))
                            throw new ArgumentException(String.Format("The current width cannot be less than the minimum width [{0}]", MinimumWidth));
                        if ((MaximumWidth != Double.PositiveInfinity) && (value > MaximumWidth))
                            throw new ArgumentException(String.Format("The current width cannot be greater than the maximum width [{0}]", MaximumWidth));
                    }
                    this.mCurWidth = value;
                    this.NotifyPropertyChanged(CurrentWidthPropertyName);
                }
            }
        }

        /// <summary>
        /// Name of the CurrentWidth property.
        /// </summary>
        [InternalUseOnly]
        public static readonly String CurrentWidthPropertyName = "CurrentWidth";
        #endregion CurrentWidth

        #region MinimumWidth

        /// <summary>
        /// Gets or sets the minimum width for the toolbar.
        /// </summary>
        [InternalUseOnly]
        [TypeConverter(typeof(LengthConverter))]
        [DefaultValue(0.0)]
        public double MinimumWidth
        {
            get { return this.mMinWidth; }
            set
            {
                if (this.mMinWidth != value)
                {
                    if (value < 0)
                        throw new ArgumentOutOfRangeException("the minimum width cannot be less than zero");
                    // An infinite maximum accepts any non-negative minimum. A NaN minimum is
                    // accepted here and turns off the lower-bound checks in CurrentWidth and
                    // MaximumWidth.
                    if (!Double.IsNaN(value) && (value > MaximumWidth))
                        throw new ArgumentException(String.Format("The minimum width cannot be greater than the maximum width [{0}]", MaximumWidth));
                    this.mMinWidth = value;
                    this.NotifyPropertyChanged(MinimumWidthPropertyName);
                }
            }
        }

        /// <summary>
        /// Name of the MinimumWidth property.
        /// </summary>
        [InternalUseOnly]
        public static readonly String MinimumWidthPropertyName = "MinimumWidth";
        #endregion MinimumWidth

        #region MaximumWidth

        /// <summary>
        /// Gets or sets the maximum width for the toolbar.
        /// </summary>
        [InternalUseOnly]
        [TypeConverter(typeof(LengthConverter))]
        [DefaultValue(Double.PositiveInfinity)]
        public double MaximumWidth
        {
            get { return this.mMaxWidth; }
            set
            {
                if (this.mMaxWidth != value)
                {
                    if (value < 0)
                        throw new ArgumentOutOfRangeException("The maximum width cannot be less than zero");
                    // Infinity is accepted whatever the minimum is, which CopyFrom relies on to
                    // lift the bound before copying a new minimum. Example: with a minimum of 200,
                    // a maximum of 150 throws but 200 is accepted.
                    if ((value != Double.PositiveInfinity) && !Double.IsNaN(MinimumWidth) && (value < MinimumWidth))
                        throw new ArgumentException(String.Format("The maximum width cannot be less than the minimum width [{0}]", MinimumWidth));
                    this.mMaxWidth = value;
                    this.NotifyPropertyChanged(MaximumWidthPropertyName);
                }
            }
        }

        /// <summary>
        /// Name of the MaximumWidth property.
        /// </summary>
        [InternalUseOnly]
        public static readonly String MaximumWidthPropertyName = "MaximumWidth";
        #endregion MaximumWidth

        #region ResizePriority

        /// <summary>
        /// Gets or sets the ResizePriority to be used for this instance.
        /// </summary>
        [InternalUseOnly]
        [DefaultValue(0)]
        public int ResizePriority
        {
            get { return this.mBarResizePriority; }
            set
            {
                if (this.mBarResizePriority != value)
                {
                    this.mBarResizePriority = value;
                    this.NotifyPropertyChanged(ResizePriorityPropertyName);
                }
            }
        }

        /// <summary>
        /// Name of the ResizePriority property.
        /// </summary>
        [InternalUseOnly]
        public static readonly String ResizePriorityPropertyName = "ResizePriority";
        #endregion ResizePriority

        #region HorizontalAlignment

        /// <summary>
        /// Gets or sets the horizontal alignment.
        /// </summary>
        [InternalUseOnly]
        [DefaultValue(HorizontalAlignment.Left)]
        public HorizontalAlignment HorizontalAlignment
        {
            get { return this.mHorAlign; }
            set
            {
                if (this.mHorAlign != value)
                {
                    this.mHorAlign = value;
                    this.NotifyPropertyChanged(HorizontalAlignmentPropertyName);
                }
            }
        }

        /// <summary>
        /// Name of the HorizontalAlignment property.
        /// </summary>
        [InternalUseOnly]
        public static readonly String HorizontalAlignmentPropertyName = "HorizontalAlignment";
        #endregion HorizontalAlignment

        #region CustomizeCaption

        /// <summary>
        /// Gets or sets the custom caption that is used for the dropdown popup when the user right clicks on the toolbar.
        /// </summary>
        [InternalUseOnly]
        [DefaultValue(null)]
        public virtual string CustomizeCaption
        {
            get { return this.mBarCustomizeCaption; }
            set
            {
                if (this.mBarCustomizeCaption != value)
                {
                    this.mBarCustomizeCaption = value;
                    this.NotifyPropertyChanged(CustomizeCaptionPropertyName);
                }
            }
        }

        /// <summary>
        /// Name of the CustomizeCaption property.
        /// </summary>
        [InternalUseOnly]
        public static readonly String CustomizeCaptionPropertyName = "CustomizeCaption";
        #endregion CustomizeCaption

        #region CustomizeCommands
        /// <summary>
        /// Gets or sets the collection of commands that are used in the popup menu when the repeat button is clicked.
        /// </summary>
        [InternalUseOnly]
        public virtual RibbonItemCollection CustomizeCommands
        {
            get { return this.mCommandsCollection; }
            set
            {
                if ((this.mCommandsCollection != value))
                {
                    // The old collection is never null here, because the field starts with a
                    // collection and null assignments are replaced below. Detaching first stops
                    // the replaced collection from still reporting into this instance.
                    this.mCommandsCollection.CollectionChanged -= this.Commands_CollectionChanged;
                    // Null becomes a fresh empty collection, so CustomizeCommands is never null
                    // and IsCustomizeButtonVisible can always read its Count.
                    if (null != value)
                        this.mCommandsCollection = value;
                    else
                        this.mCommandsCollection = new RibbonItemCollection();
                    this.mCommandsCollection.CollectionChanged += this.Commands_CollectionChanged;
                    this.NotifyPropertyChanged(CustomizeCommandsPropertyName);
                }
            }
        }

        /// <summary>
        /// Name of the CustomizeCommands property.
        /// </summary>
        [InternalUseOnly]
        public static readonly String CustomizeCommandsPropertyName = "CustomizeCommands";
        #endregion CustomizeCommands

        #region AreCustomizeVisibilityItemPositionsFixed
        /// <summary>
        /// Gets or sets whether the positions of the customize visibility items are fixed.
        /// </summary>
        [InternalUseOnly]
        [DefaultValue(false)]
        public bool AreCustomizeVisibilityItemPositionsFixed
        {
            get { return this.mIsFixItemPosition; }
            set
            {
                if (value != this.mIsFixItemPosition)
                {
                    this.mIsFixItemPosition = value;
                    this.NotifyPropertyChanged(AreCustomizeVisibilityItemPositionsFixedPropertyName);
                }
            }
        }

        /// <summary>
        /// Name of the AreCustomizeVisibilityItemPositionsFixed property.
        /// </summary>
        [InternalUseOnly]
        public static readonly String AreCustomizeVisibilityItemPositionsFixedPropertyName = "AreCustomizeVisibilityItemPositionsFixed";
        #endregion AreCustomizeVisibilityItemPositionsFixed

        #region CustomizeVisibilityItems
        /// <summary>
        /// Gets the items whose visibility can be customized.
        /// </summary>
        [InternalUseOnly]
        public virtual RibbonItemCollection CustomizeVisibilityItems
        {
            get
            {
                // This returns the Items collection itself, so SaveState and LoadState cover the
                // toolbar items unless a derived class overrides it.
                return this.Items;
            }
        }
        #endregion CustomizeVisibilityItems CustomizeVisibilityItems property

        #region CustomizeMenuPlacement

        /// <summary>
        /// Gets where the customize menu is placed relative to the bar. Default is Bottom.
        /// </summary>
        [InternalUseOnly]
        [DefaultValue(ToolBarPopupPlacementMode.Bottom)]
        public virtual ToolBarPopupPlacementMode CustomizeMenuPlacement
        {
            get
            {
                // This is fixed in this class; derived classes override it to place the menu
                // elsewhere.
                return ToolBarPopupPlacementMode.Bottom;
            }
        }
        #endregion CustomizeMenuPlacement CustomizeMenuPlacement property

        #region OverflowPopupPlacement

        /// <summary>
        /// Gets how the Overflow popup is placed for this toolbar.
        /// </summary>
        [InternalUseOnly]
        [DefaultValue(ToolBarPopupPlacementMode.Bottom)]
        public virtual ToolBarPopupPlacementMode OverflowPopupPlacement
        {
            get
            {
                // This is fixed in this class; derived classes override it to place the popup
                // elsewhere.
                return ToolBarPopupPlacementMode.Bottom;
            }
        }
        #endregion OverflowPopupPlacement OverflowPopupPlacement property

        #region MenuTargetRibbonItem
        /// <summary>
        /// Gets the target ribbon item for the context menu.
        /// </summary>
        [PrivateUseOnly]
        public RibbonItem MenuTargetRibbonItem
        {
            get
            {
                return this.mMenuTargetRibbonItem;
            }
        }
        #endregion
        #region Theme

        /// <summary>
        /// Name of the Theme property.
        /// </summary>
        [InternalUseOnly]
        public static readonly String ThemePropertyName = "Theme";
        #endregion Theme        
    }
    #endregion ToolBarSource Properties
}
