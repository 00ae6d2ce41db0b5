/*
 * Shows the language list choice by passing the CP value of the sibling RC_LANGSELECT field
 * through LanguagePacRelatedUtil.GetGuiValue. It packs nothing, because RcLangselectConverter
 * writes RC_LANGSELECT from this list's value.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using TALVINOR.RadioFeatures.Utility;

    /// <summary>
    /// Hook converter
    /// </summary>
    [BLValueConverter("GeneralSettings", "RC_LANGSELECTLIST",
       ProductFamily.Mxx, "20.20.00")]
    [BLValueConverter("GeneralSettings", "RC_LANGSELECTLIST",
       ProductFamily.Lxx, "20.20.00")]
    [BLValueConverter("GeneralSettings", "RC_LANGSELECTLIST",
       ProductFamily.PremierRs)]
    internal class RcLangselectlistConverter : AbstractBLValueConverter
    {
        public RcLangselectlistConverter()
        {
            // UnPack takes its input from the sibling's CP value, not from this field's own.
            this.checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            var langSelect = dlField.GetSiblingNotNull<IStrField>("RC_LANGSELECT").CPValue;

            var rcLangSelectort = dlField.Cast<IListField>();
            // A CP value that is not a string reaches GetGuiValue as null through the as cast.
            rcLangSelectort.Value = LanguagePacRelatedUtil.GetGuiValue(langSelect as string);
        }

        public override void Pack(IField dlField)
        {
            // read only field
        }
    }
}
