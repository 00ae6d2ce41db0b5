/*
 * Partial WPF class whose constructor only loads the XAML-declared content of this RMSetEditor
 * view.
 */
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.SetLibrary;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    public partial class DigitalRXGroupList : RMSetEditor
    {
        public DigitalRXGroupList()
        {
            InitializeComponent();
        }
    }
}
