using System.Collections.Generic;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;

namespace BL.RadioDataHandler.Interface
{
    /// <summary>
    /// Several BL fields held by the entity model as one MultipleFieldsXML string, in both
    /// directions: from the entity model each field present in the XML is set by its name.
    /// </summary>
    public class CE_MultiFields_ToXMLString : CE_Base
    {
        public CE_MultiFields_ToXMLString(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        public override Dictionary<string, object> ConvertFromEM2BL(object emValue, List<INode> blNodes, object entityInstance)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            MultipleFieldsXML fields = MultipleFieldsXML.DeserializeFromXML(emValue as string);
            if (fields == null || blNodes == null)
                return result;

            foreach (INode node in blNodes)
            {
                object value = fields.GetValue(node.Name);
                if (value != null)
                {
                    (node as IField).SetFieldValue(value);
                    result[node.Name] = value;
                }
            }
            return result;
        }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            return new CE_MultiFields_ToXMLString_OneWay(My_CE_Creater, ThisMapOfSyncItem).ConvertFromBL2EM(blNodes);
        }
    }
}
