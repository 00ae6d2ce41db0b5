using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Pritatro.Common.Communication.Pba
{
    /// <summary>
    /// What a feature activation exchanges with the radio: the codeplug ranges whose bytes go into
    /// the hash input, the codes of the features to activate and the names (feature numbers) of the
    /// radio's visible features.
    /// </summary>
    [Serializable]
    public class FeaturesExchangeData
    {
        public List<DataBlockItem> XmlBufferInput { get; set; } = new List<DataBlockItem>();

        public List<byte[]> FeatureCodeIDs { get; set; } = new List<byte[]>();

        public List<int> FeatureNames { get; set; } = new List<int>();

        public string SerializeToXml()
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(FeaturesExchangeData)).Serialize(writer, this);
                return writer.ToString();
            }
        }
    }
}
