/*
 * Event data whose one data-contract member is a list of firmware/codeplug pair package file
 * infos; the constructor leaves it null until a caller sets it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    [Serializable]
    [DataContract]
    public class PcrfwPackageRegistryInfoEventArgs : EventArgs
    {
        [DataMember]
        public List<PCRFirmwareCodeplugPairPackageFileInfo> PCR_FW_CP_REGISTRY_INFOS { get; set; }
        public PcrfwPackageRegistryInfoEventArgs()
        {
            
        }
    }
}
