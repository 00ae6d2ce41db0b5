/*
 * Code-behind for the profiles editor view; behaviour beyond layout loading lives in RMSetEditor.
 */
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for MandownProfiles.xaml
    /// </summary>
    public partial class MandownProfiles : RMSetEditor
    {
        /// <summary>
        /// Creates the controls declared in MandownProfiles.xaml when the view is constructed.
        /// </summary>
        public MandownProfiles() { InitializeComponent(); }
    }
}
