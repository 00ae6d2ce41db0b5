/*
 * Firmware package entity with a name, description, version, target model number, supported-device
 * value and a device configuration version. It also holds the TELTERA codeplugs that reference it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Firmware package, referenced by TELTERA codeplugs through TELTERAFirmwareUuid.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference = true)]
    public class TELTERAFirmware : TELTERAPackage
    {
        public TELTERAFirmware()
        {
            TELTERACodeplugs = new List<TELTERACodeplug>();
        }

        [DataMember]
        public string PackageName { get; set; }

        [DataMember]
        public string PackageDescription { get; set; }

        [DataMember]
        public string PackageVersion { get; set; }

        [DataMember]
        public int? ReferenceCount { get; set; }

        [DataMember]
        public string ModelNumber { get; set; }

        /// <summary>
        /// A non-nullable int, so it is 0 when unset, while ReferenceCount above is nullable.
        /// </summary>
        [DataMember]
        public int SupportedDevices { get; set; }

        /// <summary>
        /// The lower-case name is kept as declared; DataMember without a Name serializes it under
        /// that same name.
        /// </summary>
        [DataMember]
        public String supportDevCfgVer { get; set; }

        [DataMember]
        public virtual List<TELTERACodeplug> TELTERACodeplugs { get; set; }
    }
}
