using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Base of the user controls whose content is a XamGrid (e.g. RMZoneList1).
    /// </summary>
    public class XamGridContainer : UserControl
    {
    }
}
