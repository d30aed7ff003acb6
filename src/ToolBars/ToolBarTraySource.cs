/*
 * Holds a collection of toolbar sources with an optional minimum and maximum toolbar count and a
 * resize style, and raises PropertyChanged when those settings change. The constructor subscribes
 * to the collection's validation events, so each insert, removal or clear of Items first goes
 * through the OnCan handlers. Those handlers reject a change by filling in the
 * ValidateItemEventArgs rather than by throwing. A count of -1 means no limit, and the two count
 * setters keep the minimum no greater than the maximum. CopyFrom replaces all settings and items
 * from another tray, and Clone builds a new instance of the same runtime type and copies into it.
 */
using System.ComponentModel;
using System.Windows.Markup;
using System;

namespace EvnoTec.Windows.ToolBars
{
	[InternalUseOnly]
    [ContentProperty("Items")]
	public class ToolBarTraySource : ICloneable, INotifyPropertyChanged
	{
        #region Constructors

        [InternalUseOnly]
		public ToolBarTraySource()
        {
			this.mItemsCollection = new ToolBarSourceCollection();
            // -1 stands for no limit, so a new tray accepts any number of toolbars until a limit
            // is set.
            this.mMaxToolBarCount = -1;
            this.mMinToolBarCount = -1;
            // These handlers are the only place this class checks the item count, the element type
            // and duplicate Ids; without the subscriptions the collection would take any change.
            Items.CanClearItemsEvent += new EventHandler<ValidateItemEventArgs>(this.OnCanClearItems);
            Items.CanInsertItemEvent += new EventHandler<ValidateItemEventArgs>(this.OnCanInsertItem);
            Items.CanMoveItemEvent +=new EventHandler<ValidateItemEventArgs>(this.OnCanMoveItem);
            Items.CanRemoveItemEvent += new EventHandler<ValidateItemEventArgs>(this.OnCanRemoveItem);
            Items.CanSetItemEvent += new EventHandler<ValidateItemEventArgs>(this.OnCanSetItem);        
		}

        [InternalUseOnly]
        public ToolBarTraySource(int maximumToolBarCount, int minimumToolBarCount)
            : this()
        {
            // The maximum is set first while the minimum is still -1, so it is only rejected below
            // -1; the minimum is then checked against it, and for example (2, 5) throws
            // ArgumentException.
            MaximumToolBarCount = maximumToolBarCount;
            MinimumToolBarCount = minimumToolBarCount;
        }
        #endregion

        #region Properties

        [InternalUseOnly]
        public ToolBarSourceCollection Items
        {
            get{return this.mItemsCollection;}
        }

        [DefaultValue(-1)]
        [InternalUseOnly]
        public int MaximumToolBarCount
        {
            get{return this.mMaxToolBarCount;}
            set
            {
                if (this.mMaxToolBarCount != value)
                {
                    // The check runs only when the value differs from the current one, and it
                    // compares against the minimum alone, not against Items.Count. For example,
                    // with a minimum of 3, setting 2 throws while -1 removes the limit.
                    if ((value != -1) && (value < MinimumToolBarCount))
                    {
                        throw new ArgumentException(string.Format("The maximum toolbar count cannot be less than the minimum toolbar count [{0}]", 
                                                                    MinimumToolBarCount));
                    }
                    this.mMaxToolBarCount = value;
                    NotifyPropertyChanged(MaximumToolBarCountPropertyName);
                }
            }
        }

        [DefaultValue(-1)]
        [InternalUseOnly]
        public int MinimumToolBarCount
        {
            get{return this.mMinToolBarCount;}
            set
            {
                if (this.mMinToolBarCount != value)
                {
                    // With a maximum of 3, setting 4 throws and 3 is accepted; with no maximum
                    // (-1) any minimum passes.
                    if ((MaximumToolBarCount != -1) && (value > MaximumToolBarCount))
                    {
                        throw new ArgumentException(string.Format("The minimum toolbar count cannot be greater than the maximum toolbar count [{0}]",
                                                                    MaximumToolBarCount));
                    }
					this.mMinToolBarCount = value;
                    NotifyPropertyChanged(MinimumToolBarCountPropertyName);
				}
            }
        }

        [DefaultValue(ResizeStyle.ResizeEqually)]
        [InternalUseOnly]
        public ResizeStyle ResizeStyle
	    {
            get{return this.mResizeStyle;}
            set
            {
                if (this.mResizeStyle != value)
                {
                    this.mResizeStyle = value;
                    NotifyPropertyChanged(ResizeStylePropertyName);
                }
            }
        }
        #endregion

        #region Methods

        [InternalUseOnly]
        public virtual void CopyFrom(ToolBarTraySource toolBarTraySource)
        {
            // No minimum is in force while the toolbars are replaced.
            MinimumToolBarCount = -1;
            // The maximum is copied before any items are added, so each Add below is checked
            // against the source's limit; with the minimum at -1 this setter cannot fail for
            // values of -1 or above.
            MaximumToolBarCount = toolBarTraySource.MaximumToolBarCount;
            ResizeStyle = toolBarTraySource.ResizeStyle;
            // OnCanClearItems would refuse this clear if a positive minimum were still in force,
            // which is why the minimum was reset first.
            Items.Clear();
            foreach (ToolBarSource toolBar in toolBarTraySource.Items)
            {
                // Adds the result of each toolbar's Clone rather than the source's own instance,
                // and every Add passes through OnCanInsertItem.
                Items.Add(toolBar.Clone());
            }
            // The minimum is restored only after the items are in place; its setter compares it
            // with the maximum, not with the number of items copied.
            MinimumToolBarCount = toolBarTraySource.MinimumToolBarCount;
        }

