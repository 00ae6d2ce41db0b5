/*
 * A data-contract summary of a Matrix radio that adds codeplug and radio fields to RadioSummary.
 * Each property carries a SummaryFieldDefinition that names a field and an entity type. Most name
 * MatrixCodeplug or MatrixRadio, while CodeplugPassword names Codeplug and RegionName names Radio.
 * The only logic is ToString, which formats a fixed set of identifying fields, some of them
 * inherited from RadioSummary.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// IsReference makes the serializer write each instance once and refer back to it by id, so
    /// shared or cyclic references keep their identity.
    /// </summary>
    [DataContract(IsReference = true)]
    [Serializable()]
    public class MatrixRadioSummary : RadioSummary
    {
        /// <summary>
        /// Most value-type fields here are nullable, so an absent source value stays null instead
        /// of becoming zero or false; PCRDeviceCertificatesCount and Provisioned are the
        /// exceptions.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("RadioId", typeof(MatrixCodeplug))]
        public int? RadioId { get; set; }

        [DataMember]
        [SummaryFieldDefinition("CAI", typeof(MatrixCodeplug))]
        public int? CAI { get; set; }

        [DataMember]
        [SummaryFieldDefinition("FiveToneId", typeof(MatrixCodeplug))]
        public string FiveToneId { get; set; }

        /// <summary>
        /// PCRPasswordPolicy is not nullable, so an unset policy reads as the enum's zero value.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("PasswordPolicy", typeof(MatrixCodeplug))]
        public PCRPasswordPolicy PasswordPolicy { get; set; }
        
        /// <summary>
        /// The only field whose definition names the base Codeplug type rather than MatrixCodeplug.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("CodeplugPassword", typeof(Codeplug))]
        public string CodeplugPassword { get; set; }
        
        [DataMember]
        [SummaryFieldDefinition("MaxAttempts", typeof(MatrixCodeplug))]
        public int? MaxAttempts { get; set; }

        /// <summary>
        /// Its definition names MatrixRadio rather than the codeplug, as do PhysicalSerialNumber,
        /// TanapaNo, Imei and the other radio-level fields.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("PasswordRemainAttempts", typeof(MatrixRadio))]
        public int? PasswordRemainAttempts { get; set; }

        [DataMember]
        [SummaryFieldDefinition("SubscriberIP", typeof(MatrixCodeplug))]
        public string SubscriberIP { get; set; }

        /// <summary>
        /// SubscriberPort is an int?, while MasterUDPPort and DMR3ControllerUDPPort below are
        /// strings, so ports are neither parsed nor range-checked here.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("SubscriberPort", typeof(MatrixCodeplug))]
        public int? SubscriberPort { get; set; }
        
        [DataMember]
        [SummaryFieldDefinition("AccessoryIP", typeof(MatrixCodeplug))]
        public string AccessoryIP { get; set; }

        [DataMember]
        [SummaryFieldDefinition("WAVEUSERID", typeof(MatrixCodeplug))]
        public string WAVEUSERID { get; set; }
        
        [DataMember]
        [SummaryFieldDefinition("WAVEACTIVATIONCODE", typeof(MatrixCodeplug))]
        public string WAVEACTIVATIONCODE { get; set; }

        [DataMember]
        [SummaryFieldDefinition("WAVEUSERPASSWORD", typeof(MatrixCodeplug))]
        public string WAVEUSERPASSWORD { get; set; }

        [DataMember]
        [SummaryFieldDefinition("BluetoothEnable", typeof(MatrixCodeplug))]
        public bool? BluetoothEnable { get; set; }

        [DataMember]
        [SummaryFieldDefinition("RadioIdCAIEanble", typeof(MatrixCodeplug))]
        public bool? RadioIdCAIEanble { get; set; }

        [DataMember]
        [SummaryFieldDefinition("SecondaryPackageVersion", typeof(MatrixCodeplug))]
        public string SecondaryPackageVersion { get; set; }
        [DataMember]
        [SummaryFieldDefinition("LinkType", typeof(MatrixCodeplug))]
        public LinkType? LinkType { get; set; }
        [DataMember]
        [SummaryFieldDefinition("MasterIP", typeof(MatrixCodeplug))]
        public string MasterIP { get; set; }
        [DataMember]
        [SummaryFieldDefinition("MasterUDPPort", typeof(MatrixCodeplug))]
        public string MasterUDPPort { get; set; }
        [DataMember]
        [SummaryFieldDefinition("AuthenticationKey", typeof(MatrixCodeplug))]
        public string AuthenticationKey { get; set; }
        /// <summary>
        /// Its definition names the base Radio type. ToString prints the enum member name, or
        /// nothing when the value is null.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("RegionName", typeof(Radio))]
        public RegionName? RegionName { get; set; }
        [DataMember]
        [SummaryFieldDefinition("DMR3ControllerIP", typeof(MatrixCodeplug))]
        public string DMR3ControllerIP { get; set; }
        [DataMember]
        [SummaryFieldDefinition("DMR3ControllerUDPPort", typeof(MatrixCodeplug))]
        public string DMR3ControllerUDPPort { get; set; }
        [DataMember]
        [SummaryFieldDefinition("DMR3NetworkID", typeof(MatrixCodeplug))]
        public string DMR3NetworkID { get; set; }
        [DataMember]
        [SummaryFieldDefinition("LanguageSetting", typeof(MatrixCodeplug))]
        public string LanguageSetting { get; set; }
        [DataMember]
        [SummaryFieldDefinition("VASetting", typeof(MatrixCodeplug))]
        public string VASetting { get; set; }

        [DataMember]
        [SummaryFieldDefinition("PhysicalSerialNumber", typeof(MatrixRadio))]
        public string PhysicalSerialNumber { get; set; }
        [DataMember]
        [SummaryFieldDefinition("FirmwareType", typeof(MatrixCodeplug))]
        public string FirmwareType { get; set; }
        [DataMember]
        [SummaryFieldDefinition("TanapaNo", typeof(MatrixRadio))]
        public string TanapaNo { get; set; }
        [DataMember]
        [SummaryFieldDefinition("CFSHardwareID", typeof(MatrixRadio))]
        public string CFSHardwareID { get; set; }
        /// <summary>
        /// Non-nullable, so a summary built without this value reports 0 certificates.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("PCRDeviceCertificatesCount", typeof(MatrixCodeplug))]
        public int PCRDeviceCertificatesCount { get; set; }        
        /// <summary>
        /// Non-nullable, so it is false when never set.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("Provisioned", typeof(MatrixRadio))]
        public bool Provisioned { get; set; }
        [DataMember]
        [SummaryFieldDefinition("BpEsn", typeof(MatrixRadio))]
        public string BpEsn { get; set; }
        [DataMember]
        [SummaryFieldDefinition("CallerAlias", typeof(MatrixCodeplug))]
        public string CallerAlias { get; set; }
        /// <summary>
        /// A single nullable byte, so it holds null or a value from 0 to 255.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("WDate", typeof(MatrixRadio))]
        public byte? WDate { get; set; }
        [DataMember]
        [SummaryFieldDefinition("Imei", typeof(MatrixRadio))]
        public string Imei { get; set; }
        [DataMember]
        [SummaryFieldDefinition("Imei2", typeof(MatrixRadio))]
        public string Imei2 { get; set; }
        [DataMember]
        [SummaryFieldDefinition("RadioPrimaryMDCID", typeof(MatrixCodeplug))]
        public string RadioPrimaryMDCID { get; set; }

        /// <summary>
        /// Uses the invariant culture so the text does not change with the server locale. It mixes
        /// fields of this class (TanapaNo, RegionName) with ones inherited from RadioSummary.
        /// string.Format prints a null argument as empty text, so with RadioAlias null the output
        /// reads "RadioAlias: ," followed by the next label.
        /// </summary>
        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, 
                "SerialNumber: {0}, RadioAlias: {1}, ModelNumber: {2}, TanapaNumer: {3}, " +
                "ProductFamily: {4}, CodeplugVersion: {5}, Region: {6}"
                , SerialNumber, RadioAlias, ModelNumber, TanapaNo, ProductFamily, 
                CodeplugVersion, RegionName);
        }
    }
}
