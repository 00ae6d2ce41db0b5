/*
 * Event data pairing a file path with an analysis result of package file info and package. Both
 * are data-contract members, and the parameterless constructor leaves them unset.
 */
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    [Serializable]
    [DataContract]
    public class PcrFirmwareAnalysisEventArgs : EventArgs
    {
        [DataMember]
        public string FilePath { get; set; }

        [DataMember]
        public KeyValuePair<PackageFileInfo, Package> AnalysisResult { get; set; }

        public PcrFirmwareAnalysisEventArgs()
        {

        }
    }
}
