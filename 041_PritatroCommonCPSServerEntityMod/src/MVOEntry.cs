using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Model, version and options (MVO) of a radio: what a configuration is built for.
    /// </summary>
    [DataContract]
    [KnownType(typeof(ASTROMVOEntry))]
    [KnownType(typeof(PCRMVOEntry))]
    public class MVOEntry : CloneableObj
    {
        /// <summary>
        /// The flash size key of a 32M platform (the CS_FLASH_SIZE_Lov.FlashSize_32M key that
        /// the compile logic sets as FlashSize).
        /// </summary>
        public const string FlashSize_32M = "FlashSize_32M";

        [DataMember]
        public ProductFamily Productfamily { get; set; }

        [DataMember]
        public string ModelNumber { get; set; }

        [DataMember]
        public string ProductIdentifier { get; set; }

        /// <summary>
        /// The codeplug version.
        /// </summary>
        [DataMember]
        public BLVersion Version { get; set; }

        [DataMember]
        public RegionName Region { get; set; }

        [DataMember]
        public List<HOption> Options { get; set; }

        /// <summary>
        /// The model the entry stands for.
        /// </summary>
        public virtual string IDString
        {
            get { return this.ModelNumber; }
        }

        /// <summary>
        /// Only a family with several flash sizes keeps the given one; by default it is ignored.
        /// </summary>
        public virtual void SetFlashSize(string flashSize)
        {
        }

        /// <summary>
        /// Same family, model, version, region and option tags; the product identifier is not
        /// compared.
        /// </summary>
        public static bool IsEqual(MVOEntry first, MVOEntry second)
        {
            if (ReferenceEquals(first, second))
            {
                return true;
            }
            if (first == null || second == null)
            {
                return false;
            }
            return first.Productfamily == second.Productfamily
                && first.IDString == second.IDString
                && first.Version == second.Version
                && first.Region == second.Region
                && OptionTags(first).SequenceEqual(OptionTags(second));
        }

        private static IEnumerable<string> OptionTags(MVOEntry entry)
        {
            return (entry.Options ?? new List<HOption>()).Select(o => o.OptionTag).OrderBy(t => t, System.StringComparer.Ordinal);
        }
    }
}
