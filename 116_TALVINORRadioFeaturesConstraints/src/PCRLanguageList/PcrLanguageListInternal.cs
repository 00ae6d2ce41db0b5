/*
 * Internal-level counterpart of the language-list record check, for the PRO5150OrNonPreEIOrPRO5550
 * product group. The record's LanguageID is passed to IsLanguagePackSupport with that product
 * constant and a null model record, so no virtual radio model is consulted. Failure sends an
 * invalid error on the record and returns false.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.PCRLanguageList
{
    [ConstraintSettingClass("PCRLanguageList", ConstraintLevel.Internal)]
    public static class PcrLanguageListInternal
    {
        #region Constraint method for record PCRLanguageListRecordField
        [HostNode(ConstraintConsts.HostNodeId.VALID, "Record")]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = PCProductCP.PRO5150OrNonPreEIOrPRO5550)]
        public static bool PCRLanguageList_PL_Valid(INode node)
        {
            IRecord record = node.Cast<IRecord>();
            if (!FieldValueRelatedUtil.IsLanguagePackSupport(record.GetFieldNotNull<IStrField>("LanguageID").Value, PCProductCP.PRO5150OrNonPreEIOrPRO5550, null))
            {
                record.SendInvalidError(CPSErrorCodes.PR_UI_2058_ERROR_NODEVICES_BINAURAL);
                return false;
            }
            return true;
        }
        #endregion
    }
}
