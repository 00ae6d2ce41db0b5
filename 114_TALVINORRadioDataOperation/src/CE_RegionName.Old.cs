/*
 * Converts a region name between an EM value and a BL list field by its text. EM to BL uses
 * ToString, writes the text to the single node when one is given, and returns it under the first
 * child item name; a null value gives null. BL to EM parses the list value back with Enum.Parse,
 * which is case-sensitive and throws on an unknown or null value.
 */
using System;
using System.Collections.Generic;
using BL.RadioDataHandler.Interface;
using BL.RadioDataHandler;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioDataOperation
{
    public class CE_RegionName : CE_Base
    {
        public CE_RegionName(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {            
        }

        public override Dictionary<string, object> ConvertFromEM2BL(object emValue, List<INode> blNodes, object entityInstance)
        {
            if (emValue == null)
            {
                return null;
            }

            string strEMValue = emValue.ToString();
            if (blNodes != null)
            {
                SyncDataUtility.AssertOnlyOne(blNodes);
                (blNodes[0] as IListField).Value = strEMValue;
            }
            return new Dictionary<string, object> { { ThisMapOfSyncItem.ChildItemNames[0], strEMValue } };            
        }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);
            string strBLValue = (blNodes[0] as IListField).Value;
            return (RegionName)Enum.Parse(typeof(RegionName), strBLValue);            
        }
    }
}
