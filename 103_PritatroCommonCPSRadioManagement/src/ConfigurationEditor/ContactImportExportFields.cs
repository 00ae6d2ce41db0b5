using System.Collections.Generic;
using System.Xml.Serialization;

namespace Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor
{
    /// <summary>
    /// The contact CSV column schema read from an embedded XML file: the top-level fields in
    /// column order.
    /// </summary>
    [XmlRoot(ElementName = "Fields")]
    public class ContactImportExportFields
    {
        [XmlElement(ElementName = "Field")]
        public List<ContactImportExportField> Fields { get; set; } = new List<ContactImportExportField>();
    }
}
