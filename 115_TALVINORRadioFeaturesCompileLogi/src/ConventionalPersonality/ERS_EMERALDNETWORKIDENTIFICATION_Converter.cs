/*
 * Packs an integer that comes from the DMR3 system record selected through the sibling
 * CP_DMR3SYSTEM reference when one is set. Otherwise it comes from this field's own string value.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverterAttribute("ConventionalPersonality", "ERS_EMERALDNETWORKIDENTIFICATION", ProductFamily.StudentLpgr, "")]
    public class ERS_EMERALDNETWORKIDENTIFICATION_Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            IRecord record = ((INode)dlField).Parent as IRecord;
            IRefField cP_DMR3SYSTEM = record.GetField("CP_DMR3SYSTEM") as IRefField;
            IRecord selRecord = cP_DMR3SYSTEM.SelRecord;
            if (cP_DMR3SYSTEM.SelRecord != null)
            {
                
                IIntegerField dmr3NetworkId = (IIntegerField)selRecord.GetField("DMR3SYS_NETWORKID");
                // The system's network ID value is copied as-is, with no Min or Step scaling.
                dlField.CPValue = dmr3NetworkId.Value;
            }
            else
            {
                // Without a referenced system, the CP value is set to the culture-insensitive
                // string form, not to a number.
                dlField.CPValue = dlField.StrValueCultureInsensitive;
            }
        }
    }
}
