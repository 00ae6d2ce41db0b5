/*
 * Packs the string CP_EMERALDSITEALIAS from SLIST_SITE_ALIAS of the site selected in the parent's
 * CP_DMR3Sites reference, taken as its culture-insensitive string.
 */
using TALVINOR.RadioFeatures.Consts;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter(nameof(ConventionalPersonality), "CP_EMERALDSITEALIAS", ProductFamily.MCS5K | ProductFamily.CDM, "")]
    public class CP_EMERALDSITEALIAS_Converter : CPStringConverter
    {
        public override void Pack(IField dlField)
        {
            IRefField refField = (((INode)dlField).Parent as IRecord).GetField("CP_DMR3Sites") as IRefField;
            IRecord CP_Emerald = refField.SelRecord;
            if (CP_Emerald != null)
            {
                IStrField source = CP_Emerald.GetField("SLIST_SITE_ALIAS") as IStrField;
                dlField.CPValue = (source as IField).StrValueCultureInsensitive;
            }
            else
            {
                // With no site selected an empty string is packed directly; neither the field's
                // own value nor base.Pack is used.
                dlField.CPValue = "";
            }
        }
    }
}
