/*
 * Runs at unpack time and rewrites each CP_SEL5DECODEREN bitmask in the CNV_PER_CMP_TYPE records.
 * A bit indexed by a SLT_5_DECODER_CMP_TYPE record's item Id is moved to that record's position in
 * the list. Nothing is changed when the decoder table is null or empty.
 */
using System.Collections.Generic;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.CommonLib;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.Fixups
{
    [OperationLogic]
    public class CP_UnpackingFixups
    {
        [OperationLogic(OperationLogicType.UnPack, false, ProductFamily.IA, "IA", 0)]
        public static void ProcessDecoderDefinitions(ICPDocument doc, IFixupService sender)
        {
            if (doc["SLT_5_DECODER_CMP_TYPE"]?.CPRecords != null && doc["SLT_5_DECODER_CMP_TYPE"].Any())
            {
                List<ICPRecord> cmpTypeRecords = doc["SLT_5_DECODER_CMP_TYPE"].CPRecords;
                Dictionary<int, int> dict = new Dictionary<int, int>();
                int idx = 0;
                foreach (ICPRecord rec in cmpTypeRecords)
                {
                    // Maps each item Id to its list position. A duplicate Id makes Add throw.
                    dict.Add(rec.IshItem.Id, idx);
                    idx++;
                }
                foreach (ICPRecord rec in doc["CNV_PER_CMP_TYPE"].CPRecords)
                {
                    // First throws if a record lacks this field.
                    ICPField f = rec.CPFields.First(a => a.FieldName == "CP_SEL5DECODEREN");
                    ulong oldValue = (ulong)f.CPValue;
                    ulong newValue = 0;
                    // A zero mask is left as it is. Otherwise, old bits that have no matching Id
                    // are dropped.
                    if (oldValue > 0)
                    {
                        foreach (int key in dict.Keys)
                        {
                            ulong bitInOldValue = 1ul << key;
                            // For example, with Ids 3 and 7 at positions 0 and 1, the old value
                            // 0x88 (bits 3 and 7) becomes 0x3.
                            ulong bitInNewValue = 1ul << dict[key];
                            if ((oldValue & bitInOldValue) > 0)
                            {
                                newValue = newValue |  bitInNewValue ;
                            }
                        }
                        f.CPValue = newValue;
                    }
                }
            }
        }
    }
}
