/*
 * Packs a network model list CP value. When the sibling CP_DMR3SYSTEM reference selects a record,
 * its DMR3SYS_NETWORKMODEL choice supplies the value. Otherwise the personality's own choice does.
 * UnPack is inherited from CPListConverter.
 */
using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverterAttribute("ConventionalPersonality", "ERS_EMERALDNETWORKMODEL", ProductFamily.Commander3500I, "")] // 16
    [BLValueConverterAttribute("ConventionalPersonality", "ERS_EMERALDNETWORKMODEL", ProductFamily.Commander3500E, "03.00.00")] // 32
    public class ERS_EMERALDNETWORKMODEL_Converter : CPListConverter
    {
        public override void Pack(IField dlField)
        {
         // The reference is looked up on the record that owns this field.
         IRefField cP_DMR3SYSTEM = ((((INode)dlField).Parent) as IRecord).GetField("CP_DMR3SYSTEM") as IRefField;
         IRecord selRecord = cP_DMR3SYSTEM.SelRecord;
            if (cP_DMR3SYSTEM.SelRecord != null)
            {


                IListField dmr3NetworkModel = selRecord.GetField("DMR3SYS_NETWORKMODEL") as IListField;
                // The system's choice is converted to its CP value through the system field's own
                // choice map.
                dlField.CPValue = dmr3NetworkModel.ValueChoiceMap.FindCPValueByStringValue(dmr3NetworkModel.Value);
            }
            else
            {
                IListField emerEnumerate = dlField as IListField;
                // Without a referenced system, this field's culture-insensitive string is mapped
                // through its own choices.
                dlField.CPValue = emerEnumerate.ValueChoiceMap.FindCPValueByStringValue(dlField.StrValueCultureInsensitive);
            }
        }
    }
}
