using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using BL.Core.Interface;
using TELTERA.DeviceConfig.Serializers;
using TELTERA.RadioFeatures.Consts;

namespace TELTERA.DeviceConfig
{
    public static class DeviceConfigToolkit
    {
        /// <summary>
        /// A builder of the configuration file from the first record of the document's top-level
        /// set of the given name.
        /// </summary>
        public static ConfigBuilder MakeConfigBuilder(IBLDocument document, string setName)
        {
            return new ConfigBuilder(document, setName);
        }
    }

    /// <summary>
    /// Writes a record into a ConfigurationSet: the reverse of the import, which sets each field
    /// named by a property from the property's device text.
    /// </summary>
    public class ConfigBuilder
    {
        private const string EmergencyEvent = "Emergency";

        private readonly IBLDocument document;
        private readonly string setName;

        public ConfigBuilder(IBLDocument document, string setName)
        {
            this.document = document;
            this.setName = setName;
        }

        /// <summary>
        /// The configuration file text; a set with no record gives an empty configuration.
        /// </summary>
        public string Build()
        {
            var configSet = new ConfigurationSet();
            var set = document.Root.GetRecSetOfTopLevel(setName);
            var record = set != null && set.Any() ? set[0] : null;
            if (record != null)
            {
                var configuration = configSet.Configuration;
                foreach (object section in new object[]
                {
                    configuration.DeviceWide, configuration.Buttons.EmergencyButton, configuration.Buttons.P1,
                    configuration.Buttons.P2, configuration.Video, configuration.Photo
                })
                {
                    foreach (var property in section.GetType().GetProperties())
                    {
                        IField field = record.GetField(property.Name);
                        if (field != null)
                        {
                            property.SetValue(section, DeviceText(field));
                        }
                    }
                }

                if ((record.GetField(EmergencyEvent) as IBoolField)?.Value == true)
                {
                    configuration.Activities.Add(new ConfigActivity { Event = EmergencyEvent });
                }
            }

            var serializer = new XmlSerializer(typeof(ConfigurationSet));
            var doc = new XmlDocument();
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, configSet);
                stream.Position = 0;
                doc.Load(stream);
            }

            return TELTERAXmlUtility.FormatXmlDocument(doc);
        }

        /// <summary>
        /// A list field's device text is the Definitions entry named after the field at the
        /// position of the chosen value.
        /// </summary>
        private static string DeviceText(IField field)
        {
            var listField = field as IListField;
            if (listField != null)
            {
                var texts = typeof(Definitions).GetField(field.Name)?.GetValue(null) as string[];
                int index = listField.ValueChoiceMap.First(m => m.Value.Name == listField.Value).Key;
                return texts != null && index < texts.Length ? texts[index] : null;
            }
            if (field is IBoolField)
            {
                return ((IBoolField)field).Value ? "true" : "false";
            }
            if (field is IIntegerField)
            {
                return ((IIntegerField)field).Value.ToString(CultureInfo.InvariantCulture);
            }
            return (field as IStrField)?.Value;
        }
    }

    public static class TELTERAXmlUtility
    {
        /// <summary>
        /// The document as indented UTF-8 XML text, declaration included.
        /// </summary>
        public static string FormatXmlDocument(XmlDocument doc)
        {
            var settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            using (var stream = new MemoryStream())
            {
                using (var writer = XmlWriter.Create(stream, settings))
                {
                    doc.Save(writer);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
