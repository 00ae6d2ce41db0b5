/*
 * WPF code-behind that only loads its XAML layout when constructed.
 */
using System.Windows;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// SignalingSystems.xaml 的交互逻辑
    /// </summary>
    public partial class SignalingSystems : RMSetEditor
    {
        public SignalingSystems()
        {
            // Creates the controls the XAML declares.
            InitializeComponent();
        }
    }
}
