/*
 * Plain data contracts for feature and entitlement records, marked for both DataContractSerializer
 * and [Serializable]. FeatureList and EntitlementList each pair a header with a list of items. The
 * header is a model number plus two flash codes. EntitlementResponseItem repeats those three
 * header values on every item. RegisteredDevices pairs a computer name with a serial number. No
 * type holds behaviour beyond constructors that copy arguments or set defaults.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract]
    public class FeatureItem
    {
        /// <summary>
        /// The expiration date is kept as a string rather than a DateTime, so nothing here parses
        /// or validates it.
        /// </summary>
        [DataMember]
        public String expirationDate { get; set; }

        [DataMember]
        public String featureName { get; set; }

        [DataMember]
        public String featureVersion { get; set; }

        [DataMember]
        public int featureCount { get; set; }

        [DataMember]
        public bool isPermanent { get; set; }

        [DataMember]
        public bool isUnlimited { get; set; }

        [DataMember]
        public String vendorString { get; set; }

        [DataMember]
        public string notice { get; set; }
    }

    [Serializable]
    [DataContract]
    public class TSFeature
    {
        [DataMember]
        public String featureName { get; set; }

        [DataMember]
        public String featureVersion { get; set; }

        [DataMember]
        public int featureCount { get; set; }

        [DataMember]
        public String activationID { get; set; }

        /// <summary>
        /// This is the only constructor. DataContractSerializer does not run constructors when it
        /// reads data, so deserialization still fills the four members without a parameterless one.
        /// </summary>
        public TSFeature(String name, String version, int count, String actID)
        {
            this.featureName = name;
            this.featureVersion = version;
            this.featureCount = count;
            this.activationID = actID;
        }
    }

    [Serializable]
    [DataContract]
    public class FeatureList
    {
        [DataMember]
        public String modelNumber { get; set; }

        [DataMember]
        public String currentFlashCode { get; set; }

        [DataMember]
        public String newFlashCode { get; set; }

        /// <summary>
        /// FeatureList has no constructor, so this list stays null until it is assigned or
        /// deserialized.
        /// </summary>
        [DataMember]
        public List<FeatureItem> features { get; set; }
    }

    [Serializable]
    [DataContract]
    public class EntitlementResponseItem
    {
        [DataMember]
        public String activationId { get; set; }

        [DataMember]
        public String expirationDate { get; set; }

        [DataMember]
        public bool isPermanent { get; set; }

        [DataMember]
        public String productName { get; set; }

        [DataMember]
        public String productVersion { get; set; }

        [DataMember]
        public int availableCount { get; set; }

        [DataMember]
        public int totalCount { get; set; }

        [DataMember]
        public String modelNumber { get; set; }

        [DataMember]
        public String currentFlashCode { get; set; }

        [DataMember]
        public String newFlashCode { get; set; }

        [DataMember]
        public bool isFNP { get; set; }

        [DataMember]
        public string notice { get; set; }

        /// <summary>
        /// Copies the twelve arguments one-to-one onto the properties. None is checked, so null
        /// strings and negative counts are stored as given.
        /// </summary>
        public EntitlementResponseItem(String actId, 
                                       String expireDate, 
                                       bool isPerm,
                                       String prodName,
                                       String prodVersion,
                                       int availCount,
                                       int totCount,
                                       String modelNum,
                                       String currFlashCd,
                                       String newFlashCd,
                                       bool isFNPType,
                                       string noticeParam)
        {
            this.activationId = actId;
            this.expirationDate = expireDate;
            this.isPermanent = isPerm;
            this.productName = prodName;
            this.productVersion = prodVersion;
            this.availableCount = availCount;
            this.totalCount = totCount;
            this.modelNumber = modelNum;
            this.currentFlashCode = currFlashCd;
            this.newFlashCode = newFlashCd;
            this.isFNP = isFNPType;
            this.notice = noticeParam;
        }
    }

    [Serializable]
    [DataContract]
    public class EntitlementList
    {   
        [DataMember]
        public String modelNumber { get; set; }

        [DataMember]
        public String currentFlashCode { get; set; }

        [DataMember]
        public String newFlashCode { get; set; }

        [DataMember]
        public List<EntitlementResponseItem> entitlementItems { get; set; }

        /// <summary>
        /// Starts with empty strings and an empty list, so code that builds one can append items at
        /// once. A deserialized instance skips this constructor, and members absent from the data
        /// stay null.
        /// </summary>
        public EntitlementList()
        {
            this.modelNumber = String.Empty;
            this.currentFlashCode = String.Empty;
            this.newFlashCode = String.Empty;
            this.entitlementItems = new List<EntitlementResponseItem>();
        }
    }


    [Serializable]
    [DataContract]
    public class RegisteredDevices
    {
        [DataMember]
        public string ComputerName { get; set; }

        [DataMember]
        public string SerialNumber { get; set; }

        public RegisteredDevices(string computerName, string serialNumber)
        {
            ComputerName = computerName;
            SerialNumber = serialNumber;
        }
    }

    /// <summary>
    /// Adds a display name to FeatureItem. In the data contract, the inherited members are written
    /// before FeatureDisplayName.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CpsFeatureItem : FeatureItem
    {
        [DataMember]
        public String FeatureDisplayName { get; set; }
    }
}
