using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using BL.RFHooks;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.RadioDataHandler.Interface
{
    /// <summary>
    /// An embedded record set (the item's first child) held by the entity model as a list: one
    /// "ListItem" entry per record, whose value is the list of that record's field items, built by
    /// the converters of the embedded set's own sync map (from the PAC's sync map handler).
    /// </summary>
    public class CE_DefaultEmbeddedRecSet : CE_Base
    {
        private const string ListItem = "ListItem";

        private MapOfOneTypeOfRecset embeddedMap;

        public CE_DefaultEmbeddedRecSet(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        /// <summary>
        /// The sync map of the embedded record set.
        /// </summary>
        protected MapOfOneTypeOfRecset mapOfRecSet
        {
            get
            {
                if (embeddedMap == null)
                {
                    var syncMapHandler = (ISyncMapHandler)RFHandlerFactory.Instance()
                        .Get_RadioDataOperation_SyncMapHandler(((BaseCECreater)My_CE_Creater).PAC);
                    embeddedMap = syncMapHandler.Search_MapOfOneRecSet(ThisMapOfSyncItem.ChildItemNames[0])
                        ?? new MapOfOneTypeOfRecset { BLRecSetName = ThisMapOfSyncItem.ChildItemNames[0] };
                }
                return embeddedMap;
            }
        }

        protected List<MapOfSyncItem> CEMapItems => mapOfRecSet.ItemsList;

        /// <summary>
        /// The field id under which a record's UUID is given, where a converter adds it.
        /// </summary>
        public virtual string OneTypeRecsetEMUuid => mapOfRecSet.EMUuidRef;

        /// <summary>
        /// The i-th list item goes to the i-th record of the set; items beyond the set's records
        /// are not written.
        /// </summary>
        public override Dictionary<string, object> ConvertFromEM2BL(object emValue, List<INode> blNodes, object entityInstance)
        {
            var result = new Dictionary<string, object>();
            var listItems = emValue as List<SyncData_FieldItem>;
            if (listItems == null || blNodes == null)
                return result;

            SyncDataUtility.AssertOnlyOne(blNodes);
            List<IRecord> records = (blNodes[0] as IRecSet)?.ToList() ?? new List<IRecord>();
            for (int i = 0; i < listItems.Count && i < records.Count; i++)
            {
                var fieldItems = listItems[i].FieldValue as List<SyncData_FieldItem>;
                if (fieldItems == null)
                    continue;

                foreach (MapOfSyncItem ceItem in CEMapItems)
                {
                    SyncData_FieldItem fieldItem = fieldItems.FirstOrDefault(item => item.FieldID == ceItem.PropertyInfoName);
                    if (fieldItem == null)
                        continue;

                    var changed = My_CE_Creater.CreateFieldValueConverter(ceItem)
                        .ConvertFromEM2BL(fieldItem.FieldValue, SyncDataUtility.GetChildren(records[i], ceItem), entityInstance);
                    foreach (var pair in changed ?? new Dictionary<string, object>())
                    {
                        result[pair.Key] = pair.Value;
                    }
                }
            }
            return result;
        }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);
            var result = new List<SyncData_FieldItem>();
            IRecSet recSet = blNodes[0] as IRecSet;
            if (recSet == null)
                return result;

            foreach (IRecord record in recSet)
            {
                var fieldItems = new List<SyncData_FieldItem>();
                foreach (MapOfSyncItem ceItem in CEMapItems)
                {
                    object value = My_CE_Creater.CreateFieldValueConverter(ceItem)
                        .ConvertFromBL2EM(SyncDataUtility.GetChildren(record, ceItem));
                    fieldItems.Add(new SyncData_FieldItem(ceItem.PropertyInfoName, value));
                }
                result.Add(new SyncData_FieldItem(ListItem, fieldItems));
            }
            return result;
        }
    }
}
