/*
 * Extends Configuration with CFS, tanapa, language-pack, region, firmware type and product line
 * values that travel over the data contract.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel.DefineAttributes;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [DataContract(IsReference = true)]
    [Serializable]
    public class MatrixConfiguration : Configuration
    {

        /// <summary>
        /// Adds no state of its own and only chains to the Configuration constructor.
        /// </summary>
        public MatrixConfiguration() : base() { }
        [DataMember]
        public string CFS { get; set; }

        [DataMember]
        public string TanapaNo { get; set; }

        [DataMember]
        public int? LanguagePackFamily { get; set; }

        [DataMember]
        public int? RegionName { get; set; }

        /// <summary>
        /// An int here, unlike the string FirmwareType on MatrixCodeplug.
        /// </summary>
        [DataMember]
        public int FirmwareType { get; set; }

        [DataMember]
        public int ProductLine { get; set; }
    }
}
