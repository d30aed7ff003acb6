namespace EvnoTec.Windows
{
    #region Usings

    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Windows.Markup;
    using EvnoTec.Internal.Windows;

    #endregion
    #region RibbonList
    /// <summary>
    /// Lets XAML child elements go straight into Items.
    /// </summary>
    [ContentProperty("Items")]
    [PublicApi()]
    public abstract class RibbonList : RibbonItem
    {
        #region Private variables

        private bool mbIsGrouping;
        private ObservableCollection<object> mItems = new ObservableCollection<object>();
        /// <summary>
        /// NaN is the unset default. Because NaN != NaN, assigning NaN again still raises
        /// PropertyChanged each time.
        /// </summary>
        private double mfDropDownWidth = double.NaN;
        private double mfMaxDropDownHeight = double.NaN;
        private object mCurrent;
        #endregion

        /// <summary>
        /// Initializes the <see cref="RibbonList"/> class.
        /// </summary>
        protected RibbonList()
            : base()
        {
            ShowImage = false;
            // This replaces the collection from the field initializer before anything can read it.
            // Only this instance carries the CollectionChanged handler.
            this.mItems = new ObservableCollection<object>();
            this.mItems.CollectionChanged += new NotifyCollectionChangedEventHandler(Items_CollectionChanged);
        }

        #region Events
        /// <summary>
        /// Called after the Current property has changed
        /// </summary>
        [PublicApi()]
        public event EventHandler<RibbonPropertyChangedEventArgs> CurrentChanged;

        /// <summary>
        /// Called before the Current property has change.  Allows the event
        /// handler to alter the incoming value before the property is changed
        /// to it.
        /// </summary>
        [PublicApi()]
        public event EventHandler<RibbonPropertyChangingEventArgs> CurrentChanging;

        /// <summary>
        /// This event fires when the drop-down is closed.
        /// </summary>
        [InternalUseOnly()]
        public event EventHandler<EventArgs> DropDownClosed;

        /// <summary>
        /// This event fires when the drop-down is opened.
        /// </summary>
        [InternalUseOnly()]
        public event EventHandler<EventArgs> DropDownOpened;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the current item in the <see cref="RibbonList"/>.
        /// </summary>
        [PublicApi()]
        [DefaultValue(null)]
        public object Current
        {
            get { return mCurrent; }
            set
            {
                // object != compares references, so two boxed values that are equal, such as two
                // boxed 5s, still count as a change.
                if (mCurrent != value)
                {
                    this.SetCurrentInternal(mCurrent, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the width of the drop-down.
        /// </summary>
        /// <value>The width of the drop-down.</value>
        [DefaultValue(Double.NaN)]
        [PublicApi()]
        public double DropDownWidth
        {
            get { return mfDropDownWidth; }
            set
            {
                if (mfDropDownWidth != value)
                {
                    mfDropDownWidth = value;
                    this.NotifyPropertyChanged(DropDownWidthPropertyName);
                }
            }
        }
        /// <summary>
        /// Gets or sets if gallery is in grouping state.
        /// </summary>
        [PublicApi()]
        [DefaultValue(false)]
        public bool IsGrouping
        {
            get { return this.mbIsGrouping; }
            set
            {
                if (this.mbIsGrouping != value)
                {
                    this.mbIsGrouping = value;
                    this.NotifyPropertyChanged(IsGroupingPropertyName);
                }
            }
        }

        /// <summary>
        /// Gets the collection of items in the <see cref="RibbonList"/>.
        /// </summary>
        [PublicApi()]
        public ObservableCollection<object> Items
        {
            get { return this.mItems; }
        }

        /// <summary>
        /// Gets or sets the maximum height of the drop-down.
        /// </summary>
        /// <value>The maximum height of the drop-down.</value>
        [DefaultValue(Double.NaN)]
        [PublicApi()]
        public double MaxDropDownHeight
        {
            get { return this.mfMaxDropDownHeight; }
            set
            {
                if (this.mfMaxDropDownHeight != value)
                {
                    this.mfMaxDropDownHeight = value;
                    this.NotifyPropertyChanged(MaxDropDownHeightPropertyName);
                }
            }
        }
        #endregion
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

            var src = source as RibbonList;
            if (src != null)
            {
                // Children are shared by reference, not cloned, so the source and this list hold
                // the same objects.
                this.Items.Clear();
                foreach (var child in src.Items)
                {
                    this.Items.Add(child);
                }

                this.DropDownWidth = src.DropDownWidth;
                this.MaxDropDownHeight = src.MaxDropDownHeight;
            }
        }
        #endregion
        /// <summary>
        /// Fires the DropDownClosed event.
        /// </summary>
        internal void FireDropDownClosed()
        {
            // The event is raised only when there are subscribers.
            if (this.DropDownClosed != null)
                this.DropDownClosed(this, new EventArgs());

        }

        /// <summary>
        /// Fires the DropDownOpened event.
        /// </summary>
        /// <param name="args">The <see cref="DropDownOpenedEventArgs"/> instance containing the event data.</param>
        internal void FireDropDownOpened(DropDownOpenedEventArgs args)
        {
            if (this.DropDownOpened != null)
                this.DropDownOpened(this, args);

        }

        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Virtual method to trigger the CurrentChanged event
        /// </summary>
        protected virtual void OnCurrentChanged(RibbonPropertyChangedEventArgs args)
        {
        }

        /// <summary>
        /// Virtual method to trigger the CurrentChanging event
        /// </summary>
        protected virtual void OnCurrentChanging(RibbonPropertyChangingEventArgs args)
        {
        }

        /// <summary>
        /// Handles the Initialized event of the RibbonList control.
        /// </summary>
        [PrivateUseOnly]
        protected override void OnInitialized(object sender, EventArgs e)
        {
            base.OnInitialized(sender, e);
        }

        /// <summary>
        /// Before initialization the value is stored as given and no changing or changed
        /// notifications run. Afterwards, the virtual hook runs first, then the event, and either
        /// may replace the value through args.NewValue.
        /// </summary>
        internal void SetCurrentInternal(object oldItem, object newItem)
        {
            if (this.IsInitialized)
            {
                var args = new RibbonPropertyChangingEventArgs(newItem);

                this.OnCurrentChanging(args);

                if (this.CurrentChanging != null)
                    this.CurrentChanging(this, args);

                // The value set by handlers wins, and it may be null.
                newItem = args.NewValue;
            }

            this.mCurrent = newItem;
            // PropertyChanged fires before OnCurrentChanged and CurrentChanged, so bindings
            // already see the new value when those handlers run.
            this.NotifyPropertyChanged(CurrentPropertyName);

            if (this.IsInitialized)
            {
                var args = new RibbonPropertyChangedEventArgs(oldItem, newItem);

                this.OnCurrentChanged(args);

                if (this.CurrentChanged != null)
                    this.CurrentChanged(this, args);
            }
        }
        #endregion

        #region internal
        private delegate void SetCurrentDelegate(object obj);
        #endregion

        #region PropertyNames
        /// <summary>
        /// These strings are passed to NotifyPropertyChanged and must match the property names
        /// exactly.
        /// </summary>
        [PublicApi()]
        public static readonly string CurrentPropertyName = "Current";
        [PublicApi()]
        public static readonly string DropDownWidthPropertyName = "DropDownWidth";
        [PublicApi()]
        public static readonly string IsGroupingPropertyName = "IsGrouping";
        [PublicApi()]
        public static readonly string ItemTemplatePropertyName = "ItemTemplate";
        [PublicApi()]
        public static readonly string MaxDropDownHeightPropertyName = "MaxDropDownHeight";
        #endregion
    }
    #endregion
}
