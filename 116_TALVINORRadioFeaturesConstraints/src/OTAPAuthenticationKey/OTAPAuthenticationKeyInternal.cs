namespace TALVINOR.RadioFeatures.Constraints.OTAPAuthenticationKey
{
    using System.Linq;

    using BL.Core.Interface;
    using BL.Core.Interface.Enums;
    using Pritatro.CommonCPS.Server;
    using Pritatro.CommonCPS.Server.EntityModel;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.Server.CommonDBConstants;


    /// <summary>
    /// Contains methods for OTAPAuthenticationKey constraint.
    /// </summary>
    [ConstraintSettingClass("OTAPAuthenticationKey", ConstraintLevel.Profile)]
    public static class OtapAuthenticationKeyInternal
    {
        #region --- CPS Constraint Settings ---
        /// <summary>
        /// Check whether OTAPAuthenticationKeyValue is valid
        /// </summary>
        /// <param name="self">The node this constraint is on.</param>
        /// <returns>True if OTAPAuthenticationKeyValue is valid</returns>
        [HostNode("Valid", "OC_OTAPCTMKEY", ProgramModes.CPS)]
        public static bool OTAPAuthenticationKeyValue_Valid(INode self)
        {
            // The second argument is passed as false, so the value check in PcrKeyCommonUtil runs
            // in that mode.
            var result = CommonUtility.PcrKeyCommonUtil.IsOTAPAuthorizationKeyValueValid(self.Cast<IStrField>().Value, false);
            if (!result)
            {
                // The error is raised here, and the result is still returned, so the caller also
                // gets false.
                self.SendInvalidError((CPSErrorCodes)212800001);
            }

            return result;
        }

        /// <summary>
        /// Check whether OTAPAuthenticationKeyAlias is valid
        /// </summary>
        /// <param name="self">The node this constraint is on.</param>
        /// <returns>True if OTAPAuthenticationKeyAlias is valid</returns>
        [HostNode("Valid", "OC_OTAPCTMKYALS", ProgramModes.CPS)]
        public static bool OTAPAuthenticationKeyAlias_Valid(INode self)
        {
            var result = CommonUtility.PcrKeyCommonUtil.IsOTAPAuthorizationKeyAliasValid(self.Cast<IStrField>().Value);
            if (!result)
            {
                self.SendInvalidError((CPSErrorCodes)212800002);
            }

            return result;
        }

        /// <summary>
        /// Check whether OTAPAuthenticationKeyID_CPS is valid
        /// </summary>
        /// <param name="self">The node this constraint is on.</param>
        /// <returns>True if OTAPAuthenticationKeyID_CPS is valid</returns>
        [HostNode("Valid", "OC_OTAPAUTHKEYID_CPS", ProgramModes.CPS)]
        public static bool OTAPAuthenticationKeyID_CPS_Valid(INode self)
        {
            // The key ID is read as an integer field, unlike the string value and alias fields.
            var result = CommonUtility.PcrKeyCommonUtil.IsOtapAuthenticationKeyIDValid(self.Cast<IIntegerField>().Value);
            if (!result)
            {
                self.SendInvalidError((CPSErrorCodes)212800003);
            }

            return result;
        }
        #endregion
    }
}
