/*
 * Sets up a paged package view cache for Bluetooth sensor files by passing the BluetoothSensorFile
 * package type and an optional filter to the shared package base.
 */
namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    using System; 
    using System.Data.Linq;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using ViewCache;
    using Server.CommonDBConstants;

    public class BluetoothSensorFileViewCache : PackageViewCache<BluetoothSensorFile>
    {
        /// <summary>
        /// Package Type Bluetooth
        /// </summary>
        public BluetoothSensorFileViewCache(IFilter<BluetoothSensorFile> filter = null)
            : base(PackageType.BluetoothSensorFile, filter)
        { }
    }
}
