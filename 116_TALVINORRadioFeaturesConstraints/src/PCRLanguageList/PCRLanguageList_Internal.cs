/*
 * Validates each PCR language list record for PL products. The language ID must have pack support
 * according to FieldValueRelatedUtil; otherwise ERR_205800002 is sent and the record fails.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.PCRLanguageList
{
    [ConstraintSettingClass("PCRLanguageList", ConstraintLevel.InternalConstraint)]
    public static class PCRLanguageList_Internal
    {
        [HostNode("Valid", "Record")]
        [ProductCPVersion(Product = ProductFamily.PL)]
        public static bool PCRLanguageList_PL_Valid(INode node)
        {
            var thisRecord = node as IRecord;

            string language = (thisRecord.GetField(Rec.PCRLanguageList_Rec_StrField.LanguageID) as IStrField).Value;
            // Unlike the PAR rule, this check passes null instead of a radio model record.
            bool isPackSupport = FieldValueRelatedUtil.IsLanguagePackSupport(language, ProductFamily.PL, null);
            if (!isPackSupport)
            {
                thisRecord.SendInvalidError(CPSErrorCodes.ERR_205800002);
                return false;
            }
            return true;
        }
    }

}
