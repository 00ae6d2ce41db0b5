using System.Windows;
using System.Drawing;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Interaction logic for RMPCrSpecialRowForWarningSignalWithIcon.xaml.
    /// </summary>
    public partial class RMPCRSpecialRowForWarningSignalWithIcon
    {
        /// <summary>
        /// Icon property.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(Bitmap), typeof(RMPCRSpecialRowForWarningSignalWithIcon), new FrameworkPropertyMetadata(null, null));

        /// <summary>
        /// Gets or sets Icon.
        /// </summary>
        public Bitmap Icon
        {
            // The value comes from the dependency property, so bindings and styles can set it; it
            // defaults to null, meaning no icon.
            get
            {
                return (Bitmap)GetValue(IconProperty);
            }

            set
            {
                SetValue(IconProperty, value);
            }
        }

        /// <summary>
        /// Title property.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(RMPCRSpecialRowForWarningSignalWithIcon), new FrameworkPropertyMetadata(string.Empty, null));

        /// <summary>
        /// Gets or sets Title.
        /// </summary>
        public string Title
        {
            // Defaults to string.Empty and not null, so bound text shows as blank until a title is
            // set.
            get
            {
                return (string)GetValue(TitleProperty);
            }

            set
            {
                SetValue(TitleProperty, value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RMPCRSpecialRowForWarningSignalWithIcon"/> class.
        /// </summary>
        public RMPCRSpecialRowForWarningSignalWithIcon()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }
}
