/*
 * Holds the outcome of a license activation: per-feature status rows, whether firmware needs
 * updating, and an optional exception, all exposed as get-only properties.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.CPS.DeviceLicenses.Activation
{
    public class ActivationResult
    {
        public ActivationResult(List<CpsDeviceLicenseStatus> licenseStatuses, bool needUpdateFw, Exception exception = null)
        {
            Exception = exception;
            LicenseStatuses = licenseStatuses;
            NeedUpdateFw = needUpdateFw;
        }

        /// <summary>
        /// This failure-only form sets an empty status list rather than null, so callers can
        /// enumerate LicenseStatuses without a null check, and it reports no firmware update.
        /// </summary>
        public ActivationResult(Exception exception)
        {
            Exception = exception;
            LicenseStatuses = new List<CpsDeviceLicenseStatus>();
            NeedUpdateFw = false;
        }

        public Exception Exception { get; }

        public List<CpsDeviceLicenseStatus> LicenseStatuses { get; }

        public bool NeedUpdateFw { get; }
    }
}
