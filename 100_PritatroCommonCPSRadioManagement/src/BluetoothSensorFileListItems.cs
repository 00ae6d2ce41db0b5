/*
 * Only loads markup-declared content onto its RMSetEditor base.
 */
using System.Windows;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for BluetoothSensorFileListItems.xaml
    /// </summary>
    public partial class BluetoothSensorFileListItems : RMSetEditor
    {
        public BluetoothSensorFileListItems()
        {
            // Generated from the markup; named elements stay null until it runs.
            InitializeComponent();
        }
    }
}
