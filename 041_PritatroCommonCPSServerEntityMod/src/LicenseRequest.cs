using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// The class is a DataContract, but no member has DataMember, so DataContractSerializer sends
    /// none of these values.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class LicenseRequest
    {
        public int Count { get; set; }
        /// <summary>
        /// Defaults to empty rather than null.
        /// </summary>
        public string RadioSN { get; set; } = string.Empty;
        public string ComputerName { get; set; } = string.Empty;
        public string ActivationId { get; set; }
        public string ProductID { get; set; }
    }
    /// <summary>
    /// Not marked as a data contract.
    /// </summary>
    public class LicenseFeature
    {
        public string ActivationID { get; set; }

        /// <summary>
        /// How many activations for the activationId
        /// </summary>
        public int FeatureCount { get; set; }

        /// <summary>
        /// the product name. if Item Size is 0 display com name in the network computer
        /// </summary>
        public string FeatureName { get; set; }
    }
}
