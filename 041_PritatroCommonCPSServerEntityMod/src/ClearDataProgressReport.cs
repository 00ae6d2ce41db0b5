/*
 * Pairs one overall ClearDataStatus with a list of per-type ClearDataInfo entries to report how a
 * data clear is going.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [DataContract(IsReference = true), Serializable]
    public class ClearDataProgressReport
    {
        [DataMember]
        public ClearDataStatus CurrentStatus { get; set; }
        [DataMember]
        public List<ClearDataInfo> ProgressList { get; set; }

        /// <summary>
        /// Starts as Initialized with an empty, non-null list, so callers can add entries at once.
        /// </summary>
        public ClearDataProgressReport()
        {
            CurrentStatus = ClearDataStatus.Initialized;
            ProgressList = new List<ClearDataInfo>();

        }
    }
}
