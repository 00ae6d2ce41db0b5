/*
 * Converts a date-time between an EM value and a BL string field in "yyyy/MM/dd/HH/mm" form, with
 * "N/A" standing for no value. EM to BL treats the stored DateTime as UTC and shows it in local
 * time. BL to EM reverses this by reordering the parts, parsing them as local time and adjusting
 * back to UTC. Any text that cannot be parsed gives null.
 */
using System;
using System.Collections.Generic;
using BL.RadioDataHandler.Interface;
using BL.RadioDataHandler;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Globalization;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.Log;


namespace TALVINOR.RadioDataOperation
{
    public class CE_DateTimeField : CE_Base
    {
        public CE_DateTimeField(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            :base (ce_Creater, thisMapOfSyncItem)
        {            
        }

        public override Dictionary<string, object> ConvertFromEM2BL(object emValue, List<INode> blNodes, object entityInstance)
        {
            string strBLValue;
            if (emValue != null)
            {
                // SpecifyKind only relabels the value and does not shift the clock. For example, a
                // stored 2020-03-01 12:00 is taken as 12:00 UTC, and in a UTC+8 locale ToLocalTime
                // formats it as "2020/03/01/20/00".
                DateTime emValueInDateTime = DateTime.SpecifyKind((DateTime)emValue, DateTimeKind.Utc);
                //International support to display LastSave date in local date time [CC_CHGREQ304746]
                strBLValue = emValueInDateTime.ToLocalTime().ToString("yyyy/MM/dd/HH/mm", CultureInfo.InvariantCulture);
            }
            else
            {
                // A null EM value maps to the "N/A" marker, which ConvertFromBL2EM recognises and
                // turns back into null.
                strBLValue = "N/A";
            }
            if (blNodes != null)
            {
                // When blNodes is null, only the returned dictionary carries the value; otherwise
                // exactly one string node is expected.
                SyncDataUtility.AssertOnlyOne(blNodes);
                (blNodes[0] as IStrField).Value = strBLValue;
            }
            return new Dictionary<string, object> { { ThisMapOfSyncItem.ChildItemNames[0], strBLValue } };
        }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);
            string strBLValue = (string)(blNodes[0] as IStrField).Value;
            if (strBLValue != "N/A")
            {
                //International support to display LastSave date in local date time [CC_CHGREQ304746]
                DateTime dateTime;
                // The parts are expected in the order year, month, day, hour, minute.
                string[] dataArray = strBLValue.Split(new string[] { MTSTConstants.ForwardSlash }, StringSplitOptions.None);
                // A year part whose length equals TwoDigits gets "20" prefixed before parsing.
                if(dataArray[0].Length == MTSTConstants.TwoDigits)
                    dataArray[0] = "20" + dataArray[0];
                // Reorders the parts into month/day/year hour:minute, so "2020/03/01/20/00"
                // becomes "03/01/2020 20:00".
                strBLValue = string.Format(CultureInfo.InvariantCulture, "{0}/{1}/{2} {3}:{4}", dataArray[1], dataArray[2], dataArray[0], dataArray[3], dataArray[4]);
                DateTimeFormatInfo dtiFormat = new DateTimeFormatInfo();
                dtiFormat.ShortDatePattern = "MM/dd/yyyy HH:mm";
                // AssumeLocal plus AdjustToUniversal undo the ToLocalTime of the other direction:
                // in UTC+8, 20:00 local comes back as 12:00 UTC. A failed parse falls through to
                // null.
                if (DateTime.TryParse(strBLValue, dtiFormat, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeLocal, out dateTime))
                    return dateTime;
            }
            return null;
        }
    }
}
