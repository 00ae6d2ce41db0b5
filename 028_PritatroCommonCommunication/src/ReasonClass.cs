namespace Pritatro.Common.Communication
{
    /// <summary>
    /// A reason code and text, as the device's "terminateSession" and "factoryReset" requests
    /// carry them ({"reason":{"code":..,"message":..}}).
    /// </summary>
    public class ReasonClass
    {
        public ReasonClass(int code, string msg)
        {
            this.code = code;
            message = msg;
        }

        public int code { get; set; }
        public string message { get; set; }
    }

    public class TerminateSession
    {
        public TerminateSession(ReasonClass reason)
        {
            this.reason = reason;
        }

        public ReasonClass reason { get; set; }
    }

    public class FactoryReset
    {
        public FactoryReset(ReasonClass reason)
        {
            this.reason = reason;
        }

        public ReasonClass reason { get; set; }
    }
}
