using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for PhoneCalls.xaml
    /// </summary>
    public partial class PhoneCalls : RMSetEditor
    {
        /// <summary>
        /// Builds the phone call entry panel from XAML; its x:Name values tie editors to settings.
        /// </summary>
        public PhoneCalls()
        {
            InitializeComponent();
        }
    }
}
