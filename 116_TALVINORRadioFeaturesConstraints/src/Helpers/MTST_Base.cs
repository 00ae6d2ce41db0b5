namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Names of the link establishment fields (FD_ and the field name).
    /// </summary>
    internal static class MTST_Base
    {
        public const string FD_MTST_REPEATERTYPE = "MTST_REPEATERTYPE";
    }
}
