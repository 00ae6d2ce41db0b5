/*
 * Packs CP_EMERALDSITEALIAS by copying the SLIST_SITE_ALIAS string from the site record selected
 * in the sibling CP_DMR3Sites reference. If that sibling is missing or has no selection, it writes
 * an empty string. Unpacking stays with CPStringConverter.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_EMERALDSITEALIAS", ProductFamily.SLTR_SPECIAL, "")]
    public class CpEmeraldsitealiasConverter : CPStringConverter
    {
        public override void Pack(IField dlField)
        {
            IRecord selSlistRecord = dlField.GetSibling<IRefField>("CP_DMR3Sites")?.SelRecord;

            if (selSlistRecord != null)
            {
                IStrField selSlistSiteAliasFeild = selSlistRecord.GetFieldNotNull<IStrField>("SLIST_SITE_ALIAS");
                dlField.CPValue = selSlistSiteAliasFeild.StrValueCultureInsensitive;
            }
            else
            {
                dlField.CPValue = "";
            }
        }
    }

}
