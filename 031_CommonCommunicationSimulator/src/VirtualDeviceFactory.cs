/*
 * Creates a VirtualAlveVioice for any radio profile whose PID is 99999 or 99998, the PIDs
 * VirtualDeviceDetector gives to virtual Astro and PCR devices.
 */
using Pritatro.Common.Communication;
using Pritatro.Common.Communication.CommunicationManager;

namespace Common.Communication.Simulator
{
    public class VirtualDeviceFactory : DeviceFactoryBase
    {
        public VirtualDeviceFactory(ICommunicationManager communicationManager,
            ICommunicationPipeFactory communicationPipeFactory,
            ISequenceManagerFactory sequenceManagerFactory)
            : base(communicationManager, communicationPipeFactory, sequenceManagerFactory)
        {
            PIDList = new[] { "99999", "99998" };
        }

        /// <summary>
        /// Always reports success; the profile must be a VirtualRadioProfile for the constructor to
        /// read its device.
        /// </summary>
        protected override bool CreateRadio(out IAlveVioice radio, IRadioProfile hwProfile)
        {
            radio = new VirtualAlveVioice(hwProfile);
            return true;
        }
    }
}
