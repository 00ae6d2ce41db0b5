using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// PcrfwPackageEventArgs
    /// </summary>
    [Serializable()]
    [DataContract]
    public class PcrfwPackageEventArgs : EventArgs
    {
        /// <summary>
        /// Get & Set pcrfwCprelationPackage
        /// </summary>
        [DataMember]
        public List<Package> PCR_FW_CP_Relations { get; set; }
        /// <summary>
        /// Get & Set packageFileInfoList
        /// </summary>
        [DataMember]
        public List<PackageFileInfo> PackageFileInfoList { get; set; }
    }
}
