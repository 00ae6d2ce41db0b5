using System.Windows;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Interaction logic for RMPCRSpecialRowFor2FrequencyFields.xaml
    /// A special row represents with two numeric fields, range 0 and range 1
    /// </summary>
    public partial class RMPCRSpecialRowFor2FrequencyFields : RMSpecialEditor
    {
        #region Public Constructor
        public RMPCRSpecialRowFor2FrequencyFields()
        {
            // This must run before Loaded, since SetControlID looks up NI0 and NI1.
            InitializeComponent();            
        }

        // Set the control ID for the controls in the UI
        protected override void SetControlID()
        {
            // Range0 goes with NI0 and Range1 with NI1; swapping the pair would give each editor
            // the other field's control ID.
            SetControlID(Range0Property, NI0);
            SetControlID(Range1Property, NI1);
        }

        #endregion
        #region Dependency Properties
        /// <summary>
        /// Both range properties default to null until they are bound.
        /// </summary>
        public static readonly DependencyProperty Range0Property =
            DependencyProperty.Register(
            "Range0",
            typeof(INumericEdit),
            typeof(RMPCRSpecialRowFor2FrequencyFields),
            new FrameworkPropertyMetadata(null, null));

        /// <summary>
        /// Range Start numeric property when value change event happened.
        /// </summary>
        public INumericEdit Range0
        {
            get { return (INumericEdit)GetValue(Range0Property); }
            set { SetValue(Range0Property, value); }
        }

        /// <summary>
        /// Range1Property indicates the second numeric setting property
        /// </summary>
        public static readonly DependencyProperty Range1Property =
            DependencyProperty.Register(
            "Range1",
            typeof(INumericEdit),
            typeof(RMPCRSpecialRowFor2FrequencyFields),
            new FrameworkPropertyMetadata(null, null));

        /// <summary>
        /// Range End numeric property when value change event happened.
        /// </summary>
        public INumericEdit Range1
        {
            get { return (INumericEdit)GetValue(Range1Property); }
            set { SetValue(Range1Property, value); }
        }
        #region Title

        /// <summary>
        /// Identifies <see cref="Title"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(
            "Title",
            typeof(string),
            typeof(RMPCRSpecialRowFor2FrequencyFields),
            new FrameworkPropertyMetadata(string.Empty, null, null));

        /// <summary>
        /// Title property
        /// </summary>
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        #endregion

        #endregion
    }
}
