/*
 * Declares external-level constraints for QuikCallIICalls. PackPBAUsed reports the node as used
 * whenever it is not tiered out. RevertChannel_ValidRecord resolves a revert-channel zone item to
 * the personality it refers to. It accepts the record only if that personality is conventional,
 * analog and not receive-only. Each failed check sends its own error code and returns false.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

#pragma warning disable 1591
#pragma warning disable 1573
namespace TALVINOR.RadioFeatures.Constraints.QuikCallIICalls
{
    [ConstraintSettingClass("QuikCallIICalls", ConstraintLevel.External)]
    public static class QuikCallIiCallsExternal
    {
        #region "constraints related to custom cml"
        [HostNode("PackPBAUsed", "RecSet"), ReferSet("VirtualRadioModel")]
        public static bool PackPBAUsed(INode self)
        {
            return ! self.TieredOut;
        }

		[HostNode("Valid_Record", "QU_RVRTPERS")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        public static bool RevertChannel_ValidRecord(INode self, IRecord record)
        {
            // A null result from the lookup falls through the null-conditional into the same
            // M70810101 rejection as a personality from another record set.
            IRecord referenced = FieldValueRelatedUtil.GetReferPerosnalityOfZoneItem(record);
            if (referenced?.Parent.Name != "ConventionalPersonality")
            {
                self.SendInvalidError(CPSErrorCodes.M70810101);
                return false;
            }
            
            // The checks run in order and stop at the first failure, so one validation sends at
            // most one error.
            if (!referenced.IsAnalogChannel())
            {
                self.SendInvalidError(CPSErrorCodes.M70810102);
                return false;
            }

            // A receive-only conventional analog channel is still rejected as a revert target.
            if (referenced.GetFieldNotNull<IBoolField>(PersonalityItemType.CP_RXONLYEN).Value)
            {
                self.SendInvalidError(CPSErrorCodes.M70810103);
                return false;
            }

            return true;
        }
        #endregion
    }
}
#pragma warning restore 1591
#pragma warning restore 1573
