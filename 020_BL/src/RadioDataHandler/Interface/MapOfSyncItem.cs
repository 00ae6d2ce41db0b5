using System.Collections.Generic;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.RadioDataHandler.Interface
{
    /// <summary>
    /// Whether a sync map item maps fields of the record or an embedded record set. Nothing shows
    /// the numbers, so they are numbered in order.
    /// </summary>
    public enum MapItemType
    {
        Field,
        EmbeddedRecSet,
    }

    /// <summary>
    /// One item of a sync map: the entity model property (PropertyInfoName, of sync data type
    /// EmType), the BL children it maps to (ChildItemNames), what it is used for, and the class
    /// that converts it (BL2EMConverter, created by name by the PAC's CE creater).
    /// </summary>
    public class MapOfSyncItem
    {
        public MapOfSyncItem()
        {
            ChildItemNames = new List<string>();
        }

        public string PropertyInfoName { get; set; }

        public SyncDataTypes EmType { get; set; }

        public List<string> ChildItemNames { get; set; }

        public DataUsage DataUsage { get; set; }

        public MapItemType ItemType { get; set; }

        public string BL2EMConverter { get; set; }
    }
}
