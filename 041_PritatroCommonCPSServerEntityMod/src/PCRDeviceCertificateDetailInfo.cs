/*
 * Holds one device certificate's enrollment and identity settings as a serializable data contract,
 * with value equality over every property. Equals(PCRDeviceCertificateDetailInfo) does the
 * field-by-field comparison. Equals(object), the == and != operators and GetHashCode all follow
 * the same rules, so instances behave consistently as dictionary keys and in set lookups. Clone
 * gives an independent copy that can be edited before comparing it with the original.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class PCRDeviceCertificateDetailInfo : ICloneable, IEquatable<PCRDeviceCertificateDetailInfo>
    {
        [DataMember]
        public string DCI_GUID { get; set; }
        [DataMember]
        public string DCI_CERTIFICATEFRIENDLYNAME { get; set; }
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
        [DataMember]
        public string DCI_RSAKEYSIZE { get; set; }
        [DataMember]
        public string DCI_RENEWSTRATEGY { get; set; }
        /// <summary>
        /// The only numeric setting apart from Uuid. It is compared and hashed by exact value, not
        /// as text.
        /// </summary>
        [DataMember]
        public int DCI_RENEWALPERIOD { get; set; }
        [DataMember]
        public string DCI_FINGERPRINT { get; set; }
        /// <summary>
        /// Takes part in equality and hashing like the DCI_ fields, so two entries with identical
        /// settings but different Uuid values are unequal.
        /// </summary>
        [DataMember]
        public Guid Uuid { get; set; }

        /// <summary>
        /// A null argument gives false and the same reference gives true. Otherwise every property
        /// must match before the result is true.
        /// </summary>
        public bool Equals(PCRDeviceCertificateDetailInfo other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Strings compare with the invariant culture ignoring case, so "Abc" equals "ABC", and
            // two nulls count as equal. The && chain stops at the first mismatch.
            // DCI_RENEWALPERIOD goes through the static object.Equals, which compares the boxed
            // ints by value. Uuid uses Guid equality.
            return string.Equals(DCI_GUID, other.DCI_GUID, StringComparison.InvariantCultureIgnoreCase)
                && string.Equals(DCI_CERTIFICATEFRIENDLYNAME, other.DCI_CERTIFICATEFRIENDLYNAME, StringComparison.InvariantCultureIgnoreCase)
                && string.Equals(DCI_CAIDENTIFIER, other.DCI_CAIDENTIFIER, StringComparison.InvariantCultureIgnoreCase)
                && string.Equals(DCI_FULLURLOFSCEP, other.DCI_FULLURLOFSCEP, StringComparison.InvariantCultureIgnoreCase)
                && string.Equals(DCI_COUNTRYNAME, other.DCI_COUNTRYNAME, StringComparison.InvariantCultureIgnoreCase)
                && string.Equals(DCI_CHALLENGEPASSWORD, other.DCI_CHALLENGEPASSWORD, StringComparison.InvariantCultureIgnoreCase)
                && string.Equals(DCI_STATE, other.DCI_STATE, StringComparison.InvariantCultureIgnoreCase)
                && string.Equals(DCI_LOCALITY, other.DCI_LOCALITY, StringComparison.InvariantCultureIgnoreCase)
                && string.Equals(DCI_ORGANIZATION, other.DCI_ORGANIZATION, StringComparison.InvariantCultureIgnoreCase)
                && string.Equals(DCI_ORGANIZATIONUNIT, other.DCI_ORGANIZATIONUNIT, StringComparison.InvariantCultureIgnoreCase)
                && string.Equals(DCI_COMMONNAME, other.DCI_COMMONNAME, StringComparison.InvariantCultureIgnoreCase)
                && string.Equals(DCI_EMAILADDRESS, other.DCI_EMAILADDRESS, StringComparison.InvariantCultureIgnoreCase)
                && string.Equals(DCI_SIGNATUREHASHALGORITHM, other.DCI_SIGNATUREHASHALGORITHM, StringComparison.InvariantCultureIgnoreCase)
                && string.Equals(DCI_RSAKEYSIZE, other.DCI_RSAKEYSIZE, StringComparison.InvariantCultureIgnoreCase)
                && string.Equals(DCI_RENEWSTRATEGY, other.DCI_RENEWSTRATEGY, StringComparison.InvariantCultureIgnoreCase)
                && Equals(DCI_RENEWALPERIOD, other.DCI_RENEWALPERIOD)
                && string.Equals(DCI_FINGERPRINT, other.DCI_FINGERPRINT, StringComparison.InvariantCultureIgnoreCase)
                && Uuid.Equals(other.Uuid);
        }

        /// <summary>
        /// Adds the object-typed checks, then hands off to the typed Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Needs the exact runtime type, so an instance of a derived class never equals an
            // instance of this class through this overload.
            if (obj.GetType() != typeof(PCRDeviceCertificateDetailInfo))
            {
                return false;
            }

            return Equals((PCRDeviceCertificateDetailInfo)obj);
        }

        /// <summary>
        /// Hashes the same properties as Equals in the same order. Strings use the same
        /// case-insensitive comparer, so objects that are equal here also get equal hash codes.
        /// </summary>
        public override int GetHashCode()
        {
            // Multiplying by 397 each step is expected to overflow, and unchecked lets it wrap
            // instead of throwing.
            unchecked
            {
                // A null string adds 0. For example, with DCI_GUID null and a friendly-name hash
                // h, the next step gives 0 * 397 ^ h = h.
                var hashCode = (DCI_GUID != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(DCI_GUID) : 0);
                hashCode = (hashCode * 397) ^ (DCI_CERTIFICATEFRIENDLYNAME != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(DCI_CERTIFICATEFRIENDLYNAME) : 0);
                hashCode = (hashCode * 397) ^ (DCI_CAIDENTIFIER != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(DCI_CAIDENTIFIER) : 0);
                hashCode = (hashCode * 397) ^ (DCI_FULLURLOFSCEP != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(DCI_FULLURLOFSCEP) : 0);
                hashCode = (hashCode * 397) ^ (DCI_COUNTRYNAME != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(DCI_COUNTRYNAME) : 0);
                hashCode = (hashCode * 397) ^ (DCI_CHALLENGEPASSWORD != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(DCI_CHALLENGEPASSWORD) : 0);
                hashCode = (hashCode * 397) ^ (DCI_STATE != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(DCI_STATE) : 0);
                hashCode = (hashCode * 397) ^ (DCI_LOCALITY != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(DCI_LOCALITY) : 0);
                hashCode = (hashCode * 397) ^ (DCI_ORGANIZATION != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(DCI_ORGANIZATION) : 0);
                hashCode = (hashCode * 397) ^ (DCI_ORGANIZATIONUNIT != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(DCI_ORGANIZATIONUNIT) : 0);
                hashCode = (hashCode * 397) ^ (DCI_COMMONNAME != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(DCI_COMMONNAME) : 0);
                hashCode = (hashCode * 397) ^ (DCI_EMAILADDRESS != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(DCI_EMAILADDRESS) : 0);
                hashCode = (hashCode * 397) ^ (DCI_SIGNATUREHASHALGORITHM != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(DCI_SIGNATUREHASHALGORITHM) : 0);
                hashCode = (hashCode * 397) ^ (DCI_RSAKEYSIZE != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(DCI_RSAKEYSIZE) : 0);
                hashCode = (hashCode * 397) ^ (DCI_RENEWSTRATEGY != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(DCI_RENEWSTRATEGY) : 0);
                // The int value is XORed in directly as its own hash.
                hashCode = (hashCode * 397) ^ DCI_RENEWALPERIOD;
                hashCode = (hashCode * 397) ^ (DCI_FINGERPRINT != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(DCI_FINGERPRINT) : 0);
                hashCode = (hashCode * 397) ^ Uuid.GetHashCode();
                // Because every step multiplies the running value first, fields holding the same
                // values in different slots usually give different hashes.
                return hashCode;
            }
        }

        /// <summary>
        /// Equals(left, right) here binds to the static object.Equals. Two nulls are equal, and
        /// exactly one null is unequal. Otherwise it calls the Equals(object) override above.
        /// </summary>
        public static bool operator ==(PCRDeviceCertificateDetailInfo left, PCRDeviceCertificateDetailInfo right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(PCRDeviceCertificateDetailInfo left, PCRDeviceCertificateDetailInfo right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        /// MemberwiseClone copies each field. The fields are only strings, an int and a Guid, so
        /// setting a property on the copy leaves the original unchanged. The copy compares equal to
        /// the source until one of them is changed.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
