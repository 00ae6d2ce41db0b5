/*
 * Packs the network identification for LIMA, taking the integer DMR3SYS_NETWORKID from the
 * selected DMR3 system record or, with none selected, the field's own value.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverterAttribute("ConventionalPersonality", "ERS_EMERALDNETWORKIDENTIFICATION", ProductFamily.LIMA, "")]
    public class ErsEmeraldnetworkidentificationConverter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            //Get DMR3System, use ref value to improve performance
            IRefField sysRef = dlField.GetSibling<IRefField>("CP_DMR3SYSTEM");
            IRecord sysConRecord = sysRef?.SelRecord;
            if(sysConRecord != null)
            {
                //sys controller exists, directly use its value 
                IIntegerField sysConField = sysConRecord.GetFieldNotNull<IIntegerField>("DMR3SYS_NETWORKID");
                dlField.CPValue = sysConField.Value;
            }
            else
            {

                // The fallback assigns the culture-insensitive string form rather than a number,
                // unlike the integer assigned in the system branch.
                dlField.CPValue = dlField.StrValueCultureInsensitive;
            }

        }
    }
}
