/*
 * Validates the CA identifier and GUID fields of common certificate items with one shared ASCII
 * check. The program mode decides the flag passed to that check: the Master-mode rule passes true
 * and the ClientSW rule passes false.
 */
using BL.Core.Interface;
using BL.Core.Interface.Enums;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.CommonCertificate
{
    [ConstraintSettingClass("CommonCertificateItems", ConstraintLevel.Internal)]
    public static class CommonCertificateItemsInternal
    {
        /// <summary>
        /// CAIdentifier_Guid_Valid_Rm(self)
        /// when Each click of a Next button
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(ProgramModes.Master, ConstraintType.Valid, CONSTCONSTANTS.CCI_CAIDENTIFIER)]
        [HostNode(ProgramModes.Master, ConstraintType.Valid, CONSTCONSTANTS.CCI_GUID)]
        public static bool CAIdentifier_Guid_Valid_Rm(INode self)
        {
            return self.ValidateAsciiField(true);
        }

        [HostNode(ProgramModes.ClientSW, ConstraintType.Valid, CONSTCONSTANTS.CCI_CAIDENTIFIER)]
        [HostNode(ProgramModes.ClientSW, ConstraintType.Valid, CONSTCONSTANTS.CCI_GUID)]
        public static bool CAIdentifier_Guid_Valid_Cps(INode self)
        {
            // This rule covers the same two fields as the Master rule and differs only in the
            // flag, so either mode's rule can be changed without affecting the other.
            return self.ValidateAsciiField(false);
        }
    }
}
