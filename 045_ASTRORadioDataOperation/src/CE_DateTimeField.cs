/*
 * Converts a DateTime on the entity side to a string field on the business-layer side and back.
 * The DateTimeConvert helper does both the formatting and the parsing, so the two directions share
 * one text form.
 */
using System;
using System.Collections.Generic;
using ASTRO.Utility;
using BL.Core.Interface;
using BL.RadioDataHandler;
using BL.RadioDataHandler.Interface;

namespace ASTRO.RadioDataOperation
{
    public class CE_DateTimeField : CE_Base
    {
        public CE_DateTimeField(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            :
            base(ce_Creater, thisMapOfSyncItem)
        {
        }

        public override Dictionary<string, object> ConvertFromEM2BL(object emValue, List<BL.Core.Interface.INode> blNodes, object entityInstance)
        {
            if (emValue == null)
            {
                return null;
            }
            // The cast requires the entity value to be a DateTime. The formatted string is also
            // returned under the first child item name, even when there is no node to write it
            // into.
            string value = DateTimeConvert.DataTime2String((DateTime)emValue);
            if (blNodes != null)
            {
                SyncDataUtility.AssertOnlyOne(blNodes);
                (blNodes[0] as BL.Core.Interface.IStrField).Value = value;
            }
           
            
            return new Dictionary<string, object> { { this.ThisMapOfSyncItem.ChildItemNames[0], value } };
        }

        public override object ConvertFromBL2EM(List<BL.Core.Interface.INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);
            DateTime localValue;
            bool IsParsed = DateTimeConvert.TryParse_String2DateTime((blNodes[0] as IStrField).Value, out localValue);
            // Text the helper cannot parse yields null rather than a default date.
            if (IsParsed == true)
            {
                return localValue;
            }
            else
            {
                return null;
            }
        }
    }
}
