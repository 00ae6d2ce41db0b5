using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// A list of devices (the SRO radios), in its plainest form: the grid named dgrDevices that
    /// the views look up by name. Written plain, as no file holds it.
    /// </summary>
    public partial class RMDeviceList : UserControl
    {
        public RMDeviceList()
        {
            InitializeComponent();
        }
    }
}