        [InternalUseOnly]
        protected void HandleItemExistsException(ToolBarSource item, ValidateItemEventArgs e)
        {
            e.IsValid = false;
			e.Exception = new ArgumentException(string.Format("A toolbar tray source with the Id [{0}] already exists in the collection!",
													item.Id));            
        }

        [InternalUseOnly]
        protected void HandleItemNotFoundException(ToolBarSource item, ValidateItemEventArgs e)
        {
            e.IsValid = false;
			e.Exception = new ArgumentException(string.Format("Cannot find a toolbar tray source with Id {0} in the collection!",
													item.Id));            
        }

        [InternalUseOnly]
        protected void HandleMaximumCountException(ValidateItemEventArgs e)
        {
            e.IsValid = false;
            e.Exception = new ArgumentException(string.Format("ToolBar count will exceed maximum toolBar count {0}.", 
                                                                MaximumToolBarCount));
        }

        [InternalUseOnly]
        protected void HandleMinimumCountException(ValidateItemEventArgs e)
        {
            e.IsValid = false;
            e.Exception = new ArgumentException(string.Format("ToolBar count will be less than the mimumum toolBar count {0}.", 
                                                                MinimumToolBarCount));
        }

        [InternalUseOnly]
        protected void HandleNotAToolBarSourceException(ValidateItemEventArgs e)
        {
            e.IsValid = false;
            e.Exception = new ArgumentException("Item is not a ToolBarSource.");
        }

        [InternalUseOnly]
        protected void HandleNullItemException(ValidateItemEventArgs e)
        {
            e.IsValid = false;
            e.Exception = new ArgumentNullException("e", "item can not be null");
        }
        #endregion

        #region Event handlers and notifiction
        [InternalUseOnly]
        protected void NotifyPropertyChanged(string propertyName)
        {
            // Setters call this only when a value actually changes, so listeners are not told
            // about repeated assignments of the same value.
            if (PropertyChanged != null)
            {                
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        [InternalUseOnly]
        protected virtual void OnCanClearItems(object sender, ValidateItemEventArgs e)
        {
            // A clear leaves no toolbar, fewer than any minimum above zero.
            if (MinimumToolBarCount > 0)
            {
                HandleMinimumCountException(e);
            }
        }

        [InternalUseOnly]
        protected virtual void OnCanInsertItem(object sender, ValidateItemEventArgs e)
        {
            // The checks run in a fixed order: null, then wrong type, then duplicate Id, then
            // count. The first failure fills in the args and stops, so only one exception is
            // reported.
            if (e.Item == null)
            {
                HandleNullItemException(e);
                return;
            }

            ToolBarSource newToolBar = (e.Item as ToolBarSource);
            if (newToolBar == null)
            {
                HandleNotAToolBarSourceException(e);
                return;
            }

            if (this.Items.Find(newToolBar.Id) != null)
            {
                HandleItemExistsException(newToolBar, e);
                return;
            }
         
            if (MaximumToolBarCount != -1)
            {                
                // The count is taken before the insert, so with a maximum of 3 and 3 items the new
                // total of 4 is rejected.
                if (this.Items.Count + 1 > MaximumToolBarCount)
                {
                    HandleMaximumCountException(e);
                }
            }        
        }

        [InternalUseOnly]
        protected virtual void OnCanMoveItem(object sender, ValidateItemEventArgs e)
        {

        }

        [InternalUseOnly]
        protected virtual void OnCanRemoveItem(object sender, ValidateItemEventArgs e)
        {
            // With a minimum of 2 and 2 items, removing one would leave 1, so the removal is
            // rejected; with -1 no removal is refused here.
            if ((MinimumToolBarCount != -1) && (this.Items.Count - 1 < MinimumToolBarCount))
            {
                HandleMinimumCountException(e);
            }
        }

        [InternalUseOnly]
        protected virtual void OnCanSetItem(object sender, ValidateItemEventArgs e)
        {

        }

       	object ICloneable.Clone()
		{
		    // Activator.CreateInstance uses the runtime type's public parameterless constructor,
		    // so a subclass copy keeps its type and runs any CopyFrom override.
		    ToolBarTraySource copyObject = (ToolBarTraySource)Activator.CreateInstance(this.GetType());
		    copyObject.CopyFrom(this);
		    return copyObject;
		}
        #endregion
        
        [InternalUseOnly]
        public event PropertyChangedEventHandler PropertyChanged;

        private ToolBarSourceCollection mItemsCollection;
		private int mMaxToolBarCount;
		private int mMinToolBarCount;
		private ResizeStyle mResizeStyle;

        [InternalUseOnly]
        public static readonly string MaximumToolBarCountPropertyName = "MaximumToolBarCount";

        [InternalUseOnly]
        public static readonly string MinimumToolBarCountPropertyName = "MinimumToolBarCount";

        [InternalUseOnly]
        public static readonly string ResizeStylePropertyName = "ResizeStyle";

        [InternalUseOnly]
        public static readonly string ThemePropertyName = "Theme";
	}
}
