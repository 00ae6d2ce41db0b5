/*
 * Two checks on a conventional personality node. The first decides whether the data PL setting may
 * be edited, based on the RX signaling and squelch siblings in analog channels. The second decides
 * whether a channel-type value is allowed by every zone that references the record; when it
 * rejects, it reports an error code through the node.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Assist
{
    internal class ConventionalPersonalityFields : IConventionalPersonalityFields
    {
        private readonly INode _self;

        public ConventionalPersonalityFields(INode self)
        {
            _self = self ?? throw new LegacyCommonException(CommonErrorCode.NullArg, nameof(self));
        }

        public bool PLForDataEditable()
        {
            // Outside analog channels the result is always true. Inside one, any of the three
            // conditions below makes it false.
            if (_self.Cast<IField>().IsInAnalogChannel())
            {
                // RX Signaling System value & RX Squelch Type should been set.
                var rxsignSys = _self.GetSiblingNotNull<IRefField>("CP_RXSIGSYSIT");
                if (rxsignSys.IsValuePrepend
                    || "SignalingSystems".EqualsOrdinal(rxsignSys.GetRefSetNameOfRefField())
                    || _self.RxSquelchTypeIsCsq())
                {
                    return false;
                }
            }
            return true;
        }

        public bool ValidateChannelTypeInZone(string value, string zoneType)
        {
            var selectedRecords = _self.Parent.Cast<IRecord>().ListAllReferFieldsInSet("ZoneItems");
            // The check runs for every zone item that references this record. With no references,
            // any value is accepted.
            for (int i = 0; i < selectedRecords.Count; i++)
            {
                // Each referencing zone item leads to its Zone record, which yields a collection
                // of values refused for zoneType. The first zone whose collection contains the
                // value sends the error, and the loop stops there.
                var capacityMaxAnalog = selectedRecords[i].GetIntraTopSetRecord("Zone")
                    .MatrixParadiseNoCapacityPlusDataVoiceCheck(zoneType);

                if (capacityMaxAnalog.Contains(value))
                {
                    _self.SendInvalidError(CPSErrorCodes.TWO_MODE_OR_DIGITAL_ONLY_FOR_CAPACITY_MAX);
                    return false;
                }
            }
            return true;
        }
    }
}
