/*
 * Extends RadioSummary with identifier, manufacturer, staging and app-setting values that are
 * serialized to clients but marked NotMapped, so Entity Framework gives them no column and a
 * loaded summary has them null until code fills them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class CommonRadioSummary : RadioSummary
    {
        [NotMapped]
        [DataMember]
        public string IMEI { get; set; }

        [NotMapped]
        [DataMember]
        public string ProductIdentifier { get; set; }

        [NotMapped]
        [DataMember]
        public string ManufacturerName { get; set; }

        [NotMapped]
        [DataMember]
        public string HomeSetPackageName { get; set; }

        [NotMapped]
        [DataMember]
        public bool? IsStaged { get; set; }

        [NotMapped]
        [DataMember]
        public string AppCFS { get; set; }

        [NotMapped]
        [DataMember]
        public string AppSetting { get; set; }
    }
}
