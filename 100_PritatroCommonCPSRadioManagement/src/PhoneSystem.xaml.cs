/*
 * Code-behind for a XAML editor; the other partial half is generated from the markup.
 */
using Pritatro.CommonCPS.RadioManagement;
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for PhoneSystem.xaml
    /// </summary>
    public partial class PhoneSystem : RMSetEditor
    {
        public PhoneSystem()
        {
            // Loads that markup into this instance.
            InitializeComponent();
        }
    }
}
