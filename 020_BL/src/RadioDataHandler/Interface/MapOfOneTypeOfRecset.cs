using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace BL.RadioDataHandler.Interface
{
    /// <summary>
    /// The sync map of one BL record set, read from an embedded XML resource: its items, the
    /// record sync handler class that builds its sync data, and what kind of data it holds.
    /// </summary>
    public class MapOfOneTypeOfRecset
    {
        public MapOfOneTypeOfRecset()
        {
            ItemsList = new List<MapOfSyncItem>();
        }

        public string BLRecSetName { get; set; }

        public string RecordSyncHandler { get; set; }

        /// <summary>
        /// Whether the set is an entry of the sync data (a top set whose records are synchronised).
        /// </summary>
        public bool IsEntryForSyncData { get; set; }

        public bool ContainsRadioSpecific { get; set; }

        public bool ContainsConfigSpecific { get; set; }

        public bool NeedSyncBackRadioSpecificFields { get; set; }

        /// <summary>
        /// The entity model field id that carries a record's UUID, for a set embedded in another.
        /// </summary>
        public string EMUuidRef { get; set; }

        public List<MapOfSyncItem> ItemsList { get; set; }

        public static MapOfOneTypeOfRecset DeserializeFromXmlStream(Stream stream)
        {
            return (MapOfOneTypeOfRecset)new XmlSerializer(typeof(MapOfOneTypeOfRecset)).Deserialize(stream);
        }
    }
}
