namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    using Pritatro.CommonCPS.RadioManagement.Infrastructure;
    using System.ComponentModel.Composition;
    using System.Windows.Controls;
    using Pritatro.CommonCPS.RadioManagement.Controls;
    using System.Windows;

    /// <summary>
    /// Interaction logic for RadiosView.xaml
    /// </summary>
    [ViewExport(RegionName = "RadioLicenseMainRegion")]
    public partial class RadiosView : UserControl
    {
        /// <summary>
        /// Constructor to RadiosView
        /// </summary>
        public RadiosView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ViewModel property of RadiosView with Import attribute.
        /// </summary>
        [Import]
        public RadiosViewModel ViewModel
        {
            // Returns null when the DataContext has not been set or holds an object of another
            // type, since the "as" cast does not throw.
            get
            {
                return DataContext as RadiosViewModel;
            }
            set
            {
                // Setting the DataContext lets the bindings in the three grids resolve against the
                // imported view model.
                DataContext = value;
            }
        }
    }
}
