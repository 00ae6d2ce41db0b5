/*
 * Holds the internal RAS key rules for MINITRBO products: checks on the record set, plus value and
 * alias checks on each key record. The record-set Valid rule demands at least one record, and the
 * delete precheck keeps that minimum while RAS mode is active, so deletion cannot empty the set.
 * The value and alias checks defer to PcrKeyCommonUtil and report one error code each. The value
 * check is skipped in CPS upgrade mode.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Linq;
using CommonUtility;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.RASKeys
{
    #region RASKeys Internal ConstraintClass
    [ConstraintSettingClass("RASKeys", ConstraintLevel.Internal)]
    public static class RASKeys_Internal
    {
        #region Valid

        /// <summary>
        /// Valid must be validated in order to show minimum number of recordset on settings creation.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Valid", "RecSet")]
        [ReferSet("Security")]
        [ProductCPVersion(Product = ProductFamily.MINITRBO)]
        public static bool RASKeys_VALID(INode self)
        {
            var bRet = true;
            var recordSet = self as IRecSet;
            // An empty set fails, so new settings show the missing-record error at once.
            if (recordSet.Count() < 1)
            {
                self.SendInvalidError(CPSErrorCodes.CP_RASDATA_RASKEY_VALID_RECORDSET_INVALID);
                bRet = false;
            }
            return bRet;

        }

        /// <summary>
        /// Delete Record must be validated only when RAS Mode is Enabled
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("DelPrecheck", "RecSet")]
        [ReferSet("Security")]
        [ProductCPVersion(Product = ProductFamily.MINITRBO)]
        public static bool RASKeys_DelPrecheck(INode self, IRecord delRecord)
        {
            var modeField = self.GetSibling("BR_RASMODE") as IListField;
            // Worked cases: with RAS mode not disabled and two records, the method returns true;
            // with one record, it sends the minimum-records error and returns false. With the mode
            // disabled, it returns false without sending an error.
            if (modeField.Value != BR_RASMODE_Lov.STR_DISABLED.Key && (self as IRecSet).Count() <= 1)
            {
                self.SendInvalidError(CPSErrorCodes.CP_RASDATA_RASKEY_VALID_RECORDSET_INVALID);
                return false;
            }
            return modeField.Value != BR_RASMODE_Lov.STR_DISABLED.Key;
        }

        /// <summary>
        /// Validates the RAS Key Value.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Valid", "RASDATA_RASKEY", EnabledInRMMode = false)]
        public static bool RASKeyValue_Valid(INode self)
        {
            // In upgrade mode the RAS key value is accepted unchecked; the alias check below has
            // no such bypass.
            if (BLLContext.DefaultContext.IsCpsUpgradeMode()) {
                return true;
            }

            var strField = self as IStrField;
            var bRet = CommonUtility.PcrKeyCommonUtil.IsRASKeyValueValid(strField.Value);

            if (!bRet) {
                self.SendInvalidError(CPSErrorCodes.CP_RASDATA_RASKEY_VALID_RAS_KEY_VALUE_INVALID);
            }
            return bRet;
        }

        /// <summary>
        /// Validates the RAS Key Alias.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Valid", "RASDATA_RASALIAS", EnabledInRMMode = false)]
        public static bool RASKeyAlias_Valid(INode self)
        {
            var strField = self as IStrField;

            // This internal alias check applies to every model; RASKeys_External adds the Tonga
            // rule on the same field for ASTRO25.
            var bRet = CommonUtility.PcrKeyCommonUtil.IsRASKeyAliasValid(strField.Value); 

            if (!bRet) {
                self.SendInvalidError(CPSErrorCodes.CP_RASDATA_RASKEY_VALID_RAS_ALIAS_INVALID);
            }
            return bRet;
        }
        #endregion //Valid
    }
    #endregion //RASKeys Internal ConstraintClass
}
