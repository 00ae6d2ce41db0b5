/*
 * Code-behind for a WPF view derived from RMSetEditor; it adds no logic, so its content comes from
 * the paired XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for DMR3ChannelPlanList.xaml
    /// </summary>
    public partial class DMR3ChannelPlanList : RMSetEditor
    {
        public DMR3ChannelPlanList()
        {
            InitializeComponent();
        }
    }
}
