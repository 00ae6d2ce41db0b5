/*
 * Wraps a capability request as raw bytes for data-contract transfer and stamps each new instance
 * with an ID taken from the local clock.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [DataContract(IsReference = true)]
    [Serializable]
    public class FeatureRequestObject
    {
        [DataMember]
        public byte[] capabilityRequest { get; set; }

        [DataMember]
        public string uniqueID { get; set; }

        public FeatureRequestObject(byte[] capRequest)
        {
            capabilityRequest = capRequest;
            // Lowercase hex of DateTime.Now ticks; the invariant culture keeps the text the same
            // on every locale.
            uniqueID = DateTime.Now.Ticks.ToString("x", CultureInfo.InvariantCulture);
        }
    }
}
