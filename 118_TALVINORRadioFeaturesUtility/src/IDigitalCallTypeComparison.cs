/*
 * Declares how a digital call's DU_CALLTYPE string is read from a call record or field, and how it
 * is tested. The test is against a DigitalCallTypes flag set or one call type at a time.
 */
namespace TALVINOR.RadioFeatures.Utility
{
    using BL.Compile.Interface;
    using BL.Core.Interface;
    using Pritatro.Common.LegacyCustomException;
    using System;
    using System.Collections.Generic;
    using TALVINOR.RadioFeatures.Consts;

    /// <summary>
    /// Reads a digital call's type (DU_CALLTYPE) and tests it; DigitalCallTypeComparisonExtension holds the current one.
    /// </summary>
    public interface IDigitalCallTypeComparison
    {
        string GetDigitalCallType(IRecord callRecord);
        string GetDigitalCallType(IField callField);
        /// <summary>
        /// The union members of DigitalCallTypes, such as RegularCalls, have no single-type test
        /// and can be checked only here.
        /// </summary>
        bool IsDigitalApplicable(string callType, DigitalCallTypes applicableCallTypeEnums);
        bool IsDigitalGroupCall(string callType);
        bool IsDigitalPrivateCall(string callType);
        bool IsDigitalAllCall(string callType);
        bool IsDigitalDispatchCall(string callType);
        bool IsDigitalPcCall(string callType);
        bool IsDigitalSiteCall(string callType);
        bool IsDigitalMultiSiteCall(string callType);
    }
}
