/*
 * Base handler for writing a configuration to a radio. It holds the configuration, the PBA to
 * program and the archive entry, and builds the six workers that the clone handler queues, each of
 * which reaches back to this handler through a callback. ValidateAndPrepare must run before
 * programming. It rejects a configuration with invalid settings, looks up the archive entry and
 * turns it into a device description. It then finds and connects the matching radio through the
 * connect handler and asks for the password. A new performance measurement starts only after the
 * password is accepted.
 */
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    internal class ProgramDeviceHandler : DeviceCommunicationHandler, IProgramDeviceHandler
    {
        /// <summary>
        /// Backing field for SyncContext; it stays null until a context is captured or set.
        /// </summary>
        private SynchronizationContext _SyncContext;

        public Configuration Configuration { get; set; }

        public PbaObject PbaToProgram { get; set; }

        public ArchiveInfo RadioArchiveInfo
        {
            get;
            set;
        }

        public IConfigurationBackup ConfigurationBackup
        {
            get;
        }

        public IBackgroundWorkerHandler CommunicateReadCodeplugWorker
        {
            get;
            private set;
        }

        public IBackgroundWorkerHandler ValidateWorker
        {
            get;
            private set;
        }

        public IBackgroundWorkerHandler MergeDataWorker
        {
            get;
            private set;
        }

        public IBackgroundWorkerHandler PackDataWorker
        {
            get;
            private set;
        }

        public IBackgroundWorkerHandler CommunicateProgramWorker
        {
            get;
            private set;
        }

        public IBackgroundWorkerHandler RefreshUIWorker
        {
            get;
            private set;
        }

        /// <summary>
        /// The first get captures the calling thread's context. On a thread without one it stays
        /// null, and the next get tries again. For example, if it is first read on a thread that
        /// has a context, it keeps that context even when read later from a worker.
        /// </summary>
        public SynchronizationContext SyncContext
        {
            get
            {
                if (_SyncContext == null)
                {
                    _SyncContext = SynchronizationContext.Current;
                }

                return _SyncContext;
            }
            set
            {
                _SyncContext = value;
            }
        }

        public ProgramDeviceHandler(ICpsInternalInstances cpsInternalInstances, IConnectHandler connectHandler, IConfigurationBackup configurationBackup
            , IEltazoHandlerProvider eltazoHandlerProvider)
            : base(cpsInternalInstances, connectHandler, eltazoHandlerProvider)
        {
            // A missing backup service is replaced by a default one. The property is get-only, so
            // CopyConfiguration in the clone handler always has a backup service.
            ConfigurationBackup = configurationBackup ?? new ConfigurationBackup();

            // Each worker gets a callback instead of the handler itself, so it reads the handler's
            // properties at the time it runs.
            CommunicateReadCodeplugWorker = new CommunicateReadCodeplugWorker(() => this);
            MergeDataWorker = new MergeDataWorker(() => this);
            PackDataWorker = new PackDataWorker(() => this);
            CommunicateProgramWorker = new CommunicateProgramWorker(() => this);
            // The validation worker is chosen by RuntimeInfo.CPSLite; the other five workers are
            // the same in both cases.
            ValidateWorker = RuntimeInfo.CPSLite
                    ? new CpsLiteValidateWorker(() => this)
                    : new ValidateWorker(() => this);
            RefreshUIWorker = new RefreshUiWorker(() => this);
        }

        /// <summary>
        /// Replaces all six workers at once. Only workers queued after this call are affected,
        /// because the clone handler reads these properties at the moment it queues them.
        /// </summary>
        internal void SetWorkers(IBackgroundWorkerHandler communicateReadCodeplugWorker,
            IBackgroundWorkerHandler mergeDataWorker,
            IBackgroundWorkerHandler packDataWorker, IBackgroundWorkerHandler communicateProgramWorker, IBackgroundWorkerHandler validateWorker, IBackgroundWorkerHandler refreshUIWorker)
        {
            CommunicateReadCodeplugWorker = communicateReadCodeplugWorker;
            MergeDataWorker = mergeDataWorker;
            PackDataWorker = packDataWorker;
            CommunicateProgramWorker = communicateProgramWorker;
            ValidateWorker = validateWorker;
            RefreshUIWorker = refreshUIWorker;
        }

        //Perform required validations on the device and ask for user confirmation if necessary
        public bool ValidateAndPrepare(ProgramDeviceContext context)
        {
            // A null context returns false quietly, while invalid settings and filtering errors
            // surface as exceptions.
            if (context == null)
            {
                return false;
            }

            ValidateInvalidSettings(context);

            //Locate the archive entry for this guid
            var radioArchive = CpsInternalInstances.CpsOperation.QueryArchiveInfo(context.ArchiveGuid);

            CpsInternalInstances.CpsValidationService.ValidateKoreaAnalogFeatureRelatedConstraints(context);

            DeviceInfo archiveInfo = GenerateDeviceInfo(radioArchive);
            // A device already given in the context is the only candidate; otherwise every
            // connected device is offered to the filter.
            IList<DeviceInfo> availableDevices = context.ConnectedDeviceInfo == null ? CommunicationClient.ListConnectedDevices() :
                new List<DeviceInfo>() { context.ConnectedDeviceInfo };
            // Returns false when the user declines the backward warning, and the password is then
            // never asked for.
            if (!ConnectHandler.FilterAndConnectDevice(availableDevices, archiveInfo, UserOpType, out DeviceInfo matchedDevice))
            {
                return false;
            }

            return ValidatePassword(radioArchive, matchedDevice);
        }

        #region Private functions

        /// <summary>
        /// Describes each invalid item as "&lt;item node description code visible comments&gt; == "
        /// and throws with that text. If the collection is not a list of InvalidResultItem, the
        /// exception carries an empty detail string.
        /// </summary>
        private static void ValidateInvalidSettings(ProgramDeviceContext context)
        {
            if (context.Config.HasInvalidSettings)
            {
                StringBuilder sb = new StringBuilder();
                if (context.Config.Invalids.SourceCollection is IList<Pritatro.CommonCPS.RadioManagement.UIModels.InvalidResultItem> invalidResultItems)
                {
                    foreach (Pritatro.CommonCPS.RadioManagement.UIModels.InvalidResultItem item in invalidResultItems)
                    {
                        sb.Append(FormattableString.Invariant($"<{item} {item.BLNode} {item.Description} {item.ErrorCode} {item.Visible} {item.Comments}> == "));
                    }
                }

                throw new Pritatro.Common.LegacyCustomException.Cps2Exception(Pritatro.Common.LegacyCustomException.Cps2ErrorCodes.InvalidSettings, sb.ToString());
            }
        }

        #region Validation

        /// <summary>
        /// With a server radio record, the device is built from its serial number, its model number
        /// and its working codeplug version with the dots removed, for example "1.2.3" becomes
        /// "123". A MatrixRadio yields a PCRDeviceInfo that carries its region as a byte. Without a
        /// radio record, the archive's own DeviceInfo object is returned as it is.
        /// </summary>
        private static DeviceInfo GenerateDeviceInfo(ArchiveInfo archiveInfo)
        {
            DeviceInfo archiveDevice;
            if (archiveInfo.Radio is not null)
            {
                if (archiveInfo.Radio is Server.EntityModel.MatrixRadio)
                {
                    archiveDevice = new PCRDeviceInfo { Region = (byte)archiveInfo.Radio.RegionName.Value };
                }
                else
                {
                    archiveDevice = new DeviceInfo();
                }

                archiveDevice.SerialNumber = archiveInfo.Radio.SerialNumber;
                archiveDevice.ModelNumber = archiveInfo.Radio.ModelNumber;
                archiveDevice.CodeplugVersion = archiveInfo.Radio.WorkingCodeplug.CodeplugVersion.Replace(".", "");
            }
            else
            {
                archiveDevice = archiveInfo.DeviceInfo;
            }

            return archiveDevice;
        }

        /// <summary>
        /// A null device returns false before any password prompt. On success a fresh measurement
        /// is installed, tagged with the device and the archive file path.
        /// </summary>
        private bool ValidatePassword(ArchiveInfo archiveInfo, DeviceInfo connectedDevice)
        {
            PasswordContext context = new PasswordContext
            {
                Operation = UserOpType,
                Device = connectedDevice,
                XpbaGuid = archiveInfo.Guid
            };

            if (connectedDevice is not null
                && CpsInternalInstances.PasswordValidator.ValidatePassword(context, CpsInternalInstances.ProgressBarService))
            {
                OperationInfo operationInfo = new OperationInfo(OpType);
                CpsInternalInstances.UpdatePerformanceMeasurer(PerformanceMeasure.StartNew(
                    operationInfo
                        .AddDeviceInfoToParameters(connectedDevice)
                        .AddOrUpdateParameter("FilePath", archiveInfo.FilePath)
                ));

                // For a PCR device the region name is added to the same OperationInfo after the
                // measurement has been started with it.
                if (connectedDevice is PCRDeviceInfo)
                {
                    operationInfo.AddOrUpdateParameter("RegionName", ((Server.CommonDBConstants.RegionName)(connectedDevice as PCRDeviceInfo).Region).ToString());
                }

                return true;
            }

            return false;
        }
        #endregion

        #endregion
    }
}
