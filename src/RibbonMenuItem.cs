/*
 * Represents a command item that can hold nested ribbon items. The children live in one collection
 * created with the object, which serves as its XAML content and is what HasItems counts. CopyFrom
 * copies the base properties and then replaces this item's children with those of another menu
 * item.
 */
namespace EvnoTec.Windows
{
    #region Usings

    using System.Windows.Markup;
    using EvnoTec.Internal.Windows;

    using EvnoTec.Private.Windows;

    using System.Collections.Specialized;
    #endregion

    #region RibbonMenuItem
    [PublicApi()]
    [ContentProperty("Items")]
    public class RibbonMenuItem : RibbonCommandItem
    {
        #region Fields
        /// <summary>
        /// Assigned only here, so the change handler hooked up in the constructor stays attached
        /// for the object's whole life.
        /// </summary>
        private RibbonItemCollection mItemsCollection = new RibbonItemCollection();
        #endregion

        #region Properties

        [PrivateUseOnly()]
        public bool HasItems
        {
            get { return this.Items.Count > 0; }
        }


        /// <summary>
        /// Gets the collection of items within this <see cref="RibbonMenuItem"/>
        /// </summary>
        [PublicApi()]
        public RibbonItemCollection Items
        {
            get { return this.mItemsCollection; }
        }
        #endregion

        #region Methods
        public RibbonMenuItem()
        {
            this.mItemsCollection.CollectionChanged +=new NotifyCollectionChangedEventHandler(Items_CollectionChanged);
        }

        #region Copy
        /// <summary>
        /// Copies the properties from the source item into this one
        /// <param name="source">Ribbon item from which to copy properties</param>
        /// </summary>
        [PublicApi()]
        public override void CopyFrom(RibbonItem source)
        {
            base.CopyFrom(source);

            var src = source as RibbonMenuItem;
            // A source that is not a RibbonMenuItem gets only the base properties copied, and this
            // item's existing children are left as they are.
            if (src != null)
            {
                // Clearing first makes the copy replace rather than merge: a source with 2
                // children and a target with 3 leaves the target with exactly the source's 2, in
                // the same order.
                this.Items.Clear();
                foreach (var child in src.Items)
                {
                    this.Items.Add(child);
                }
            }
        }
        #endregion

        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        #endregion
    }
    #endregion
}
