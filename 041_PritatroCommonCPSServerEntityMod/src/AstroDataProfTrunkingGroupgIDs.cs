/*
 * Converts a versioned list of integer data group IDs to and from XML text. The string constructor
 * loads the text into an XmlDocument, deserializes a temporary instance from the root element and
 * keeps its Version and Recset; ToXML serializes the current instance back. Failures in either
 * direction become a GeneralException with UtilityError and the original exception as inner
 * exception.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using GeneralError;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    public class AstroDataProfTrunkingGroupgIDs
    {
        public int Version { get; set; }
        public Collection<Astro25DataGroupID> Recset { get; set; }

        /// <summary>
        /// Not part of the output, since XmlSerializer skips private fields.
        /// </summary>
        [NonSerialized]
        private readonly XmlSerializer x = new XmlSerializer(typeof(AstroDataProfTrunkingGroupgIDs));

        public AstroDataProfTrunkingGroupgIDs()
        {
            Version = 1;
            Recset = new Collection<Astro25DataGroupID>();
        }

        public AstroDataProfTrunkingGroupgIDs(string xmlData)
        {
            // Null, empty or whitespace-only text yields Version 1 and an empty Recset instead of
            // an error.
            if (!String.IsNullOrWhiteSpace(xmlData))
            {
                try
                {
                    using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(xmlData)))
                    {
                        ms.Flush();
                        ms.Position = 0;
                        var doc = new XmlDocument();
                        // With no resolver, external DTDs or entities are not fetched during the
                        // load.
                        doc.XmlResolver = null;
                        doc.Load(ms);

                        using (var reader = new XmlNodeReader(doc.DocumentElement))
                        {
                            // A DataGroupID attribute that is not a valid integer makes this
                            // throw, and the catch wraps it.
                            var header = ((AstroDataProfTrunkingGroupgIDs)x.Deserialize(reader));
                            Version = header.Version;
                            Recset = header.Recset;
                        }
                    }                   
                }
                catch (Exception ex)
                {
                    throw new GeneralException(
                        GeneralErrorCode.UtilityError,
                        "AstroDataProfTrunkingGroupgIDs could not be deserialized from XML data",
                        ex);
                }
            }
            else
            {
                Version = 1;
                Recset = new Collection<Astro25DataGroupID>();
            }
        }

        public string ToXML()
        {
            string xmlData = null;

            try
            {
                using (var ms = new MemoryStream())
                {
                    var ns = new XmlSerializerNamespaces();
                    // The empty prefix mapping keeps xsi and xsd namespace declarations off the
                    // root element.
                    ns.Add(String.Empty, String.Empty);

                    x.Serialize(ms, this, ns);
                    xmlData = Encoding.UTF8.GetString(ms.ToArray());
                    ms.Close();
                }
            }
            catch (Exception ex)
            {
                throw new GeneralException(
                        GeneralErrorCode.UtilityError,
                        "AstroDataProfTrunkingGroupgIDs could not be serialized",
                        ex);
            }

            return xmlData;
        }

    }
    /// <summary>
    /// Each group ID is written as a Node element holding DataGroupID as an attribute.
    /// </summary>
    [Serializable]
    [XmlType("Node")]
    public class Astro25DataGroupID
    {
        [XmlAttribute]
        public int DataGroupID { get; set; }

        
    }
}
