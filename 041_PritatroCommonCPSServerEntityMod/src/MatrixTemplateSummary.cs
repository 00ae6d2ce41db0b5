using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Summary of a PCR (Matrix) template: the template summary with the radio's TANAPA number,
    /// region, language pack family and CFS.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class MatrixTemplateSummary : TemplateSummary
    {
        [DataMember]
        public string TanapaNo { get; set; }

        [DataMember]
        public RegionName? RegionName { get; set; }

        [DataMember]
        public int? LanguagePackFamily { get; set; }

        [DataMember]
        public string CFS { get; set; }

        /// <summary>
        /// The template's language packs as XML.
        /// </summary>
        [DataMember]
        public string LanguagePacksDetail { get; set; }
    }
}
