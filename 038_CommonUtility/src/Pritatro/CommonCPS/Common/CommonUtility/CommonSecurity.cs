namespace Pritatro.CommonCPS.Common.CommonUtility
{
    /// <summary>
    /// Password checks shared by the families.
    /// </summary>
    public static class CommonSecurity
    {
        /// <summary>
        /// Whether the password is a hidden (service) password for the radio of that serial
        /// number, which passes the radio password check. No such password is known here, so none
        /// is accepted: the radio password check stays in force.
        /// </summary>
        public static bool isHiddenPwd(string password, string serialNumber)
        {
            return false;
        }
    }
}
