using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// FirmwareUpgradeIncludeEqualEventArgs
    /// </summary>
    [Serializable()]
    [DataContract]
    public class FirmwareUpgradeIncludeEqualEventArgs : EventArgs
    {
        /// <summary>
        /// Init Instance.
        /// </summary>
        public FirmwareUpgradeIncludeEqualEventArgs(int productFamily, string modelNumber, string cfs)
        {
            // DataContractSerializer does not run this constructor when deserializing, so these
            // values then come only from the data members.
            ProductFamily = productFamily;
            ModelNumber = modelNumber;
            // IsIncludeEqual is not set here and stays false until a handler sets it.
            CFS = cfs;
        }
        /// <summary>
        /// Get & Set productFamily
        /// </summary>
        [DataMember]
        public int ProductFamily { get; set; }
        /// <summary>
        /// Get & Set modelNumber
        /// </summary>
        [DataMember]
        public string ModelNumber { get; set; }
        /// <summary>
        /// Get & Set cfs
        /// </summary>
        [DataMember]
        public string CFS { get; set; }
        /// <summary>
        /// Get & Set isIncludeEqual
        /// </summary>
        [DataMember]
        public bool IsIncludeEqual { get; set; }
    }
}
