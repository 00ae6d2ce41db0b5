namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// Error codes of the management server's answers and batch jobs. No caller shows their
    /// numbers, so they are numbered in order.
    /// </summary>
    public enum ErrorList
    {
        PM_Version_Duplicate_OnServer,
    }

    public enum ExceptionCode
    {
        QueryNameAlreadyExist,
    }

    /// <summary>
    /// The Radio.RadioStatus a radio has before it was ever written (the first number, as none is
    /// shown).
    /// </summary>
    public static class DeviceStatusType
    {
        public const int NeverWritten = 0;
    }
}
