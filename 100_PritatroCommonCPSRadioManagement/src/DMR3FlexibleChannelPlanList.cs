/*
 * Partial WPF class that joins with its XAML to form an RMSetEditor view, adding nothing beyond
 * construction.
 */
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls;


namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for DMR3FlexibleChannelPlanList.xaml
    /// </summary>
    public partial class DMR3FlexibleChannelPlanList : RMSetEditor
    {
        public DMR3FlexibleChannelPlanList()
        {
            // InitializeComponent is generated from the XAML and builds the element tree for this
            // instance.
            InitializeComponent();
        }
    }
}
