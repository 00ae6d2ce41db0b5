/*
 * Runs a clone. It copies the caller's configuration, then either lets the user edit the radio
 * identity or keeps the radio's own identity. It then queues the read, validate, merge, pack and
 * program workers on the shared progress bar service and starts them. The copy becomes both this
 * handler's Configuration and context.Config, so the queued steps work on the copy while the
 * caller gets its original object back. CloneRadioIdentityHandler reaches this handler's
 * RadioIdentityFields, connection and radio PBA through a callback. Disposal releases the identity
 * fields after the base cleanup.
 */
using System;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.CPS.RadioIdentity;
using RFResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    using CommonResources = Pritatro.CommonCPS.ResourceRepository.Resources;

    internal class CloneDeviceHandler : ProgramDeviceHandler, ICloneDeviceHandler
    {
        public IRadioIdentityFields RadioIdentityFields
        {
            get;
            set;
        }

        public override OperationType OpType { get; } = OperationType.Clone;

        public override UserOperationType UserOpType { get; } = UserOperationType.Clone;

        public ICloneRadioIdentityHandler CloneRadioIdentityHandler
        {
            get;
            internal set;
        }

        public CloneDeviceHandler(ICpsInternalInstances cpsInternalInstances, IConnectHandler connectHandler, IConfigurationBackup configurationBackup, 
            Pritatro.Common.Communication.CommonUtil.IEltazoHandlerProvider eltazoHandlerProvider)
            :base(cpsInternalInstances, connectHandler, configurationBackup, eltazoHandlerProvider)
        {
            // The callback is evaluated only when the identity handler works, so it sees the
            // values current at that moment, such as the RadioIdentityFields assigned later in
            // ExecuteProgramming.
            CloneRadioIdentityHandler = new CloneRadioIdentityHandler(() => this);
        }

        /// <summary>
        /// Returns null without queuing anything when the context or its configuration is null.
        /// Otherwise, unless something throws, it returns the caller's original configuration
        /// object.
        /// </summary>
        public Configuration ExecuteProgramming(ProgramDeviceContext context)
        {
            if (context?.Config == null)
            {
                return null;
            }

            var progressBarService = CpsInternalInstances.ProgressBarService;

            try
            {
                var resultConfig = context.Config;

                // The backup copy is swapped in before RadioIdentityFields is built, so edited or
                // preserved identity values land in the copy and not in the caller's
                // configuration.
                Configuration = CopyConfiguration(context.Config);
                context.Config = Configuration;

                RadioIdentityFields = new RadioIdentityFields(context.Config);

                progressBarService.SuccessfulMessage = CommonResources.CPS2_Clone_Successful;

                string progressBarTitle = DeviceCommunications.CloneRadioIdentityHandler.GetProgressBarTitle(context);
                // Without preservation the identity dialog runs now, before any worker is queued,
                // and the OkOperation it leaves decides below whether anything runs.
                if (!context.PreserveRadioIdentity)
                {
                    CloneRadioIdentityHandler.EditRadioIdentity(context);
                }

                progressBarService.Add(SetupProgressContext(progressBarTitle, CommonResources.CPS2_Prepare_Data_Progress, true),
                    CommunicateReadCodeplugWorker);
                progressBarService.Add(SetupProgressContext(progressBarTitle, CommonResources.CPS2_Prepare_Data_Progress, true),
                    ValidateWorker);
                // Preserving queues the copy-identity step here, after reading and validating and
                // before merging. The full order is read, validate, preserve, merge, pack,
                // program. PreserveRadioIdentity also sets OkOperation to true.
                if (context.PreserveRadioIdentity)
                {
                    CloneRadioIdentityHandler.PreserveRadioIdentity(context);
                }

                progressBarService.Add(SetupProgressContext(progressBarTitle, CommonResources.CPS2_Prepare_Data_Progress, true),
                    MergeDataWorker);
                progressBarService.Add(SetupProgressContext(progressBarTitle, CommonResources.CPS2_Prepare_Data_Progress, true),
                    PackDataWorker);
                // This step gets the connection's BackgroundWorkerCcc, the same worker
                // ConnectHandler hands to the communication client when opening a connection.
                progressBarService.Add(SetupProgressContext(progressBarTitle, CommonResources.CPS_Progress_Connecting, false),
                    CommunicateProgramWorker, ConnectHandler.BackgroundWorkerCcc);

                // A cancelled dialog leaves OkOperation false, so the queued workers are not
                // started here.
                if (context.OkOperation)
                {
                    progressBarService.RunAllWorkers();
                }

                return resultConfig;
            }
            catch (Exception exp)
            {
                // Failures are logged, reported to the progress bar and rethrown unchanged. The
                // null-configuration return above happens before the try block and reaches none of
                // this.
                Logger.Debug(exp, this.GetType().ToString());
                progressBarService.Fail(exp);
                throw;
            }
            finally
            {
                // Stops the operation's performance measurer, if there is one, on both the success
                // and the exception path.
                CpsInternalInstances.PerformanceMeasurer?.Stop();
            }
        }

        private Configuration CopyConfiguration(Configuration config)
        {
            // The sub-measurer times only the backup. With no measurer, the using statement
            // receives null and simply runs the copy.
            using (CpsInternalInstances.PerformanceMeasurer?.StartAutomaticSubMeasurer(new OperationInfo(this.OpType, "[Copy Configuration]")))
            {
                return ConfigurationBackup.Backup(config);
            }
        }

        private CpsProgressContext SetupProgressContext(string progressBarTitle, string description, bool isIndeterminate)
        {
            // Every step the clone handler queues shares this warning text; the preserve step
            // built by CloneRadioIdentityHandler passes no warning instead.
            return ContextUtility.SetupProgressContext(progressBarTitle, description, isIndeterminate, UserOpType, RFResources.LBL_PRG_WARN_TEXT);
        }
        /// <summary>
        /// Base resources are released first, then the identity fields built in ExecuteProgramming.
        /// The null check covers a handler that is disposed before any clone ran.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                RadioIdentityFields?.Dispose();
            }
        }
    }
}
