using System.Windows;
using System.Drawing;

using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Interaction logic for RMPCRSpecialRowFor3FieldsWithIcon.xaml
    /// </summary>
    public partial class RMPCRSpecialRowFor3FieldsWithIcon : RMSpecialEditor
    {
        #region Dependency Properties
        /// <summary>
        /// Icon Property for row
        /// </summary>

        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(Bitmap), typeof(RMPCRSpecialRowFor3FieldsWithIcon), new FrameworkPropertyMetadata(null, null, null));

        /// <summary>
        /// Title Property for row
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(RMPCRSpecialRowFor3FieldsWithIcon), new FrameworkPropertyMetadata(string.Empty, null));

        /// <summary>
        /// ComboBox1 Value for row
        /// </summary>
        public static readonly DependencyProperty ComboBox1Property = DependencyProperty.Register("ComboBox1", typeof(IListEdit), typeof(RMPCRSpecialRowFor3FieldsWithIcon), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// ComboBox2 Value for row
        /// </summary>
        public static readonly DependencyProperty ComboBox2Property = DependencyProperty.Register("ComboBox2", typeof(IListEdit), typeof(RMPCRSpecialRowFor3FieldsWithIcon), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// IsComboBox1SortRequired Value for row
        /// </summary>
        public static readonly DependencyProperty IsComboBox1SortRequiredProperty = DependencyProperty.Register("IsComboBox1SortRequired", typeof(bool), typeof(RMPCRSpecialRowFor3FieldsWithIcon), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// IsComboBox2SortRequired Value for row
        /// </summary>
        public static readonly DependencyProperty IsComboBox2SortRequiredProperty = DependencyProperty.Register("IsComboBox2SortRequired", typeof(bool), typeof(RMPCRSpecialRowFor3FieldsWithIcon), new FrameworkPropertyMetadata(true));
        #endregion ## Dependency Properties ##

        #region Public Properties

        /// <summary>
        /// Sets or returns the Icon of Configuration
        /// </summary>
        public Bitmap Icon
        {
            get
            {
                // Returns null when no icon is set, because the registered default is null. XAML
                // that shows the icon has to allow for that.
                return (Bitmap)this.GetValue(IconProperty);
            }
            set
            {
                this.SetValue(IconProperty, value);
            }
        }

        /// <summary>
        /// Sets or returns the Title of row
        /// </summary>
        public string Title
        {
            get
            {
                // Returns an empty string until the row title is set.
                return (string)this.GetValue(TitleProperty);
            }
            set
            {
                this.SetValue(TitleProperty, value);
            }
        }

        /// <summary>
        /// Sets or returns the ComboBox1 value of Configuration
        /// </summary>
        public IListEdit ComboBox1
        {
            get
            {
                // Returns null until a list edit object is bound, because the registered default
                // is null.
                return (IListEdit)this.GetValue(ComboBox1Property);
            }

            set
            {
                this.SetValue(ComboBox1Property, value);
            }
        }

        /// <summary>
        /// Sets or returns the ComboBox2 of Configuration
        /// </summary>
        public IListEdit ComboBox2
        {
            get
            {
                // Returns null until a list edit object is bound, as for ComboBox1.
                return (IListEdit)this.GetValue(ComboBox2Property);
            }

            set
            {
                this.SetValue(ComboBox2Property, value);
            }
        }

        /// <summary>
        /// Sets or returns the IsComboBox1SortRequired value for combobox1
        /// </summary>
        public bool IsComboBox1SortRequired
        {
            get
            {
                // Defaults to true, so the ComboBox1 choices count as sorted unless this is set to
                // false.
                return (bool)this.GetValue(IsComboBox1SortRequiredProperty);
            }

            set
            {
                this.SetValue(IsComboBox1SortRequiredProperty, value);
            }
        }

        /// <summary>
        /// Sets or returns the IsComboBox2SortRequired value for combobox2
        /// </summary>
        public bool IsComboBox2SortRequired
        {
            get
            {
                // Defaults to true, so the ComboBox2 choices count as sorted unless this is set to
                // false.
                return (bool)this.GetValue(IsComboBox2SortRequiredProperty);
            }

            set
            {
                this.SetValue(IsComboBox2SortRequiredProperty, value);
            }
        }
        #endregion ## Public Properties ##

        #region Constructors

        /// <summary>
        /// initializes the Pritatro.CommonCPS.RadioManagement.Controls.RMPCRSpecialRowFor3FieldsWithIcon class
        /// </summary>
        public RMPCRSpecialRowFor3FieldsWithIcon()
        {
            // Builds the visual tree, so CB1 and CB2 exist only after this call returns.
            this.InitializeComponent();
        }
        #endregion ## Constructors ##

        #region Protected Methods

        /// <summary>
        /// Only the two combo boxes receive control IDs. The icon and the title are display-only
        /// values with no paired control.
        /// </summary>
        protected override void SetControlID()
        {
            // ComboBox1 goes to CB1 and ComboBox2 goes to CB2. Swapping them sends each list's ID
            // to the other control.
            SetControlID(ComboBox1Property, this.CB1);
            SetControlID(ComboBox2Property, this.CB2);
        }

        #endregion ## Protected Methods ##
    }
}
