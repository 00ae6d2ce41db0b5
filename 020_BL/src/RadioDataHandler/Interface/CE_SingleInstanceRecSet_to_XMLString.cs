using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;

namespace BL.RadioDataHandler.Interface
{
    /// <summary>
    /// A record set of one record held by the entity model as one XML string: the record's fields
    /// by name (the MultipleFieldsXML form of CE_MultiFields_ToXMLString). An empty set gives an
    /// empty string.
    /// </summary>
    public class CE_SingleInstanceRecSet_to_XMLString : CE_Base
    {
        public CE_SingleInstanceRecSet_to_XMLString(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        public override Dictionary<string, object> ConvertFromEM2BL(object emValue, List<INode> blNodes, object entityInstance)
        {
            if (emValue == null || blNodes == null)
                return new Dictionary<string, object>();

            SyncDataUtility.AssertOnlyOne(blNodes);
            List<INode> fields = FieldsOfTheRecord(blNodes[0] as IRecSet);
            return new CE_MultiFields_ToXMLString(My_CE_Creater, ThisMapOfSyncItem).ConvertFromEM2BL(emValue, fields, entityInstance);
        }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);
            List<INode> fields = FieldsOfTheRecord(blNodes[0] as IRecSet);
            if (!fields.Any())
                return string.Empty;

            return new CE_MultiFields_ToXMLString_OneWay(My_CE_Creater, ThisMapOfSyncItem).ConvertFromBL2EM(fields);
        }

        private static List<INode> FieldsOfTheRecord(IRecSet recSet)
        {
            IRecord record = recSet?.FirstOrDefault();
            if (record == null)
                return new List<INode>();

            return record.Children.OfType<IField>().Cast<INode>().ToList();
        }
    }
}
