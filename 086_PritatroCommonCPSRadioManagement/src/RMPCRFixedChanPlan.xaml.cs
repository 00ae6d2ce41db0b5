using System.Windows;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Interaction logic for RMPCRFixedChanPlan.xaml
    /// Following the design on 10/17/2017 for CMDM-712
    /// A fixed chan plan represents a special row of table data.
    /// The special row contains one bool, 3 numerical, and 1 list.
    /// Please notice that while label is generally disabled but enabled in this control.
    /// </summary>
    public partial class RMPCRFixedChanPlan : RMSpecialEditor
    {
        #region Public Constructor
        /// <summary>
        /// RMPCRFixedChanPlan default constructor.
        /// </summary>
        public RMPCRFixedChanPlan()
        {
            // This must run before Loaded so that NI1 to NI4 exist when SetControlID uses them.
            InitializeComponent();
        }

        // Set the control ID for the controls in the UI
        protected override void SetControlID()
        {
            // Each property is paired with the child editor at the same place in the row: Number
            // with NI1, Split with NI2, Base with NI3 and Separation with NI4. NI0 displays Enable
            // and gets no control ID here.
            SetControlID(NumberProperty, NI1);
            SetControlID(SplitProperty, NI2);
            SetControlID(BaseProperty, NI3);
            SetControlID(SeparationProperty, NI4);
        }
        #endregion

        #region Dependency Properties
        /// <summary>
        /// The names here must match the names the XAML bindings use, since WPF binds by name.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(
            "Title",
            typeof(string),
            typeof(RMPCRFixedChanPlan),
            new FrameworkPropertyMetadata(string.Empty, null, null));

        /// <summary>
        /// Title property 
        /// </summary>
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// EnableProperty indicates the bool setting
        /// </summary>
        public static readonly DependencyProperty EnableProperty =
            DependencyProperty.Register(
            "Enable",
            typeof(IBoolEdit),
            typeof(RMPCRFixedChanPlan),
            new FrameworkPropertyMetadata(null, null, null));

        /// <summary>
        /// Enable property when Selected value or value change event happened. 
        /// </summary>
        public IBoolEdit Enable
        {
            get { return (IBoolEdit)GetValue(EnableProperty); }
            set { SetValue(EnableProperty, value); }
        }

        /// <summary>
        /// NumberProperty indicates the first numeric setting property
        /// </summary>
        public static readonly DependencyProperty NumberProperty =
            DependencyProperty.Register(
            "Number",
            typeof(INumericEdit),
            typeof(RMPCRFixedChanPlan),
            new FrameworkPropertyMetadata(null, null, null));

        /// <summary>
        /// Number property when value change event happened.
        /// </summary>
        public INumericEdit Number
        {
            get { return (INumericEdit)GetValue(NumberProperty); }
            set { SetValue(NumberProperty, value); }
        }

        /// <summary>
        /// SplitProperty indicates the second numeric setting property
        /// </summary>
        public static readonly DependencyProperty SplitProperty =
            DependencyProperty.Register(
            "Split",
            typeof(INumericEdit),
            typeof(RMPCRFixedChanPlan),
            new FrameworkPropertyMetadata(null, null, null));

        /// <summary>
        /// Split property when value change event happened.
        /// </summary>
        public INumericEdit Split
        {
            get { return (INumericEdit)GetValue(SplitProperty); }
            set { SetValue(SplitProperty, value); }
        }

        /// <summary>
        /// BaseProperty indicates the third numeric setting property
        /// </summary>
        public static readonly DependencyProperty BaseProperty =
            DependencyProperty.Register(
            "Base",
            typeof(INumericEdit),
            typeof(RMPCRFixedChanPlan),
            new FrameworkPropertyMetadata(null, null, null));

        /// <summary>
        /// Base property when value change event happened.
        /// </summary>
        public INumericEdit Base
        {
            get { return (INumericEdit)GetValue(BaseProperty); }
            set { SetValue(BaseProperty, value); }
        }

        /// <summary>
        /// SeparationProperty indicates the list setting property
        /// </summary>
        public static readonly DependencyProperty SeparationProperty =
            DependencyProperty.Register(
            "Separation",
            typeof(IListEdit),
            typeof(RMPCRFixedChanPlan),
            new FrameworkPropertyMetadata(null, null, null));

        /// <summary>
        /// Separation property when value change event happened.
        /// </summary>
        public IListEdit Separation
        {
            get { return (IListEdit)GetValue(SeparationProperty); }
            set { SetValue(SeparationProperty, value); }
        }
        #endregion
    }
}
