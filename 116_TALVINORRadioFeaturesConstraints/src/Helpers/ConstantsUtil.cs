namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Separators the constraints build text with.
    /// </summary>
    internal static class ConstantsUtil
    {
        public static class CommonChar
        {
            public const string CRLF = "\r\n";
            public const string FullStop = ".";
        }
    }
}
