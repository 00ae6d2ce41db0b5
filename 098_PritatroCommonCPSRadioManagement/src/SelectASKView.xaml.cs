/*
 * Code-behind for the key-selection popup view: whenever its data context changes, it clears the
 * ASK cell in every data record of dgrRadios, so a newly bound context starts with no key chosen.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    /// <summary>
    /// SelectASKView.xaml 的交互逻辑
    /// </summary>
    public partial class SelectASKView : UserControl
    {
        public SelectASKView()
        {
            InitializeComponent();
        }

        private void uscRadios_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            foreach (var record in dgrRadios.Records)
            {
                // Records that are not data records have no ASK cell and are skipped.
                if (record.IsDataRecord)
                {
                    Infragistics.Windows.DataPresenter.DataRecord dataRecord = (Infragistics.Windows.DataPresenter.DataRecord)record;
                    dataRecord.Cells["ASK"].Value = null;
                }
            }
        }

    }
}
