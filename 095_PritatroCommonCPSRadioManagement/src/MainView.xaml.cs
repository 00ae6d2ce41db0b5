/*
 * Main pre-shared key view, exported to MEF under a contract name and into PreSharedKeysRegion,
 * with its imported MainViewModel as DataContext. The grid's selection handler copies the selected
 * rows into ViewModel.SelectedKeys, so that collection reflects the last SelectedItemsChanged
 * event.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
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

        [Import]
        public MainViewModel ViewModel
        {
            get { return this.DataContext as MainViewModel; }
            set
            {
                this.DataContext = value;
            }
        }

        /// <summary>
        /// The grid's selected keys become the view model's selection, which Edit and Delete work on.
        /// </summary>
        private void dgrPreSharedKeys_SelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
            // Cleared first so that keys deselected in the grid drop out instead of piling up.
            ViewModel.SelectedKeys.Clear();
            // Only DataRecords whose data item is a PreSharedKey are copied, and any other
            // selected record is skipped.
            foreach (var key in dgrPreSharedKeys.SelectedItems.Records.OfType<DataRecord>().Select(r => r.DataItem).OfType<UIModels.PreSharedKey>())
            {
                ViewModel.SelectedKeys.Add(key);
            }
        }
    }
}
