namespace Pritatro.Common.Communication.CommunicationManager
{
    /// <summary>
    /// Keeps the attached radios and the jobs running on them.
    /// </summary>
    public interface ICommunicationManager
    {
    }

    /// <summary>
    /// Opens the transport (pipe) to a radio.
    /// </summary>
    public interface ICommunicationPipeFactory
    {
    }

    /// <summary>
    /// Makes the sequence manager that speaks a radio's protocol.
    /// </summary>
    public interface ISequenceManagerFactory
    {
    }

    /// <summary>
    /// Creates the radio object (IAlveVioice) for the profiles whose product id is in PIDList.
    /// </summary>
    public abstract class DeviceFactoryBase
    {
        protected DeviceFactoryBase(ICommunicationManager communicationManager,
            ICommunicationPipeFactory communicationPipeFactory,
            ISequenceManagerFactory sequenceManagerFactory)
        {
            CommunicationManager = communicationManager;
            CommunicationPipeFactory = communicationPipeFactory;
            SequenceManagerFactory = sequenceManagerFactory;
            PIDList = new string[0];
        }

        /// <summary>
        /// Product ids of the radios this factory creates.
        /// </summary>
        public string[] PIDList { get; protected set; }

        protected ICommunicationManager CommunicationManager { get; private set; }

        protected ICommunicationPipeFactory CommunicationPipeFactory { get; private set; }

        protected ISequenceManagerFactory SequenceManagerFactory { get; private set; }

        /// <summary>
        /// Creates the radio for a profile this factory serves; false, with no radio, for any
        /// other profile.
        /// </summary>
        public bool TryCreateRadio(IRadioProfile hwProfile, out IAlveVioice radio)
        {
            radio = null;
            if (hwProfile == null || System.Array.IndexOf(PIDList, hwProfile.PID) < 0)
            {
                return false;
            }
            return CreateRadio(out radio, hwProfile);
        }

        protected abstract bool CreateRadio(out IAlveVioice radio, IRadioProfile hwProfile);
    }
}
