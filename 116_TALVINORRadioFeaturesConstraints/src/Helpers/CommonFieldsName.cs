namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Names of the radio fields the constraints read.
    /// </summary>
    internal static class CommonFieldsName
    {
        public const string CTMSG_TXTMSGEN = "CTMSG_TXTMSGEN";
    }
}
