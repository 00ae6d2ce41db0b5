/*
 * Packs the language ID into RC_LANGSELECT from the language name chosen in the sibling
 * RC_LANGSELECTLIST list. RcLangselectlistConverter does the reverse lookup on unpack, so this
 * field's own unpack is empty.
 */
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// Hook converter
    /// </summary>
    [BLValueConverter("GeneralSettings", "RC_LANGSELECT",
        ProductFamily.Mxx, "20.20.00")]
    [BLValueConverter("GeneralSettings", "RC_LANGSELECT",
      ProductFamily.Lxx, "20.20.00")]
    [BLValueConverter("GeneralSettings", "RC_LANGSELECT",
       ProductFamily.PremierRs)]
    internal class RcLangselectConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            // Pack CP value name to language ID
            string languageName = dlField.GetSiblingNotNull<IListField>("RC_LANGSELECTLIST").Value;
            // The whole name-to-CP mapping is delegated to LanguagePacRelatedUtil.GetCpValue.
            dlField.Cast<IStrField>().CPValue = LanguagePacRelatedUtil.GetCpValue(languageName);
        }

        public override void UnPack(IField dlField)
        {
        }
    }
}
