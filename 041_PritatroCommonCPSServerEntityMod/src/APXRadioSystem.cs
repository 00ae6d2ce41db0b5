/*
 * Holds one radio system entry of an APX codeplug, tied to it by CodeplugUuid and the APXCodeplug
 * navigation property, with identifiers, type, subtype, name and flags as data members. Most
 * values are nullable so unset entries stay null; ExpandedMDCIDRange is a plain bool that defaults
 * to false.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class APXRadioSystem : IEntity
    {
        /// <summary>
        /// Starts ShuffeledBandPlan at false, so an instance built with new has a value there
        /// instead of null. Other nullable members stay null until assigned.
        /// </summary>
        public APXRadioSystem()
        {
            this.ShuffeledBandPlan = false;
        }
        [DataMember]
        public Nullable<Guid> CodeplugUuid { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public Nullable<AstroSystemType> SystemType { get; set; }

        [DataMember]
        public Nullable<AstroSystemSubType> SystemSubType { get; set; }

        [DataMember]
        public Nullable<int> RadioId { get; set; }

        [DataMember]
        public Nullable<int> SystemId { get; set; }

        [DataMember]
        public string SystemName { get; set; }

        [DataMember]
        public Nullable<bool> ShuffeledBandPlan { get; set; }

        [DataMember]
        public Nullable<int> CoverageType { get; set; }

        [DataMember]
        public Nullable<int> WacnId { get; set; }

        [DataMember]
        public Nullable<int> CnvGroupNumber { get; set; }

        [DataMember]
        public Nullable<int> OrderId { get; set; }

        [DataMember]
        public string SelectedDataProfileName { get; set; }

        /// <summary>
        /// The navigation is virtual so a proxy subclass can override it. With IsReference on the
        /// contract, a codeplug reached from several systems is serialized once and referenced
        /// after that.
        /// </summary>
        [DataMember]
        public virtual APXCodeplug APXCodeplug { get; set; }

        [DataMember]
        public string RefTrueRecordUUID { get; set; }

        [DataMember]
        public string RefTrueRecordUUID_FNE { get; set; }

        [DataMember]
        public bool ExpandedMDCIDRange { get; set; }

        [DataMember]
        public Nullable<bool> TrkSysFeaturesRadioInhibit_A8833 { get; set; }

        [DataMember]
        public Nullable<bool> FNE_AllowLegacySoftwareKey_RMOnlyField { get; set; }

    }
}
