namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Names of the encoder status fields.
    /// </summary>
    internal static class EncoderStatusFieldId
    {
        public const string RC_SINGLESTATUSLIST = "RC_SINGLESTATUSLIST";
    }
}
