using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using BackwardCompatibilityUtility;

namespace Pritatro.Common.Communication.Pba
{
    /// <summary>
    /// Language pack entry kept in a LanguagePackBase list and written both as XML and as a data
    /// contract, so members carry both kinds of attributes.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AstroFilePackInfo : LanguagePackBase
    {
        [DataContract]
        public enum LanguagePackType
        {
            [EnumMember]
            Unknown,
            [EnumMember]
            LanguagePack,
            [EnumMember]
            Manifest
        };

        /// <summary>
        /// OptionalField lets data written before this field existed still deserialize, leaving the
        /// value at zero.
        /// </summary>
        [DataMember]
        [OptionalField]
        public int languageUpgradeType;

        [DataMember]
        public string radioFilePath { get; set; }

        [DataMember]
        public LanguagePackType fileType { get; set; }

        [DataMember]
        public int radioFileSize { get; set; }

        [DataMember]
        public string encFileName { get; set; }

        [DataMember]
        public string sourceFileId { get; set; }

        /* warningOTAPErrorCode is serializable data */
        [XmlIgnore]
        [DataMember]
        [OptionalField]
        public int warningOTAPErrorCode;

        /* warningOTAPErrorId is serialiable data */
        [DataMember]
        [OptionalField]
        public string warningOTAPErrorId;

        /* To support LP upgrade as OTAP package */
        [DataMember]
        [OptionalField]
        public bool isFlashPortUpgradeLP;

        /* warningOTAPErrorCodeXmlSerilizationHandler is used for xml file based serialization because 
         * xml serializer does not support interface parameter and read-only fields.
         * This handler provides an apporch to operate serialze or deserialize to such parameters with 
         * data in warningOTAPErrorCode or warningOTAPErrorId
         */
        [XmlElement("warningOTAPErrorCode")]
        public string WarningOTAPErrorCodeXmlSerializationHandler
        {
            get
            {
                return warningOTAPErrorCode.ToString();
            }

            set
            {
                int otapErrorCodeFormatDigit;
                // Numeric text is stored as the code directly and warningOTAPErrorId is left as it
                // was.
                if (int.TryParse(value, out otapErrorCodeFormatDigit))
                {
                    warningOTAPErrorCode = otapErrorCodeFormatDigit;
                }
                else
                {
                    // Non-numeric text is kept as the id, and the code is looked up from it so
                    // both fields agree.
                    warningOTAPErrorId = value;
					warningOTAPErrorCode = BackwardCompatibilityErrorCodeResolver.GetErrorCodeByErrorId(warningOTAPErrorId);
                }
            }
        }

        public AstroFilePackInfo()
        {
            encFileName = null;
            sourceFileId = null;
            radioFilePath = null;
            sourceFilePath = null;
            fileType = LanguagePackType.Unknown;
            radioFileSize = 0;
            languageUpgradeType = 0;
            isFlashPortUpgradeLP = false;
        }
    }
}
