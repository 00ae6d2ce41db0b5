/*
 * Registers the base CP_USELD logic for the PortableAdvanced family with an empty version string;
 * both overrides forward to the base class unchanged.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;


namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_USELD", ProductFamily.PortableAdvanced, "")]
    public class CP_USELD_Converter : CP_USELD_Base_Converter
    {
        public override void Pack(IField dlField)
        {
            base.Pack(dlField);
        }

        public override void UnPack(IField dlField)
        {
            base.UnPack(dlField);
        }

    }
}
