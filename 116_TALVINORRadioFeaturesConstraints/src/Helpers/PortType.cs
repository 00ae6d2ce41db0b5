namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// The host node name of a set (RecSet).
    /// </summary>
    internal static class PortType
    {
        public const string RecSet = "RecSet";
    }
}
