using Pritatro.CommonCPS.RadioManagement.UIModels.Interface;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Adds Bluetooth sensor files through the shared add-sets flow; both collections start null
    /// until assigned.
    /// </summary>
    public class AddBSContext : AddSetsContext
    {
        /// <summary>
        /// ObservableCollection for list of BluetoothSensorFiles.
        /// </summary>
        public ObservableCollection<BluetoothSensorFile> BSCollection
        {
            get;
            set;
        }

        /// <summary>
        /// List of selected BluetoothSensorFiles.
        /// </summary>
        public ObservableCollection<BluetoothSensorFile> SelectedBSs
        {
            get;
            set;
        }
    }
}
