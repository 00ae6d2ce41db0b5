/*
 * Declares the field value contract over business-layer records, nodes and fields. Lookups return
 * records, nodes, fields, strings or string lists, checks return bool, and
 * SetContactName2CallNameField writes into the node it is given. Several checks take an optional
 * IChannelTypeComparison or IDeviceRelatedUtility that defaults to null, so callers may leave them
 * out; what a null means is left to the implementation.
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
    /// Field value helpers of personalities, zones and contacts; FieldValueRelatedUtil forwards to the current one.
    /// </summary>
    public interface IFieldValueRelatedUtility
    {
        IRecord GetReferPerosnalityOfZoneItem(IRecord zoneItem);
        void SetContactName2CallNameField(INode callname);
        bool IsZoneAChannelPool(IRecord zone);
        /// <summary>
        /// Overload of the channel pool check that takes an ICPRecord instead of an IRecord; both
        /// return bool.
        /// </summary>
        bool IsZoneAChannelPool(ICPRecord cpRecord);
        bool IsZoneACBZone(INode zone);
        bool IsZoneANormalZone(INode zone);
        bool ZoneContainsDMMChannel(IRecord zone);
        INode GetCallFromGlobalContact(IRecord record, string callType);
        /// <summary>
        /// Takes the node plus the names of two of its fields, one for the call type and one for
        /// the route type, and returns a DigitalOrCapacityPlusCallTypes value.
        /// </summary>
        DigitalOrCapacityPlusCallTypes GetDigitalOrCapacityPlusCallType(INode node, string callTypeField, string routeTypeField);
        bool IsRxOnly(INode conventionalPersonality);
        string GetSignalingType(INode conventionalPersonality, IChannelTypeComparison channelTypeComparison = null);
        bool IsTxRxFieldsMatched_ParMat(INode field, IChannelTypeComparison channelTypeComparison = null);
        bool IsTxRxFieldsMatched_Pho(INode field, IChannelTypeComparison channelTypeComparison = null);
        bool IsSatelliteReceiver(INode self, IDeviceRelatedUtility deviceRelatedUtility = null);
        bool ValidateSatelliteReceiver(INode self, IChannelTypeComparison channelTypeComparison = null);
        IField GetDeviceInfoFieldFromRadioRecord(IRecord radio, string deviceField);
        IList<string> MatrixParadiseNoCapacityPlusDataVoiceCheck(IRecord zoneRec, string chckType);
        string GetWelcomeBitmapModelType(string str64Base);
        /// <summary>
        /// Takes the language pack id, product family and virtual model record; the device utility
        /// is the one optional argument.
        /// </summary>
        bool IsLanguagePackSupport(string languagePackId, ProductFamily productFamily, IRecord virtualModelRecord, IDeviceRelatedUtility deviceRelatedUtility = null);
        bool IsSingleSiteLinkType(IListField linkType);
        bool MNISEnable(INode self);
        /// <summary>
        /// Both Ascii validators have the same shape: the node and a flag for fields that are not
        /// editable in, and a bool result out.
        /// </summary>
        bool ValidateAsciiField(INode self, bool validateNonEditableField);
        bool ValidateAsciiPassword(INode self, bool validateNonEditableField);
    }
}
