namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// The password policy a radio reports. Nothing shows the numbers the radio sends, so the
    /// members are numbered in order; NONE is the other spelling of None.
    /// </summary>
    public enum PasswordPolicy
    {
        None,
        NONE = None,
        User,
        MasterOnly,
        Password,
        Protected,
    }
}
