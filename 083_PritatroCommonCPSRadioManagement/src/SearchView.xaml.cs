using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Interaction logic for SearchView.xaml Search control.
    /// </summary>
    [ViewExport(RegionName = "SearchRegion")]
    public partial class SearchView : System.Windows.Controls.UserControl
    {
        #region Constructors

        /// <summary>
        /// Intialize the instance of Searchview
        /// </summary>
        public SearchView()
        {
            this.InitializeComponent();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets ViewModel property
        /// </summary>
        [Import]
        public SearchViewModel ViewModel
        {
            get
            {
                // Null when the DataContext is anything other than a SearchViewModel.
                return this.DataContext as SearchViewModel;
            }
            set
            {
                // MEF sets this import, making the view model the binding source for the search
                // button's SearchCommand.
                this.DataContext = value;
            }
        }

        #endregion Properties
    }
}
