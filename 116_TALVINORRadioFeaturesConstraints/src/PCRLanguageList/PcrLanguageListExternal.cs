/*
 * Validates each PCRLanguageList record for the P25ConOrP25TrunkedPH2With3_4 product group. It
 * asks FieldValueRelatedUtil.IsLanguagePackSupport whether the record's LanguageID is supported
 * for that product and the current virtual radio model record. An unsupported language sends an
 * invalid error on the record, and the check returns false.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.PCRLanguageList
{
    [ConstraintSettingClass("PCRLanguageList", ConstraintLevel.External)]
    public static class PcrLanguageListExternal
    {
        #region Constraint method for record PCRLanguageListRecordField
        [HostNode(ConstraintConsts.HostNodeId.VALID, "Record")]
        [ReferSet("VirtualRadioModel")]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = PCProductCP.P25ConOrP25TrunkedPH2With3_4)]
        public static bool PCRLanguageList_PAR_Valid(INode node)
        {
            IRecord record = node.Cast<IRecord>();
            // LanguageID is read with GetFieldNotNull, so the record is expected to carry that
            // field.
            string languageId = record.GetFieldNotNull<IStrField>("LanguageID").Value;
            IRecord virtualRadioModelSet = DeviceRelatedUtil.GetVirtualRadioModelSet(node);
            // Support is checked against the product constant this method is registered for,
            // and uses the virtual radio model set.
            if (!FieldValueRelatedUtil.IsLanguagePackSupport(languageId, PCProductCP.P25ConOrP25TrunkedPH2With3_4, virtualRadioModelSet))
            {
                record.SendInvalidError(CPSErrorCodes.PR_UI_2058_ERROR_NODEVICES_BINAURAL);
                return false;
            }
            return true;
        }
        #endregion
    }
}
