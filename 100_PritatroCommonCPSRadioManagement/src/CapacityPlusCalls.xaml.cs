/*
 * Code-behind for the CapacityPlusCalls view, an RMSetEditor subclass with no logic beyond its
 * markup.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for CapacityPlusCalls.xaml
    /// </summary>
    public partial class CapacityPlusCalls : RMSetEditor
    {
        public CapacityPlusCalls()
        {
            // Loads CapacityPlusCalls.xaml before anything touches its named elements.
            InitializeComponent();
        }
    }
}
