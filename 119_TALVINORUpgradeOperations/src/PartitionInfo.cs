using System;

namespace TALVINOR.Upgrade.Operations
{
    /// <summary>
    /// Partition Information
    /// </summary>
    class PartitionInfo
    {
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// StartIshType
        /// </summary>
        public UInt16 StartIshType { get; set; }

        /// <summary>
        /// EndIshType
        /// </summary>
        public UInt16 EndIshType { get; set; }

        /// <summary>
        /// common path
        /// </summary>
        public string CommonPath { get; set; }

        /// <summary>
        /// constructor method
        /// </summary>
        public PartitionInfo()
        {

        }
    }
}
