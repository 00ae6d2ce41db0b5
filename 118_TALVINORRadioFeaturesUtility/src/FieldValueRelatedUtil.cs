/*
 * Exposes personality, zone, contact, call type, satellite receiver, language pack and text field
 * checks as extension methods. Each forwards to the one shared IFieldValueRelatedUtility held in
 * Util. That helper is built lazily on first use and can be replaced through the setter, which
 * changes the result of every forwarding method for all callers at once. The channel type helpers
 * at the end do not use Util. They read CP_PERSTYPE through
 * ChannelTypeComparisonExtension.Comparison and match it against ChannelTypes flags or against the
 * keys of name/value pairs.
 */
namespace TALVINOR.RadioFeatures.Utility
{
    using BL.Compile.Interface;
    using BL.Core.Interface;
    using CommonUtility;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using System;
    using System.Collections.Generic;
    using TALVINOR.RadioFeatures.Consts;

    /// <summary>
    /// Field value helpers of personalities, zones, contacts and text fields, as extensions that
    /// forward to the current <see cref="IFieldValueRelatedUtility"/>.
    /// </summary>
    public static class FieldValueRelatedUtil
    {
        /// <summary>
        /// Guards the first creation and every replacement of the shared helper.
        /// </summary>
        private static readonly object _lockObj = new object();

        /// <summary>
        /// Null until Util is first read, and again after Util is set to null; the getter reads it
        /// outside the lock on its fast path.
        /// </summary>
        private static IFieldValueRelatedUtility _util;

        /// <summary>
        /// The helper every method below forwards to; built on first read, and replaced for every
        /// caller when assigned (null makes the next read build a new FieldValueRelatedUtility).
        /// </summary>
        public static IFieldValueRelatedUtility Util
        {
            get
            {
                // Double-checked creation: the unlocked test skips the lock once a helper exists.
                // The second test inside the lock stops two threads that both saw null from each
                // building a helper.
                if (_util == null)
                {
                    lock (_lockObj)
                    {
                        if (_util == null)
                        {
                            _util = new FieldValueRelatedUtility();
                        }
                    }
                }

                return _util;
            }

            // Assigning a helper here redirects every forwarding method below; assigning null
            // brings back a new default on the next read.
            set
            {
                lock (_lockObj)
                {
                    _util = value;
                }
            }
        }

        /// <summary>
        /// Each forwarder passes its arguments on unchanged, null included, so null handling
        /// belongs to Util.
        /// </summary>
        public static IRecord GetReferPerosnalityOfZoneItem(this IRecord zoneItem)
        {
            return Util.GetReferPerosnalityOfZoneItem(zoneItem);
        }

        public static void SetContactName2CallNameField(this INode callname)
        {
            Util.SetContactName2CallNameField(callname);
        }

        public static bool IsZoneAChannelPool(this IRecord zone)
        {
            return Util.IsZoneAChannelPool(zone);
        }

        public static bool IsZoneAChannelPool(this ICPRecord cpRecord)
        {
            return Util.IsZoneAChannelPool(cpRecord);
        }

        public static bool IsZoneACBZone(this INode zone)
        {
            return Util.IsZoneACBZone(zone);
        }

        public static bool IsZoneANormalZone(this INode zone)
        {
            return Util.IsZoneANormalZone(zone);
        }

        public static bool ZoneContainsDMMChannel(this IRecord zone)
        {
            return Util.ZoneContainsDMMChannel(zone);
        }

        public static INode GetCallFromGlobalContact(this IRecord record, string callType)
        {
            return Util.GetCallFromGlobalContact(record, callType);
        }

        public static DigitalOrCapacityPlusCallTypes GetDigitalOrCapacityPlusCallType(this INode node, string callTypeField, string routeTypeField)
        {
            return Util.GetDigitalOrCapacityPlusCallType(node, callTypeField, routeTypeField);
        }

        public static bool IsRxOnly(this INode conventionalPersonality)
        {
            return Util.IsRxOnly(conventionalPersonality);
        }

        /// <summary>
        /// An omitted comparer arrives as null and is passed on as null; Util decides what null
        /// means.
        /// </summary>
        public static string GetSignalingType(this INode conventionalPersonality, IChannelTypeComparison channelTypeComparison = null)
        {
            return Util.GetSignalingType(conventionalPersonality, channelTypeComparison);
        }

        public static bool IsTxRxFieldsMatched_ParMat(this INode field, IChannelTypeComparison channelTypeComparison = null)
        {
            return Util.IsTxRxFieldsMatched_ParMat(field, channelTypeComparison);
        }

