/*
 * Registers the simulated-radio services with Autofac and runs device calls against the radios the
 * simulator reports. One shared VirtualDeviceDiscovery subscribes to the simulator's detector when
 * it is built. It keeps the created radios in a dictionary keyed by serial number, changed by
 * attach and detach events and read under a lock. VirtualDeviceOperation looks up the radio
 * through discovery's GetRadio on every call and forwards the call to it. It reports progress
 * through the operation event.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Common.Communication.Simulator;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.DeviceDiscovery;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.Parameters;

namespace Pritatro.Common.Communication.Component
{
    /// <summary>
    /// Registers the device services that reach the simulated radios of the simulator.
    /// </summary>
    public class VirtualCommunicationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // SingleInstance with AsSelf gives every VirtualDeviceOperation the same discovery
            // object, and so the same radio dictionary. A second instance would run the
            // constructor again, adding handlers and calling Start on the detector again.
            builder.RegisterType<VirtualDeviceDiscovery>().AsSelf().As<IDeviceDiscovery>().SingleInstance();
            // Without SingleInstance each resolve builds a new operation, so CurrentProgress and
            // CurrentStatus are not shared between operations.
            builder.RegisterType<VirtualDeviceOperation>().As<IDeviceOperation>();
        }
    }

    /// <summary>
    /// Keeps the simulated radios the simulator's detector reports, by serial number.
    /// </summary>
    public class VirtualDeviceDiscovery : IDeviceDiscovery
    {
        private readonly VirtualDeviceFactory _factory = new VirtualDeviceFactory(null, null, null);
        /// <summary>
        /// Every read and write of this dictionary locks on the dictionary itself.
        /// </summary>
        private readonly Dictionary<string, VirtualAlveVioice> _radios = new Dictionary<string, VirtualAlveVioice>();

        public VirtualDeviceDiscovery()
        {
            // Handlers are attached before Start, so attachments raised while Start runs still
            // reach OnDeviceAttached.
            VirtualDeviceDetector detector = VirtualDeviceDetector.Instance();
            detector.deviceAttached += OnDeviceAttached;
            detector.deviceDetached += OnDeviceDetached;
            detector.Start();
        }

        /// <summary>
        /// The connection type is not used. The list is copied under the lock, so later attach or
        /// detach events do not change a list already returned.
        /// </summary>
        public List<DeviceInfo> ListConnectedDevices(int preferredConnectionType)
        {
            lock (_radios)
            {
                return _radios.Values.Select(radio => radio.DeviceInfo).ToList();
            }
        }

        /// <summary>
        /// The indexer throws KeyNotFoundException for a serial number not present, for example a
        /// radio already detached; every VirtualDeviceOperation call goes through here.
        /// </summary>
        internal VirtualAlveVioice GetRadio(DeviceInfo deviceInfo)
        {
            lock (_radios)
            {
                return _radios[deviceInfo.SerialNumber];
            }
        }

        /// <summary>
        /// Profiles the factory cannot turn into a radio are skipped. A radio whose serial number
        /// is already present replaces the old entry. The cast throws InvalidCastException if the
        /// factory returns another IAlveVioice type.
        /// </summary>
        private void OnDeviceAttached(object sender, DeviceMsgEventArgs e)
        {
            foreach (IRadioProfile profile in e.RadioInfoSet)
            {
                if (_factory.TryCreateRadio(profile, out IAlveVioice radio))
                {
                    lock (_radios)
                    {
                        _radios[radio.DeviceInfo.SerialNumber] = (VirtualAlveVioice)radio;
                    }
                }
            }
        }

        private void OnDeviceDetached(object sender, DeviceMsgEventArgs e)
        {
            lock (_radios)
            {
                foreach (IRadioProfile profile in e.RadioInfoSet)
                {
                    // Detach matches by RadioID against the profile's RadioIdString rather than by
                    // key, so every entry with that RadioID goes. The keys are collected with
                    // ToList first, because removing from a Dictionary while enumerating it
                    // throws.
                    foreach (var serial in _radios.Where(r => r.Value.DeviceInfo.RadioID == profile.RadioIdString).Select(r => r.Key).ToList())
                    {
                        _radios.Remove(serial);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs the device operations on a simulated radio, reporting progress to the operation's event.
    /// </summary>
    public class VirtualDeviceOperation : IDeviceOperation, IProgressIndicator
    {
        private readonly VirtualDeviceDiscovery _discovery;
        private readonly IOperationServiceEvent _operationEvent;

        public VirtualDeviceOperation(VirtualDeviceDiscovery discovery, IOperationServiceEvent operationEvent)
        {
            _discovery = discovery;
            _operationEvent = operationEvent;
        }

        public ProgressStatus CurrentStatus { get; private set; }

        public double CurrentProgress { get; private set; }

        /// <summary>
        /// Keeps the current status and changes only the progress value.
        /// </summary>
        public void UpdateProgress(double progress)
        {
            UpdateProgress(progress, CurrentStatus);
        }

        public void UpdateProgress(double progress, ProgressStatus status)
        {
            CurrentProgress = progress;
            CurrentStatus = status;
            // Progress is a fraction scaled to a percentage and truncated: 0.5 gives 50, 0.999
            // gives 99. With no event, only the properties change.
            _operationEvent?.OnProgress((int)(progress * 100), status);
        }

        public void SetCurrentScope(int start, int end)
        {
        }

        public ushort OpenSession(DeviceInfo deviceInfo, RadioOperation operation, SessionParameter sessionParameter)
        {
            var radio = _discovery.GetRadio(deviceInfo);
            // Init runs before OpenSession and hands the radio this object as its progress
            // indicator.
            radio.Init(deviceInfo, operation, this);
            return radio.OpenSession(operation, sessionParameter);
        }

        public void CloseSession(DeviceInfo deviceInfo, bool pendingDeploy) => _discovery.GetRadio(deviceInfo).CloseSession(pendingDeploy);

        public ExtendedDeviceInfo ReadExtendedDeviceInfo(DeviceInfo deviceInfo) => _discovery.GetRadio(deviceInfo).ReadExtendedDeviceInfo();

        public PbaObject ReadDevice(DeviceInfo deviceInfo, PbaObject referencePba, List<ushort> skippedIshTypes) =>
            _discovery.GetRadio(deviceInfo).ReadDevice(referencePba, skippedIshTypes);

        public void WriteDevice(DeviceInfo deviceInfo, PbaObject pbaObject) => _discovery.GetRadio(deviceInfo).WriteDevice(pbaObject, null);

        public void UpdateDevice(DeviceInfo deviceInfo, PbaObject pbaObject, bool hostedDepotOperation) =>
            _discovery.GetRadio(deviceInfo).UpdateDevice(pbaObject, hostedDepotOperation);

        public PasswordStatus ValidateLocalPassword(DeviceInfo deviceInfo, string password) =>
            _discovery.GetRadio(deviceInfo).ValidateLocalPassword(password);

        public void EnableFxFeature(DeviceInfo deviceInfo, string exchangeData, List<byte[]> featureIDs) =>
            _discovery.GetRadio(deviceInfo).EnableFeature(deviceInfo.SoftwareVersion, deviceInfo.SerialNumber, exchangeData, featureIDs);

        public void EnableFeatures(DeviceInfo deviceInfo, FileItem capabilityFile) => _discovery.GetRadio(deviceInfo).EnableFeatures(capabilityFile);

        public string ReadHashInputAndValidate(DeviceInfo deviceInfo, PbaObject validatePba, List<DataBlockItem> blockList) =>
            _discovery.GetRadio(deviceInfo).ReadHashInputAndValidate(validatePba, blockList);

        public byte QueryRadioUpdateStatus(DeviceInfo deviceInfo) => _discovery.GetRadio(deviceInfo).QueryRadioUpdateStatus();
    }
}
