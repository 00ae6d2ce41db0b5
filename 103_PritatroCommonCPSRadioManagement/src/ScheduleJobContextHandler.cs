/*
 * Sets or clears the warning on a scheduled job context and reports whether it assigned anything.
 */
using System;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public static class ScheduleJobContextHandler
    {
        /// <summary>
        /// Update Exception Message
        /// </summary>
        public static bool UpdateExceptionMessage(ScheduleJobContext context)
        {
            // The checks run in order and the first match wins: a write job with unprovisioned
            // devices, then a factory reset, then clearing a leftover message.
            if (context.IsContainingUnprovisionedDevices && ScheduledJobType.Write == context.Type)
            {
                // A PACIdentifier of 0 picks the unprovisioned-devices warning; any other value
                // picks the software-upgrade warning.
                context.ExceptionMessage = RuntimeInfo.PACIdentifier == 0 ? 
                    Resources.RMC_ScheduleJob_UnprovisionedDevices_Warning: Resources.RMC_ScheduleJob_PossibleSoftwareUpgrade_Warning;

                return true;
            }

            if (ScheduledJobType.FactoryReset == context.Type)
            {
                context.ExceptionMessage = Resources.RMC_ScheduleJob_FactoryReset_Warning;

				return true;
            }
            
            // Example: a job of any other type with a non-empty message has it cleared and returns
            // true; with an empty message it returns false.
            if (!string.IsNullOrEmpty(context.ExceptionMessage))
            {
                context.ExceptionMessage = string.Empty;

                return true;
            }

            return false;
        }
    }
}
