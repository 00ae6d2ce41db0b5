/*
 * Declares how a personality's channel type string is obtained and classified.
 * ChannelTypeOfSetIRecordExtensions and FieldValueRelatedUtil call the instance held in
 * ChannelTypeComparisonExtension.Comparison, so that instance decides every check they make.
 */
namespace TALVINOR.RadioFeatures.Utility
{
    using BL.Compile.Interface;
    using BL.Core.Interface;
    using BL.Utility;
    using Pritatro.Common.LegacyCustomException;
    using System;
    using System.Collections.Generic;
    using TALVINOR.RadioFeatures.Consts;

    /// <summary>
    /// Reads a personality's channel type (CP_PERSTYPE) and tests it; ChannelTypeComparisonExtension holds the current one.
    /// </summary>
    public interface IChannelTypeComparison
    {
        string GetChannelType(IRecord conventionalPersonality);
        /// <summary>
        /// Serves callers that hold one field of a personality rather than the record, as
        /// FieldValueRelatedUtil.GetChannelType does for non-record nodes.
        /// </summary>
        string GetChannelType(IField channelField);
        /// <summary>
        /// ChannelTypes members with no single-type test below, such as NBDTMF or the unions, can
        /// be checked only through this method.
        /// </summary>
        bool IsApplicable(string channelType, ChannelTypes applicableChannelTypeEnums);
        bool IsAnalogChannel(string channelType);
        bool Is5ToneChannel(string channelType);
        bool IsDigitalChannel(string channelType);
        bool IsCpcChannel(string channelType);
        bool IsLcpChannel(string channelType);
        bool IsCapmaxChannel(string channelType);
        bool IsDmmChannel(string channelType);
        bool IsWaveChannel(string channelType);
        bool IsCpcVoiceChannel(string channelType);
        bool IsCpcDataChannel(string channelType);
        bool IsLcpVoiceChannel(string channelType);
        bool IsLcpDataChannel(string channelType);
    }
}
