using System;
using System.Runtime.Serialization;


namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// TELTERAJsonFile is not among these known types, so it is accepted only where the base Package
    /// contract is used.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference = true)]
    [KnownType(typeof(TELTERAFirmware))]
    [KnownType(typeof(TELTERAProvisioning))]
    [KnownType(typeof(TELTERAHomeSet))]
    [KnownType(typeof(TELTERAApplication))]
    [KnownType(typeof(TELTERAApplicationShortcut))]
    [KnownType(typeof(TELTERAApplicationWidget))]  
    [KnownType(typeof(TELTERACertificate))]
    public class TELTERAPackage : Package
    {
        /// <summary>
        /// Nullable; null means no target device was set.
        /// </summary>
        [DataMember]
        public int? TargetDevice { get; set; }
    }
}
