/*
 * Derives the boolean CP_RGSTONRMG from the sibling list CP_ARSPLUS when packing. It is true only
 * when that list holds the system-and-site-change choice, and false for every other choice. UnPack
 * leaves the field as it is, so the codeplug value is never read back into it.
 */
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BL.Compile.Interface.BLValueConverter("ConventionalPersonality", "CP_RGSTONRMG", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.SubscriberAndSite)]
    public class CP_RGSTONRMG_Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IBoolField boolField = this.ConvertTo<IBoolField>(dlField);

            IListField arsplusField = dlField.GetSibling("CP_ARSPLUS") as IListField;
            if (arsplusField.Value == CP_ARSPLUS_Lov.ARS_SYS_SITE_CHANGE.Key)
            {
                boolField.CPValue = true;
            }
            else
            {
                boolField.CPValue = false;
            }
        }

        public override void UnPack(IField dlField)
        {
        }
    }
}
