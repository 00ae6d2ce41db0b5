using BL.Core.Interface;
using Pritatro.Common.CustomException;

namespace TELTERA.RadioFeatures.Constraints.APNList
{
    [ConstraintSettingClass("APN", ConstraintLevel.Node)]
    public static class APNList_Internal
    {
        /// <summary>
        /// mandatory fields attribute validation constraints methods.
        /// </summary>
        /// <param name="self">Is the String field of TELTERACarrier, PBBMCC, PBBMNC, PBBAPN and TELTERAType.</param>
        [HostNode("Valid", "TELTERACarrier")]
        [HostNode("Valid", "PBBMCC")]
        [HostNode("Valid", "PBBMNC")]
        [HostNode("Valid", "PBBAPN")]
        [HostNode("Valid", "TELTERAType")]
        [ReferSet("APN")]
        public static bool conMandatoryStrFieldsValidity(INode self)
        {
            IStrField labelSF = self as IStrField;
            // A node that is not a string field passes without a check.
            if (labelSF != null && string.IsNullOrEmpty(labelSF.Value))
            {
                self.SendInvalidError(CPSErrorCodes.INVALID_VALUE_EMPTY);
                return false;
            }

            return true;
        }
    }
}
