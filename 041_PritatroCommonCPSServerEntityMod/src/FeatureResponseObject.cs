/*
 * Same shape as the request wrapper but for capability response bytes, again stamping each new
 * instance with an ID from the local clock.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [DataContract(IsReference = true)]
    [Serializable]
    public class FeatureResponseObject
    {
        [DataMember]
        public byte[] capabilityResponse { get; set; }

        [DataMember]
        public string uniqueID { get; set; }

        public FeatureResponseObject(byte[] capResponse)
        {
            capabilityResponse = capResponse;
            // A deserialized instance keeps the ID that was sent, because the data-contract
            // serializer does not run this constructor.
            uniqueID = DateTime.Now.Ticks.ToString("x", CultureInfo.InvariantCulture);
        }
    }
}
