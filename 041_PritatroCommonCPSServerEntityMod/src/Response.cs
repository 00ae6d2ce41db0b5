/*
 * Response envelopes that pair a list of details with shared metadata. Response holds Total,
 * Count, Offset and Size as strings. Each subclass adds one list, created empty in its
 * constructor, and renames it on the wire to Groups, Jobs or Radios; JobDetails keeps its own
 * name. EnumeratedDetailResponse does not inherit Response, so it carries no metadata, only
 * key-value string pairs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [DataContract]
    [Serializable]
    public class Response
    {

        /// <summary>
        /// All four values are strings, so whoever fills them must format any numbers. A default
        /// instance leaves all four null.
        /// </summary>
        [DataMember]
        public string Total { get; set; }

        [DataMember]
        public string Count { get; set; }

        [DataMember]
        public string Offset { get; set; }

        [DataMember]
        public string Size { get; set; }

    }

    [DataContract]
    [Serializable]
    public class GroupDetailResponse : Response
    {
        /// <summary>
        /// Each subclass list exists only after direct construction. DataContractSerializer does
        /// not run these constructors, so a message that omits the list deserializes it to null.
        /// </summary>
        public GroupDetailResponse()
        {
            this.GroupDetails = new List<GroupDetail>();
        }
        [DataMember(Name = "Groups")]
        public List<GroupDetail> GroupDetails { get; set; }
    }

    [DataContract]
    [Serializable]
    public class JobContainerResponse : Response
    {
        public JobContainerResponse()
        {
            this.JobContainerDetails = new List<JobContainerDetail>();
        }
        [DataMember(Name = "Jobs")]
        public List<JobContainerDetail> JobContainerDetails { get; set; }
    }

    [DataContract]
    [Serializable]
    public class JobDetailResponse : Response
    {
        public JobDetailResponse()
        {
            this.JobDetails = new List<JobDetail>();
        }
        [DataMember]
        public List<JobDetail> JobDetails { get; set; }
    }

    [DataContract]
    [Serializable]
    public class RadioDetailResponse : Response
    {
        public RadioDetailResponse()
        {
            this.RadioDetails = new List<RadioDetail>();
        }
        [DataMember(Name = "Radios")]
        public List<RadioDetail> RadioDetails { get; set; }
    }

    [DataContract]
    [Serializable]
    public class EnumeratedDetailResponse
    {
        public EnumeratedDetailResponse()
        {
            Details = new List<EnumeratedDetail>();
        }
        [DataMember(Name = "KeyValuePairs")]
        public List<EnumeratedDetail> Details { get; set; }
    }

    [DataContract]
    [Serializable]
    public class EnumeratedDetail
    {
        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public string Value { get; set; }
    }
}
