/*
 * Packs a list CP value from the DMR3SYS_FNETYPE choice of the system selected through the sibling
 * CP_DMR3SYSTEM reference. With no system selected, CPListConverter packs the field's own choice.
 * UnPack is inherited.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface.Converters;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverterAttribute("ConventionalPersonality", "ERS_FNETYPE", ProductFamily.Commander3500I, "")] // 16
    [BLValueConverterAttribute("ConventionalPersonality", "ERS_FNETYPE", ProductFamily.Commander3500E, "")] // 32
    public class ERS_FNETYPE_Converter : CPListConverter
    {
        public override void Pack(IField dlField)
        {
            IRefField cP_DMR3SYSTEM = ((((INode)dlField).Parent) as IRecord).GetField("CP_DMR3SYSTEM") as IRefField;
            IRecord selRecord = cP_DMR3SYSTEM.SelRecord;
            if (cP_DMR3SYSTEM.SelRecord != null)
            {


                IListField dmr3FneType = selRecord.GetField("DMR3SYS_FNETYPE") as IListField;
                // The system's choice string is mapped to its CP value through the system field's
                // choice map.
                dlField.CPValue = dmr3FneType.ValueChoiceMap.FindCPValueByStringValue(dmr3FneType.Value);
            }
            else
            {
                // This converter defers to the base list packing here rather than doing its own
                // lookup.
                base.Pack(dlField);
            }
        }
    }
}
