using System.Windows;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// The device list of the single radio operation views: a grid that its view finds by the
    /// name "dgrDevices" to hook its selection.
    /// </summary>
    public class RMDeviceList : UserControl
    {
        public RMDeviceList()
        {
            var grid = new RMDataGrid();
            NameScope.SetNameScope(this, new NameScope());
            RegisterName("dgrDevices", grid);
            Content = grid;
        }
    }
}
