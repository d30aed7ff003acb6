using System;
using System.ComponentModel;

namespace EvnoTec.Windows
{
    /// <summary>
    /// Represents a Ribbon Sub Panel in RibbonRowPanels
    /// </summary>
    public class RibbonSubPanelSource : INotifyPropertyChanged
    {
        #region Fields
        /// <summary>
        /// Created once and exposed without a setter, so the Items reference never changes for the
        /// life of the source.
        /// </summary>
        private RibbonItemCollection mItemsCollection = new RibbonItemCollection();
        private string mSubPanelDescription;
        private string mSubPanelId;
        private string mSubPanelName;
        private string mSubPanelUid;
        private object mSubPanelTag;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets a description that appears in the tooltip
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public string Description
        {
            get => mSubPanelDescription;
            set
            {
                // The static string.Equals is null-safe and ordinal, so setting null over null
                // raises no event.
                if (!string.Equals(mSubPanelDescription, value))
                {
                    mSubPanelDescription = value;
                    NotifyPropertyChanged(DescriptionPropertyName);
                }
            }
        }

        /// <summary>
        /// Gets or sets the id of the panel
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public string Id
        {
            get => mSubPanelId;
            set
            {
                if (!string.Equals(mSubPanelId, value))
                {
                    mSubPanelId = value;
                    NotifyPropertyChanged(IdPropertyName);
                }
            }
        }

        /// <summary>
        /// Gets the items collection of this panel source.
        /// </summary>
        [PublicApi]
        public RibbonItemCollection Items
        {
            get => mItemsCollection;
        }

        /// <summary>
        /// Gets or Sets the name of the panel
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public string Name
        {
            get => mSubPanelName;
            set
            {
                if (!string.Equals(mSubPanelName, value))
                {
                    mSubPanelName = value;
                    NotifyPropertyChanged(NamePropertyName);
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
            get => mSubPanelTag;
            set
            {
                // This is a reference comparison on object, so two separately boxed equal values,
                // such as two boxed 5s, count as different and raise an event.
                if (mSubPanelTag == value)
                    return;
                mSubPanelTag = value;
                NotifyPropertyChanged(TagPropertyName);
            }
        }

        /// <summary>
        /// Gets or Sets a unique identifier of the panel
        /// </summary>
        public string UID
        {
            // Unlike the other properties, UID raises no change notification.
            get => mSubPanelUid;
            set => mSubPanelUid = value;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Creates a copy of given source ribbon panel source
        /// </summary>
        /// <param name="source">Ribbon panel</param>
        [PublicApi]
        public void CopyFrom(RibbonSubPanelSource source)
        {
            // Id is cleared before source is read, so a null source leaves Id null and then throws
            // on source.Name. Description, Tag and UID are not copied.
            Id = null; // Always clear id when copied
            Name = source.Name;
            // Cleared first so repeated copies do not accumulate items. Copying from itself leaves
            // Items empty, because the source collection is the one cleared.
            Items.Clear();
            foreach (RibbonItem sourceItem in source.Items)
            {
                // Items that are not ICloneable are skipped without notice.
                if (sourceItem is ICloneable cloneableItem)
                {
                    // Clone must return a RibbonItem, or this cast throws InvalidCastException.
                    Items.Add((RibbonItem)cloneableItem.Clone());
                }
            }
        }

        [PublicApi]
        public static readonly string DescriptionPropertyName = "Description";

        /// <summary>
        /// Raised when one of this panel's properties changes.
        /// </summary>
        [PrivateUseOnly]
        public event PropertyChangedEventHandler PropertyChanged;

        [PublicApi]
        public static readonly string IdPropertyName = "Id";

        [PublicApi]
        public static readonly string NamePropertyName = "Name";

        [PublicApi]
        public static readonly string TagPropertyName = "Tag";

        /// <summary>
        /// Notifies of a panel property change.
        /// </summary>
        /// <param name="propertyName">The name of the changed property.</param>
        [PrivateUseOnly]
        protected internal void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers this does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
