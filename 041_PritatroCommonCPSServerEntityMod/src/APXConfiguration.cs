/*
 * Carries the APX-specific values of a configuration on top of the Configuration base type,
 * serialized as a reference-tracking data contract. Many fields mirror APXCodeplug settings. Radio
 * systems and data profiles, however, are held as single strings rather than child lists, and some
 * values that are nullable on the codeplug are plain value types here.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.EntityModel.DefineAttributes;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public partial class APXConfiguration : Configuration
    {
        public APXConfiguration()
        {
        }

        [DataMember]
        public string RadioSystems { get; set; }

        [DataMember]
        public string DataProfiles { get; set; }

        [DataMember]
        public byte[] AstroEnableFlashCode { get; set; }

        [DataMember]
        public byte[] AstroPurchasedFlashCode { get; set; }

        [DataMember]
        public Nullable<bool> RadioAliasEnable { get; set; }

        [DataMember]
        public Nullable<bool> OtarEnable { get; set; }

        [DataMember]
        public Nullable<bool> AstroOtarEnable { get; set; }

        [DataMember]
        public Nullable<int> SecureOperation { get; set; }

        [DataMember]
        public Nullable<int> BluetoothDunPeerIpAssignmentType { get; set; }

        [DataMember]
        public Nullable<bool> BluetoothEnable { get; set; }

        /// <summary>
        /// UserNameDisplayTextSize, UserLoginUnitIDTextSize and UserLoginUnitIDEnable are not
        /// nullable here, though they are on APXCodeplug. A null copied from a codeplug therefore
        /// needs a chosen default, and unset values read as 0 or false.
        /// </summary>
        [DataMember]
        public Int32 UserNameDisplayTextSize { get; set; }

        [DataMember]
        public Int32 UserLoginUnitIDTextSize { get; set; }

        [DataMember]
        public Boolean UserLoginUnitIDEnable { get; set; }

        [DataMember]
        public Nullable<Guid> LanguagePackUuid { get; set; }

        [DataMember]
        public Nullable<int> LanguageIndex { get; set; }

        [DataMember]
        public Nullable<bool> AllowInvalidFrequency { get; set; }

        [DataMember]
        public string RecSetCounts { get; set; }

        [DataMember]
        public Nullable<int> OwnerAdvKeyType { get; set; }

        [DataMember]
        public Nullable<int> HomeSystemId { get; set; }

        [DataMember]
        public Nullable<int> OwnerWacnId { get; set; }

        /// <summary>
        /// OriginalModelNumber, OriginalFlashCode and Original_CFS are stored apart from the
        /// current flash code fields, and nothing in this class fills them.
        /// </summary>
        [DataMember]
        public string OriginalModelNumber { get; set; }

        [DataMember]
        public byte[] OriginalFlashCode { get; set; }

        [DataMember]
        public string Original_CFS { get; set; }

        [DataMember]
        public string UsedPCIs { get; set; }
    }
}
