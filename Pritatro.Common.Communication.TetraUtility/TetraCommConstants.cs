namespace Pritatro.Common.Communication.TetraUtility
{
    /// <summary>
    /// Logger names, serial settings and option keys of the TETRA serial protocols (SBEP, AT, RP).
    /// </summary>
    public static class TetraCommConstants
    {
        public const string COMM_LOGGER_NAME = "TetraComm";
        public const string SBEP_PERFORMANCE_LOGGER_NAME = "SBEPPerformance";
        public const string RP_PERFORMANCE_LOGGER_NAME = "RPPerformance";

        public const int BAUD_RATE_SBEP = 9600;
        public const int BAUD_RATE_57600 = 57600;
        public const int BAUD_RATE_KERNEL = 115200;

        /// <summary>
        /// Read and write timeout of a kernel download, in ms.
        /// </summary>
        public const uint DEFAULT_TIMEOUT = 5000;

        /// <summary>
        /// Read timeout (ms) of polls that are expected to time out; such reads are not recovered.
        /// </summary>
        public const int SHORT_WAIT_TIME_OUT = 200;

        public const string OPTIONS_SERVICE_SECTION = "Service";
        public const string OPT_FORCE_HWID = "ForceHwId";
        public const string OPT_HWID_VALUE = "HwIdValue";
    }
}
