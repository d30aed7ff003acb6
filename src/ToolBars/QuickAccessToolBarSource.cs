using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;

namespace EvnoTec.Windows.ToolBars
{
    /// <summary>
    /// Describes the quick access toolbar (QAT).
    /// </summary>
    [PublicApi]
    public class QuickAccessToolBarSource : ToolBarSource
    {
        [PublicApi]
        public QuickAccessToolBarSource() 
        {
            // The field initializer has already set DefaultCommands to All, so every flag
            // contained in All gets a RibbonButton; None and All themselves are skipped.
            foreach (QuickAccessStandardCommands command in System.Enum.GetValues(typeof(QuickAccessStandardCommands)))
            {
                if (command != QuickAccessStandardCommands.None && command != QuickAccessStandardCommands.All
                    && (this.DefaultCommands & command) == command)
                    this.mDefCommandsDic[command] = new RibbonButton { Id = StandardCommandId(command), Text = command.ToString() };
            }
            foreach (var item in this.mDefCommandsDic.Values)
            {
                // Each default command goes into both Items and the standard collection, and the
                // standard collection is what StandardCommands and CustomizeVisibilityItems
                // expose.
                this.Items.Add(item);
                this.mStandardItemsCollection.Add(item);
            }
            this.Id = "QuickAccessToolBar";
            this.Height = 24;
            base.AreKeyTipsSupported = true;
            this.OverflowButton.KeyTip = ">";
            this.OverflowButton.Id = "Id_QuickAccessToolBarOverflowButton";
            this.MarginThickness = new System.Windows.Thickness(5, 1, 0, 1);
        }

        /// <summary>
        /// Adds a new item to the quick access toolbar.
        /// </summary>
        /// <param name="item">The RibbonItem to add.</param>
        [PublicApi]
        public void AddStandardItem(RibbonItem item)
        {
            if (null == item)
                throw new System.ArgumentNullException("item");
            foreach (var defComm in this.mDefCommandsDic.Values)
            {
                if (defComm == item)
                    throw new System.ArgumentException("item cannot have be a default command for the quick access toolbar");
            }
            this.Items.Add(item);
            this.mStandardItemsCollection.Add(item);
        }

        /// <summary>
        /// Copies the properties from the given QuickAccessToolBarSource.
        /// </summary>
        /// <param name="toolBarSource">The toolbar source to copy from.</param>
        [PublicApi]
        public override void CopyFrom(ToolBarSource toolBarSource)
        {
            // mbInCopy turns off the default-command and duplicate-Id checks in OnCanClearItems
            // and OnCanInsertItem while the base copy clears and refills Items.
            this.mbInCopy = true;
            base.CopyFrom(toolBarSource);
            this.mbInCopy = false;
            QuickAccessToolBarSource qatSource = toolBarSource as QuickAccessToolBarSource;
            if (null != qatSource)
            {
                this.DefaultCommands = qatSource.DefaultCommands;
                this.IsMenuBarVisible = qatSource.IsMenuBarVisible;
                this.CopyCollection(this.mStandardItemsCollection, qatSource.mStandardItemsCollection);
                // The dictionary ends up holding the source's own item instances, which are not
                // cloned.
                this.CopyCollection(this.mDefCommandsDic, qatSource.mDefCommandsDic);
            }
        }

        private void CopyCollection(Dictionary<QuickAccessStandardCommands, RibbonItem> target, Dictionary<QuickAccessStandardCommands, RibbonItem> source)
        {
            // The target is emptied first, so keys present only in the old target are dropped.
            target.Clear();
            foreach (var key in source.Keys)
            {
                target.Add(key, source[key]);
            }
        }

        /// <summary>
        /// Finds the default command.
        /// </summary>
        /// <param name="commandId">The standard command Id to find.</param>
        /// <returns>The default command or null if not found.</returns>
        [PublicApi]
        public RibbonItem FindStandardCommand(QuickAccessStandardCommands commandId)
        {
            RibbonItem item = null;
            this.mDefCommandsDic.TryGetValue(commandId, out item);
            return item;
        }

