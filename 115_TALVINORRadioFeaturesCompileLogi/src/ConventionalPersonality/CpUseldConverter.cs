/*
 * Registers the CP_USELD rule of CpUseldBaseConverter for several product families.
 * CpUseldConverter uses the rule unchanged. CpUseldParorparlgtConverter first forces OFF when
 * CP_SFRENABLE holds SFR_ENHANCED and otherwise applies the base rule.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.LegacyCustomException;
using BL.Core.Interface;
using BL.Compile.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// The two product families are combined into a single flag value, so one registration covers
    /// both.
    /// </summary>
    [BLValueConverter(
        BLModuleConst.MODULE_NAME_CONVENTIONAL_PERSONALITY,
        "CP_USELD",
        ProductFamily.RS_PARS7810 | ProductFamily.RS_SYMPHONY)]
    public class CpUseldConverter : CpUseldBaseConverter { }

    /// <summary>
    /// Each attribute pairs one product family with its own version string.
    /// </summary>
    [BLValueConverter(
        BLModuleConst.MODULE_NAME_CONVENTIONAL_PERSONALITY,
        "CP_USELD",
        ProductFamily.RS_GM340,
        "11.00.00")]
    [BLValueConverter(
        BLModuleConst.MODULE_NAME_CONVENTIONAL_PERSONALITY,
        "CP_USELD",
        ProductFamily.RS_PARS7110,
        "20.25.00")]
    [BLValueConverter(
        BLModuleConst.MODULE_NAME_CONVENTIONAL_PERSONALITY,
        "CP_USELD",
        ProductFamily.RS_GM300,
        "08.03.00")]
    public class CpUseldParorparlgtConverter : CpUseldBaseConverter 
    {
        public override void Pack(IField dlField)
        {
            IListField fd_cp_USELD = dlField.Cast<IListField>();
            if (dlField.ListFieldEquals("CP_SFRENABLE", CP_SFRENABLE_Lov.SFR_ENHANCED.Key))
            {
                // LT3 handling: If SFREnable is Enhanced then the Use_LD should be writtten false.
                Pack(fd_cp_USELD, CP_USELD_Lov.OFF.Key);
                // Returning here keeps base.Pack from replacing the forced OFF with ON.
                return;
            }
            // Without SFR_ENHANCED, all the base conditions apply, including its OFF fallback.
            base.Pack(dlField);
        }
    }
}
