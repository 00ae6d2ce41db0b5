/*
 * XML shape of the options-dependence resource. Each Option element reuses the OptionRecset form:
 * a name attribute plus MinimalOption children.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TALVINOR.ModelTiering.Special
{
    [XmlRoot("OptionsDependence")]
    [Serializable]
    public class OptionsDependenceSet
    {
        [XmlElement("Option")]
        public List<OptionDependence> Options { get; set; }
    }

    [Serializable]
    public class OptionDependence : OptionRecset
    { }
}
