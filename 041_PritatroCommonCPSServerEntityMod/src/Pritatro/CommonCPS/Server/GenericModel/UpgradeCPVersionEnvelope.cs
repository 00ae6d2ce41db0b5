/*
 * Request and reply types for an upgrade to NewCPVersion. The input carries one Radio paired with
 * its Codeplug, a Configuration and the target version string. The result returns property values
 * keyed by name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.Server.GenericModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class InputOfUpgradeCPVersion
    {
        public InputOfUpgradeCPVersion() { }

        /// <summary>
        /// KeyValuePair is a struct, so an unset EMRadio is never null itself; instead it holds
        /// null for both the Radio and the Codeplug.
        /// </summary>
        [DataMember]
        public KeyValuePair<Radio, Codeplug> EMRadio
        {
            get;
            set;
        }

        [DataMember]
        public Configuration EMConfiguration
        {
            get;
            set;
        }

        [DataMember]
        public string NewCPVersion
        {
            get;
            set;
        }
    }

    [Serializable]
    [DataContract(IsReference = true)]
    public class ResultOfUpgradeCPVersion
    {
        public ResultOfUpgradeCPVersion(){}

        /// <summary>
        /// The values are typed object, so DataContractSerializer can write them only when their
        /// runtime types are known to it.
        /// </summary>
        [DataMember]
        public Dictionary<string, object> PropertiesNeedUpdated
        {
            get;
            set;
        }
    }
}
