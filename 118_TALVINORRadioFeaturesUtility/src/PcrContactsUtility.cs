/*
 * Checks PCR contact records: whether they hold any calls, and whether a call type meets the
 * minimum-pool and uniqueness rules. It also works out which embedded call set (DigitalCalls,
 * CapacityPlusCalls, PhoneCalls) a reference field refers to. Name resolution first tries a fixed
 * field-name table, then falls back to per-field helpers that read sibling mode fields or the
 * referenced channel type. GetRefferedCallSet resolves that name and reads the set from the
 * field's selected contact, while any failure in name resolution surfaces as one wrapped
 * LegacyCommonException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using BL.Core.Interface;

using Pritatro.Common.LegacyCustomException;

using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Utility
{
    public class PcrContactsUtility : IPcrContactsUtility
    {
        /// <summary>
        /// Field names whose target call set depends on no other value; they are checked before the
        /// switch in GetRefferedCallSetName.
        /// </summary>
        private readonly Dictionary<string, string> _refCallType = new Dictionary<string, string>
        {
            { "FLEXIBLECAPPLUSRXTGDLL_LEDITEM", "CapacityPlusCalls" },
            { "CAPPLUS_RXTG_UCLCOMP", "CapacityPlusCalls" },
            { "CAPPLUSESS_CAPPLUSECALLIDITEM", "CapacityPlusCalls" },
            { "RXTG_DGUCLCOMP", "DigitalCalls" },
            { "DMR3ESCB_EMERGENCY_CALL_ID_ITEM", "DigitalCalls" }
        };

        /// <summary>
        /// Returns false at the first of the seven call sets that holds a record, and true only
        /// when all seven are null or empty, so a contact with a single PhoneCalls entry is not
        /// empty.
        /// </summary>
        public bool IsEmptyContact(IRecord contact)
        {
            if (!contact.GetRecSetFromSelf("AnalogCalls").IsNullOrEmpty())
            {
                return false;
            }

            if (!contact.GetRecSetFromSelf("CapacityPlusCalls").IsNullOrEmpty())
            {
                return false;
            }

            if (!contact.GetRecSetFromSelf("DigitalCalls").IsNullOrEmpty())
            {
                return false;
            }

            if (!contact.GetRecSetFromSelf("FiveToneCalls").IsNullOrEmpty())
            {
                return false;
            }

            if (!contact.GetRecSetFromSelf("MDCCalls").IsNullOrEmpty())
            {
                return false;
            }

            if (!contact.GetRecSetFromSelf("PhoneCalls").IsNullOrEmpty())
            {
                return false;
            }

            if (!contact.GetRecSetFromSelf("QuikCallIICalls").IsNullOrEmpty())
            {
                return false;
            }

            return true;
        }

        public bool IsMinPoolValid(IRecSet contacts, string callSetName)
        {
            // Invalid only when both conditions hold: the tiered-out property of callSetName under
            // PCRContacts compares equal to false, and the calls in that set summed over all
            // contacts are zero. For example, three contacts with 0, 0 and 1 call give a sum of 1
            // and pass.
            if (contacts.GetStaticTieredOutPropetyOfNode("PCRContacts", callSetName) == false
                && contacts.Sum(contact => contact.GetChildNotNull<IRecSet>(callSetName).Count()) <= 0)
            {
                return false;
            }

            return true;
        }

        public bool CheckUniqueTypeValid(IRecSet callSet, string callSetName, string callTypeField, string callTypeKey)
        {
            // A null or empty call set has no type that could clash, so it passes.
            if (callSet.IsNullOrEmpty())
            {
                return true;
            }

            // Only the first call of this set is inspected, and if it is not of callTypeKey the
            // set is accepted without counting.
            if (callSet[0].GetFieldNotNull<IListField>(callTypeField).Value != callTypeKey)
            {
                return true;
            }

            // Counts calls of callTypeKey across every contact under the same parent, this one
            // included; one such call in each of two contacts sums to 2 and fails.
            if (callSet.Parent.RecSet.Sum(contact => contact.GetChildNotNull<IRecSet>(callSetName)
                .Count(call => call.GetFieldNotNull<IListField>(callTypeField).Value == callTypeKey)) <= 1)
            {
                return true;
            }

            return false;
        }

        public IRecSet GetRefferedCallSet(IRefField field)
        {
            // A prepended value or a missing selected record leaves no contact to read from, so an
            // EmptyRecSet is returned instead of null.
            if (field == null || field.IsValuePrepend || field.SelRecord == null)
            {
                return new EmptyRecSet();
            }

            // Called without helpers, so any channel-type or personality lookup uses default
            // instances.
            var refCallSetName = GetRefferedCallSetName(field);

            return field.SelRecord.GetRecSetFromSelf(refCallSetName);
        }

        public string GetRefferedCallSetName(
            IRefField field,
            IChannelTypeComparison channelTypeComparison = null,
            IFieldValueRelatedUtility fieldValueRelatedUtility = null)
        {
            // A null field yields a null name, which makes ContainsKey throw
            // ArgumentNullException, and the catch below wraps it like any other failure.
            var fieldName = field?.Name;

            try
            {
                if (_refCallType.ContainsKey(fieldName))
                {
                    return _refCallType[fieldName];
                }

                // Fields whose call set depends on a sibling mode value or on the referenced
                // channel type.
                switch (fieldName)
                {
                    case "CP_UKPPERS":
                        return ConventionalPersonalitySet_ContactName(field, channelTypeComparison);
                    case "OTC_UCLITEM":
                        return OneTouchAccessItemsSet_Call(field);
                    case "TEL_DUCLITEM":
                        return TelemetryListItemsSet_Call(field, channelTypeComparison, fieldValueRelatedUtility);
                    case "PGK_UCLITEM":
                        return NumberKeyQuickContactAccessItemsSet_Call(field);
                }

                // Reached for any field name outside both the table and the switch; this exception
                // is itself caught and rewrapped below.
                throw new LegacyCommonException(CommonErrorCode.Fail_InternalError,
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "Field {0} refer to PCRContact but cannot identify the actual call type (embedded set).",
                        fieldName));
            }
            catch (Exception ex)
            {
                // Every exception from the try block, including NotSupportedException from the
                // helpers, leaves as Fail_InvalidAppDataOperation with the original kept as the
                // inner exception.
                throw new LegacyCommonException(CommonErrorCode.Fail_InvalidAppDataOperation,
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "Field {0} refer to PCRContact but cannot identify the actual call type (embedded set). Check inner exception for more information.",
                        fieldName),
                    ex);
            }
        }

        private string ConventionalPersonalitySet_ContactName(
            IRefField field,
            IChannelTypeComparison channelTypeComparison)
        {
            if (channelTypeComparison == null)
            {
                channelTypeComparison = new ChannelTypeComparison();
            }

            // The channel type is read from the field itself. DigitalConv or Capmax is tested
            // before CapPlus or LinkedCapPlus, so a type that both checks accept maps to
            // DigitalCalls.
            var refedChannelType = channelTypeComparison.GetChannelType(field);

            if (channelTypeComparison.IsApplicable(
                refedChannelType,
                ChannelTypes.DigitalConv | ChannelTypes.Capmax))
            {
                return "DigitalCalls";
            }
            else if (channelTypeComparison.IsApplicable(
                refedChannelType,
                ChannelTypes.CapPlus | ChannelTypes.LinkedCapPlus))
            {
                return "CapacityPlusCalls";
            }
            else
            {
                // Other channel types have no matching call set, and the caller wraps this
                // exception.
                throw new NotSupportedException(
                    string.Format(CultureInfo.InvariantCulture, "Channel type {0} is not supported.", refedChannelType));
            }
        }

        private string OneTouchAccessItemsSet_Call(IRefField field)
        {
            // The call set follows the sibling OTC_CALLMODETYPE value: the DGTLCONV6PT25,
            // DGTLCONVCAPPLUS or PHONECALLMODE key each maps to one set, and any other value
            // throws.
            var callMode = field.GetSiblingNotNull<IListField>("OTC_CALLMODETYPE");

            if (callMode.Value == OTC_CALLMODETYPE_Lov.DGTLCONV6PT25.Key)
            {
                return "DigitalCalls";
            }

            if (callMode.Value == OTC_CALLMODETYPE_Lov.DGTLCONVCAPPLUS.Key)
            {
                return "CapacityPlusCalls";
            }

            if (callMode.Value == OTC_CALLMODETYPE_Lov.PHONECALLMODE.Key)
            {
                return "PhoneCalls";
            }

            throw new NotSupportedException(
                string.Format(CultureInfo.InvariantCulture, "Call mode {0} is not supported.", callMode.Value));
        }

        private string TelemetryListItemsSet_Call(
            IRefField field,
            IChannelTypeComparison channelTypeComparison,
            IFieldValueRelatedUtility fieldValueRelatedUtility)
        {
            var modeType = field.GetSiblingNotNull<IListField>("TEL_MODETYPE");

            if (modeType.Value == TEL_MODETYPE_Lov.DGTLCONV6PT25.Key)
            {
                return "DigitalCalls";
            }

            // In this mode the result is still DigitalCalls when the TEL_OTTRPIT reference is not
            // prepended, resolves to a digital channel, and TEL_HEADER is TLMTRYBUTTON1, 2 or 3;
            // otherwise it is CapacityPlusCalls.
            if (modeType.Value == TEL_MODETYPE_Lov.DGTLCONVCAPPLUS.Key)
            {
                var header = field.GetSiblingNotNull<IListField>("TEL_HEADER");
                var otrpField = field.GetSiblingNotNull<IRefField>("TEL_OTTRPIT");

                bool headerIsOtaTriggerButton123 = false;

                if (header.Value == TEL_HEADER_Lov.TLMTRYBUTTON1.Key
                    || header.Value == TEL_HEADER_Lov.TLMTRYBUTTON2.Key
                    || header.Value == TEL_HEADER_Lov.TLMTRYBUTTON3.Key)
                {
                    headerIsOtaTriggerButton123 = true;
                }

                var otrpField_IsDigital = IsDigitalChannel(otrpField, channelTypeComparison, fieldValueRelatedUtility);

                if (otrpField.IsValuePrepend == false && otrpField_IsDigital && headerIsOtaTriggerButton123)
                {
                    return "DigitalCalls";
                }
                else
                {
                    return "CapacityPlusCalls";
                }
            }

            // Mode types other than the two handled above have no call set here.
            throw new NotSupportedException(
                string.Format(CultureInfo.InvariantCulture, "Mode type {0} is not supported.", modeType.Value));
        }

        /// <summary>
        /// Resolves the zone item selected by the reference to its personality, then asks the
        /// comparison whether that personality's channel type is digital; either helper becomes a
        /// new default instance when null.
        /// </summary>
        private static bool IsDigitalChannel(
            IRefField channel,
            IChannelTypeComparison channelTypeComparison,
            IFieldValueRelatedUtility fieldValueRelatedUtility)
        {
            bool result = false;

            IRecord channelIdentityNode = null;

            // A prepended value selects no record, so the result stays false.
            if (channel.IsValuePrepend == false)
            {
                channelIdentityNode = channel.SelRecord;

                IRecord channelTypeReferedPersonality = null;
                
                if (channelIdentityNode != null)
                {
                    if (fieldValueRelatedUtility == null)
                    {
                        fieldValueRelatedUtility = new FieldValueRelatedUtility();
                    }

                    channelTypeReferedPersonality = fieldValueRelatedUtility.GetReferPerosnalityOfZoneItem(channelIdentityNode);
                }

                if (channelTypeComparison == null)
                {
                    channelTypeComparison = new ChannelTypeComparison();
                }

                // With no selected record or personality the channel is not treated as digital.
                if (channelTypeReferedPersonality != null)
                {
                    var channelType = channelTypeComparison.GetChannelType(channelTypeReferedPersonality);

                    result = channelTypeComparison.IsDigitalChannel(channelType);
                }
            }

            return result;
        }

        private string NumberKeyQuickContactAccessItemsSet_Call(IRefField field)
        {
            // Same three-way mapping as for one-touch items, read from the sibling PGK_KYMDTY
            // instead.
            var callMode = field.GetSiblingNotNull<IListField>("PGK_KYMDTY");

            if (callMode.Value == PGK_KYMDTY_Lov.DGTLCONV6PT25.Key)
            {
                return "DigitalCalls";
            }

            if (callMode.Value == PGK_KYMDTY_Lov.DGTLCONVCAPPLUS.Key)
            {
                return "CapacityPlusCalls";
            }

            if (callMode.Value == PGK_KYMDTY_Lov.PHONECALLMODE.Key)
            {
                return "PhoneCalls";
            }

            throw new NotSupportedException(
                string.Format(CultureInfo.InvariantCulture, "Key mode type {0} is not supported.", callMode.Value));
        }
    }
}
