/*
 * WPF user control whose code only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public partial class ArchiveProtectionReminderView : UserControl
    {
        public ArchiveProtectionReminderView()
        {
            // Without this call the markup never loads and the control stays empty.
            InitializeComponent();
        }
    }
}
