/*
 * Holds the inputs of an operation job that imports a configuration from a template: the
 * template's optional UUID, its name and timestamp bytes, the target Configuration and the
 * validation sets. There is only a parameterless constructor, so callers set every property.
 * Unlike most parameters here, it sets neither JobType nor BatchJobContainerUuid.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContractAttribute(IsReference = true)]
    public class ImportCFGFromTemplateOpJobParameter : BatchJobParameterBase
    {
        [DataMember]
        public Guid? TemplateUuid { get; set; }

        [DataMember]
        public string TemplateName { get; set; }

        [DataMember]
        public Byte[] TemplateTimestamp { get; set; }

        [DataMember]
        public Configuration Configuration { get; set; }

        [DataMember]
        public ValidateEntitySet ValidateEntitySets { get; set; }

        public ImportCFGFromTemplateOpJobParameter()
            : base(ProductFamily.None)
        {
        }
    }
}
