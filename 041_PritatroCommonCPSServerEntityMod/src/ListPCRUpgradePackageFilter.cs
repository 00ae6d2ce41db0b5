using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Filter used to search for PCR upgrade packages.
    /// </summary>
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
        /// Values are equal when the five strings match under the current culture ignoring case,
        /// and the region and both flags match. Two nulls compare equal; null against non-null does
        /// not.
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
        /// Uses the reference hash, so two equal filters usually hash differently; hashed
        /// collections will not treat them as equal keys.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

}
