/*
 * Declares how a Capacity Plus call's type is read, from a call record or one of its fields, and
 * how it is tested. The test is either against a set of CapacityPlusCallTypes flags or one type at
 * a time.
 */
namespace TALVINOR.RadioFeatures.Utility
{
    using BL.Core.Interface;
    using Pritatro.Common.LegacyCustomException;
    using System.Collections.Generic;
    using TALVINOR.RadioFeatures.Consts;

    /// <summary>
    /// Reads a Capacity Plus call's type and tests it; CapacityPlusCallTypeComparisonExtension holds the current one.
    /// </summary>
    public interface ICapacityPlusCallTypeComparison
    {
        string GetCapacityPlusCallType(IRecord callRecord);
        string GetCapacityPlusCallType(IField callField);
        /// <summary>
        /// Only five single-type tests exist, so the later enum bits can be checked only through
        /// this flags test.
        /// </summary>
        bool IsCapacityPlusApplicable(string callType, CapacityPlusCallTypes applicableCallTypeEnums);
        bool IsCapacityPlusGroupCall(string callType);
        bool IsCapacityPlusPrivateCall(string callType);
        bool IsCapacityPlusAllCall(string callType);
        bool IsCapacityPlusDispatchCall(string callType);
        bool IsCapacityPlusPcCall(string callType);
    }
}
