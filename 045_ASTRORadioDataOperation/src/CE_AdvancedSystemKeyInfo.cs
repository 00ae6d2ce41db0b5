/*
 * Moves an advanced system key programming history between an XML string on the entity side and a
 * record set on the business-layer side, in both directions. Going into the business layer, the
 * XML is parsed and its entries are keyed by a normalized UTC timestamp in a sorted list. The
 * record set is then cleared and refilled from the last key backwards up to a cap, and its maximum
 * is narrowed to the rows actually written. Going the other way, each record is read back into an
 * item and the whole history is serialized to XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.Common.CommonLib;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.RadioDataHandler;
using BL.RadioDataHandler.Interface;

namespace ASTRO.RadioDataOperation
{
    public class CE_AdvancedSystemKeyInfo : CE_Base
    {
        /// <summary>
        /// Upper bound on rows written into the record set; entries beyond it, taken from the low
        /// end of the sort order, are dropped.
        /// </summary>
        private const int MAX_ASK_HISTORY_COUNT = 25;

        public CE_AdvancedSystemKeyInfo(ICE_Creater ce_Creater,MapOfSyncItem thisMapOfSyncItem):base(ce_Creater, thisMapOfSyncItem)
        {

        }

        public override Dictionary<string, object> ConvertFromEM2BL(object emValue, List<BL.Core.Interface.INode> blNodes, object entityInstance)
        {
            // A null entity value leaves the record set untouched.
            if (emValue == null)
            {
                return null;
            }

            if (blNodes != null)
            {
                SyncDataUtility.AssertOnlyOne(blNodes);
                IRecSet recSet = blNodes[0] as BL.Core.Interface.IRecSet;
                AstroASKProgrammingHistory programHisInfo = new AstroASKProgrammingHistory(emValue as string);
                // A node that is not a record set, or a history with no entries, leaves the record
                // set as it was.
                if (recSet != null && programHisInfo.Recset.Count > 0)
                {
                    // Entries are sorted by key string, so the writing loop below, which walks
                    // from the last index down, writes them in descending key order.
                    SortedList<string, ASKProgrammingHistoryItem> reversedProgHis = new SortedList<string, ASKProgrammingHistoryItem>();
                    int incremental = 0;
                    foreach (ASKProgrammingHistoryItem record in programHisInfo.Recset)
                    {
                        DateTime d = new DateTime();
                        if (DateTime.TryParse(record.LastProgramDateTime, out d) == true)
                        {
                            string uniVersalTimeString = d.ToUniversalTime().ToString("O", System.Globalization.CultureInfo.InvariantCulture);
                            if (!reversedProgHis.ContainsKey(uniVersalTimeString))
                            {
                                record.LastProgramDateTime = uniVersalTimeString;
                                reversedProgHis.Add(uniVersalTimeString, record);
                            }
                            else
                            {
                                // Duplicate timestamps get a key shifted by one counter shared
                                // across the whole loop, which is never reset per timestamp. If
                                // three entries share time T, they are stored at T, T plus 1 tick
                                // and T plus 2 ticks.
                                incremental += 1;
                                DateTime oldTime = d.ToUniversalTime();
                                DateTime updatedTime = oldTime.AddTicks(incremental);
                                string updatedTimeString = updatedTime.ToString("O", System.Globalization.CultureInfo.InvariantCulture);
                                reversedProgHis.Add(updatedTimeString, record);
                            }
                        }
                        else
                        {
                            // A timestamp that does not parse keeps its raw text as the key, and a
                            // later entry with the same raw text is dropped.
                            if (!reversedProgHis.ContainsKey(record.LastProgramDateTime))
                            {

                                reversedProgHis.Add(record.LastProgramDateTime, record);

                            }
                        }
                    }

                    if (reversedProgHis.Count > 0)
                    {
                        // The allowed range is set to 0 through 25 before the set is cleared and
                        // refilled.
                        recSet.MinNum = 0;
                        recSet.MaxNum = MAX_ASK_HISTORY_COUNT;
                        // first delete all records in local recSet
                        if (recSet.Count() > 0)
                        {
                            // Every existing row, from index 0 across TotalNum, is removed, so the
                            // set is rebuilt only from the incoming history.
                            recSet.DelRecordsInConstructMode(0, recSet.TotalNum);
                        }
                        int progHisCount = 0;
                        for (int i = reversedProgHis.Count - 1; i >= 0; i--)
                        {
                            // Only rows actually written count toward the cap, so entries skipped
                            // for a "NONE" serial do not use up slots.
                            if (progHisCount >= MAX_ASK_HISTORY_COUNT)
                            {
                                break;
                            }
                            ASKProgrammingHistoryItem progHisItem = reversedProgHis.Values[i];
                            // Serials equal to "NONE" in any letter case are skipped; the others
                            // are stored uppercased.
                            if (progHisItem.SerialNumber.ToUpperInvariant() != "NONE")
                            {
                                BL.Core.Interface.IRecord recordItem = recSet.AppendRecordWiChildSet();
                                ((recordItem.GetField("RadInfoAdvancedSystemKeyInfoAdvancedSystemKeySerialNumber_A7411") as BL.Core.Interface.IStrField)).Value = progHisItem.SerialNumber.ToUpperInvariant();
                                DateTime timeDateTime = new DateTime();
                                // A parseable timestamp is written as local time in the invariant
                                // general "G" format; otherwise the raw text is copied as it is.
                                if (DateTime.TryParse(progHisItem.LastProgramDateTime, out timeDateTime) == true)
                                {
                                    ((recordItem.GetField("RadInfoAdvancedSystemKeyInfoAdvancedSystemKeyLastProgramDateCP_A7410") as BL.Core.Interface.IStrField)).Value = timeDateTime.ToLocalTime().ToString("G", System.Globalization.CultureInfo.InvariantCulture);
                                }
                                else
                                {
                                    (((recordItem.GetField("RadInfoAdvancedSystemKeyInfoAdvancedSystemKeyLastProgramDateCP_A7410")) as BL.Core.Interface.IStrField)).Value = progHisItem.LastProgramDateTime;
                                }

                                progHisCount++;
                            }
                        }

                    }
                    // The maximum is narrowed to the rows now present. For example, 3 usable
                    // entries leave MaxNum at 3, and 30 entries with 2 "NONE" serials leave 25
                    // rows and MaxNum at 25.
                    recSet.MaxNum = recSet.Count();
                }

            }
            // Every path returns null, because the result is written straight into the record set
            // rather than returned as field values.
            return null;
        }

        public override object ConvertFromBL2EM(List<BL.Core.Interface.INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);
            AstroASKProgrammingHistory programHis = new AstroASKProgrammingHistory();
            BL.Core.Interface.IRecSet recSet = blNodes[0] as BL.Core.Interface.IRecSet;
            if (recSet != null)
            {

                foreach (IRecord record in recSet)
                {

                    ASKProgrammingHistoryItem askProgrammItem = new ASKProgrammingHistoryItem();
                    System.DateTime result = new DateTime();
                    // The displayed date is parsed with the invariant culture, matching the "G"
                    // text written above, and stored back as a round-trip UTC string; text that
                    // fails to parse is passed through unchanged.
                    if (DateTime.TryParse((((record.GetField("RadInfoAdvancedSystemKeyInfoAdvancedSystemKeyLastProgramDateCP_A7410")) as IStrField)).Value, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out result) == true)
                    {
                        string time = ((DateTime)result).ToUniversalTime().ToString("O", System.Globalization.CultureInfo.InvariantCulture);
                        askProgrammItem.LastProgramDateTime = time;
                    }
                    else
                    {
                        askProgrammItem.LastProgramDateTime = (((record.GetField("RadInfoAdvancedSystemKeyInfoAdvancedSystemKeyLastProgramDateCP_A7410")) as IStrField)).Value;
                    }
                    askProgrammItem.SerialNumber = ((record.GetField("RadInfoAdvancedSystemKeyInfoAdvancedSystemKeySerialNumber_A7411")) as IStrField).Value;
                    programHis.Recset.Add(askProgrammItem);
                }
            }
            // A node that is not a record set still produces the XML of an empty history.
            return programHis.ToXML();
        }
    }
}
