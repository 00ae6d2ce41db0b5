namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// The host node of an add precheck by type: the set itself.
    /// </summary>
    internal static class PrecheckType
    {
        public const string PrecheckByRecordSet = "RecSet";
    }
}
