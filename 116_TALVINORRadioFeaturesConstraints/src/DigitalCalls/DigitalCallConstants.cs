namespace TALVINOR.RadioFeatures.Constraints.DigitalCalls
{
    /// <summary>
    /// Fixed call IDs of the system-wide digital call types, as DigitalCalls_Internal gives them
    /// (all call 0xFFFFFF, site call 0xFFFFFD, multisite call 0xFFFFFE).
    /// </summary>
    internal static class DIGITALCALLTYPE_ALLCALL
    {
        public const int CALLID = 0xFFFFFF;
    }

    internal static class DIGITALCALLTYPE_SITECALL
    {
        public const int CALLID = 0xFFFFFD;
    }

    internal static class DIGITALCALLTYPE_MULTISITECALL
    {
        public const int CALLID = 0xFFFFFE;
    }

    internal static class Util
    {
        /// <summary>
        /// A range section holding the one value, as { value, value }.
        /// </summary>
        public static int[] CreateIntRange(int value)
        {
            return new[] { value, value };
        }
    }
}
