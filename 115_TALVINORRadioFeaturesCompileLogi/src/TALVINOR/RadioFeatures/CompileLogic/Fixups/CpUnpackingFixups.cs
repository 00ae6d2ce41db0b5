/*
 * Rewrites the CP_SEL5DECODEREN bitset of each CNV_PER_CMP_TYPE record so that bits keyed by
 * decoder item Id become bits keyed by that decoder's position in the decoder list.
 * ProcessDecoderDefinitions runs after unpacking, builds the Id-to-position map and passes it to
 * UpdateSEL5DECODEREN, which changes the fields in place.
 */
using System.Collections.Generic;
using System.Linq;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.Fixups
{
    [OperationLogic]
    public static class CpUnpackingFixups
    {
        [OperationLogic(OperationLogicType.AfterUnpacking, false, ProductFamily.Tetra)]
        public static void ProcessDecoderDefinitions(ICPDocument doc, IFixupService sender)
        {
            if (doc["SLT_5_DECODER_CMP_TYPE"] != null && doc["SLT_5_DECODER_CMP_TYPE"].Any())
            {
                var decoders = doc["SLT_5_DECODER_CMP_TYPE"].GetCpRecords();
                // Maps each decoder's item Id to its zero-based list position. Add throws if two
                // records share an Id.
                var idMaps = new Dictionary<int, int>();
                var index = 0;
                foreach (ICPRecord record in decoders)
                {
                    idMaps.Add(record.IshItem.Id, index);
                    index++;
                }
                UpdateSEL5DECODEREN(doc, idMaps);
            }
        }

        private static void UpdateSEL5DECODEREN(ICPDocument doc, Dictionary<int, int> idMaps)
        {
            var multiselects = doc["CNV_PER_CMP_TYPE"].GetCpRecords();
            foreach (var record in multiselects)
            {
                // First throws if a record lacks this field.
                var targetField = record.CPFields.First(a => a.FieldName == "CP_SEL5DECODEREN");
                ulong bitset = (ulong)targetField.CPValue;
                ulong output = 0UL;
                // A zero bitset is left unchanged. Otherwise, set bits whose Id matches no decoder
                // are dropped.
                if (bitset > 0)
                {
                    foreach (var k in idMaps.Keys)
                    {
                        var mask = (ulong)1 << k;
                        var val = (ulong)1 << idMaps[k];
                        // For example, decoders with Ids 7 then 3 map 7→0 and 3→1, so bitset 0x88
                        // (bits 3 and 7) becomes 0x3.
                        if ((bitset & mask) > 0)
                        {
                            output |= val;
                        }
                    }
                    targetField.CPValue = output;
                }
            }
        }
    }
}
