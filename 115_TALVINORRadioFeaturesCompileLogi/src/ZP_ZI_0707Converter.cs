/*
 * Computes the zone index ZP_ZI for release 07.07.00 from the zone record's position. When the
 * OPTIONS_CFS_CBFREQUENCY option of the configuration set exists and is false, the first CB zone
 * is moved to the end of the numbering. It takes the total number of top-level Zone records as its
 * index, and later zones shift down by one so the indices stay contiguous. Otherwise every zone
 * packs as its RecNum plus one.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("Zone", "ZP_ZI", ProductFamily.Fiji, "07.07.00")]
    public class ZP_ZI_0707Converter : CPNumericStepConverter
    {
        public override void Pack(IField dlField)
        {
            var cpFieldZP_ZI = ConvertTo<IIntegerField>(dlField);
            var cpRecordIndex = (cpFieldZP_ZI.Parent as IRecord);
            // The option is read from the first VirtualRadioOptions record of the configuration
            // set. If the field is absent, the else branch gives plain RecNum + 1 numbering.
            var frequencyBandSettingCS = ((((IField)dlField).Document.ConfigurationSet as INodePath).GetRecSetOfTopLevel("VirtualRadioOptions")[0] as INodePath).GetField("OPTIONS_CFS_CBFREQUENCY") as IBoolField;
            var zoneSet = ((IField)dlField).Parent.Parent as IRecSet;
            int cbZoneIndex = 0;
            int tempIndex = -1;
            if (frequencyBandSettingCS != null && !frequencyBandSettingCS.Value)
            {
                var cpFieldZP_ZONETYPE = ((cpRecordIndex as INodePath).GetField("ZP_ZONETYPE") as IListField);
                if (cpFieldZP_ZONETYPE != null && cpFieldZP_ZONETYPE.Value.Equals(ZP_ZONETYPE_Lov.CBZONE.Key))
                {
                    var masterZone = (((IField)dlField).Document.Root as INodePath).GetRecSetOfTopLevel("Zone");
                    // A CB zone's index equals the count of Zone records under the document root.
                    // For example, with three zones, the CB zone packs as 3.
                    cpFieldZP_ZI.CPValue = masterZone.TotalNum; 
                    return;
                }

                //find out the 1st cb zone
                foreach (var item in zoneSet)
                {
                    cpFieldZP_ZONETYPE = ((item as INodePath).GetField("ZP_ZONETYPE") as IListField);
                    if (cpFieldZP_ZONETYPE != null && cpFieldZP_ZONETYPE.Value.Equals(ZP_ZONETYPE_Lov.CBZONE.Key))
                    {
                        tempIndex = cbZoneIndex;
                        break;
                    }
                    cbZoneIndex++;
                }

                // Zones after the CB zone take their RecNum without the +1. For example, with
                // zones A, CB and B, A packs as 1, the CB zone as 3 and B as 2.
                if (tempIndex != -1 && cpRecordIndex.RecNum > tempIndex)
                {
                    cpFieldZP_ZI.CPValue = cpRecordIndex.RecNum;
                    return;
                }

                // Zones before the CB zone, or any zone when no CB zone exists, use RecNum + 1.
                cpFieldZP_ZI.CPValue = cpRecordIndex.RecNum + 1;
            }
            else
            {
                // With the option true or missing, no CB zone is treated specially.
                cpFieldZP_ZI.CPValue = cpRecordIndex.RecNum + 1;
            }
        }
    }
}
