/*
 * A header control that carries five column titles for a special row editor. Each title is a
 * string dependency property that defaults to an empty string, so the markup can bind to it and
 * shows blank text until a title is set. The titles are numbered from 0 to 4. The class adds
 * nothing to its RMSpecialEditorHeader base beyond these values and the markup loaded in the
 * constructor.
 */
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public partial class RMPCRSpecialRowFor5FieldsHeaders : RMSpecialEditorHeader
    {
        /// <summary>
        /// Title of the first column, index 0. FrameworkPropertyMetadata with string.Empty gives an
        /// empty default and no change callback.
        /// </summary>
        public static readonly DependencyProperty TitleColumn0Property = DependencyProperty.Register("TitleColumn0", typeof(string),
            typeof(RMPCRSpecialRowFor5FieldsHeaders), new FrameworkPropertyMetadata(string.Empty, null));
        public string TitleColumn0
        {
            get
            {
                return (string)GetValue(TitleColumn0Property);
            }
            set
            {
                SetValue(TitleColumn0Property, value);
            }
        }

        /// <summary>
        /// Title of column 1; it is registered in the same way, with an empty default and no
        /// callback.
        /// </summary>
        public static readonly DependencyProperty TitleColumn1Property = DependencyProperty.Register("TitleColumn1", typeof(string),
            typeof(RMPCRSpecialRowFor5FieldsHeaders), new FrameworkPropertyMetadata(string.Empty, null));
        public string TitleColumn1
        {
            get
            {
                return (string)GetValue(TitleColumn1Property);
            }
            set
            {
                SetValue(TitleColumn1Property, value);
            }
        }

        /// <summary>
        /// Title of column 2, the middle column of the five.
        /// </summary>
        public static readonly DependencyProperty TitleColumn2Property = DependencyProperty.Register("TitleColumn2", typeof(string),
            typeof(RMPCRSpecialRowFor5FieldsHeaders), new FrameworkPropertyMetadata(string.Empty, null));
        public string TitleColumn2
        {
            get
            {
                return (string)GetValue(TitleColumn2Property);
            }
            set
            {
                SetValue(TitleColumn2Property, value);
            }
        }

        /// <summary>
        /// Title of column 3.
        /// </summary>
        public static readonly DependencyProperty TitleColumn3Property = DependencyProperty.Register("TitleColumn3", typeof(string),
            typeof(RMPCRSpecialRowFor5FieldsHeaders), new FrameworkPropertyMetadata(string.Empty, null));
        public string TitleColumn3
        {
            get
            {
                return (string)GetValue(TitleColumn3Property);
            }
            set
            {
                SetValue(TitleColumn3Property, value);
            }
        }

        /// <summary>
        /// Title of column 4, the last of the five columns.
        /// </summary>
        public static readonly DependencyProperty TitleColumn4Property = DependencyProperty.Register("TitleColumn4", typeof(string),
            typeof(RMPCRSpecialRowFor5FieldsHeaders), new FrameworkPropertyMetadata(string.Empty, null));
        public string TitleColumn4
        {
            get
            {
                return (string)GetValue(TitleColumn4Property);
            }
            set
            {
                SetValue(TitleColumn4Property, value);
            }
        }

        /// <summary>
        /// Loads the control's markup. No title is set here, so every column shows an empty string
        /// until the owner assigns one.
        /// </summary>
        public RMPCRSpecialRowFor5FieldsHeaders()
        {
            InitializeComponent();
        }

    }
}
