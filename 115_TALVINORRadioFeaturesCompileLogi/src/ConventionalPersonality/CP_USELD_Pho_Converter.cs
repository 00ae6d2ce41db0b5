/*
 * For the Phoenix family, Pack always writes OFF whatever the other fields hold; UnPack is not
 * overridden, so the default list decoding applies.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;



namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_USELD", ProductFamily.Phoenix)]
    public class CP_USELD_Pho_Converter : CPListConverter
    {
        public override void Pack(IField dlField)
        {
            IListField cp_useLDField = ConvertTo<IListField>(dlField);
            Pack(cp_useLDField, CP_USELD_Lov.OFF.Key);
        }
    }
}
