using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Interaction logic for RMPCRSpecialRowFor4FrequencyFieldsHeaders.xaml
    /// </summary>
    public partial class RMPCRSpecialRowFor4FrequencyFieldsHeaders : RMSpecialEditorHeader
    {
        #region Constructors

        /// <summary>
        /// initializes the Pritatro.CommonCPS.RadioManagement.Controls.RMPCRSpecialRowFor4FrequencyFieldsHeaders class
        /// </summary>
        public RMPCRSpecialRowFor4FrequencyFieldsHeaders()
        {
            // Builds the header layout from the XAML, which binds the four column labels Header1
            // to Header4.
            this.InitializeComponent();
        }
        #endregion ## Constructors ##

        #region Dependency Properties

        /// <summary>
        /// Header1 Property for Header
        /// </summary>
        public static readonly DependencyProperty Header1Property = DependencyProperty.Register("Header1", typeof(string), typeof(RMPCRSpecialRowFor4FrequencyFieldsHeaders), new FrameworkPropertyMetadata(string.Empty, null));

        /// <summary>
        /// Header2 Property for Header
        /// </summary>
        public static readonly DependencyProperty Header2Property = DependencyProperty.Register("Header2", typeof(string), typeof(RMPCRSpecialRowFor4FrequencyFieldsHeaders), new FrameworkPropertyMetadata(string.Empty, null));

        /// <summary>
        /// Header3 Property for Header
        /// </summary>
        public static readonly DependencyProperty Header3Property = DependencyProperty.Register("Header3", typeof(string), typeof(RMPCRSpecialRowFor4FrequencyFieldsHeaders), new FrameworkPropertyMetadata(string.Empty, null));

        /// <summary>
        /// Header4 Property for Header
        /// </summary>
        public static readonly DependencyProperty Header4Property = DependencyProperty.Register("Header4", typeof(string), typeof(RMPCRSpecialRowFor4FrequencyFieldsHeaders), new FrameworkPropertyMetadata(string.Empty, null));
        #endregion ## Dependency Properties ##

        #region Public Properties

        /// <summary>
        /// Sets or returns the Header1 of pcr
        /// </summary>
        public string Header1
        {
            get
            {
                // Returns an empty string until it is set, so an unused column header stays blank.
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

        /// <summary>
        /// Sets or returns the Header3 of pcr
        /// </summary>
        public string Header3
        {
            get
            {
                // Returns an empty string until it is set, as for Header1.
                return (string)this.GetValue(Header3Property);
            }

            set
            {
                this.SetValue(Header3Property, value);
            }
        }

        /// <summary>
        /// Sets or returns the Header4 of pcr
        /// </summary>
        public string Header4
        {
            get
            {
                // Returns an empty string until it is set. This is the fourth and last column
                // label in this header.
                return (string)this.GetValue(Header4Property);
            }

            set
            {
                this.SetValue(Header4Property, value);
            }
        }
        #endregion ## Public Properties ##
    }
}
