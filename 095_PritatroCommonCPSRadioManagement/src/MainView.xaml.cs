using System.ComponentModel.Composition;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.PreSharedKey
{
    /// <summary>
    /// Lead View of PSK.
    /// </summary>
    [Export("PreSharedKeyMainView")]
    [ViewExport(RegionName = "PreSharedKeysRegion")]
    public partial class PreSharedKeyMainView : UserControl
    {
        [ImportingConstructor]
        public PreSharedKeyMainView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// MEF supplies the view model here. It is kept only as DataContext, so the getter returns
        /// null whenever DataContext holds another type.
        /// </summary>
        [Import]
        public MainViewModel ViewModel
        {
            get { return this.DataContext as MainViewModel; }
            set
            {
                this.DataContext = value;
            }
        }
    }
}
