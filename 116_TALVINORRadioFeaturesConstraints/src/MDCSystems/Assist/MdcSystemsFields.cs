/*
 * Validates a record chosen as a revert channel and reports errors on the node it holds. The
 * checks run as a fixed sequence that stops at the first failure, so at most one error code is
 * sent. An empty selection passes. A wrong reference type, a non-analog channel or a receive-only
 * personality fails, and so does a transmit signaling system outside MDCSystems when the caller
 * asks for that check.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.MDCSystems.Assist
{
    internal class MdcSystemsFields : IMdcSystemsFields
    {
        private readonly INode _self;

        public MdcSystemsFields(INode self)
        {
            // A null node is rejected at construction, so every later SendInvalidError call has a
            // target.
            _self = self ?? throw new LegacyCommonException(CommonErrorCode.ArgumentNull, "self");
        }

        public bool IsSelectedRevertChannelValid(IRecord record, bool checkSignalingSystemIsMDCSystems = false)
        {
            var zp_persit = record.GetFieldNotNull<IRefField>("ZP_PERSIT");
            // The reference-type check runs before the empty-selection check, so a prepended value
            // or a reference into another set fails even when no record is selected.
            if (zp_persit.IsValuePrepend || zp_persit.CurReferSetType != "ConventionalPersonality")
            {
                _self.SendInvalidError(CPSErrorCodes.Wrong_Refer_Item);
                return false;
            }

            if (zp_persit.SelRecord == null)
            {
                // An empty selection is accepted here because the later checks dereference
                // SelRecord.
                return true;
            }

            // The && operators short-circuit, so an analog channel that is Rx-only sends only
            // Personality_RxOnly_Not_Selectable_ForRevertChannel, and the signaling check never
            // runs.
            return CheckAnalogChannel(zp_persit)
                   && CheckRxOnly(zp_persit)
                   && CheckSignalingSystemIsMDCSystems(checkSignalingSystemIsMDCSystems, zp_persit);
        }

        private bool CheckAnalogChannel(IRefField zp_persit)
        {
            if (!zp_persit.SelRecord.IsAnalogChannel())
            {
                _self.SendInvalidError(CPSErrorCodes.Wrong_ZPChannel_Type);
                return false;
            }

            return true;
        }

        private bool CheckRxOnly(IRefField zp_persit)
        {
            if (zp_persit.SelRecord.GetFieldNotNull<IBoolField>("CP_RXONLYEN").Value)
            {
                _self.SendInvalidError(CPSErrorCodes.Personality_RxOnly_Not_Selectable_ForRevertChannel);
                return false;
            }

            return true;
        }

        private bool CheckSignalingSystemIsMDCSystems(bool checkSignalingSystemIsMDCSystems, IRefField zp_persit)
        {
            // With the flag false, which is the default, this step always passes.
            if (checkSignalingSystemIsMDCSystems)
            {
                var txSigSys = zp_persit.SelRecord.GetFieldNotNull<IRefField>("CP_TXSIGSYSIT");
                if (txSigSys.IsValuePrepend || txSigSys.CurReferSetType != "MDCSystems")
                {
                    _self.SendInvalidError(CPSErrorCodes.SystemNotUsedForRevertChannel);
                    return false;
                }
            }

            return true;
        }
    }
}
