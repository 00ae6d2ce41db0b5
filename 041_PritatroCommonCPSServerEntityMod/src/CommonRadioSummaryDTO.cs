using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Summary of a device of the common ("Common" PAC) family: the fields the device row shows on
    /// top of the shared radio summary.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class CommonRadioSummaryDTO : RadioSummaryDTO
    {
        [DataMember]
        public string IMEI { get; set; }

        [DataMember]
        public string ProductIdentifier { get; set; }

        [DataMember]
        public bool? IsStaged { get; set; }

        /// <summary>
        /// The device's application licenses as XML.
        /// </summary>
        [DataMember]
        public string AppCFS { get; set; }

        [DataMember]
        public string HomeSetPackageName { get; set; }

        /// <summary>
        /// The device's application settings; the device row lists them as its app files.
        /// </summary>
        [DataMember]
        public string AppSetting { get; set; }
    }
}
