namespace Pritatro.Common.Communication.Mnis.Interfaces
{
    /// <summary>
    /// Switches of the hosting program for the MNIS service.
    /// </summary>
    public interface IInternalMnisConfiguration
    {
        /// <summary>
        /// Logs every request sent and every message received, as JSON and raw bytes.
        /// </summary>
        bool EnableSerializationLogging { get; }
    }
}
