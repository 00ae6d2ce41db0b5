/*
 * Extends the configuration summary with three serialized values taken from the original radio: a
 * model number string, a flash code byte array and a CFS string.
 */
#region using

using Pritatro.CommonCPS.Server;
using Pritatro.CommonCPS.Server.CommonDBConstants;

using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

#endregion

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class APXConfigurationViewSummary
        : ConfigurationViewSummary
    {
        [DataMember]
        public string OriginalModelNumber { get; set; }

        [DataMember]
        public byte[] OriginalFlashCode { get; set; }

        [DataMember]
        public string Original_CFS { get; set; }
    }
}
