/*
 * A serializable set of listing criteria: five strings, a region code and two flags. It compares
 * by value, and Equals and GetHashCode read the same eight members with the same case-insensitive
 * current-culture rule. That lets filters serve as dictionary or set keys.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class ListPCRUpgradePackageFilter
    {
        [DataMember]
        public string CodeplugVersion { get; set; }
        [DataMember]
        public string FirmwareVersion { get; set; }
        [DataMember]
        public string SecondaryFirmwareVersion { get; set; }
        [DataMember]
        public string ModelNumber { get; set; }
        [DataMember]
        public string TanapaNumber { get; set; }
        [DataMember]
        public int Region { get; set; }
        [DataMember]
        public bool IncludeEqual { get; set; }
        [DataMember]
        public bool AllowFirmwareDowngrade { get; set; }

        /// <summary>
        /// Returns true only when obj casts to this type and all eight members match; a null or
        /// other-typed obj gives false. string.Compare treats two nulls as equal and null as
        /// unequal to any string, so "abc" matches "ABC" and null matches only null.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool ret = false;
            ListPCRUpgradePackageFilter filter = obj as ListPCRUpgradePackageFilter;
            if (filter != null)
            {
                ret = ( string.Compare(this.CodeplugVersion, filter.CodeplugVersion, StringComparison.CurrentCultureIgnoreCase) == 0
                     && string.Compare(this.FirmwareVersion, filter.FirmwareVersion, StringComparison.CurrentCultureIgnoreCase) == 0
                     && string.Compare(this.SecondaryFirmwareVersion, filter.SecondaryFirmwareVersion, StringComparison.CurrentCultureIgnoreCase) == 0
                     && string.Compare(this.ModelNumber, filter.ModelNumber, StringComparison.CurrentCultureIgnoreCase) == 0
                     && string.Compare(this.TanapaNumber, filter.TanapaNumber, StringComparison.CurrentCultureIgnoreCase) == 0
                     && this.Region == filter.Region
                     && this.IncludeEqual == filter.IncludeEqual
                     && this.AllowFirmwareDowngrade == filter.AllowFirmwareDowngrade
                );
            }
            return ret;
        }

        /// <summary>
        /// Hashes the same values that Equals compares, using the current culture ignoring case
        /// for the strings, so equal filters hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            // Overflow in the multiply-and-add chain wraps instead of throwing.
            unchecked
            {
                int hash = 17;
                // Each step multiplies by 31 before adding the next member, so position matters.
                // Filters differing only in AllowFirmwareDowngrade hash exactly 1 apart, while a
                // difference only in IncludeEqual, one step earlier, shifts the hash by 31.
                hash = hash * 31 + HashString(this.CodeplugVersion);
                hash = hash * 31 + HashString(this.FirmwareVersion);
                hash = hash * 31 + HashString(this.SecondaryFirmwareVersion);
                hash = hash * 31 + HashString(this.ModelNumber);
                hash = hash * 31 + HashString(this.TanapaNumber);
                hash = hash * 31 + this.Region;
                hash = hash * 31 + (this.IncludeEqual ? 1 : 0);
                hash = hash * 31 + (this.AllowFirmwareDowngrade ? 1 : 0);
                return hash;
            }
        }

        private static int HashString(string value)
        {
            // A null string hashes to 0, matching Equals where two nulls are equal. The result
            // follows the culture that is current at call time.
            return value == null ? 0 : StringComparer.CurrentCultureIgnoreCase.GetHashCode(value);
        }
    }

}
