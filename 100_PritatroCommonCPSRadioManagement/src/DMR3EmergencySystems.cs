/*
 * WPF view derived from RMSetEditor whose only code is the constructor that builds its
 * XAML-declared elements.
 */
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for DMR3EmergencySystems.xaml
    /// </summary>
    public partial class DMR3EmergencySystems : RMSetEditor
    {
        public DMR3EmergencySystems()
        {
            // Named XAML elements stay null until this call assigns them.
            InitializeComponent();
        }
    }
}
