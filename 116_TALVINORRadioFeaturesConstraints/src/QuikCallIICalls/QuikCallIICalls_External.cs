/*
 * External-level constraints for QuikCall II call records. PackPBAUsed answers from the node's
 * TieredOut flag, and RevertChannel_ValidRecord accepts a zone item as revert channel only when it
 * refers to a conventional personality whose channel is of the analog conventional type and not
 * receive-only. Each rejection sends its own error code before returning false.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.CustomException;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.QuikCallIICalls
{
    [ConstraintSettingClass("QuikCallIICalls", ConstraintLevel.External)]
    public static class QuikCallIICalls_External
    {
        [HostNode("PackPBAUsed", "RecSet")]
        [ReferSet("VirtualRadioModel")]
        public static bool PackPBAUsed(INode self)
        {
            // True exactly when the node is not tiered out; the branch is equivalent to returning
            // !self.TieredOut.
            if (!self.TieredOut)
            {
                return true;
            }

            return false;
        }

        [HostNode("Valid_Record", CommonUtil.QU_RVRTPERS)]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        public static bool RevertChannel_ValidRecord(INode self, IRecord record)
        {
            IRecord perRecord = FieldValueRelatedUtil.GetReferPerosnalityOfZoneItem(record);
            // Checks run in order and stop at the first failure. The null test must come before
            // the parent-name read, so a missing or non-conventional reference yields WRONG_OBJECT
            // before the channel type is examined.
            if (perRecord == null || perRecord.Parent.Name != "ConventionalPersonality")
            {
                self.SendInvalidError(CPSErrorCodes.WRONG_OBJECT);
                return false;
            }
            else if (!perRecord.IsChannelATypeOf(new[] { CP_PERSTYPE_Lov.ANLGCONV }))
            {
                self.SendInvalidError(CPSErrorCodes.INVALID_INPUT);
                return false;
            }
            else
            {
                // Reached only for analog conventional channels; the cast expects the receive-only
                // field to be a boolean field.
                if ((perRecord.GetField(CommonUtil.CP_RXONLYEN) as IBoolField).Value == true)
                {
                    self.SendInvalidError(CPSErrorCodes.RX_ONLY_CHANNEL_NOT_ALLOWED);
                    return false;
                }
            }

            return true;
        }
    }
}
