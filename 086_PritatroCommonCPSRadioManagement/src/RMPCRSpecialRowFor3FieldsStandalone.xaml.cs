using System.Windows;

using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Interaction logic for RMPCRSpecialRowFor3FieldsStandalone.xaml
    /// </summary>
    public partial class RMPCRSpecialRowFor3FieldsStandalone : RMSpecialEditor
    {
        #region Constructors

        /// <summary>
        /// initializes the Pritatro.CommonCPS.RadioManagement.Controls.RMPCRSpecialRowFor3FieldsStandalone class
        /// </summary>
        public RMPCRSpecialRowFor3FieldsStandalone()
        {
            // The XAML has to load first, because the handler registered next reads bound
            // properties.
            this.InitializeComponent();
            // Subscribes so that the ComboBox2 choices are refreshed each time the row is given
            // new data.
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(RMPCRSpecialRowFor3FieldsStandalone_DataContextChanged);
        }

        #endregion ## Constructors ##

        #region Protected Methods

        /// <summary>
        /// Only the numeric field and the list get control IDs. The labels are display-only.
        /// </summary>
        protected override void SetControlID()
        {
            // Range0 goes to NT1, and ComboBox2 goes to CB1. The control names do not follow the
            // property numbering.
            SetControlID(Range0Property, this.NT1);
            SetControlID(ComboBox2Property, this.CB1);
        }

        #endregion ## Protected Methods ##

        #region Dependency Properties

        /// <summary>
        /// Range0 Value for row
        /// </summary>
        public static readonly DependencyProperty Range0Property = DependencyProperty.Register("Range0", typeof(INumericEdit), typeof(RMPCRSpecialRowFor3FieldsStandalone), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Range0Label Value for row
        /// </summary>
        public static readonly DependencyProperty Range0LabelProperty = DependencyProperty.Register("Range0Label", typeof(string), typeof(RMPCRSpecialRowFor3FieldsStandalone), new FrameworkPropertyMetadata(string.Empty, null));

        /// <summary>
        /// Label1 Value for row
        /// </summary>
        public static readonly DependencyProperty Label1Property = DependencyProperty.Register("Label1", typeof(string), typeof(RMPCRSpecialRowFor3FieldsStandalone), new FrameworkPropertyMetadata(string.Empty, null));

        /// <summary>
        /// Range0IsHex Value for row
        /// </summary>
        public static readonly DependencyProperty Range0IsHexProperty = DependencyProperty.Register("Range0IsHex", typeof(bool), typeof(RMPCRSpecialRowFor3FieldsStandalone), new FrameworkPropertyMetadata(false, null));

        /// <summary>
        /// ComboBox2 Value for row
        /// </summary>
        public static readonly DependencyProperty ComboBox2Property =
            DependencyProperty.Register("ComboBox2", typeof(IListEdit), typeof(RMPCRSpecialRowFor3FieldsStandalone), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Mask Dependency Property
        /// </summary>
        public static readonly DependencyProperty MaskProperty = DependencyProperty.Register("Mask", typeof(string), typeof(RMPCRSpecialRowFor3FieldsStandalone), new FrameworkPropertyMetadata("{number}"));

        /// <summary>
        /// Sort Required Dependency Property
        /// </summary>
        public static readonly DependencyProperty IsSortRequiredProperty = DependencyProperty.Register("IsSortRequired", typeof(bool), typeof(RMPCRSpecialRowFor3FieldsStandalone), new FrameworkPropertyMetadata(true));

        #endregion ## Dependency Properties ##

        #region Public properties

        /// <summary>
        /// Range0 Value for row
        /// </summary>
        public INumericEdit Range0
        {
            get
            {
                // Returns null until an INumericEdit is bound, because the registered default is
                // null.
                return (INumericEdit)this.GetValue(Range0Property);
            }

            set
            {
                this.SetValue(Range0Property, value);
            }
        }

        /// <summary>
        /// Sets or returns the Range0Label of RMPCRSpecialRowFor3FieldsStandalone
        /// </summary>
        public string Range0Label
        {
            get
            {
                // Returns an empty string until it is set.
                return (string)this.GetValue(Range0LabelProperty);
            }

            set
            {
                this.SetValue(Range0LabelProperty, value);
            }
        }

        /// <summary>
        /// Sets or returns the Label1 of RMPCRSpecialRowFor3FieldsStandalone
        /// </summary>
        public string Label1
        {
            get
            {
                // Returns an empty string until it is set.
                return (string)this.GetValue(Label1Property);
            }

            set
            {
                this.SetValue(Label1Property, value);
            }
        }

        /// <summary>
        /// Sets or returns the Range0IsHex of RMPCRSpecialRowFor3FieldsStandalone
        /// </summary>
        public bool Range0IsHex
        {
            get
            {
                // Defaults to false, so Range0 is treated as decimal unless this is set.
                return (bool)this.GetValue(Range0IsHexProperty);
            }

            set
            {
                this.SetValue(Range0IsHexProperty, value);
            }
        }

        /// <summary>
        /// Sets or returns the ComboBox2 value of RMPCRSpecialRowFor3FieldsStandalone
        /// </summary>
        public IListEdit ComboBox2
        {
            get
            {
                // Returns null until a list edit object is bound. The DataContextChanged handler
                // checks for this null before it refreshes.
                return (IListEdit)this.GetValue(ComboBox2Property);
            }

            set
            {
                this.SetValue(ComboBox2Property, value);
            }
        }

        /// <summary>
        /// Sets or returns mask for matching purpose.
        /// </summary>
        public string Mask
        {
            get
            {
                // Returns "{number}" unless the mask is set, because that is the default
                // registered in MaskProperty.
                return (string)this.GetValue(MaskProperty);
            }
            set
            {
                this.SetValue(MaskProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets whether the choices of ComboBox2 are sorted
        /// </summary>
        public bool IsSortRequired
        {
            get
            {
                // Defaults to true. The value is passed to RefreshChoices when the data context
                // changes.
                return (bool)this.GetValue(IsSortRequiredProperty);
            }
            set
            {
                this.SetValue(IsSortRequiredProperty, value);
            }
        }

        #endregion ## Public properties ##

        #region Event Handler

        /// <summary>
        /// Refreshes the choices of ComboBox2 when the data context changes to
        /// a list field type
        /// </summary>
        /// <param name="sender">
        /// source object
        /// </param>
        /// <param name="e">
        /// event Param
        /// </param>
        public void RMPCRSpecialRowFor3FieldsStandalone_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            //PropertiesRequired: IsSortRequired and required list
            if (!(this.DataContext is IListEdit))
            {
                // Any other data context, including null, leaves the choices as they are.
                return;
            }

            // ComboBox2 can still be unbound when the data context changes, so a null check comes
            // before the refresh. The IsSortRequired value in effect at that moment decides
            // whether the choices are sorted.
            if (this.ComboBox2 != null)
            {
                //refresh the choices of the list
                this.ComboBox2.RefreshChoices(this.IsSortRequired);
            }

        }

        #endregion Event Handler
    }
}
