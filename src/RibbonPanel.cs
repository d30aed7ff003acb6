namespace EvnoTec.Windows
{
    #region Usings

    using System;
    using System.ComponentModel;
    using System.Windows.Markup;
    using EvnoTec.Private.Windows;
    using EvnoTec.Internal.Windows;



    #endregion

    #region RibbonPanel

    /// <summary>
    /// Places a RibbonPanelSource on a tab, and the Source holds the actual content. Source is the
    /// XAML content property, so markup nested inside a panel element sets it. Clone creates the
    /// runtime type, so a subclass needs a public parameterless constructor.
    /// </summary>
    [PublicApi()]   // do not seal
    [ContentProperty("Source")]
    public class RibbonPanel : ICloneable, IRibbonContentUid, INotifyPropertyChanged
    {
        #region PropertyNames
        /// <summary>
        /// The name of the AnimationMode property.
        /// </summary>
        [InternalUseOnly()]
        public static readonly string AnimationModePropertyName = "AnimationMode";

        /// <summary>
        /// This property indicates if this object is anonymous or not.
        /// </summary>
        [InternalUseOnly()]
        public static readonly string IsAnonymousPropertyName = "IsAnonymous";

        /// <summary>
        /// This property indicates if the panel is collapsed or not.
        /// </summary>
        [InternalUseOnly()]
        public static readonly string IsCollapsedPropertyName = "IsCollapsed";

        /// <summary>
        /// The name of the IsEnabled property.
        /// </summary>
        [PublicApi()]
        public static readonly string IsEnabledPropertyName = "IsEnabled";

        /// <summary>
        /// This property indicates if the panel is displayed or not.
        /// </summary>
        [PublicApi()]
        public static readonly string IsVisiblePropertyName = "IsVisible";

        /// <summary>
        /// This property indicates the resize style of this panel
        /// </summary>
        [InternalUseOnly()]
        public static readonly string ResizeStylePropertyName = "ResizeStyle";

        /// <summary>
        /// This property indicates the unique identifier for this panel
        /// </summary>
        [InternalUseOnly()]
        public static readonly string SourceIdPropertyName = "SourceId";

        /// <summary>
        /// This property indicates the source of this panel
        /// </summary>
        [PublicApi()]
        public static readonly string SourcePropertyName = "Source";
        #endregion

        /// <summary>
        /// Defines the effects animated resizing a panel has on its child items.
        /// </summary>
        [InternalUseOnly()]
        [DefaultValue(RibbonPanelAnimationMode.Default)]
        public RibbonPanelAnimationMode AnimationMode
        {
            // This is a plain auto-property, so setting it raises no PropertyChanged notification.
            get;
            set;
        }

        /// <summary>
        /// This property indicates if this object is anonymous or not.
        /// </summary>
        [InternalUseOnly()]
        [DefaultValue(false)]
        public bool IsAnonymous
        {
            get { return this.mIsAnonymous; }
            set
            {
                // Each setter here raises PropertyChanged only when the value actually differs, so
                // assigning the current value is silent.
                if (this.mIsAnonymous != value)
                {
                    this.mIsAnonymous = value;
                    this.NotifyPropertyChanged(IsAnonymousPropertyName);
                }
            }
        }

        /// <summary>
        /// This property indicates if this panel is collapsed.
        /// </summary>
        [InternalUseOnly()]
        [DefaultValue(false)]
        public bool IsCollapsed
        {
            get { return this.mIsCollapse; }
            set
            {
                if (this.mIsCollapse != value)
                {
                    this.mIsCollapse = value;
                    this.NotifyPropertyChanged(IsCollapsedPropertyName);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether this <see cref="RibbonPanel"/> is enabled.
        /// </summary>
        [PublicApi()]
        [DefaultValue(true)]
        public bool IsEnabled
        {
            get
            {
                return this.mIsEnable;
            }
            set
            {
                if (this.mIsEnable != value)
                {
                    this.mIsEnable = value;
                    this.NotifyPropertyChanged(IsEnabledPropertyName);
                }
            }
        }
        /// <summary>
        /// Gets or sets whether this RibbonPanel displays
        /// </summary>
        [PublicApi()]
        [DefaultValue(true)]
        public bool IsVisible
        {
            get { return this.mIsVisible; }
            set
            {
                // IsVisibleChanged fires before PropertyChanged, and both see the new value
                // already stored.
                if (this.mIsVisible != value)
                {
                    this.mIsVisible = value;
                    if (this.IsVisibleChanged != null)
                        this.IsVisibleChanged(this, new EventArgs());

                    this.NotifyPropertyChanged(IsVisiblePropertyName);
                }
            }
        }

        /// <summary>
        /// Gets or sets the resize behavior of this panel.
        /// </summary>
        [InternalUseOnly()]
        [DefaultValue(RibbonResizeStyles.None)]
        public RibbonResizeStyles ResizeStyle
        {
            get { return this.mResizeStyle; }
            set
            {
                if (this.mResizeStyle != value)
                {
                    this.mResizeStyle = value;
                    this.NotifyPropertyChanged(ResizeStylePropertyName);
                }
            }
        }

        /// <summary>
        /// Gets or sets the reference to the owner <see cref="RibbonControl"/> for this <see cref="RibbonPanel"/>.
        /// </summary>
        [PrivateUseOnly()]
        public RibbonControl RibbonControl
        {
            get
            {
                return this.mRibbonControl;
            }
            set
            {
                // The owner reference is stored without any change notification.
                if (this.mRibbonControl != value)
                {
                    this.mRibbonControl = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="RibbonPanelSource"/> associated with this <see cref="RibbonPanel"/>.
        /// </summary>
        [PublicApi()]
        [DefaultValue(null)]
        public RibbonPanelSource Source
        {
            get { return this.mPanelSource; }
            set
            {
                if (this.mPanelSource != value)
                {
                    this.mPanelSource = value;
                    this.NotifyPropertyChanged(SourcePropertyName);
                }
            }
        }

        /// <summary>
        /// Gets or sets the id of the source content for this panel.
        /// </summary>
        [InternalUseOnly()]
        [DefaultValue(null)]
        public string SourceId
        {
            get { return this.mPanelSourceId; }
            set
            {
                if (this.mPanelSourceId != value)
                {
                    this.mPanelSourceId = value;
                    this.NotifyPropertyChanged(SourceIdPropertyName);
                }
            }
        }

        /// <summary>
        /// Gets or sets the owner <see cref="RibbonTab"/> for this <see cref="RibbonPanel"/>.
        /// </summary>
        [PrivateUseOnly()]
        public RibbonTab Tab
        {
            get { return this.mPanelTab; }
            internal set
            {
                // Only code in this assembly can assign the owning tab. The property name is
                // passed as a literal because there is no constant for it.
                if (this.mPanelTab != value)
                {
                    this.mPanelTab = value;
                    this.NotifyPropertyChanged("Tab");
                }
            }
        }

        /// <summary>
        /// Unique ID of the RibbonPanel
        /// </summary>
        /// <value>The UID.</value>
        [PrivateUseOnly()]
        public string UID
        {
            get { return this.mPanelUid; }
            set
            {
                // The UID is assigned unconditionally and raises no notification.
                this.mPanelUid = value;
            }
        }

        /// <summary>
        /// An event raised when events need to flow to the underlying host.
        /// </summary>
        [PrivateUseOnly()]
        public event EventHandler<HostEventArgs> HostEvent;

        /// <summary>
        /// Event raised when the property IsVisible is changed
        /// </summary>
        [PrivateUseOnly()]
        public event EventHandler IsVisibleChanged;

        /// <summary>
        /// Property change notification
        /// </summary>
        [PrivateUseOnly()]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Clone calls Activator.CreateInstance, which needs this public parameterless constructor,
        /// and so does XAML.
        /// </summary>
        public RibbonPanel()
          : base()
        {

        }

        #region Methods
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A copy of this object</returns>
        [InternalUseOnly()]
        public RibbonPanel Clone()
        {
            // This goes through the explicit ICloneable implementation, so the copy has the same
            // runtime type as this panel.
            return (RibbonPanel)((ICloneable)this).Clone();
        }

        #region Copy
        /// <summary>
        /// Copies the properties from the source item into this one
        /// <param name="source">Ribbon item from which to copy properties</param>
        /// </summary>
        [InternalUseOnly()]
        public void CopyFrom(RibbonPanel source)
        {
            // Source is shared by reference, so both panels show and edit the same
            // RibbonPanelSource. Tab, RibbonControl and UID are left untouched, so a fresh clone
            // has no owner. Each setter raises its own notifications where a value differs. The
            // source argument must not be null.
            this.Source = source.Source;
            this.SourceId = source.SourceId;
            this.IsVisible = source.IsVisible;
            this.IsCollapsed = source.IsCollapsed;
            this.ResizeStyle = source.ResizeStyle;
            this.IsEnabled = source.IsEnabled;
            this.IsAnonymous = source.IsAnonymous;
            this.AnimationMode = source.AnimationMode;
        }
        #endregion

        /// <summary>
        /// Determines whether the specified item is part of this panel
        /// </summary>
        /// <param name="item">Item to find</param>
        /// <returns>True - found item, False - can't find item</returns>
        internal bool Exists(RibbonItem item)
        {
            // A null item is rejected even when there is no Source. With no Source the result is
            // always false.
            if (item == null)
                throw new ArgumentNullException("item");

            return (this.Source != null) ? this.Source.Exists(item) : false;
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
            // A null id is rejected before Source is looked at. With no Source the result is null.
            if (id == null)
                throw new ArgumentNullException("id");

            return (this.Source != null) ? this.Source.FindItem(id, searchSubItems) : null;
        }

        /// <summary>
        /// Allows for COM INotifyPropertyChange without the interface being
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

        [PrivateUseOnly()]
        protected virtual void OnHostEvent(HostEventArgs e)
        {
        }

        object ICloneable.Clone()
        {
            // The runtime type is created, so subclasses are cloned as themselves. CopyFrom is not
            // virtual, so only the properties RibbonPanel copies carry over.
            RibbonPanel panel = (RibbonPanel)Activator.CreateInstance(this.GetType());
            panel.CopyFrom(this);
            return panel;
        }
        #endregion

        #region Fields
        private bool mIsAnonymous = false;
        private bool mIsCollapse = false;
        private bool mIsEnable = true;
        private bool mIsVisible = true;

        private RibbonResizeStyles mResizeStyle;
        private RibbonControl mRibbonControl;
        private RibbonPanelSource mPanelSource;
        private string mPanelSourceId;
        private string mPanelUid;
        private RibbonTab mPanelTab;
        private RibbonPanelAnimationMode mPanelAnimationMode;

        #endregion
    }
    #endregion
}
