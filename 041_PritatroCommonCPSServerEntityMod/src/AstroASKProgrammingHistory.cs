/*
 * Converts a versioned list of per-serial-number programming timestamps to and from XML text. The
 * string constructor loads the text into an XmlDocument, deserializes a temporary instance from
 * its root element, copies Version and Recset, then rewrites each parseable timestamp as UTC.
 * ToXML runs the same serializer in reverse. Both directions wrap any failure in a
 * GeneralException with UtilityError and the original exception as inner exception.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using GeneralError;
using System.Globalization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    public class AstroASKProgrammingHistory
    {
        public int Version { get; set; }
        public Collection<ASKProgrammingHistoryItem> Recset { get; set; }

        /// <summary>
        /// Private, so XmlSerializer never writes it into the output; each instance builds its own
        /// serializer.
        /// </summary>
        [NonSerialized]
        private readonly XmlSerializer x = new XmlSerializer(typeof(AstroASKProgrammingHistory));

        public AstroASKProgrammingHistory()
        {
            Version = 1;
            Recset = new Collection<ASKProgrammingHistoryItem>();
        }

        public AstroASKProgrammingHistory(string xmlData)
        {
            if (!String.IsNullOrWhiteSpace(xmlData))
            {
                try
                {
                    using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(xmlData)))
                    {
                        ms.Flush();
                        ms.Position = 0;
                        var doc = new XmlDocument();
                        // With no resolver, references to external DTDs or entities are not
                        // fetched while the document loads.
                        doc.XmlResolver = null;
                        doc.Load(ms);

                        using (var reader = new XmlNodeReader(doc.DocumentElement))
                        {
                            var header = ((AstroASKProgrammingHistory)x.Deserialize(reader));
                            Version = header.Version;
                            Recset = header.Recset;
                        }
                    }

                    // Runs inside the try, so an error while converting dates is wrapped the same
                    // way as a parse error.
                    ChangeDateTimeFormat();
                }
                catch (Exception ex)
                {
                    throw new GeneralException(
                        GeneralErrorCode.UtilityError,
                        "ASKProgrammingHistory could not be deserialized from XML data",
                        ex);
                }
            }
            else
            {
                // Null, empty or whitespace-only text gives the same empty history as the default
                // constructor instead of an error.
                Version = 1;
                Recset = new Collection<ASKProgrammingHistoryItem>();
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
                    // Mapping the empty prefix to the empty namespace stops the serializer adding
                    // xsi and xsd declarations to the root element.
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
                        "ASKProgrammingHistory could not be serialized",
                        ex);
            }

            return xmlData;
        }

        /// <summary>
        /// Items that fail to parse under the current culture stay unchanged. A value without zone
        /// information counts as local time, so in a UTC+2 zone 10:00 becomes 08:00 in round-trip
        /// form ending in Z.
        /// </summary>
        private void ChangeDateTimeFormat()
        {
            foreach (ASKProgrammingHistoryItem askProgrammingHistoryItem in this.Recset)
            {
                DateTime dateTime;
                if (DateTime.TryParse(askProgrammingHistoryItem.LastProgramDateTime, out dateTime))
                {
                    string utc = dateTime.ToUniversalTime().ToString("O", CultureInfo.CurrentCulture);
                    askProgrammingHistoryItem.LastProgramDateTime = utc;
                }
            }
        }

    }
    /// <summary>
    /// XmlType makes each element of a Recset collection a Node element, with both values carried
    /// as attributes.
    /// </summary>
    [Serializable]
    [XmlType("Node")]
    public class ASKProgrammingHistoryItem
    {
        [XmlAttribute]
        public string LastProgramDateTime { get; set; }

        [XmlAttribute]
        public string SerialNumber { get; set; }
        
    }
    
}