        /// <summary>
        /// Use as a callback for tooltips and commands. 
        /// </summary>
        /// <param name="cookie">A string that is used to return an object.</param>
        /// <returns>An object that can be sent to commands as a parameter or used to look up data for tooltips.</returns>
        [PrivateUseOnly]
        public object GetObjectFromCookie(string cookie)
        {
            foreach (RibbonItem item in this.Items)
            {
                if (item.Cookie == cookie)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Inserts an item at the given index.
        /// </summary>
        /// <param name="index">Index of item to insert.</param>
        /// <param name="item">RibbonItem to insert.</param>
        [InternalUseOnly]
        public void InsertStandardItem(int index, RibbonItem item)
        {
            if (null == item)
                throw new System.ArgumentNullException("item");
            // An index equal to Count appends.
            if (index > this.mStandardItemsCollection.Count)
                throw new System.ArgumentOutOfRangeException("index");
            foreach (var defComm in this.mDefCommandsDic.Values)
            {
                if (defComm == item)
                    throw new System.ArgumentException("item cannot have be a default command for the quick access toolbar");
            }
            // A standard index maps to the Items position of the standard item now at that index,
            // or to the end of Items when appending. Example: standard [A,B] and Items [A,X,B];
            // inserting C at 1 gives Items [A,X,C,B] and standard [A,C,B].
            int realIndex = (index == this.mStandardItemsCollection.Count)
                ? this.Items.Count
                : this.Items.IndexOf(this.mStandardItemsCollection[index]);
            this.Items.Insert(realIndex, item);
            this.mStandardItemsCollection.Insert(index, item);
        }

        /// <summary>
        /// Gets a cookie from an object in command or tooltip.
        /// </summary>
        /// <param name="obj">Object that is used to get cookie string.</param>
        /// <returns>A string for the cookie.</returns>
        [PrivateUseOnly]
        public string GetCookieForObject(object obj)
        {
            RibbonItem item = obj as RibbonItem;
            return (null != item) ? item.Cookie : null;
        }

        #region Event Handlers
        [InternalUseOnly] 
        protected override void OnCanClearItems(object sender, ValidateItemEventArgs e)
        {
            base.OnCanClearItems(sender, e);
            e.ThrowException();
            // Base validation failures surface first through ThrowException. Outside a copy,
            // clearing is refused while any default command is still in Items.
            if(e.IsValid && !this.mbInCopy)
            {
                foreach(var item in this.mDefCommandsDic.Values)
                {
                    if(this.Items.Contains(item))
                        throw new System.InvalidOperationException(string.Format("Cannot remove default command {0}.", item.Id));
                }
            }
        }

        [InternalUseOnly] 
        protected override void OnCanInsertItem(object sender, ValidateItemEventArgs e)
        {
            base.OnCanInsertItem(sender, e);
            e.ThrowException();
            // Ids of standard items must be unique under an ordinal, case-sensitive comparison;
            // the check is skipped during a copy.
            if(e.IsValid && !this.mbInCopy)
            {
                RibbonItem insertItem = e.Item as RibbonItem;
                foreach (var item in this.mStandardItemsCollection)
                {
                    if(string.CompareOrdinal(item.Id, insertItem.Id) == 0)
                        throw new System.ArgumentException(string.Format("A standard item with the Id [{0}] already exists in the collection!", insertItem.Id));
                }
            }
        }

        [InternalUseOnly]
        protected override void OnCanRemoveItem(object sender, ValidateItemEventArgs e)
        {
            base.OnCanRemoveItem(sender, e);
            e.ThrowException();
            // Standard items are never removable through the collection, not even during a copy;
            // RemoveStandardItem and ClearAllStandardItems take other paths.
            if (e.IsValid)
            {
                RibbonItem toolBarItem = e.Item as RibbonItem;
                foreach (var item in this.mStandardItemsCollection)
                {
                    if(item == toolBarItem)
                        throw new System.ArgumentException(string.Format("Cannot remove standard command item [{0}] from the collection!", toolBarItem.Id));
                }
            }
        }
        #endregion Event Handlers
        /// <summary>
        /// Remove a RibbonItem from the quick access toolbar.
        /// </summary>
        /// <param name="item">The ribbon item to remove.</param>
        [PublicApi]
        public void RemoveStandardItem(RibbonItem item)
        {
            if (null == item)
                throw new System.ArgumentNullException("item");
            if (this.mStandardItemsCollection.IndexOf(item) == -1)
                throw new System.ArgumentException("Cannot find item in the standard item collection!", "item");
            if (this.mDefCommandsDic.ContainsValue(item))
                throw new System.ArgumentException("Cannot remove a default command from the quick access toolbar!", "item");
            // Removing from the standard collection first lets the Items removal pass
            // OnCanRemoveItem, which rejects any item still listed there.
            this.mStandardItemsCollection.Remove(item);
            this.Items.Remove(item);
        }

        /// <summary>
        /// Replaces an existing default command with the new item. This is used mainly for undo/redo.
        /// </summary>
        /// <param name="commandId">Which default command to replace.</param>
        /// <param name="newItem">new item to replace.</param>
        /// <returns>Was it replaced.</returns>
        [InternalUseOnly]
        public bool ReplaceStandardItem(QuickAccessStandardCommands commandId, RibbonItem newItem)
        {
            bool replaced = false;
            RibbonItem item = this.FindStandardCommand(commandId);
            if(null != item)
            {
                // The replacement must carry the same Id and takes over the old item's visibility
                // and its slot in Items, the standard collection and the dictionary. Returns false
                // when commandId has no default command.
                if (newItem.Id != item.Id)
                    throw new System.ArgumentException("command id of newItem does not match id of existing standard item");
                replaced = true;
                newItem.IsVisible = item.IsVisible;
                this.Items[this.Items.IndexOf(item)] = newItem;
                this.mStandardItemsCollection[this.mStandardItemsCollection.IndexOf(item)] = newItem;
                this.mDefCommandsDic[commandId] = newItem;
            }
            return replaced;
        }

        /// <summary>
        /// Set the command handle a default command.
        /// </summary>
        /// <param name="commandId">Which default command to set its command.</param>
        /// <param name="command">Command handler.</param>
        [InternalUseOnly]
        public void SetStandardCommand(QuickAccessStandardCommands commandId, ICommand command)
        {
            RibbonCommandItem commandItem = this.FindStandardCommand(commandId) as RibbonCommandItem;
            if(null == commandItem)
                throw new System.ArgumentException("Standard command item cannot be found", "commandId");
            commandItem.CommandHandler = command;
        } 
        #region Properties
        [PublicApi]
        public override RibbonItemCollection CustomizeVisibilityItems
        {
            get { return this.mStandardItemsCollection; }
        }

        /// <summary>
        /// Gets or sets default commands that will be added to the quick access toolbar. Default value is All. Changes to
        /// this take effect the next time the quick access toolbar is reloaded.
        /// </summary>
        [PublicApi]
        [DefaultValue(QuickAccessStandardCommands.All)]
        public QuickAccessStandardCommands DefaultCommands
        {
            // Read by the constructor to build the default commands, so a change only shows when
            // the toolbar is built again.
            get { return this.mIncDefCommands; }
            set
            {
                if (mIncDefCommands != value)
                    this.mIncDefCommands = value;
            }
        }

        [PublicApi]
        [DefaultValue(false)]
        public bool IsMenuBarVisible
        {
            get { return this.mIsMenuBarVisible; }
            set
            {
                if (mIsMenuBarVisible != value)
                {
                    mIsMenuBarVisible = value;
                    this.NotifyPropertyChanged(IsMenuBarVisiblePropertyName);
                }
            }
        }

        /// <summary>
        /// Gets default commands that will be added to the quick access toolbar.
        /// </summary>
        [PublicApi]
        public IEnumerable<RibbonItem> StandardCommands
        {
            get
            {
                return this.mStandardItemsCollection;
            }
        }

        /// <summary>
        /// Name of the IsMenuBarVisible property.
        /// </summary>
        [PublicApi]
        public static readonly string IsMenuBarVisiblePropertyName = "IsMenuBarVisible";

        #endregion Properties
        #region Private Methods

        internal void BuildStandardCommand(QuickAccessStandardCommands commandId, RibbonItem itemElm)
        {
            // An existing default command for commandId is kept, and itemElm is then ignored.
            RibbonItem item = this.FindStandardCommand(commandId);
            if (null == item)
            {
                this.Items.Add(itemElm);
                this.mStandardItemsCollection.Add(itemElm);
                this.mDefCommandsDic[commandId] = itemElm;
            }
        }

        #endregion Private Methods
        #region IToolBarSource Methods
        [PublicApi]
        public static string StandardCommandId(QuickAccessStandardCommands commandId)
        {
            // The Id is built from the enum member's name, so renaming a member changes the Id.
            return "Id_QuickAccessToolBar" + commandId.ToString();
        }

        internal void ClearAllStandardItems()
        {
            // The flag lets Items be cleared even though it still holds default commands.
            this.mbInCopy = true;
            this.Items.Clear();
            this.mStandardItemsCollection.Clear();
            this.mbInCopy = false;
        }
        #endregion IToolBarSource Methods
        #region Member Variables
        private bool mbInCopy = false;

        /// <summary>
        /// Defines whether the QuickAccessToolBar menu bar visible of hidden.
        /// default value: false
        /// </summary>
        private bool mIsMenuBarVisible = false;

        /// <summary>
        /// Default commands for the QuickAccessToolbar [id, Ribbon item]
        /// </summary>
        private Dictionary<QuickAccessStandardCommands, RibbonItem> mDefCommandsDic = new Dictionary<QuickAccessStandardCommands, RibbonItem>();

        private QuickAccessStandardCommands mIncDefCommands = QuickAccessStandardCommands.All;

        /// <summary>
        /// Toggle button item the show above the ribbon
        /// </summary>
        private RibbonCommandItem mShowAboveRibbonItem = new RibbonCommandItem();

        private ValidatingRibbonItemCollection mStandardItemsCollection = new ValidatingRibbonItemCollection();

        #endregion Member Variables
    }
    #region QuickAccessToolBarTraySource Class

