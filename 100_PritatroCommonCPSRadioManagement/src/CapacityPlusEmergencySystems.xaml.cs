/*
 * Code-behind for the CapacityPlusEmergencySystems view, an RMSetEditor subclass whose constructor
 * only loads its markup.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for CapacityPlusEmergencySystems.xaml
    /// </summary>
    public partial class CapacityPlusEmergencySystems : RMSetEditor
    {
        public CapacityPlusEmergencySystems()
        {
            // Builds the element tree described in CapacityPlusEmergencySystems.xaml for this
            // instance.
            InitializeComponent();
        }
    }
}
