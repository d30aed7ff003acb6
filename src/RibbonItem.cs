/*
 * The base data object for every ribbon item. It holds the common properties in plain fields and,
 * through INotifyPropertyChanged, reports each change under a published name constant. Nearly
 * every setter compares first and then calls NotifyPropertyChanged, which runs the
 * OnPropertyChanged hook for subclasses before raising the public event. Some setters validate:
 * Height and Width throw on bad values, MinHeight and MaxHeight ignore them, MinWidth replaces a
 * negative value, and KeyTip is trimmed. SupportedHostControls drives the toolbar and status-bar
 * flags. Initialize runs the initialization hooks once, and Clone builds a new instance of the
 * same runtime type and fills it through CopyFrom.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using EvnoTec.Internal.Windows;
using EvnoTec.Private.Windows;

namespace EvnoTec.Windows
{
    /// <summary>
    /// This class collects all properties for ribbon items
    /// </summary>
    public class RibbonItem : ICloneable, IRibbonContentUid, INotifyPropertyChanged, IWeakEventListener
    {
        #region Class Fields and Properties
        /// <summary>
        /// NaN means no explicit height. The Height setter accepts NaN but rejects infinity and
        /// negative values.
        /// </summary>
        double mItemHeight = Double.NaN;                    // RibbonItem.Height
        /// <summary>
        /// Starts unbounded. The MaxHeight setter accepts positive infinity but ignores NaN,
        /// negative infinity, zero and negatives.
        /// </summary>
        double mMaxItemHeight = Double.PositiveInfinity;    // RibbonItem.MaxHeight
        double mMinItemHeight;                              // RibbonItem.MinHeight
        /// <summary>
        /// Starts at 100, the same value the MinWidth setter falls back to when given a negative
        /// number.
        /// </summary>
        double mMinItemWidth = kDefaultMinWidth;            // RibbonItem.MinWidth

        /// <summary>
        /// A flags value; CanResizeWidth and CanResizeHeightWithGrip test single bits of it.
        /// </summary>
        RibbonItemResizeStyles mnResizeStyle = RibbonItemResizeStyles.ResizeWidth; // RibbonItem.ResizeStyle
        /// <summary>
        /// A flags value that decides whether AllowInStatusBar may be true, and from which its
        /// setter derives the toolbar and status-bar flags.
        /// </summary>
        RibbonItemHostControls mnSupportedHostControls = RibbonItemHostControls.Ribbon; // RibbonItem.SupportedHostControls

        string               mDescStr;                    // RibbonItem.Description
        string               mGroupName;                  // RibbonItem.GroupName
        string               mHelpTopic;                  // RibbonItem.HelpTopic
        string               mItemId;                     // RibbonItem.Id
        string               mItemKeyTip;                 // RibbonItem.KeyTip
        string               mItemName;                   // RibbonItem.Name
        string               mItemText;                   // RibbonItem.Text
        string               mItemUid;                    // RibbonItem.UID

        object               mItemTag;                    // RibbonItem.Tag
        /// <summary>
        /// Read through ItemOverride; when it is not null, TextOverride and so AutomationName come
        /// from this item instead of from Text.
        /// </summary>
        RibbonItem           mItemOverride;               // RibbonItem.ItemOverride

        // WPF HelpSource property.
        Uri                 mHelpUri;

        /// <summary>
        /// Read only through AllowInStatusBar, whose getter also requires the StatusBar host flag.
        /// </summary>
        bool                mIsAllowInStatusBar;            // Good for RibbonControl
        bool                mIsAllowInToolBar;              // Good for RibbonControl
        bool                mIsEnable = true;               // RibbonItem.IsEnabled
        /// <summary>
        /// Set at the end of Initialize, so Initialize does its work at most once per instance.
        /// </summary>
        bool                mIsInitialized;                 // RibbonItem.IsInitialized
        bool                mIsShowImage = true;            // RibbonItem.ShowImage
        bool                mIsShowText;                    // RibbonItem.ShowText
        bool                mIsShowTipWhenDisabled = true;  // RibbonItem.ShowToolTipOnDisabled
        bool                mIsToolTipEnable = true;        // RibbonItem.IsToolTipEnabled
        bool                mIsVisible = true;              // RibbonItem.IsVisible

        /// <summary>
        /// Starts at 200, which matches the DefaultValue on Width.
        /// </summary>
        double              mItemWidth = kDefaultWidth;     // RibbonItem.Width

        /// <summary>
        /// Left at the enum's default value until Size is set.
        /// </summary>
        RibbonItemSize      mnSize;         // RibbonItem.Size

        // Image Source Scaled by ImageBindingHelper.SmallRibbonImagesProperty
        ImageSource         mImageSource;

        // Image Source Scaled by ImageBindingHelper.LargeRibbonImagesProperty
        ImageSource         mLargeImageSource;

        // Represents the minimal recommended width in the user interface.
        const double kDefaultMinWidth = 100.0;

        // Represents the recommended width in the user interface.
        const double kDefaultWidth = 200.0;
        #endregion

        #region Class Events
        /// <summary>
        /// This event is used for internal use to notify button host.
        /// </summary>
        [InternalUseOnly]
        public event EventHandler<HostEventArgs> HostEvent;

        /// <summary>
        /// This event is raised when the RibbonItem is initialized.
        /// </summary>
        [PublicApi]
        public event EventHandler Initialized;

        /// <summary>
        /// This event is raised when one of the RibbonItem properties is changed.
        /// </summary>
        [InternalUseOnly]
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Class Properties
        /// <summary>
        /// 此属性用于内部使用
        /// </summary>
        [InternalUseOnly]
        public static readonly string AllowInToolBarPropertyName = "AllowInToolBar";

        /// <summary>
        /// AutomationName namein string, used To suppot access to RibbonItems public properties int automation
        /// </summary>
        [InternalUseOnly]
        public static readonly string AutomationNameName = "AutomationName";

        /// <summary>
        /// RibbonItem.Description 属性的名字
        /// </summary>
        [PublicApi]
        public static readonly string DescriptionPropertyName = "Description";

        /// <summary>
        /// RibbonItem.GroupName 属性的名字
        /// </summary>
        [PublicApi]
        public static readonly string GroupNamePropertyName = "GroupName";

        /// <summary>
        /// RibbonItem.Height 属性的名称
        /// </summary>
        [InternalUseOnly]
        public static readonly string HeightPropertyName = "Height";

        /// <summary>
        /// 此属性用于内部使用
        /// </summary>
        [InternalUseOnly]
        public static readonly string HelpSourcePropertyName = "HelpSource";
        /// <summary>
        /// 此属性用于内部使用
        /// </summary>
        [InternalUseOnly]
        public static readonly string HelpTopicPropertyName = "HelpTopic";

        /// <summary>
        /// RibbonItem.Id 属性的名称
        /// </summary>
        [PublicApi]
        public static readonly string IdPropertyName = "Id";

        /// <summary>
        /// RibbonItem.Image 属性的名称
        /// </summary>
        [PublicApi]
        public static readonly string ImagePropertyName = "Image";

        /// <summary>
        /// RibbonItem.IsEnabled 属性的名称
        /// </summary>
        [PublicApi]
        public static readonly string IsEnabledPropertyName = "IsEnabled";

        /// <summary>
        /// RibbonItem.IsToolTipEnabled 属性的名称
        /// </summary>
        [PublicApi]
        public static readonly string IsToolTipEnabledPropertyName = "IsToolTipEnabled";

        /// <summary>
        /// RibbonItem.IsVisible 属性的名称
        /// </summary>
        [PublicApi]
        public static readonly string IsVisiblePropertyName = "IsVisible";

        /// <summary>
        /// RibbonItem.KeyTip 属性的名称
        /// </summary>
        [PublicApi]
        public static readonly string KeyTipPropertyName = "KeyTip";

        /// <summary>
        /// RibbonItem.LargeImage 属性的名称
        /// </summary>
        [PublicApi]
        public static readonly string LargeImagePropertyName = "LargeImage";

        /// <summary>
        /// RibbonItem.MaxHeight 属性的名称
        /// </summary>
        [InternalUseOnly]
        public static readonly string MaxHeightPropertyName = "MaxHeight";

        /// <summary>
        /// RibbonItem.MinHeight 属性的名称
        /// </summary>
        [InternalUseOnly]
        public static readonly string MinHeightPropertyName = "MinHeight";

        /// <summary>
        /// RibbonItem.MinWidth 属性的名称
        /// </summary>
        [PublicApi]
        public static readonly string MinWidthPropertyName = "MinWidth";

        /// <summary>
        /// RibbonItem.Name 属性的名称
        /// </summary>
        [PublicApi]
        public static readonly string NamePropertyName = "Name";

        /// <summary>
        /// RibbonItem.ResizeStyle 属性的名称
        /// </summary>
        [InternalUseOnly]
        public static readonly string ResizeStylePropertyName = "ResizeStyle";

        /// <summary>
        /// RibbonItem.ShowImage 属性的名称
        /// </summary>
        [PublicApi]
        public static readonly string ShowImagePropertyName = "ShowImage";

        /// <summary>
        /// RibbonItem.ShowText 属性的名称
        /// </summary>
        [PublicApi]
        public static readonly string ShowTextPropertyName = "ShowText";

        /// <summary>
        /// RibbonItem.ShowToolTipOnDisabled 属性的名称
        /// </summary>
        [InternalUseOnly]
        public static readonly string ShowToolTipOnDisabledPropertyName = "ShowToolTipOnDisabled";

        /// <summary>
        /// RibbonItem.Size 属性的名称
        /// </summary>
        [PublicApi]
        public static readonly string SizePropertyName = "Size";

        /// <summary>
        /// RibbonItem.Tag 属性的名称
        /// </summary>
        [PublicApi]
        public static readonly string TagPropertyName = "Tag";

        /// <summary>
        /// RibbonItem.Text 属性的名称
        /// </summary>
        [PublicApi]
        public static readonly string TextPropertyName = "Text";

        /// <summary>
        /// RibbonItem.Width 属性的名称
        /// </summary>
        [PublicApi]
        public static readonly string WidthPropertyName = "Width";

        /// <summary>
        /// 获取或设置此RibbonItem在StatusBar中是否可见
        /// </summary>
        [PrivateUseOnly]
        public bool AllowInStatusBar
        {
            // Setting true is refused unless SupportedHostControls includes StatusBar; setting
            // false is always allowed.
            set
            {
                // For example, an item whose host flags are Ribbon only throws here on true, while
                // an item that includes StatusBar in its flags stores it.
                if (value && (SupportedHostControls & RibbonItemHostControls.StatusBar) != RibbonItemHostControls.StatusBar)
                    throw new InvalidOperationException(string.Format("The item {0} is not allowed in status bar", this.GetType().ToString()));

                if (mIsAllowInStatusBar != value)
                {
                    mIsAllowInStatusBar = value;
                    NotifyPropertyChanged("AllowInStatusBar");
                }
            }
            get
            {
                // Both the host flag and the stored field must hold. If StatusBar support is later
                // removed, this reads false even though the field may still be true.
                return ((SupportedHostControls & RibbonItemHostControls.StatusBar) == RibbonItemHostControls.StatusBar) && mIsAllowInStatusBar;
            }
        }

        /// <summary>
        /// 获取或设置此RibbonItem在ToolBar中是否可见
        /// </summary>
        [InternalUseOnly]
        [DefaultValue(true)]
        public bool AllowInToolBar
        {
            get
            {
                // Unlike AllowInStatusBar, this is not checked against SupportedHostControls.
                return mIsAllowInToolBar;
            }
            set
            {
                if (mIsAllowInToolBar != value)
                {
                    mIsAllowInToolBar = value;
                    NotifyPropertyChanged(RibbonItem.AllowInToolBarPropertyName);
                }
            }
        }

        /// <summary>
        /// UI使用该属性来为控件设置AutomationName
        /// </summary>
        [PrivateUseOnly, DefaultValue(null)]
        public string AutomationName
        {
            get
            {
                // Decided by a global switch in ComponentManager: the Id when it forces ids as
                // automation names, otherwise TextOverride. The Id and Text setters raise
                // AutomationName notifications to match this choice.
                return ComponentManager.ForceAutomationIdAsAutomationName ? mItemId : TextOverride;
            }
        }

        /// <summary>
        /// 此属性用于内部使用，用于设置工具栏上控件显示的与用户界面密度 对应的控件 大小。
        /// </summary>        
        [DefaultValue(RibbonItemResizeStyles.ResizeWidth)]
        [InternalUseOnly]
        public RibbonItemResizeStyles ResizeStyle
        {
            get
            {
                return this.mnResizeStyle;
            }
            set
            {
                if (this.mnResizeStyle != value)
                {
                    this.mnResizeStyle = value;
                    // CanResizeWidth is computed from ResizeStyle, so its notification is raised
                    // here for bindings that read it.
                    this.NotifyPropertyChanged(RibbonItem.ResizeStylePropertyName);
                    this.NotifyPropertyChanged("CanResizeWidth");
                }
            }
        }

        /// <summary>
        /// 获取item是否可以调整宽度
        /// </summary>
        [PrivateUseOnly]
        public bool CanResizeWidth
        {
            // For example, Collapse | ResizeWidth, as a gallery sets, gives true, while Collapse
            // alone gives false.
            get { return (ResizeStyle & RibbonItemResizeStyles.ResizeWidth) == RibbonItemResizeStyles.ResizeWidth; }
        }

        /// <summary>
        /// 获取item的高度是否可以修改
        /// </summary>
        [PrivateUseOnly]
        public bool CanResizeHeightWithGrip
        {
            // True only when the ResizeHeight bit is set in ResizeStyle.
            get { return (ResizeStyle & RibbonItemResizeStyles.ResizeHeight) == RibbonItemResizeStyles.ResizeHeight; }
        }

        /// <summary>
        /// 获取和设置该RibbonItem的Children
        /// </summary>
        [InternalUseOnly]
        protected internal virtual IEnumerable Children
        {
            // Null by default. RibbonItem itself has no children; types that contain items
            // override this to return them.
            get { return null; }
        }

        /// <summary>
        /// 获取实例的唯一标识符
        /// </summary>
        [InternalUseOnly]
        public string Cookie
        {
            get
            {
                // Computed on every read. ComponentManager's result wins; when that is null, a key
                // is built from the item's Id, Text and Name.
                return ComponentManager.GenerateCookie(this) ?? RibbonUtil.FormatCookie("Item", Id, Text, Name);
            }
        }

        /// <summary>
        /// 获取和设置RibbonItem的Description
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public string Description
        {
            get
            {
                return mDescStr;
            }
            set
            {
                if (mDescStr != value)
                {
                    mDescStr = value;
                    NotifyPropertyChanged(RibbonItem.DescriptionPropertyName);
                }
            }
        }

        /// <summary>
        /// 获取和设置当前ribbonitem 的位置
        /// </summary>
        [PrivateUseOnly]
        public RibbonItemGroupLocation GroupLocation
        {
            // A plain auto-property: setting it raises no change notification.
            get;
            set;
        }

        /// <summary>
        /// 获取或设置将当前默认样式控件拖到工具栏上，各控件将相应RibbonGroup的名称
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public string GroupName
        {
            get
            {
                return mGroupName;
            }
            set
            {
                if (mGroupName != value)
                {
                    mGroupName = value;
                    NotifyPropertyChanged(RibbonItem.GroupNamePropertyName);
                }
            }
        }

        /// <summary>
        /// 获取和设置RibbonItem的Height
        /// </summary>
        [InternalUseOnly, DefaultValue(Double.NaN)]
        public double Height
        {
            get
            {
                return mItemHeight;
            }
            set
            {
                // Validation happens before the assignment, so a rejected value leaves the old
                // height and raises no notification.
                if (mItemHeight != value)
                {
                    // Infinity is rejected here, but NaN passes both checks, because NaN < 0.0 is
                    // false, and resets the height to unset.
                    if (Double.IsInfinity(value))
                    {
                        throw new ArgumentException("Infinity is not valid for property RibbonItem.Height.");
                    }
                    else if (value < 0.0)
                    {
                        throw new ArgumentException("Negative value is not valid for property RibbonItem.Height.");
                    }
                    mItemHeight = value;
                    NotifyPropertyChanged(RibbonItem.HeightPropertyName);
                }
            }
        }

        /// <summary>
        /// 获取或设置和主题相关的help页面
        /// </summary>
        [InternalUseOnly, DefaultValue(null)]
        public Uri HelpSource
        {
            get
            {
                return mHelpUri;
            }
            set
            {
                // Uri overloads the equality operators, so an equal address assigned again raises
                // no notification.
                if (mHelpUri != value)
                {
                    mHelpUri = value;
                    NotifyPropertyChanged(RibbonItem.HelpSourcePropertyName);
                }
            }
        }

        /// <summary>
        /// 获取和设置WPF toolTip的HelpTopic
        /// </summary>
        [InternalUseOnly, DefaultValue(null)]
        public string HelpTopic
        {
            get
            {
                return mHelpTopic;
            }
            set
            {
                if (mHelpTopic != value)
                {
                    mHelpTopic = value;
                    NotifyPropertyChanged(RibbonItem.HelpTopicPropertyName);
                }
            }
        }

        /// <summary>
        /// 获取或设置RibbonItem的Id字符串
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public string Id
        {
            get
            {
                return mItemId;
            }
            set
            {
                if (mItemId != value)
                {
                    mItemId = value;
                    // The AutomationName notification is raised only when ids are used as
                    // automation names, because only then does AutomationName depend on Id.
                    NotifyPropertyChanged(RibbonItem.IdPropertyName);
                    if (ComponentManager.ForceAutomationIdAsAutomationName)
                        NotifyPropertyChanged(RibbonItem.AutomationNameName);
                }
            }
        }

        /// <summary>
        /// 获取或设置item的Image
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public ImageSource Image
        {
            get
            {
                return mImageSource;
            }
            set
            {
                if (mImageSource != value)
                {
                    mImageSource = value;
                    NotifyPropertyChanged(RibbonItem.ImagePropertyName);
                }
            }
        }

        /// <summary>
        /// 获取或设置item是否可用
        /// </summary>
        [PublicApi]
        [DefaultValue(true)]
        public bool IsEnabled
        {
            get
            {
                return mIsEnable;
            }
            set
            {
                if (mIsEnable != value)
                {
                    mIsEnable = value;
                    NotifyPropertyChanged(RibbonItem.IsEnabledPropertyName);
                }
            }
        }

        /// <summary>
        /// 获取RibbonItem是否已经被初始化
        /// </summary>
        [PublicApi, DefaultValue(false)]
        public bool IsInitialized
        {
            get
            {
                return mIsInitialized;
            }
            // Writable only inside this assembly and without a notification; a subclass override
            // of OnInitialized may set it early so that checks depending on it can run.
            internal set // This is used in ribbon for some reasons.
            {
                mIsInitialized = value;
            }
        }

        /// <summary>
        /// 获取或设置ToolTip是否可显示
        /// </summary>
        [PublicApi]
        [DefaultValue(true)]
        public bool IsToolTipEnabled
        {
            get
            {
                return mIsToolTipEnable;
            }
            set
            {
                if (mIsToolTipEnable != value)
                {
                    mIsToolTipEnable = value;
                    NotifyPropertyChanged(RibbonItem.IsToolTipEnabledPropertyName);
                }
            }
        }

        /// <summary>
        /// 获取或设置此item是否可见
        /// </summary>
        [PublicApi]
        [DefaultValue(true)]
        public bool IsVisible
        {
            get
            {
                return mIsVisible;
            }
            set
            {
                if (mIsVisible != value)
                {
                    mIsVisible = value;
                    NotifyPropertyChanged(RibbonItem.IsVisiblePropertyName);
                }
            }
        }

        /// <summary>
        /// 获取或设置item的KeyTip。
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public string KeyTip
        {
            get
            {
                return mItemKeyTip;
            }
            set
            {
                if (mItemKeyTip != value)
                {
                    // Values longer than three characters are cut to their first three, for
                    // example "ABCD" is stored as "ABC". The comparison above uses the untrimmed
                    // value, so assigning "ABCD" again still raises a notification.
                    mItemKeyTip = (value == null || value.Length <= 3) ? value : value.Substring(0, 3);
                    NotifyPropertyChanged(RibbonItem.KeyTipPropertyName);
                }
            }
        }

        /// <summary>
        /// 获取或设置item的LargeImage
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public ImageSource LargeImage
        {
            get
            {
                return mLargeImageSource;
            }
            set
            {
                if (mLargeImageSource != value)
                {
                    mLargeImageSource = value;
                    NotifyPropertyChanged(RibbonItem.LargeImagePropertyName);
                }
            }
        }  

        /// <summary>
        /// 设置和获取RibbonItem的MaxHeight
        /// </summary>
        [InternalUseOnly]
        [DefaultValue(Double.PositiveInfinity)]
        public double MaxHeight
        {
            get
            {
                return mMaxItemHeight;
            }
            set
            {
                // Values that are not accepted are ignored without an exception, unlike Height.
                // For example, -5 or 0 leaves the old maximum, while positive infinity is stored.
                if (mMaxItemHeight != value && !Double.IsNaN(value) && !Double.IsNegativeInfinity(value) && value > 0.0)
                {
                    mMaxItemHeight = value;
                    NotifyPropertyChanged(RibbonItem.MaxHeightPropertyName);
                }
            }
        }

        /// <summary>
        /// 设置或获取RibbonItem的MinHeight，有效值must be a finite value >= 0。
        /// </summary>
        [InternalUseOnly, DefaultValue(0.0)]
        public double MinHeight
        {
            get
            {
                return mMinItemHeight;
            }
            set
            {
                // Only finite values of zero or more are stored; anything else is ignored without
                // a notification.
                if (mMinItemHeight != value && !Double.IsNaN(value) && !Double.IsInfinity(value) && value >= 0.0)
                {
                    mMinItemHeight = value;
                    NotifyPropertyChanged(RibbonItem.MinHeightPropertyName);
                }
            }
        }

        /// <summary>
        /// 获取和设置RibbonItem的MinWidth。
        /// </summary>
        [PublicApi, DefaultValue(kDefaultMinWidth)]
        public double MinWidth
        {
            get
            {
                return mMinItemWidth;
            }
            set
            {
                // NaN and infinities are ignored, leaving the old value.
                if (mMinItemWidth != value && !Double.IsNaN(value) && !Double.IsInfinity(value))
                {
                    if (value < 0.0)
                    {
                        // A negative width is replaced by the 100 default rather than rejected.
                        // For example, -10 stores 100, and if 100 was already stored the
                        // notification still fires.
                        mMinItemWidth = kDefaultMinWidth;
                    }
                    else
                    {
                        mMinItemWidth = value;
                    }
                    NotifyPropertyChanged(RibbonItem.MinWidthPropertyName);
                }
            }
        }

        /// <summary>
        /// 获取和设置Item的name
        /// </summary>
        [PublicApi, DefaultValue(null)]
        public string Name
        {
            get
            {
                return mItemName;
            }
            set
            {
                if (mItemName != value)
                {
                    mItemName = value;
                    NotifyPropertyChanged(RibbonItem.NamePropertyName);
                }
            }
        }

        /// <summary>
        /// 获取或设置是否显示image
        /// </summary>
        [PublicApi]
        [DefaultValue(true)]
        public bool ShowImage
        {
            get
            {
                return mIsShowImage;
            }
            set
            {
                if (mIsShowImage != value)
                {
                    mIsShowImage = value;
                    NotifyPropertyChanged(RibbonItem.ShowImagePropertyName);
                }
            }
        }

        /// <summary>
        /// 获取或设置item的Text。
        /// </summary>
        [PublicApi, DefaultValue(null)]
        public string Text
        {
            get
            {
                return mItemText;
            }
            set
            {
                if (mItemText != value)
                {
                    mItemText = value;
                    // TextOverride returns Text when there is no override, so its listeners are
                    // told as well.
                    NotifyPropertyChanged("Text");
                    NotifyPropertyChanged("TextOverride");
                    // AutomationName follows Text only when ids are not forced as automation
                    // names, so only then does it need a notification.
                    if (!ComponentManager.ForceAutomationIdAsAutomationName)
                        NotifyPropertyChanged(RibbonItem.AutomationNameName);
                }
            }
        }

        /// <summary>
        /// 此属性用于内部使用
        /// </summary>        
        [PrivateUseOnly]
        public string UID
        {
            get
            {
                return mItemUid;
            }
            set
            {
                // No comparison and no notification, so this value is not observable through
                // PropertyChanged.
                mItemUid = value;
            }
        }

        /// <summary>
        /// 获取或设置item的width
        /// </summary>
        [PublicApi]
        [TypeConverter(typeof(LengthConverter))]
        [DefaultValue(kDefaultWidth)]
        public double Width
        {
            get
            {
                return mItemWidth;
            }
            set
            {
                if (mItemWidth != value)
                {
                    // As with Height, the check runs before the assignment and NaN is accepted. A
                    // negative value throws, whereas MinWidth replaces a negative with a default.
                    if (Double.IsInfinity(value))
                    {
                        throw new ArgumentException("Infinity is not valid for property RibbonItem.Width.");
                    }
                    else if (value < 0)
                    {
                        throw new ArgumentException("Negative value is not valid for property RibbonItem.Width.");
                    }

                    mItemWidth = value;
                    NotifyPropertyChanged(RibbonItem.WidthPropertyName);
                }
            }
        }

        /// <summary>
        /// 获取和设置是否显示ShowText
        /// </summary>
        [PublicApi]
        [DefaultValue(false)]
        public bool ShowText
        {
            get
            {
                return mIsShowText;
            }
            set
            {
                if (mIsShowText != value)
                {
                    mIsShowText = value;
                    NotifyPropertyChanged(RibbonItem.ShowTextPropertyName);
                }
            }
        }

        /// <summary>
        /// 设置是否显示Disabled情况下的ToolTip。
        /// </summary>
        [InternalUseOnly]
        [DefaultValue(true)]
        public bool ShowToolTipOnDisabled
        {
            get
            {
                return mIsShowTipWhenDisabled;
            }
            set
            {
                if (mIsShowTipWhenDisabled != value)
                {
                    mIsShowTipWhenDisabled = value;
                    NotifyPropertyChanged(RibbonItem.ShowToolTipOnDisabledPropertyName);
                }
            }
        }

        /// <summary>
        /// 获取和设置屏幕上控件显示的大小。
        /// </summary>
        [PublicApi, DefaultValue(RibbonItemSize.ByUIScale)]
        public RibbonItemSize Size
        {
            get
            {
                return this.mnSize;
            }
            set
            {
                if (this.mnSize != value)
                {
                    this.mnSize = value;
                    this.NotifyPropertyChanged(RibbonItem.SizePropertyName);
                }
            }
        }

        /// <summary>
        /// 获取或设置此RibbonItem的SupportedHostControls
        /// </summary>
        protected internal RibbonItemHostControls SupportedHostControls
        {
            get
            {
                return mnSupportedHostControls;
            }
            set
            {
                if (mnSupportedHostControls != value)
                {
                    mnSupportedHostControls = value;
                    // The toolbar and status-bar flags are set to exactly the bits present. The
                    // AllowInStatusBar setter cannot throw here, because it receives true only
                    // when the StatusBar bit is set.
                    AllowInToolBar = (mnSupportedHostControls & RibbonItemHostControls.ToolBar) == RibbonItemHostControls.ToolBar;
                    AllowInStatusBar = (mnSupportedHostControls & RibbonItemHostControls.StatusBar) == RibbonItemHostControls.StatusBar;
                    // Notifications for the two flags are raised before this one.
                    NotifyPropertyChanged("SupportedHostControls");
                }
            }
        }

        /// <summary>
        /// 此RibbonItem回报子panel主件的能力。
        /// </summary>
        [PublicApi]
        public virtual RibbonSupportedSubPanelStyle SupportedSubPanel
        {
            get
            {
                // By default an item reports support for every sub-panel; subclasses narrow this,
                // as RibbonGallery and RibbonRowBreak do.
                return RibbonSupportedSubPanelStyle.All;
            }
        }

        /// <summary>
        /// 获取或设置RibbonItem 的 tag
        /// </summary>
        [PublicApi, DefaultValue(null)]
        public object Tag
        {
            get
            {
                return mItemTag;
            }
            set
            {
                if (mItemTag != value)
                {
                    mItemTag = value;
                    NotifyPropertyChanged(RibbonItem.TagPropertyName);
                }
            }
        }

        /// <summary>
        /// 可以覆盖此属性来提供有条件用来确定partial text has changed
        /// </summary>
        [PrivateUseOnly]
        public virtual string TextOverride
        {
            get
            {
                // Follows the chain of overrides until it reaches an item without one, then
                // returns that item's Text.
                if (ItemOverride != null)
                    return ItemOverride.TextOverride;
                else
                    return Text;
            }
        }

        /// <summary>
        /// 获取item的override
        /// </summary>
        protected internal virtual RibbonItem ItemOverride
        {
            get
            {
                return mItemOverride;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// RibbonItem class constructor
        /// </summary>
        [PublicApi]
        public RibbonItem()
        {
        }

        /// <summary>
        /// RibbonItem virtual method to clone a RibbonItem
        /// </summary>
        [PublicApi]
        public RibbonItem Clone()
        {
            // Goes through the explicit ICloneable implementation, which creates the copy and
            // fills it by calling CopyFrom.
            return ((ICloneable)this).Clone() as RibbonItem;
        }

        /// <summary>
        /// Use source as a template to setup itself
        /// </summary>
        [PublicApi]
        public virtual void CopyFrom(RibbonItem source)
        {
            // Each value goes through its setter, so validation and notifications apply. The
            // source values have already passed the same checks, so Height and Width do not throw
            // when both items are of the same kind.
            this.Id = source.Id;
            this.Text = source.Text;
            this.Name = source.Name;
            this.GroupName = source.GroupName;
            this.Description = source.Description;
            this.KeyTip = source.KeyTip;
            this.Image = source.Image;
            this.LargeImage = source.LargeImage;
            this.ShowText = source.ShowText;
            this.ShowImage = source.ShowImage;
            this.IsEnabled = source.IsEnabled;
            this.IsVisible = source.IsVisible;
            // MinWidth is copied before Width. Neither setter checks one against the other, so the
            // order does not change the result.
            this.MinWidth = source.MinWidth;
            this.Width = source.Width;
            this.ResizeStyle = source.ResizeStyle;
            this.Size = source.Size;
            this.Height = source.Height;
            this.MinHeight = source.MinHeight;
            this.MaxHeight = source.MaxHeight;
            this.IsToolTipEnabled = source.IsToolTipEnabled;
            this.ShowToolTipOnDisabled = source.ShowToolTipOnDisabled;
            this.HelpSource = source.HelpSource;
            this.HelpTopic = source.HelpTopic;
            this.Tag = source.Tag;
            this.ResizeStyle = source.ResizeStyle;
            this.Size = source.Size;
            // This setter recomputes the toolbar and status-bar flags from the copied host flags;
            // the two field writes below then replace those results with the source's flags.
            this.SupportedHostControls = source.SupportedHostControls;
            // Writing the fields directly skips the status-bar host check and raises no
            // notifications. The source's AllowInStatusBar getter already requires StatusBar
            // support, so the value copied agrees with the host flags copied above.
            this.mIsAllowInToolBar = source.AllowInToolBar;
            this.mIsAllowInStatusBar = source.AllowInStatusBar;
        }
        #endregion

        #region Private Methods
        bool IWeakEventListener.ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Reports every weak event as handled without acting on it.
            return true;
        }

        /// <summary>
        /// Initialize ribbon item after its creation. Notify RibbonItemInitializedEvent to sync the ribbon item tree(UIRoot).
        /// </summary>
        internal void Initialize()
        {
            // Runs at most once, because the flag is set at the end. RibbonItemCollection calls
            // this each time an item is inserted or set into it.
            if (!this.mIsInitialized)
            {
                EventArgs e = new EventArgs();
                // The subclass hook runs first, then the public Initialized event, then
                // ComponentManager is told so that it can sync the item tree. The flag is set last
                // of all.
                OnInitialized(this, e);
                if (Initialized != null)
                {
                    Initialized(this, e);
                }
                ComponentManager.FireItemInitializedEvent(this);
                mIsInitialized = true;
            }
        }

        private void ItemOverride_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Re-raises the override's property change under this item, using the same property
            // name.
            NotifyPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Notify all sub-classes of a property changed
        /// </summary>
        /// <param name="propertyName"></param>
        protected internal void NotifyPropertyChanged(string propertyName)
        {
            // The subclass hook runs before outside PropertyChanged listeners, so subclass state
            // is up to date when those handlers run.
            OnPropertyChanged(propertyName);
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// 此方法用于内部使用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnInitialized(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 此方法用于内部使用
        /// </summary>
        /// <param name="propertyName"></param>
        [PrivateUseOnly]
        protected virtual void OnPropertyChanged(string propertyName)
        {
        }

        object ICloneable.Clone()
        {
            // Creates the same runtime type as this item through its public parameterless
            // constructor, so a clone of a RibbonGallery is a RibbonGallery. Subclasses copy their
            // own fields by overriding CopyFrom.
            RibbonItem newItem = Activator.CreateInstance(GetType()) as RibbonItem;
            newItem.CopyFrom(this);
            return newItem;
        }
        #endregion
    }
}