    /// <summary>
    /// Describes the quick access toolbar tray. The tray will only contain 1 toolbar source which
    /// is the quick access toolbar.
    /// </summary>
    [PublicApi]
    public class QuickAccessToolBarTraySource : ToolBarTraySource
    {
        /// <summary>
        /// Constructor
        /// </summary>
        [PublicApi]
        public QuickAccessToolBarTraySource() : base(1, 0)
        {
            QuickAccessToolBarSource qatSource = new QuickAccessToolBarSource();
            this.Items.Add(qatSource);
        }

        /// <summary>
        /// Gets the source of the Quick Access Toolbar.
        /// </summary>
        [PublicApi]
        public QuickAccessToolBarSource Source
        {
            get
            {
                // The tray holds one QAT source, and ValidateSource lets in nothing else.
                return this.Items[0] as QuickAccessToolBarSource;
            }
        }

        [InternalUseOnly]
        protected override void OnCanInsertItem(object sender, ValidateItemEventArgs e)
        {
            base.OnCanInsertItem(sender, e);
            e.ThrowException();
            if (e.IsValid)
            {
                this.ValidateSource(e);
            }
        }

        /// <summary>
        /// Only QuickAccessToolBarSource items are accepted, and their Ids must be unique within
        /// the tray.
        /// </summary>
        private void ValidateSource(ValidateItemEventArgs e)
        {
            QuickAccessToolBarSource source = e.Item as QuickAccessToolBarSource;
            if (null == source)
                throw new System.ArgumentException("The toolbar tray source is not a QuickAccessToolBarSource object.");
            if (null != this.Items.Find(source.Id))
                throw new System.ArgumentException(string.Format("A toolbar tray source with the Id [{0}] already exists in the collection!", source.Id));
        }
    }
    #endregion QuickAccessToolBarTraySource Class
}
