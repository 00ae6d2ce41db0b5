/*
 * Code-behind for a user control; its constructor only loads the XAML-defined content through
 * InitializeComponent, and the class adds no other members or behaviour.
 */
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Interaction logic for SROErrorMessageView.xaml
    /// </summary>
    public partial class SROErrorMessageView : UserControl
    {
        public SROErrorMessageView()
        {
            InitializeComponent();
        }
    }
}
