/*
 * Constructs an RMSetEditor subclass whose whole layout is declared in XAML.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for PhoneSystems.xaml
    /// </summary>
    public partial class PhoneSystems : RMSetEditor
    {
        public PhoneSystems()
        {
            // Without this call the editor would show no content.
            InitializeComponent();
        }
    }
}
