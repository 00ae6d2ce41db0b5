using System.Windows;

using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Interaction logic for RMPCRSpecialRowFor3Fields.xaml
    /// </summary>
    public partial class RMPCRSpecialRowFor3Fields : RMSpecialEditor
    {
        #region Constructors

        /// <summary>
        /// initializes the Pritatro.CommonCPS.RadioManagement.Controls.RMPCRSpecialRowFor3Fields class
        /// </summary>
        public RMPCRSpecialRowFor3Fields()
        {
            // Builds the visual tree from the XAML, so CB1, NI1 and NI2 exist only after this call
            // returns.
            this.InitializeComponent();
        }

        #endregion ## Constructors ##

        #region Protected Methods

        /// <summary>
        /// Ties each bound edit property to the control that edits it. CheckBox1 goes to CB1,
        /// Field1 to NI1 and Field2 to NI2.
        /// </summary>
        protected override void SetControlID()
        {
            // If a property is paired with the wrong control, that control gets the ID meant for a
            // different field.
            SetControlID(CheckBox1Property, this.CB1);
            SetControlID(Field1Property, this.NI1);
            SetControlID(Field2Property, this.NI2);
        }

        #endregion ## Protected Methods ##

        #region Dependency Properties

        /// <summary>
        /// Title Property for row
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(RMPCRSpecialRowFor3Fields), new FrameworkPropertyMetadata(string.Empty, null));

        /// <summary>
        /// CheckBox1 Value for row
        /// </summary>
        public static readonly DependencyProperty CheckBox1Property = DependencyProperty.Register("CheckBox1", typeof(IBoolEdit), typeof(RMPCRSpecialRowFor3Fields), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Field1 Value for row
        /// </summary>
        public static readonly DependencyProperty Field1Property = DependencyProperty.Register("Field1", typeof(IStringEdit), typeof(RMPCRSpecialRowFor3Fields), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Field2 Value for row
        /// </summary>
        public static readonly DependencyProperty Field2Property = DependencyProperty.Register("Field2", typeof(IStringEdit), typeof(RMPCRSpecialRowFor3Fields), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Mask Dependency Property
        /// </summary>
        public static readonly DependencyProperty MaskProperty = DependencyProperty.Register("Mask", typeof(string), typeof(RMPCRSpecialRowFor3Fields), new FrameworkPropertyMetadata("{number}"));

        #endregion ## Dependency Properties ##

        #region Public Properties

        /// <summary>
        /// Sets or returns the Title of row
        /// </summary>
        public string Title
        {
            get
            {
                // Reads go through the dependency property so that values set by bindings and
                // styles are returned as well. With no value set, the result is the registered
                // default, an empty string.
                return (string)this.GetValue(TitleProperty);
            }

            set
            {
                this.SetValue(TitleProperty, value);
            }
        }

        /// <summary>
        /// Sets or returns the CheckBox1 value of Configuration
        /// </summary>
        public IBoolEdit CheckBox1
        {
            get
            {
                // Returns null until a binding or caller supplies an IBoolEdit, because the
                // registered default is null.
                return (IBoolEdit)this.GetValue(CheckBox1Property);
            }

            set
            {
                this.SetValue(CheckBox1Property, value);
            }
        }

        /// <summary>
        /// Sets or returns the Field1 of Configuration
        /// </summary>
        public IStringEdit Field1
        {
            get
            {
                // Returns null until Field1 is bound, so XAML that uses it has to allow for a
                // missing edit object.
                return (IStringEdit)this.GetValue(Field1Property);
            }

            set
            {
                this.SetValue(Field1Property, value);
            }
        }

        /// <summary>
        /// Sets or returns the Field2 of Configuration
        /// </summary>
        public IStringEdit Field2
        {
            get
            {
                return (IStringEdit)this.GetValue(Field2Property);
            }

            set
            {
                this.SetValue(Field2Property, value);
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
        #endregion ## Public Properties ##
    }
}
