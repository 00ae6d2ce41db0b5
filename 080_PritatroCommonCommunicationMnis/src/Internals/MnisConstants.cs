namespace Pritatro.Common.Communication.Mnis.Internals
{
    public static class MnisConstants
    {
        /// <summary>
        /// Used by RequestFactory as the keep-alive interval in every SetOptions request.
        /// </summary>
        internal static readonly uint KeepAliveIntervalMs = 5000; // ms, MNIS specification 3.1.4.3 Keep Alive Message Timer max 65535 ms
        internal static readonly int MaxMissedKeepAlives = 3; // MNIS specification 3.2.2 Local Node Requirements.4 (if KeppAlive is not receieved, we need to try intialization)
        internal static readonly int MessageProcessingTimeoutMs = 30 * 1000; //ms,if the message sending takes more then this, mark the operation as failure since we are not able to send the message.
        /// <summary>
        /// This is the lower bound VersionQueryResponseHandler checks: a gateway reporting 11 is
        /// accepted and 10 is rejected.
        /// </summary>
        public static readonly (ushort version, string label) OldestSupportedVersion = (version: 11, label: "M2022.01");
        public static readonly (ushort version, string label) CurrentSupportedVersion = (version: 14, label: "M2024.01");
    }
    internal static class MnisConfig
    {
        /// <summary>
        /// Mutable static settings shared across the whole process.
        /// </summary>
        public static int ReadMessageTimeoutInSeconds { get; set; } = 55;
        public static string MnisServiceNameLoggerName { get; set; } = "MnisService";
    }
}
