/*
 * A ribbon gallery control built on RibbonCombo. The constructor makes it collapsible and
 * width-resizable, limits its host to the ribbon, and watches its own Items collection so that
 * separators are refused as they are added. The display settings (mode, item text visibility, item
 * height and width, virtualization) live in plain fields. Each setter raises a change notification
 * only when the value differs, named by the public name constants, with item text visibility as
 * the one literal name. CopyFrom copies these settings after the base copy, and SupportedSubPanel
 * is worked out from DisplayMode on every read.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Markup;

namespace EvnoTec.Windows
{
    /// <summary>
    /// The control for building user interface: a gallery of items in a ribbon panel.
    /// </summary>
    [PublicApi]
    public class RibbonGallery : RibbonCombo
    {
        #region 公共常量声明
        /// <summary>
        /// DisplayMode 属性名
        /// </summary>
        [PublicApi]
        public static readonly string DisplayModePropertyName = "DisplayMode";

        /// <summary>
        /// IsVirtualizing 属性名
        /// </summary>
        [PublicApi]
        public static readonly string IsVirtualizingPropertyName = "IsVirtualizing";

        /// <summary>
        /// ItemHeight 属性名
        /// </summary>
        [PublicApi]
        public static readonly string ItemHeightPropertyName = "ItemHeight";


        /// <summary>
        /// ItemWidth 属性名
        /// </summary>
        [PublicApi]
        public static readonly string ItemWidthPropertyName = "ItemWidth";

        #endregion

        //是否显示文本
        private bool mIsTextVisible;

        //显示模式
        private GalleryDisplayMode mGalleryDisplayMode;

        // item的高度
        private double mItemHeight = double.NaN;

        // item的宽度
        private double mItemWidth = double.NaN;

        // 是否开启虚化
        private bool mIsItemVirtualizing = true;

        /// <summary>
        /// Both assignments go through RibbonItem setters, which notify only on a real change. The
        /// SupportedHostControls setter also recomputes AllowInToolBar and AllowInStatusBar from
        /// the new flags, so with Ribbon alone both end up false.
        /// </summary>
        [PublicApi]
        public RibbonGallery()
        {
            // Gallery can collapse or resize its width.
            this.ResizeStyle = RibbonItemResizeStyles.Collapse | RibbonItemResizeStyles.ResizeWidth;
            // Subscribing in the constructor makes the separator check cover every later add or
            // insert for the life of the gallery, including items copied in from a template.
            Items.CollectionChanged += Items_CollectionChanged;
            // Gallery can only be in the ribbon.
            this.SupportedHostControls = RibbonItemHostControls.Ribbon;
        }

        [PublicApi]
        public override void CopyFrom(RibbonItem source)
        {
            // The base copy runs first, so the common RibbonItem properties are already in place
            // before the gallery-specific ones are applied.
            base.CopyFrom(source);
            // A source that is not a RibbonGallery gives null here, and then only the base
            // RibbonItem properties are copied.
            RibbonGallery gallery = source as RibbonGallery;
            if (gallery != null)
            {
                // Each assignment goes through the public or private setter, so listeners receive
                // a notification only for the values that actually change.
                DisplayMode = gallery.DisplayMode;
                IsItemTextVisible = gallery.IsItemTextVisible;
                ItemHeight = gallery.ItemHeight;
                ItemWidth = gallery.ItemWidth;
                IsVirtualizing = gallery.IsVirtualizing;
                CommandHandler = gallery.CommandHandler;
            }
        }

        /// <summary>
        /// Validates the item does not add RibbonSeparator
        /// </summary>  
        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // RibbonSeparator is not supported in RibbonGallery.
            if (e.NewItems != null)
            {
                // Only NewItems is inspected, so removals and clears never throw; replacing an
                // item is checked the same way as adding one.
                foreach (object item in e.NewItems)
                {
                    // A null entry fails this type test and is let through. Any other item type is
                    // accepted here.
                    if (item is RibbonSeparator)
                    {
                        // The exception is thrown from inside the collection-changed handler, so
                        // it reaches whoever called Add, Insert or the indexer.
                        throw new InvalidOperationException("RibbonSeparator is not supported in Gallery control");
                    }
                }

            }
        }

        #region property
        /// <summary>
        /// 设置和获取显示文本
        /// </summary>
        private bool IsItemTextVisible
        {
            // Private, so outside code cannot set it; CopyFrom is the only shown writer.
            get { return mIsTextVisible; }
            set
            {
                if (mIsTextVisible != value)
                {
                    mIsTextVisible = value;
                    // A literal name is used because no public name constant is declared for this
                    // property.
                    NotifyPropertyChanged("IsItemTextVisible");
                }
            }
        }

        /// <summary>
        /// 获取或设置是否进行UI虚拟化
        /// </summary>
        [PublicApi]
        [DefaultValue(true)]
        public bool IsVirtualizing
        {
            // The field starts as true, which matches the declared default value.
            get { return mIsItemVirtualizing; }
            set
            {
                if (mIsItemVirtualizing != value)
                {
                    mIsItemVirtualizing = value;
                    // The public name constant is used so that listeners comparing against
                    // IsVirtualizingPropertyName match it.
                    NotifyPropertyChanged(RibbonGallery.IsVirtualizingPropertyName);
                }
            }
        }

        /// <summary>
        /// 获取和设置显示模式
        /// </summary>
        [PublicApi]
        [DefaultValue(GalleryDisplayMode.ListOnly)]
        public GalleryDisplayMode DisplayMode
        {
            // SupportedSubPanel is derived from this value on each read, so a change of mode
            // changes where the gallery may be hosted without any extra state.
            get { return mGalleryDisplayMode; }
            set
            {
                if (mGalleryDisplayMode != value)
                {
                    mGalleryDisplayMode = value;

                    NotifyPropertyChanged(DisplayModePropertyName);
                }
            }
        }

        /// <summary>
        /// 获取和设置item的高度
        /// </summary>
        [PublicApi]
        [TypeConverter(typeof(LengthConverter))]
        [DefaultValue(Double.NaN)]
        public double ItemHeight
        {
            // NaN marks a height that has not been set. There is no range check here, unlike
            // RibbonItem.Height, so negative values are stored as given.
            get { return mItemHeight; }
            set
            {
                // Because NaN never equals NaN, assigning NaN while the value is already NaN still
                // passes this test and raises a notification each time.
                if (mItemHeight != value)
                {
                    mItemHeight = value;

                    NotifyPropertyChanged(ItemHeightPropertyName);
                }
            }
        }

        /// <summary>
        /// 获取和设置item的宽度
        /// </summary>
        [PublicApi]
        [TypeConverter(typeof(LengthConverter))]
        [DefaultValue(Double.NaN)]
        public double ItemWidth
        {
            // NaN marks a width that has not been set. This field is separate from
            // RibbonItem.Width, which sizes the gallery itself and defaults to 200.
            get { return mItemWidth; }
            set
            {
                // As with ItemHeight, assigning NaN again always counts as a change and raises a
                // notification.
                if (mItemWidth != value)
                {
                    mItemWidth = value;

                    NotifyPropertyChanged(ItemWidthPropertyName);
                }
            }
        }

        /// <summary>
        /// 设置RibbonGallery
        /// </summary>
        [PublicApi]
        public override RibbonSupportedSubPanelStyle SupportedSubPanel
        {
            // Worked out on every read, so the answer always reflects the current DisplayMode.
            get
            {
                // Allow RibbonRowPanel only when DisplayMode is set to LargeButton or Default.
                if (DisplayMode == GalleryDisplayMode.LargeButton
                    || DisplayMode == GalleryDisplayMode.Default)
                {
                    // With LargeButton or Default the gallery may be placed in a RibbonRowPanel
                    // only, not in a RibbonFoldPanel, which requires its own flag.
                    return RibbonSupportedSubPanelStyle.RibbonRowPanel;
                }
                else
                {
                    // Any other mode falls back to what RibbonCombo reports.
                    return base.SupportedSubPanel;
                }
            }
        }
        #endregion          
    }
}
