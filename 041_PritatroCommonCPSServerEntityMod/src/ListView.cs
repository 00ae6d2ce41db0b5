/*
 * Wrapper types that nest the output model. A GroupResources holds one GroupDetail, whose radios
 * sit in RadioResources of RadioDetail. Each RadioDetail nests JobContainerResources of
 * JobContainerDetail, which nests JobDetailResources of JobDetail. Each list wrapper pairs its
 * items with a list of URL strings, and DataMember names rename the item properties on the wire.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [DataContract]
    [Serializable]
    public class JobDetailResources
    {
        [DataMember]
        public List<string> Urls { get; set; }

        [DataMember(Name = "Items")]
        public List<JobDetail> Jobs { get; set; }
    }

    [DataContract]
    [Serializable]
    public class JobContainerResources
    {
        [DataMember]
        public List<string> Urls { get; set; }

        [DataMember(Name = "Items")]
        public List<JobContainerDetail> Jobs { get; set; }
    }

    [DataContract]
    [Serializable]
    public class GroupResources
    {
        [DataMember]
        public string Url { get; set; }

        /// <summary>
        /// Unlike the other wrappers, Items here is a single GroupDetail and Url is a single
        /// string, not lists.
        /// </summary>
        [DataMember(Name = "Items")]
        public GroupDetail GroupDetail { get; set; }
    }

    [DataContract]
    [Serializable]
    public class RadioResources
    {
        [DataMember]
        public List<string> Urls { get; set; }

        [DataMember(Name = "Items")]
        public List<RadioDetail> Radios { get; set; }
    }

    [DataContract]
    [Serializable]
    public class GroupDetail
    {
        [DataMember]
        public string GroupName { get; set; }

        [DataMember]
        public string Link { get; set; }

        [DataMember(Name = "Radios")]
        public RadioResources RadioResources { get; set; }
    }
}
