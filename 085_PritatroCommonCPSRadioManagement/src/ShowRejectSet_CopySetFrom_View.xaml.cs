/*
 * Code-behind for the popup that reports sets rejected during a copy-set-from operation. It only
 * loads the XAML, while the warning text, button visibility and continue command are in
 * ShowRejectSet_CopySetFrom_ViewModel.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using System.Windows;
using System.Windows.Controls;
namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// ShowRejectSet_CopySetFrom_View.xaml 的交互逻辑
    /// </summary>
    public partial class ShowRejectSet_CopySetFrom_View : UserControl
    {
        public ShowRejectSet_CopySetFrom_View()
        {
            InitializeComponent();
        }
    }
}
