namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// The fields of a radio's system entry that an edit changes. No caller, comment or data shows
    /// their numbers, so the members are numbered in order.
    /// </summary>
    public enum PCRRadioSystemFieldType
    {
        DMR3AuthenticationKey,
    }
}
