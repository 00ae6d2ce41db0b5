/*
 * Adds a CPS Lite entitlement check in front of the normal validation. DoWork validates the device
 * stored under the parent handler's ReadRadioGuid through CpsValidationService. It then runs the
 * base ValidateWorker logic within the same performance sub-measurement.
 */
using System;
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LogUtility.PerformanceMeasurement;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    /// <summary>
    /// Worker for Validate CPS Lite digital(Entitlement) feature only.
    /// </summary>
    internal class CpsLiteValidateWorker : ValidateWorker
    {
        public CpsLiteValidateWorker(Func<IProgramDeviceHandler> getParentHandler,
            ICommandImplementation showCpsQueryFeaturesCommand = null,
            ICommandImplementation prepareUpdateDeviceCommand = null)
            : base(getParentHandler, showCpsQueryFeaturesCommand, prepareUpdateDeviceCommand)
        {
        }

        public override string Name { get; } = "[Validate CPS Lite Features]";

        public override void DoWork(object sender, DoWorkEventArgs e)
        {
            using (ParentHandler.CpsInternalInstances.PerformanceMeasurer?.StartAutomaticSubMeasurer(new OperationInfo(ParentHandler.OpType, Name)))
            {
                try
                {
                    ParentHandler.Logger.WriteEventEntry(
                        "Validate CPS Lite Digital feature enable starts.",
                        LoggingLevel.Diagnostics);
                    // An empty guid means no radio has been read into the archive yet, so
                    // validation is refused with InvalidParameters.
                    if (ParentHandler.ReadRadioGuid == Guid.Empty)
                    {
                        throw new Cps2Exception(Cps2ErrorCodes.InvalidParameters,
                            "ReadRadioGuid");
                    }

                    ParentHandler.CpsInternalInstances.CpsValidationService.ValidateDevice(ParentHandler.ReadRadioGuid);
                }
                finally
                {
                    ParentHandler.Logger.WriteEventEntry("Validate CPS Lite Features ends.", LoggingLevel.Diagnostics);
                }

                // Placed after the try/finally, so base validation runs only when the Lite check
                // did not throw. The finally block logs the end in either case.
                base.DoWork(sender, e);
            }
        }
    }
}
