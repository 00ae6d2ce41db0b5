/*
 * Decides whether a zone item may be picked as the revert channel of a 5-tone auto acknowledge
 * entry. RevertChannel_ValidRecord resolves the personality the candidate zone item points to,
 * then applies two checks in order, sending a distinct error code for each and returning false at
 * the first failure.
 */
namespace TALVINOR.RadioFeatures.Constraints.AutoAcknowledges
{
    using BL.Core.Interface;
    using Pritatro.Common.LegacyCustomException;
    using TALVINOR.RadioFeatures.Utility;

    [ConstraintSettingClass(CommonConsDef.CONSCLASSNAME_AUTOACKNOWLEDGES, ConstraintLevel.External)]
    public static class AutoAcknowledgesExternal
    {
        /// <summary>
        ///   Check 5Tone personality valid.
        ///   Driven By : RadioCentral_Pod3 and RadioCentral_Pod5
        /// </summary>
        /// <param name="self">
        /// </param>
        /// <param name="refRecord">
        /// </param>
        /// <returns>
        /// </returns>
        [HostNode(NodeProperty.ValidRecord, CommonConsDef.NODENAME_AUTOACKNOWLEDGES_S5AUTOACK_RVTCHNLITEM)]
        [ReferSet(CommonConsDef.RECSETNAME_CONVENTIONALPERSONALITY)]
        [ReferSet(CommonConsDef.RECSETNAME_ZONE)]
        [ReferSet(CommonConsDef.RECSETNAME_ZONEITEMS)]
        public static bool RevertChannel_ValidRecord(INode self, IRecord refRecord)
        {
            // Null here means the zone item resolves to no personality; the null test must stay
            // ahead of the Parent access on the next line, which short-circuiting protects.
            var revertChannel = FieldValueRelatedUtil.GetReferPerosnalityOfZoneItem(refRecord);
            if (revertChannel == null || revertChannel.Parent.Name != CommonConsDef.RECSETNAME_CONVENTIONALPERSONALITY)
            {
                self.SendInvalidError(CPSErrorCodes.Add5ToneChannelsEmpty);
                return false;
            }

            // A receive-only personality fails even when it is a 5-tone channel.
            if (revertChannel.GetChildNotNull<IBoolField>(CommonConsDef.CONSTNAME_CP_RXONLYEN).Value || !revertChannel.Is5ToneChannel())
            {
                self.SendInvalidError(CPSErrorCodes.Not5ToneChannel);
                return false;
            }

            return true;
        }
    }
}
