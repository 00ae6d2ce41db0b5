namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Password
{
    /// <summary>
    /// Codes of the faults in the arguments that CPS password commands and handlers receive.
    /// </summary>
    public enum CpsCommonErrorCodes
    {
        ArgumentNullException,
        ArgumentException
    }
}
