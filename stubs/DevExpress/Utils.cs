// Plain stand-in for the DevExpress WinForms controls used by 003 (SmartView): appearances, image
// collections, tooltips, look and feel, skins, the data enums and the filter criteria that 003 builds.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// In this stub, appearances, tooltips, look and feel and image collections only keep their
    /// settings. No tooltip is ever shown, skins give colours by name alone, and no images are
    /// loaded, unlike DevExpress.
    /// </summary>
    public enum DefaultBoolean
    {
        True,
        False
    }

    public enum FormatType
    {
        None,
        Numeric,
        DateTime
    }

    public enum HorzAlignment
    {
        Far
    }

    public enum VertAlignment
    {
        Top,
        Bottom
    }

    public enum ToolTipType
    {
        SuperTip
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }

        public bool UseBorderColor { get; set; }

        public bool UseFont { get; set; }

        public bool UseForeColor { get; set; }
    }

    public class AppearanceObject
    {
        public Color BackColor { get; set; }

        public Color BackColor2 { get; set; }

        public Color BorderColor { get; set; }

        public Font Font { get; set; }

        public Color ForeColor { get; set; }

        public LinearGradientMode GradientMode { get; set; }

        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    public class FormatInfo
    {
        public string FormatString { get; set; } = string.Empty;

        public FormatType FormatType { get; set; }

        // Formats a value the way a grid cell shows it: "{0:...}" patterns as composite formats,
        // anything else as a format string for the value itself.
        internal string Format(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(FormatString))
            {
                return Convert.ToString(value, CultureInfo.CurrentCulture);
            }

            if (FormatString.Contains("{0"))
            {
                return string.Format(CultureInfo.CurrentCulture, FormatString, value);
            }

            IFormattable formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(FormatString, CultureInfo.CurrentCulture) : value.ToString();
        }
    }

    // Image streams come from FormSmartView.resx, where they are blank placeholders (null).
    public class ImageCollectionStreamer
    {
    }

    public class ImageCollectionImages
    {
        private readonly List<string> _keys = new List<string>();

        // Names the image at index; a missing image is a blank placeholder, so the list grows to it.
        public void SetKeyName(int index, string name)
        {
            while (_keys.Count <= index)
            {
                _keys.Add(string.Empty);
            }

            _keys[index] = name;
        }
    }

    /// <summary>
    /// ImageStream is stored but never read, so the collection holds no images, whereas DevExpress
    /// loads its images from that stream.
    /// </summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection(IContainer container)
        {
            container.Add(this);
        }

        public Size ImageSize { get; set; } = new Size(16, 16);

        public ImageCollectionStreamer ImageStream { get; set; }

        public ImageCollectionImages Images { get; } = new ImageCollectionImages();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public abstract class BaseToolTipItem
    {
    }

    public class ToolTipItem : BaseToolTipItem
    {
        public int LeftIndent { get; set; }

        public string Text { get; set; }
    }

    public class ToolTipTitleItem : BaseToolTipItem
    {
        public string Text { get; set; }
    }

    public class ToolTipItemCollection : Collection<BaseToolTipItem>
    {
    }

    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();
    }

    public class ToolTipControlInfo
    {
        /// <summary>
        /// The object, text and title are dropped in this stub, whereas DevExpress uses them to
        /// place and fill the tooltip.
        /// </summary>
        public ToolTipControlInfo(object obj, string text, string title)
        {
        }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public Point ControlMousePosition { get; }

        public ToolTipControlInfo Info { get; set; }

        public Control SelectedControl { get; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    // Tooltips are a renderer: the controller keeps its settings and shows nothing.
    public class ToolTipController : Component
    {
        public ToolTipController(IContainer container)
        {
            container.Add(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public AppearanceObject AppearanceTitle { get; } = new AppearanceObject();

        public ToolTipType ToolTipType { get; set; }

        /// <summary>
        /// Handlers are dropped on add, so GetActiveObjectInfo is never raised. DevExpress raises
        /// it as the pointer moves over a control, to ask what tooltip to show.
        /// </summary>
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo
        {
            add
            {
            }

            remove
            {
            }
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle
    {
        Flat
    }

    public class UserLookAndFeel
    {
        public UserLookAndFeel ActiveLookAndFeel
        {
            get { return this; }
        }

        public string SkinName { get; set; }

        public LookAndFeelStyle Style { get; set; }

        public bool UseDefaultLookAndFeel { get; set; } = true;

        public bool UseWindowsXPTheme { get; set; }
    }
}

namespace DevExpress.Skins
{
    using DevExpress.LookAndFeel;

    // Skins are a renderer: every skin answers with the system colours of the same name.
    public static class CommonSkins
    {
        /// <summary>
        /// The look and feel is ignored and each call gives a new Skin, whereas DevExpress returns
        /// the skin named by the provider.
        /// </summary>
        public static Skin GetSkin(UserLookAndFeel provider)
        {
            return new Skin();
        }
    }

    public class Skin
    {
        public SkinColors Colors { get; } = new SkinColors();
    }

    public class SkinColors
    {
        /// <summary>
        /// Color.FromName answers only known colour names, and any other name gives a colour that
        /// is not a known colour. DevExpress reads the named colour from the skin instead.
        /// </summary>
        public Color GetColor(string name)
        {
            return Color.FromName(name);
        }
    }
}

namespace DevExpress.Data
{
    public enum CacheRowValuesMode
    {
        Disabled
    }

    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }

    public enum SummaryItemType
    {
        None,
        Sum
    }
}

namespace DevExpress.Data.Filtering
{
    public enum BinaryOperatorType
    {
        GreaterOrEqual,
        LessOrEqual
    }

    public enum GroupOperatorType
    {
        And
    }

    // A filter criterion held as its text in the criteria language the grid's filter strings use:
    // [Field] names, 'text' and #yyyy-MM-dd# literals, And between parts.
    public class CriteriaOperator
    {
        private readonly string _text;

        internal CriteriaOperator(string text)
        {
            _text = text;
        }

        public override string ToString()
        {
            return _text;
        }
    }

    public class BinaryOperator : CriteriaOperator
    {
        public BinaryOperator(string propertyName, object value, BinaryOperatorType type)
            : base(string.Format("[{0}] {1} {2}", propertyName, type == BinaryOperatorType.GreaterOrEqual ? ">=" : "<=", FormatValue(value)))
        {
        }

        private static string FormatValue(object value)
        {
            if (value is string)
            {
                return "'" + ((string)value).Replace("'", "''") + "'";
            }

            if (value is DateTime)
            {
                DateTime date = (DateTime)value;
                return "#" + date.ToString(date.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            }

            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    public class GroupOperator : CriteriaOperator
    {
        public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands)
            : base("(" + string.Join(" And ", operands.Where(o => o != null).Select(o => o.ToString())) + ")")
        {
        }
    }
}
