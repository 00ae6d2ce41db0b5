using System.Windows.Controls;
namespace Pritatro.CommonCPS.RadioManagement
{
    /// <summary>
    /// The dialog of PreSharedKeysViewModel: the PreSharedKeysRegion, which shows the exported pre-shared
    /// key view, and the close button.
    /// </summary>
    public partial class PreSharedKeysView : UserControl
    {
        public PreSharedKeysView()
        {
            InitializeComponent();
        }
    }
}
