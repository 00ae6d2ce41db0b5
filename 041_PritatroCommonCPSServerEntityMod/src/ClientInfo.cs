/*
 * Describes the calling client as a data contract: a base type with client type, version, id, PAC
 * identifier and agency id, and subclasses that the KnownType attributes let a
 * DataContractSerializer send wherever a ClientInfo is declared. DPInfo adds connection, PN and
 * system fields, while JPInfo and RMCInfo add no members.
 */
#region using

using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Pritatro.CommonCPS.Server;
using Pritatro.CommonCPS.Server.CommonDBConstants;

#endregion

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)] 
    [KnownType(typeof(DPInfo))]
    [KnownType(typeof(JPInfo))]
    [KnownType(typeof(RMCInfo))]
    public class ClientInfo
    {
        [DataMember]
        public ClientType ClientType { get; set; }
        [DataMember]
        public ClientVersion ClientVersion { get; set; }
        [DataMember]
        public string ClientId { get; set; }
        [DataMember]
        public PacIdentifier Pac { get; set; }
        /// <summary>
        /// The initializer gives newly constructed objects an empty string instead of null.
        /// DataContractSerializer does not run initializers when it deserializes, so a message that
        /// omits this member can still yield null.
        /// </summary>
        [DataMember]
        public string AgencyId { get; set; } = string.Empty;
    }
}

namespace Pritatro.CommonCPS.Server.EntityModel
{
    #region using

    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Security.Cryptography;
    using System.Xml.Serialization;

    using Pritatro.CommonCPS.Server;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    using System.ServiceModel.Configuration;


    #endregion

    [Serializable]
    [DataContract(IsReference = true)]
    public class DPInfo : ClientInfo
    {
        /// <summary>
        /// Held as a plain int rather than the ConnectionMethod enum, so any integer value is
        /// accepted.
        /// </summary>
        [DataMember]
        public int ConnectionMethod { get; set; }

        [DataMember]
        public Boolean WorkWithPn { get; set; }

        /// <summary>
        /// These fields are nullable, so "not set" stays distinct from a real zero or an empty
        /// GUID.
        /// </summary>
        [DataMember]
        public Guid? HomeGroupUuid { get; set; }

        [DataMember]
        public int? SystemID { get; set; }

        [DataMember]
        public int? SystemType { get; set; }

        [DataMember]
        public int? CnvGroupNumber { get; set; } 
    }

    public class JPInfo : ClientInfo
    {
    }

    public class RMCInfo : ClientInfo
    {
    }
}
