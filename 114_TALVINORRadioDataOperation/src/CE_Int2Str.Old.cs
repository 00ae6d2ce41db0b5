/*
 * One-way converter that turns the single BL integer field into a string using the invariant
 * number format. This keeps the text the same in every culture, so -5 is always "-5".
 */
using System;
using System.Collections.Generic;
using BL.RadioDataHandler.Interface;
using BL.RadioDataHandler;
using BL.Core.Interface;

namespace TALVINOR.RadioDataOperation
{
    public class CE_Int2Str : CE_Base_OneWay
    {
        public CE_Int2Str(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            :base(ce_Creater, thisMapOfSyncItem)
        {
        }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);
            //CC_CHGREQ307631 Globalization sync fail 
            return Convert.ToString((blNodes[0] as IIntegerField).Value, System.Globalization.NumberFormatInfo.InvariantInfo);
        }
    }
}
