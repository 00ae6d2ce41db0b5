namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Names of the Bluetooth radio fields.
    /// </summary>
    internal static class RC_BT
    {
        public const string RC_BTFTCK = "RC_BTFTCK";
    }
}
