using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel.GenericModel.ConfigurationArgs
{
    /// <summary>
    /// What to copy a configuration as: its new name, whether its sets are copied too (deep) and
    /// with which name suffix, and the shareable set types that are copied even when shared.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CopyConfigurationArg
    {
        [DataMember]
        public Guid ConfigurationUuid { get; set; }

        [DataMember]
        public string ProposedConfigName { get; set; }

        [DataMember]
        public string ProposedSetSuffix { get; set; }

        [DataMember]
        public bool IsDeep { get; set; }

        [DataMember]
        public HashSet<string> SharableSetTypes { get; set; }
    }
}
