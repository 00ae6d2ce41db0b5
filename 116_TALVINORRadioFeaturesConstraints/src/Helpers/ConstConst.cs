namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Names of the Quik Call II call fields.
    /// </summary>
    internal static class ConstConst
    {
        public const string QU_CALLFORMAT = "QU_CALLFORMAT";
        public const string QU_CODEA = "QU_CODEA";
        public const string QU_CODEB = "QU_CODEB";
        public const string QU_TONEATXFRE = "QU_TONEATXFRE";
        public const string QU_TONEBTXFRE = "QU_TONEBTXFRE";
    }
}
