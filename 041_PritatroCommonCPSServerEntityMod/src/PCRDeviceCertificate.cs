/*
 * Carries one device certificate setting of a PCR codeplug as a serializable entity. Every member
 * is text except the renewal period, and IsReference keeps the identity of an instance that is
 * referred to from several places.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// A device certificate setting of a PCR codeplug (the DCI_ fields of the codeplug).
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class PCRDeviceCertificate : IEntity
    {
        /// <summary>
        /// The identifier is text, not a Guid, so its form is not checked when it is deserialized.
        /// </summary>
        [DataMember]
        public string DCI_GUID { get; set; }
        [DataMember]
        public string DCI_CAIDENTIFIER { get; set; }
        [DataMember]
        public string DCI_FULLURLOFSCEP { get; set; }
        [DataMember]
        public string DCI_CHALLENGEPASSWORD { get; set; }
        [DataMember]
        public string DCI_COUNTRYNAME { get; set; }
        [DataMember]
        public string DCI_STATE { get; set; }
        [DataMember]
        public string DCI_LOCALITY { get; set; }
        [DataMember]
        public string DCI_ORGANIZATION { get; set; }
        [DataMember]
        public string DCI_ORGANIZATIONUNIT { get; set; }
        [DataMember]
        public string DCI_COMMONNAME { get; set; }
        [DataMember]
        public string DCI_EMAILADDRESS { get; set; }
        [DataMember]
        public string DCI_SIGNATUREHASHALGORITHM { get; set; }
        /// <summary>
        /// The key size is kept as text, not as a number.
        /// </summary>
        [DataMember]
        public string DCI_RSAKEYSIZE { get; set; }
        [DataMember]
        public string DCI_RENEWSTRATEGY { get; set; }
        /// <summary>
        /// This is the only value that cannot be null, so a period that is never set reads as 0.
        /// </summary>
        [DataMember]
        public int DCI_RENEWALPERIOD { get; set; }
        [DataMember]
        public string DCI_FINGERPRINT { get; set; }
        [DataMember]
        public string DCI_CERTIFICATEFRIENDLYNAME { get; set; }
    }
}
