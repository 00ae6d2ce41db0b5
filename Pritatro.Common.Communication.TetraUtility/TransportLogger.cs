using Pritatro.Common.LogUtility;

namespace Pritatro.Common.Communication.TetraUtility
{
    /// <summary>
    /// Writes a line about one serial port to the communication log.
    /// </summary>
    public static class TransportLogger
    {
        public static void WriteInfo(string portName, string message)
        {
            LogManager.GetLogger(TetraCommConstants.COMM_LOGGER_NAME).EventInfo(string.Format("[{0}] {1}", portName, message));
        }
    }
}
