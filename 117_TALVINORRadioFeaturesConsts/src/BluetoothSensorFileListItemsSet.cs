using System;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// This class contains the configuration parameter constant values for Bluetooth Sensor File List Items Set
    /// </summary>
    [Serializable]
    public static class BluetoothSensorFileListItemsSet
    {
        /// <summary>
        /// FID for the File Name
        /// </summary>
        public const string FileName = "FileName";

        /// <summary>
        /// FID for the File Size
        /// </summary>
        public const string FileSize = "BSFileSize";
    }
}
