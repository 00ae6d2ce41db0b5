/*
 * Declares one external-level validation for the QuikCallIISystems alias field. It reads the alias
 * string and the VirtualRadioModel set. It rejects the alias only when any referenced model is a
 * Tonga model and DeviceRelatedUtil judges the alias invalid for Tonga.
 */
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.LegacyCustomException;

#pragma warning disable 1591
#pragma warning disable 1573
namespace TALVINOR.RadioFeatures.Constraints.QuikCallIISystems
{
    [ConstraintSettingClass("QuikCallIISystems", ConstraintLevel.External)]
    public static class QuikCallIiSystemsExternal
    {
        [HostNode("Valid", "QCIISYS_QCIISYSALIAS")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = (ProductFamily)128)]
        public static bool SystemNameValid(INode self)
        {
            var refSet = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            var input = self.Cast<IStrField>().Value;

            // For non-Tonga models the alias always passes here, whatever its content.
            if (DeviceRelatedUtil.IsAnyTonga(refSet) && !DeviceRelatedUtil.IsTongaAliasValid(input))
            {
                self.SendInvalidError(CPSErrorCodes.TP152292_M700379902);
                return false;
            }

            return true;
        }
    }
}
#pragma warning restore 1591
#pragma warning restore 1573
