/*
 * Returns a radio summary together with feature changes, split into created, removed and updated
 * RadioFeatureSummary lists plus an optional group Guid.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.EntityModel;

namespace EntityModel.GenericModel
{
    [Serializable()]
    [DataContract]
    public class CFSUpdateResult
    {
        [DataMember]
        public RadioSummaryDTO RadioSummary { get; set; }
        [DataMember]
        public RadioFeatureObjs RadioFeatureObjs { get; set; }
    }

    [Serializable()]
    [DataContract]
    public class RadioFeatureObjs
    {
        /// <summary>
        /// No constructor creates these three lists, so each one is null until assigned, not empty.
        /// </summary>
        [DataMember]
        public List<RadioFeatureSummary> CreatedList { get; set; }
        [DataMember]
        public List<RadioFeatureSummary> RemovedList { get; set; }
        [DataMember]
        public List<RadioFeatureSummary> UpdatedList { get; set; }
        /// <summary>
        /// This is nullable, so "no value" is null rather than Guid.Empty.
        /// </summary>
        [DataMember]
        public Guid? GroupUUID { get; set; }
    }
}