        public static bool IsTxRxFieldsMatched_Pho(this INode field, IChannelTypeComparison channelTypeComparison = null)
        {
            return Util.IsTxRxFieldsMatched_Pho(field, channelTypeComparison);
        }

        public static bool IsSatelliteReceiver(this INode self, IDeviceRelatedUtility deviceRelatedUtility = null)
        {
            return Util.IsSatelliteReceiver(self, deviceRelatedUtility);
        }

        public static bool ValidateSatelliteReceiver(this INode self, IChannelTypeComparison channelTypeComparison = null)
        {
            return Util.ValidateSatelliteReceiver(self, channelTypeComparison);
        }

        public static IField GetDeviceInfoFieldFromRadioRecord(this IRecord radio, string deviceField)
        {
            return Util.GetDeviceInfoFieldFromRadioRecord(radio, deviceField);
        }

        public static IList<string> MatrixParadiseNoCapacityPlusDataVoiceCheck(this IRecord zoneRec, string chckType)
        {
            return Util.MatrixParadiseNoCapacityPlusDataVoiceCheck(zoneRec, chckType);
        }

        public static string GetWelcomeBitmapModelType(this string str64Base)
        {
            return Util.GetWelcomeBitmapModelType(str64Base);
        }

        public static bool IsLanguagePackSupport(this string languagePackId, ProductFamily productFamily, IRecord virtualModelRecord, IDeviceRelatedUtility deviceRelatedUtility = null)
        {
            return Util.IsLanguagePackSupport(languagePackId, productFamily, virtualModelRecord, deviceRelatedUtility);
        }

        public static bool IsSingleSiteLinkType(this IListField linkType)
        {
            return Util.IsSingleSiteLinkType(linkType);
        }

        public static bool MNISEnable(this INode self)
        {
            return Util.MNISEnable(self);
        }

        public static bool ValidateAsciiField(this INode self, bool validateNonEditableField)
        {
            return Util.ValidateAsciiField(self, validateNonEditableField);
        }

        public static bool ValidateAsciiPassword(this INode self, bool validateNonEditableField)
        {
            return Util.ValidateAsciiPassword(self, validateNonEditableField);
        }

        /// <summary>
        /// The set the reference field refers to.
        /// </summary>
        public static string GetRefSetNameOfRefField(IRefField field)
        {
            // Not forwarded to Util: it calls GetRefSetNameOfRefField on the field itself, so
            // replacing Util leaves it unchanged.
            return field.GetRefSetNameOfRefField();
        }

        /// <summary>
        /// The channel type (CP_PERSTYPE) of a personality record, or of the personality that
        /// holds the field.
        /// </summary>
        public static string GetChannelType(this INode node)
        {
            // Uses the shared channel type comparer rather than Util, so replacing Util does not
            // change how channel types are read.
            var comparison = ChannelTypeComparisonExtension.Comparison;
            // A record is read as the personality itself and any other node is cast to IField. A
            // non-null node that is neither throws InvalidCastException, and a null node reaches
            // the field overload as null.
            return node is IRecord record ? comparison.GetChannelType(record) : comparison.GetChannelType((IField)node);
        }

        /// <summary>
        /// Whether the channel of the field is one of the given types.
        /// </summary>
        public static bool ChannelField_Applicable(this INode self, ChannelTypes channelTypes)
        {
            // Tests the type string with the flag set through an IsApplicable extension on string.
            return GetChannelType(self).IsApplicable(channelTypes);
        }

        /// <summary>
        /// Whether the channel of the field (or personality record) is one of the given
        /// CP_PERSTYPE values, listed one by one.
        /// </summary>
        public static bool ChannelField_Applicable(this INode self, params KeyValuePair<string, int?>[] channelTypes)
        {
            // The cast selects the IEnumerable overload; without it the call would bind back to
            // this params overload and recurse without end.
            return ChannelField_Applicable(self, (IEnumerable<KeyValuePair<string, int?>>)channelTypes);
        }

        public static bool ChannelField_Applicable(this INode self, IEnumerable<KeyValuePair<string, int?>> channelTypes)
        {
            // Read once before the loop, so the type is fetched a single time however many pairs
            // are given.
            string channelType = GetChannelType(self);
            foreach (KeyValuePair<string, int?> item in channelTypes)
            {
                // The match is ordinal and case-sensitive against the key alone. For example, with
                // keys "X" and "Y" and type "Y" it returns true at the second pair, while type "y"
                // matches neither; a null type matches only a null key.
                if (string.Equals(item.Key, channelType, StringComparison.Ordinal))
                {
                    return true;
                }
            }

            // An empty sequence or no matching key gives false; a null sequence throws in the
            // foreach.
            return false;
        }
    }
}
