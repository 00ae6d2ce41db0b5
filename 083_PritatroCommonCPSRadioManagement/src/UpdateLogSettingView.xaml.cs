using System.Windows.Controls;
namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// The dialog of UpdateLogSettingViewModel; the bindings come from the DataContext set by the host.
    /// </summary>
    public partial class UpdateLogSettingView : UserControl
    {
        public UpdateLogSettingView()
        {
            InitializeComponent();
        }
    }
}
