using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Interaction logic for RMPCRSpecialRowFor2FrequencyFieldsHeaders.xaml
    /// </summary>
    public partial class RMPCRSpecialRowFor2FrequencyFieldsHeaders : RMSpecialEditorHeader
    {
        #region Constructors

        /// <summary>
        /// initializes the Pritatro.CommonCPS.RadioManagement.Controls.RMPCRSpecialRowFor2FrequencyFieldsHeaders class
        /// </summary>
        public RMPCRSpecialRowFor2FrequencyFieldsHeaders()
        {
            // Builds the header layout from the XAML, which binds the two column labels.
            this.InitializeComponent();
        }
        #endregion ## Constructors ##
        #region Dependency Properties

        /// <summary>
        /// Header1 Property for Header
        /// </summary>
        public static readonly DependencyProperty Header1Property = DependencyProperty.Register("Header1", typeof(string), typeof(RMPCRSpecialRowFor2FrequencyFieldsHeaders), new FrameworkPropertyMetadata(string.Empty, null));

        /// <summary>
        /// Header2 Property for Header
        /// </summary>
        public static readonly DependencyProperty Header2Property = DependencyProperty.Register("Header2", typeof(string), typeof(RMPCRSpecialRowFor2FrequencyFieldsHeaders), new FrameworkPropertyMetadata(string.Empty, null));

        #endregion ## Dependency Properties ##

        #region Public Properties

        /// <summary>
        /// Sets or returns the Header1 of pcr
        /// </summary>
        public string Header1
        {
            get
            {
                // Returns an empty string until it is set, so an unset column header shows as
                // blank.
                return (string)this.GetValue(Header1Property);
            }

            set
            {
                this.SetValue(Header1Property, value);
            }
        }

        /// <summary>
        /// Sets or returns the Header2 of pcr
        /// </summary>
        public string Header2
        {
            get
            {
                // Returns an empty string until it is set, as for Header1.
                return (string)this.GetValue(Header2Property);
            }

            set
            {
                this.SetValue(Header2Property, value);
            }
        }
        #endregion ## Public Properties ##
    }
}
