/*
 * A header control that carries eight titles, TitleU1 to TitleU8, for a special row editor. Each
 * is a string dependency property whose default is an empty string, so the markup can bind to all
 * eight and shows blank text for any title that is not set. Numbering starts at 1, unlike the
 * five-field header, which counts from 0. Apart from these values and the markup loaded in the
 * constructor, the class adds nothing to RMSpecialEditorHeader.
 */
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public partial class RMPCRSpecialRowFor8FieldsHeaders : RMSpecialEditorHeader
    {

        /// <summary>
        /// First of the eight titles. FrameworkPropertyMetadata with string.Empty and a null
        /// callback gives an empty default and no reaction to changes.
        /// </summary>
        public static readonly DependencyProperty TitleU1Property = DependencyProperty.Register("TitleU1", typeof(string),
            typeof(RMPCRSpecialRowFor8FieldsHeaders), new FrameworkPropertyMetadata(string.Empty, null));
        public string TitleU1
        {
            get
            {
                return (string)GetValue(TitleU1Property);
            }
            set
            {
                SetValue(TitleU1Property, value);
            }
        }

        /// <summary>
        /// Second title; it is registered with the same empty default and no callback.
        /// </summary>
        public static readonly DependencyProperty TitleU2Property = DependencyProperty.Register("TitleU2", typeof(string),
            typeof(RMPCRSpecialRowFor8FieldsHeaders), new FrameworkPropertyMetadata(string.Empty, null));
        public string TitleU2
        {
            get
            {
                return (string)GetValue(TitleU2Property);
            }
            set
            {
                SetValue(TitleU2Property, value);
            }
        }

        /// <summary>
        /// Third title.
        /// </summary>
        public static readonly DependencyProperty TitleU3Property = DependencyProperty.Register("TitleU3", typeof(string),
            typeof(RMPCRSpecialRowFor8FieldsHeaders), new FrameworkPropertyMetadata(string.Empty, null));
        public string TitleU3
        {
            get
            {
                return (string)GetValue(TitleU3Property);
            }
            set
            {
                SetValue(TitleU3Property, value);
            }
        }

        /// <summary>
        /// Fourth title.
        /// </summary>
        public static readonly DependencyProperty TitleU4Property = DependencyProperty.Register("TitleU4", typeof(string),
            typeof(RMPCRSpecialRowFor8FieldsHeaders), new FrameworkPropertyMetadata(string.Empty, null));
        public string TitleU4
        {
            get
            {
                return (string)GetValue(TitleU4Property);
            }
            set
            {
                SetValue(TitleU4Property, value);
            }
        }

        /// <summary>
        /// Fifth title.
        /// </summary>
        public static readonly DependencyProperty TitleU5Property = DependencyProperty.Register("TitleU5", typeof(string),
            typeof(RMPCRSpecialRowFor8FieldsHeaders), new FrameworkPropertyMetadata(string.Empty, null));
        public string TitleU5
        {
            get
            {
                return (string)GetValue(TitleU5Property);
            }
            set
            {
                SetValue(TitleU5Property, value);
            }
        }

        /// <summary>
        /// Sixth title.
        /// </summary>
        public static readonly DependencyProperty TitleU6Property = DependencyProperty.Register("TitleU6", typeof(string),
            typeof(RMPCRSpecialRowFor8FieldsHeaders), new FrameworkPropertyMetadata(string.Empty, null));
        public string TitleU6
        {
            get
            {
                return (string)GetValue(TitleU6Property);
            }
            set
            {
                SetValue(TitleU6Property, value);
            }
        }

        /// <summary>
        /// Seventh title.
        /// </summary>
        public static readonly DependencyProperty TitleU7Property = DependencyProperty.Register("TitleU7", typeof(string),
            typeof(RMPCRSpecialRowFor8FieldsHeaders), new FrameworkPropertyMetadata(string.Empty, null));
        public string TitleU7
        {
            get
            {
                return (string)GetValue(TitleU7Property);
            }
            set
            {
                SetValue(TitleU7Property, value);
            }
        }

        /// <summary>
        /// Eighth and last title, registered like the others.
        /// </summary>
        public static readonly DependencyProperty TitleU8Property = DependencyProperty.Register("TitleU8", typeof(string),
            typeof(RMPCRSpecialRowFor8FieldsHeaders), new FrameworkPropertyMetadata(string.Empty, null));
        public string TitleU8
        {
            get
            {
                return (string)GetValue(TitleU8Property);
            }
            set
            {
                SetValue(TitleU8Property, value);
            }
        }


        /// <summary>
        /// Loads the markup only. No title is given a value here, so all eight stay empty until set
        /// by the owner or by a binding.
        /// </summary>
        public RMPCRSpecialRowFor8FieldsHeaders()
        {
            InitializeComponent();

        }
    }
}
